/*
 * Turns a pass phrase into a keyed CBC cipher for both directions. CryptoAlgorithm hashes the
 * phrase into a key, EncryptEngine adds a fresh random vector and hands out encryptors, and
 * DecryptTransformer rebuilds the cipher from the algorithm, the phrase given to SetSecurityKey
 * and a vector. Decryption succeeds only when all three match the encrypting side, so Vector must
 * travel with the ciphertext.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DanaToAmoozyar2.Encryption
{
    /// <summary>
    /// Builds the symmetric algorithm that Encryptor and Decryptor use; any pass phrase becomes a
    /// key of the algorithm's size.
    /// </summary>
    internal static class CryptoAlgorithm
    {
        public static SymmetricAlgorithm Create(EncryptionAlgorithm algID, string passPhrase)
        {
            SymmetricAlgorithm algorithm;
            switch (algID)
            {
                case EncryptionAlgorithm.DES:
                    algorithm = DES.Create();
                    break;
                case EncryptionAlgorithm.Rc2:
                    algorithm = RC2.Create();
                    break;
                case EncryptionAlgorithm.Rijndael:
                    algorithm = Rijndael.Create();
                    break;
                case EncryptionAlgorithm.TripleDes:
                    algorithm = TripleDES.Create();
                    break;
                default:
                    throw new CryptographicException("Algorithm ID '" + algID + "' not supported.");
            }
            algorithm.Mode = CipherMode.CBC;
            // The SHA-256 hash is 32 bytes, and the key takes its first KeySize/8 bytes: 8 for
            // DES, 16 for RC2, 24 for TripleDES and 32 for Rijndael at their default sizes. A null
            // phrase is hashed as an empty one.
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(passPhrase ?? string.Empty));
            byte[] key = new byte[algorithm.KeySize / 8];
            Array.Copy(hash, key, key.Length);
            algorithm.Key = key;
            return algorithm;
        }
    }

    public class EncryptEngine
    {
        private readonly SymmetricAlgorithm algorithm;

        public EncryptEngine(EncryptionAlgorithm algID, string key)
        {
            algorithm = CryptoAlgorithm.Create(algID, key);
            // Each engine gets its own vector, so two engines with the same phrase encrypt the
            // same data differently.
            algorithm.GenerateIV();
        }

        /// <summary>The initialization vector that the transform encrypts with.</summary>
        public byte[] Vector
        {
            get { return algorithm.IV; }
        }

        public ICryptoTransform GetCryptTransform()
        {
            return algorithm.CreateEncryptor();
        }
    }

    public class DecryptTransformer
    {
        private readonly EncryptionAlgorithm algorithmID;
        private readonly byte[] initVector;
        private string securityKey;

        public DecryptTransformer(EncryptionAlgorithm algID, byte[] iv)
        {
            algorithmID = algID;
            initVector = iv;
        }

        public void SetSecurityKey(string key)
        {
            securityKey = key;
        }

        public ICryptoTransform GetCryptoTransform()
        {
            // The cipher uses the key set last, or an empty phrase when none was set. Without a
            // vector, the algorithm keeps the random one it was created with.
            SymmetricAlgorithm algorithm = CryptoAlgorithm.Create(algorithmID, securityKey);
            if (initVector != null)
                algorithm.IV = initVector;
            return algorithm.CreateDecryptor();
        }
    }
}
