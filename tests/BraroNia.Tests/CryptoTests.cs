/*
 * Round-trip and known-answer tests for the crypto and compression helpers. The DES, XOR and RSA
 * helpers must change the text and restore it exactly. MD5 and SHA256 are checked against fixed
 * digests, including the overloads with an extra integer argument and the Base64 form. Gzip and
 * ZipHelper must decompress a slice of a larger buffer when given an offset and a length.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class CryptoTests
	{
		[Fact]
		public void DESCrypt_RoundTrip_WrongKeyThrows()
		{
			var cipher = DESCrypt.Instance.Encrypt("someone@qq.com", "secret12", "iv");

			Assert.NotEqual("someone@qq.com", cipher);
			Assert.Equal("someone@qq.com", DESCrypt.Instance.Decrypt(cipher, "secret12", "iv"));
			// Assert.Throws demands the exact type, so decrypting with the wrong key must throw
			// SystemException itself, not a derived exception.
			Assert.Throws<SystemException>(() => DESCrypt.Instance.Decrypt(cipher, "other-key", "iv"));
		}

		[Fact]
		public void RSACrypt_RoundTripWithXmlKeys()
		{
			using (var rsa = RSA.Create(1024))
			{
				// Encrypt receives the public-only XML key, while Decrypt needs the XML that
				// includes the private parameters (ToXmlString(true)).
				var cipher = RSACrypt.Instance.Encrypt("token", rsa.ToXmlString(false));

				Assert.NotEqual("token", cipher);
				Assert.Equal("token", RSACrypt.Instance.Decrypt(cipher, rsa.ToXmlString(true)));
			}
		}

		[Fact]
		public void XORCrypt_RoundTrip()
		{
			var cipher = XORCrypt.Instance.Encrypt("player save data", "key");

			Assert.NotEqual("player save data", cipher);
			Assert.Equal("player save data", XORCrypt.Instance.Decrypt(cipher, "key"));
		}

		[Fact]
		public void MD5_KnownDigests()
		{
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", BraroNia.Utils.MD5.GetHashFromString("abc"));
			// The extra integer argument gives a different digest from the one-argument call;
			// these literals pin that overload's result.
			Assert.Equal("af5da9f45af7a300e3aded972f8ff687", BraroNia.Utils.MD5.GetHashFromString("abc", 2));
			// The default Base64 form has 22 characters with no '=' padding, while the
			// three-argument call below keeps the padding.
			Assert.Equal("kAFQmDzST7DWlj99KOF/cg", BraroNia.Utils.MD5.GetBase64HashFromString("abc"));
			Assert.Equal("r12p9Fr3owDjre2XL4/2hw==", BraroNia.Utils.MD5.GetBase64HashFromString("abc", 2, 0));
		}

		[Fact]
		public void HashFromFile_KnownDigest_MissingFileGivesEmpty()
		{
			var path = Path.GetTempFileName();
			File.WriteAllText(path, "abc");
			try
			{
				Assert.Equal("900150983cd24fb0d6963f7d28e17f72", BraroNia.Utils.MD5.GetHashFromFile(path));
				// MD5 hex is lowercase and SHA256 hex is uppercase, and the comparisons are exact,
				// so the case is part of the contract.
				Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", BraroNia.Utils.SHA256.GetHashFromFile(path));
			}
			finally
			{
				File.Delete(path);
			}
			// Once the file is gone, both file hashes return an empty string instead of throwing.
			Assert.Equal("", BraroNia.Utils.MD5.GetHashFromFile(path));
			Assert.Equal("", BraroNia.Utils.SHA256.GetHashFromFile(path));
		}

		[Fact]
		public void SHA256_KnownDigests()
		{
			Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", BraroNia.Utils.SHA256.GetHashFromString("abc"));
			Assert.Equal("4F8B42C22DD3729B519BA6F68D2DA7CC5B2D606D05DAED5AD5128CC03E6C6358", BraroNia.Utils.SHA256.GetHashFromString("abc", 2));
		}

		[Fact]
		public void Gzip_RoundTrip_AlsoFromSliceOfLargerBuffer()
		{
			var data = Encoding.UTF8.GetBytes("存档数据 save data save data");
			var gzip = new Gzip();
			var packed = gzip.Compress(data);
			Assert.Equal(data, gzip.Decompress(packed));

			// The 3 bytes before and the 4 bytes after the packed data prove that Decompress reads
			// only offset..offset+length.
			var buffer = new byte[packed.Length + 7];
			Array.Copy(packed, 0, buffer, 3, packed.Length);
			Assert.Equal(data, gzip.Decompress(buffer, 3, packed.Length));
		}

		[Fact]
		public void ZipHelper_RoundTripByDefault_NullAfterInjectNull()
		{
			var data = Encoding.UTF8.GetBytes("zip helper");
			var packed = ZipHelper.Instance.Compress(data);
			Assert.Equal(data, ZipHelper.Instance.Decompress(packed));
			var buffer = new byte[packed.Length + 2];
			Array.Copy(packed, 0, buffer, 2, packed.Length);
			Assert.Equal(data, ZipHelper.Instance.Decompress(buffer, 2, packed.Length));

			// With null injected, every call returns null. The finally block restores a Gzip so
			// later tests that share the singleton still work.
			ZipHelper.Instance.Inject(null);
			try
			{
				Assert.Null(ZipHelper.Instance.Compress(data));
				Assert.Null(ZipHelper.Instance.Decompress(packed));
				Assert.Null(ZipHelper.Instance.Decompress(buffer, 2, packed.Length));
			}
			finally
			{
				ZipHelper.Instance.Inject(new Gzip());
			}
		}
	}
}
