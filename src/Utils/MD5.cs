/*
 * Computes MD5 digests of bytes, UTF-8 strings or files, optionally re-hashing the digest several
 * times, and renders them as trimmed Base64 or lowercase hex.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BraroNia.Utils
{
	public static class MD5
	{
		/// <summary>
		/// MD5加密
		/// </summary>
		public static string GetBase64HashFromBytes(byte[] bytes, int hashTime = 1, int padLeft = 2)
		{
			// The digest is fed back in hashTime times; zero or less skips hashing and encodes the
			// input bytes as they are.
			while (hashTime > 0)
			{
				hashTime--;
				using (System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider())
				{
					bytes = md5.ComputeHash(bytes);
				}
			}

			string md5str = Convert.ToBase64String(bytes);
			// A 16-byte digest encodes to 24 Base64 characters ending in "==", so the default
			// padLeft of 2 strips that padding and leaves 22.
			return md5str.Substring(0, md5str.Length - padLeft);
		}

		/// <summary>
		/// MD5加密
		/// </summary>
		public static string GetBase64HashFromString(string data, int hashTime = 1,int padLeft = 2)
		{
			var bytes = Encoding.UTF8.GetBytes(data);
			return GetBase64HashFromBytes(bytes, hashTime, padLeft);
		}
		
		
		/// <summary>
		/// MD5加密
		/// </summary>
		public static string GetHashFromBytes(byte[] originBytes, int hashTime=1)
		{
			var bytes = originBytes;
			var md5 = new StringBuilder();
			while (hashTime>0)
			{
				hashTime--;
				using (var tMd5 = new MD5CryptoServiceProvider())
				{
					bytes = tMd5.ComputeHash(bytes);
				}
			}
			for (var i = 0; i < bytes.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, giving 32 characters for a digest.
				md5.Append(Convert.ToString(bytes[i], 16).PadLeft(2, '0'));
			}
			return md5.ToString().PadLeft(32, '0');
		}

		/// <summary>
		/// MD5加密
		/// </summary>
		public static string GetHashFromString(string data, int hashTime=1)
		{
			var bytes = Encoding.UTF8.GetBytes(data);
			return GetHashFromBytes(bytes, hashTime);
		}

		/// <summary>
		/// 获得文件的MD5值
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static string GetHashFromFile(string filePath)
		{
			if (!File.Exists(filePath))
			{
				return "";
			}
			// Opened with FileShare.ReadWrite, so a file that another handle holds open for
			// writing can still be read.
			var file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			byte[] bytes;
			using (var md5 = new MD5CryptoServiceProvider())
			{
				bytes = md5.ComputeHash(file);
			}
			file.Close();
			var sb = new StringBuilder();
			for (int i = 0; i < bytes.Length; i++)
			{
				sb.Append(bytes[i].ToString("x2"));
			}
			return sb.ToString();
		}


	}
}
