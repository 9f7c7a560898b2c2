/*
 * Wraps Encryptor and Decryptor so a caller can encrypt a string in place and get back the IV as
 * base64, then decrypt by passing that same IV string with the passphrase and algorithm. The ref
 * argument is overwritten with the ciphertext and the IV is the return value, so callers must keep
 * both.
 */
using System;
using System.Runtime.CompilerServices;
using DanaToAmoozyar2.Encryption;

namespace CipherHelpers
{
	internal static class CipherHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string EncryptInPlaceWithIV(ref string str4DelEnc, string passPhrase, EncryptionAlgorithm algo)
		{
			Encryptor encryptor = new Encryptor(algo, passPhrase);
			// The IV is read only after Encrypt has run, so the value returned is whatever the
			// encryptor holds after encrypting.
			str4DelEnc = encryptor.Encrypt(str4DelEnc);
			return Convert.ToBase64String(encryptor.IV);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string EncryptInPlaceDefault(ref string str4DelEnc)
		{
			return CipherHelper.EncryptInPlaceWithIV(ref str4DelEnc, "", EncryptionAlgorithm.Rijndael);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string EncryptInPlaceWithKey(ref string str4DelEnc, string passPhrase)
		{
			return CipherHelper.EncryptInPlaceWithIV(ref str4DelEnc, passPhrase, EncryptionAlgorithm.Rijndael);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DecryptWithIV(string str4Enc, string passPhrase, string IV, EncryptionAlgorithm algo)
		{
			// Throws FormatException when IV is not valid base64, such as a string not returned by
			// the encrypt methods.
			byte[] ivBytes = Convert.FromBase64String(IV);
			Decryptor decryptor = new Decryptor(algo, ivBytes);
			return decryptor.Decrypt(str4Enc, passPhrase);
		}
	}
}
