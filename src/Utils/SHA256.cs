/*
 * Computes SHA-256 digests of bytes, UTF-8 strings or whole files, optionally re-hashing hashTime
 * times, and returns uppercase hex; a missing file yields an empty string.
 */
using System.IO;
using System.Text;

namespace BraroNia.Utils
{
	/// <summary>
	/// SHA256加密
	/// </summary>
	public static class SHA256
	{
		/// <summary>
		///SHA256加密
		/// </summary>
		public static string GetHashFromBytes(byte[] originBytes, int hashTime=1)
		{
			var bytes = originBytes;
			var sha = new StringBuilder();
			while (hashTime > 0)
			{
				hashTime--;
				using (var sha256 = System.Security.Cryptography.SHA256.Create())
				{
					bytes = sha256.ComputeHash(bytes);
				}
			}
			
			for (int i = 0; i < bytes.Length; i++)
			{
				// Two uppercase hex digits per byte give 64 characters; with hashTime zero or
				// less, the input bytes are encoded unhashed.
				sha.Append(bytes[i].ToString("X2"));
			}

			return sha.ToString();
		}

		/// <summary>
		/// SHA256加密
		/// </summary>
		public static string GetHashFromString(string data, int hashTime = 1)
		{
			var bytes = Encoding.UTF8.GetBytes(data);
			return GetHashFromBytes(bytes, hashTime);
		}

		public static string GetHashFromFile(string filePath, int hashTime=1)
		{
			if (!File.Exists(filePath))
			{
				return "";
			}

			var bytes = File.ReadAllBytes(filePath);	
			
			return GetHashFromBytes(bytes, hashTime);
		}
	}
}
