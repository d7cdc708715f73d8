/*
 * Turns strings into Base64 DES ciphertext and back. The key comes from a lazily filled static
 * string and the initialization vector is the fixed 8-byte array in _key1. Both methods write the
 * bytes through a CryptoStream into a MemoryStream. On any exception they log the input and return
 * it unchanged, so a failed call returns the same string it was given.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System;

public class AESEncryption 
{
	private static string keys;
	private static byte[] _key1 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	/// <summary>
	/// Fills keys on the first read that finds it null or empty; once it holds a value, every later
	/// read returns that same string.
	/// </summary>
	public static string GetKeys
	{
		get
		{
			if (string.IsNullOrEmpty(keys))
			{
				keys = "CHANGEME";
			}
			return keys;
		}
	}
	/// <summary>
	/// DES 加密(需要密钥向量)
	/// </summary>
	/// <param name="encryptString">被加密的字符串</param>
	/// <returns>加密后的BASE64编码的字符串</returns>
	public static string AESEncrypt(string encryptString)
	{

		try
		{
			// DES takes an 8-byte key, so only the first 8 characters are UTF-8 encoded; a key
			// shorter than 8 characters makes Substring throw, which lands in the catch.
			byte[] encryptKey = Encoding.UTF8.GetBytes(GetKeys.Substring(0, 8));
			byte[] bytes = _key1;
			byte[] byteEncrypt = Encoding.UTF8.GetBytes(encryptString);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			MemoryStream mStream = new MemoryStream();
			CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(encryptKey, bytes), CryptoStreamMode.Write);
			cStream.Write(byteEncrypt, 0, byteEncrypt.Length);
			// FlushFinalBlock pads and writes the last block; without it mStream would be missing
			// the tail of the ciphertext.
			cStream.FlushFinalBlock();
			return Convert.ToBase64String(mStream.ToArray());
		}
		catch
		{
			Debug.LogErrorFormat("AESEncrypt error! value:<{0}>", encryptString);
			return encryptString;
		}
	}
	/// <summary>
	/// DES 解密(需要密钥向量)
	/// </summary>
	/// <param name="decryptString">被解密的字符串</param>
	/// <returns>返回解密后的字符串</returns>
	public static string AESDecrypt(string decryptString)
	{
		try
		{
			byte[] encryptKey = Encoding.UTF8.GetBytes(GetKeys);
			byte[] bytes = _key1;

			// Input that is not valid Base64 throws here, and the catch returns it as given.
			byte[] byteEncrypted = Convert.FromBase64String(decryptString);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			MemoryStream mStream = new MemoryStream();
			CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(encryptKey, bytes), CryptoStreamMode.Write);

			cStream.Write(byteEncrypted, 0, byteEncrypted.Length);
			cStream.FlushFinalBlock();
			return Encoding.UTF8.GetString(mStream.ToArray());
		}
		catch
		{
			Debug.LogErrorFormat("Decrypt error! value:<{0}>", decryptString);
			return decryptString;
		}
	}
}
