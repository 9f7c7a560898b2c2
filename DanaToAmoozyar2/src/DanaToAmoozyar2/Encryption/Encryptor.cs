/*
 * Encrypts a string with a transform from an EncryptEngine built from an algorithm id and key,
 * returning Base64 ciphertext and copying the engine's Vector into IV after each call.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
namespace DanaToAmoozyar2.Encryption
{
   public class Encryptor
   {
      private EncryptEngine _encryptEngine ;

      /// <summary>
      /// Null until Encrypt first runs.
      /// </summary>
      public byte[] IV;

      public EncryptEngine EncryptEngine
      {
         get { return _encryptEngine; }
         set { _encryptEngine = value; }
      }

      public Encryptor(EncryptionAlgorithm algID ,string key)
      {
         _encryptEngine = new EncryptEngine(algID, key);
      } 

      public string Encrypt(string MainString)
      {
         //prepare memorystream for crypting the string
         MemoryStream ms = new MemoryStream();
         
         CryptoStream cs = new CryptoStream(ms,_encryptEngine.GetCryptTransform(), CryptoStreamMode.Write);
         // The string is written with WriteLine, so the ciphertext also covers a trailing line
         // terminator.
         StreamWriter sw = new StreamWriter(cs);
         //writing the string to the memorystream
         sw.WriteLine(MainString);
         // Closing the writer flushes it and closes the CryptoStream, so the final padded block
         // reaches ms before ToArray reads it.
         sw.Close();
         cs.Close();
         //save IV
         IV = _encryptEngine.Vector;
         //returning the encoded string
         byte[] Result = ms.ToArray();
         ms.Close();
         return  Convert.ToBase64String(Result);
         
      }
   }
}
