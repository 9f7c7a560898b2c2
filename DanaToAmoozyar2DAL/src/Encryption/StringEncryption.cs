using System;
using System.Security;
using System.Security.Cryptography;
using DanaToAmoozyar2.Encryption;

namespace DanaToAmoozyar2DAL.Encryption
{
    #region String Encryption

    /// <summary>
    /// String Encryption and Decryption using Symmetric Cryptography
    /// </summary>
    /// <remarks>This library can be used to encrypt and decrypt string data using Symmetric Cryptography. The algorithms supported are DES / RC2 / TripleDES / Rijndael</remarks>
    internal static class StringEncryption
    {

        /// <summary>
        /// public method to Encrypt data
        /// </summary>
        /// <param name="AlgID">Encryption Algorithm. (DES, RC2, TripleDES or Rijndael)</param>
        /// <param name="PrivateKey">Any user define any private key.</param>
        /// <param name="sText">Text Value to be Encrypted</param>
        /// <returns>Returns Encrypted value of the text in Base64 format. Pass the same Initialize Vector, Algorithm and privateKey to decrypt the text</returns>
        public static string Encrypt(ref string sText, string PrivateKey, EncryptionAlgorithm AlgID)
        {
            // Instantiate Encryptor with user supplied initialization vector. 

            Encryptor encryptor = new Encryptor((DanaToAmoozyar2.Encryption.EncryptionAlgorithm)AlgID, PrivateKey);
            sText = encryptor.Encrypt(sText);

            // Return Encrypted string in Base64. Also return the initialization vector used to encrypt.
            // Store the initialization vector in the database to decrypt this string in the future

            return System.Convert.ToBase64String(encryptor.IV);
        }

        /// <summary>
        /// Overloaded public method to Encrypt data without using PrivateKey and using DES Algorithm
        /// </summary>
        /// <param name="sText">Text Value to be Encrypted</param>
        /// <returns>Returns Encrypted value in Base64 format. Pass the same Initialize Vector and privateKey to decrypt the text</returns>
        public static string Encrypt(ref string sText)
        {
            return StringEncryption.Encrypt(ref sText, "", EncryptionAlgorithm.DES);
        }

        /// <summary>
        /// Overloaded public method to Encrypt data - Using DES Algorithm
        /// </summary>
        /// <param name="PrivateKey">Any user define any private key</param>
        /// <param name="sText">Text Value to be Encrypted</param>
        /// <returns>Returns Encrypted value in Base64 format. Pass the same Initialize Vector and privateKey to decrypt the text</returns>
        public static string Encrypt(ref string sText, string PrivateKey)
        {
            return StringEncryption.Encrypt(ref sText, PrivateKey, EncryptionAlgorithm.DES);
        }

        /// <summary>
        /// public method to Decrytp data
        /// </summary>
        /// <param name="sText">Text to be Decrypted in Base64 format</param>
        /// <param name="PrivateKey">User supplied private key</param>
        /// <param name="sInitializationVector">User supplied Initialization Vector</param>
        /// <param name="AlgID">Encryption Algorithm used to Encrypt the data initially. (DES, RC2, TripleDES or Rijndael)</param>
        /// <returns>Decrypted Text</returns>
        public static string Decrypt(string sText, string PrivateKey, string sInitializationVector, EncryptionAlgorithm AlgID)
        {
            // Convert Initialization vector text into byte array

            byte[] IV;
            IV = System.Convert.FromBase64String(sInitializationVector);

            // Instantiate Decryptor with user supplied initialization vector. 
            Decryptor decryptor = new Decryptor((DanaToAmoozyar2.Encryption.EncryptionAlgorithm)AlgID, IV);

            // Return Decrpyted string.

            return decryptor.Decrypt(sText, PrivateKey);
        }
    }

    #endregion
}
