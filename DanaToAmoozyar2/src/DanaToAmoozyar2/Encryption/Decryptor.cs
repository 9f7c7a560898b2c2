/*
 * Decrypts a Base64 string with the algorithm, key and optional initialization vector held by the
 * instance, and returns the plaintext read through a CryptoStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace DanaToAmoozyar2.Encryption
{
    public class Decryptor
    {
        EncryptionAlgorithm algorithmId;
        /// <summary>
        /// Stays null when the one-argument constructor is used, and is passed on to
        /// DecryptTransformer as it is.
        /// </summary>
        byte[] initVector;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Decryptor(EncryptionAlgorithm algID)
        {
            algorithmId = algID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Decryptor(EncryptionAlgorithm algID, byte[] iv)
        {
            algorithmId = algID;
            initVector = iv;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String Decrypt(String MainString, String key)
        {
            // A new transformer is built on every call, so the key given to Decrypt applies only
            // to that call.
            DecryptTransformer dt = new DecryptTransformer(algorithmId, initVector);

            dt.SetSecurityKey(key);

            byte[] cypherText = Convert.FromBase64String(MainString.Trim());
            MemoryStream ms = new MemoryStream(cypherText);
            CryptoStream cs = new CryptoStream(ms, dt.GetCryptoTransform(), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(cs);
            // Only the first line of the plaintext is returned, and an empty plaintext yields
            // null.
            string temStr = sr.ReadLine();
            sr.Close();
            cs.Close();
            ms.Close();
            return temStr;
        }


    }
}
