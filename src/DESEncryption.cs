/*
 * Encrypts strings with DES under a key derived from a password, and decrypts them again. The
 * output is Base64 text whose first eight bytes are the random IV. That IV also serves as the
 * PBKDF2 salt, so Descrypt derives the same 8-byte key only when it is given the same password.
 * The overloads without a password argument use the class constant.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using System.IO;
using System.Text;

public class DESEncryption {
    
	const int Iterations =1000;
	const string password="YOUR_PASSWORD";

	public static string Encrypt (string plainText)
	{
		return Encrypt(plainText,password);
	}

    public static string Encrypt(string plainText, string password)
    {
        if (plainText == null)
           throw new ArgumentNullException("plainText");
        if(string.IsNullOrEmpty(password))
           throw new ArgumentNullException("password");
        DESCryptoServiceProvider cryptoProvider=new DESCryptoServiceProvider();
		// A new random IV on each call means that encrypting the same text twice gives different
		// output.
		cryptoProvider.GenerateIV();
		

		
		// The IV is reused as the salt with 1000 iterations, and 8 key bytes are taken to match
		// the DES key size.
		Rfc2898DeriveBytes passwordBytes=new Rfc2898DeriveBytes(password,cryptoProvider.IV,Iterations);
		byte[] key=passwordBytes.GetBytes(8);
		
		using(MemoryStream memoryStream=new MemoryStream())
		{
			using(CryptoStream cryptoStream=new CryptoStream(memoryStream,cryptoProvider.CreateEncryptor(key,cryptoProvider.IV),CryptoStreamMode.Write))
			{
				// The IV is written raw into memoryStream before any ciphertext, giving the layout
				// IV then cipher blocks that Descrypt expects.
				memoryStream.Write(cryptoProvider.IV,0,cryptoProvider.IV.Length);
				byte[] plainTextBytes=Encoding.UTF8.GetBytes(plainText);
				cryptoStream.Write(plainTextBytes,0,plainTextBytes.Length);
				// Writes the padded last block before ToArray. Example: 5 plaintext bytes pad to
				// one 8-byte block, plus the 8-byte IV, which makes 16 bytes and 24 Base64
				// characters.
				cryptoStream.FlushFinalBlock();
				return Convert.ToBase64String(memoryStream.ToArray());
			}
		}
    }
	public static bool Descrypt (string cipherText,out string plainText)
	{
		return Descrypt(cipherText,password,out plainText);
	}
	
	public static bool Descrypt(string cipherText, string password, out string plainText)
	{
		// Null or empty input returns false with an empty string instead of throwing.
		if(string.IsNullOrEmpty(cipherText)||string.IsNullOrEmpty(password))
		{
			plainText=string.Empty;
			return false;
		}
		try
		{
			byte[] cipherBytes=Convert.FromBase64String(cipherText);
			using(MemoryStream memoryStream=new MemoryStream(cipherBytes))
			{
				DESCryptoServiceProvider cryptoProvider=new DESCryptoServiceProvider();
				byte[] firstEightBytes=new byte[8];
				// Reads the 8-byte IV prefix, which leaves the stream positioned at the ciphertext
				// for the decryptor.
				memoryStream.Read(firstEightBytes,0,firstEightBytes.Length);
				Rfc2898DeriveBytes passwordBytes=new Rfc2898DeriveBytes(password,firstEightBytes,Iterations);
				byte[] key=passwordBytes.GetBytes(8);
				using(CryptoStream cryptoStream=new CryptoStream(memoryStream,cryptoProvider.CreateDecryptor(key,firstEightBytes),CryptoStreamMode.Read))
				{
					using(StreamReader streamReader=new StreamReader(cryptoStream))
					{
						plainText=streamReader.ReadToEnd();
						return true;
					}
				}
			}
		}
		catch(Exception e)
		{
			// Bad Base64 or a decryption error ends here, so callers only see false and an empty
			// string.
			Console.WriteLine(e);
			plainText=string.Empty;
			return false;
		}
	}

}
