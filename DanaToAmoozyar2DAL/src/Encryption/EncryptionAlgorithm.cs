using System;

namespace DanaToAmoozyar2DAL.Encryption
{
    /// <summary>
    /// The listed names cover DES, RC2, Rijndael and Triple DES, each a symmetric block cipher.
    /// </summary>
    public enum EncryptionAlgorithm
    {

    /// <summary>
    /// Single-key 64-bit symmetric block encryption
    /// </summary>
    DES,
    /// <summary>
    /// Variable-key-size symmetric block cipher
    /// </summary>
    Rc2,
    /// <summary>
    /// Symmetric block encryption that can use 128-,
    /// 192-, or 256-bit keys to encrypt 128-, 192-, or 256-bit blocks of data
    /// </summary>
    Rijndael,
    /// <summary>
    /// 168-bit symmetric block encryption
    /// </summary>
    TripleDes
    }
}
