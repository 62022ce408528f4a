/*
 * Command-line demo that takes an e-mail and a password, normalizes and validates both, then
 * prints what several library helpers produce from them: the mail page, a login URL, MD5 and
 * SHA256 hashes, a DES round trip, a gzip round trip and a localized error message. The config is
 * set first so that later calls see UseHttps. A wrong argument count, a bad address or a refused
 * password prints the reason and returns exit code 1; success returns 0.
 */
using System;
using System.Text;
using BraroNia.Common;
using BraroNia.Net;
using BraroNia.Utils;

namespace BraroNia.Example
{
	/// <summary>
	/// 登录界面的用法示例：dotnet run --project example -- &lt;email&gt; &lt;password&gt;
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.WriteLine("usage: dotnet run --project example -- <email> <password>");
				return 1;
			}

			CommonConfig.SetConfig(new CommonConfig { GameName = "example", UseHttps = true });

			// The address is lowercased before the IsEmail check, so the check and all later
			// output use the normalized form.
			var email = RegexUtil.EmailToLowerCase(args[0]);
			var password = args[1];
			if (!RegexUtil.IsEmail(email))
			{
				Console.WriteLine("not an e-mail: " + email);
				Console.WriteLine("usage: dotnet run --project example -- <email> <password>");
				return 1;
			}
			Console.WriteLine("e-mail: " + email);

			if (!RegexUtil.ValidatePassword(password, out var error))
			{
				Console.WriteLine("password refused: " + error);
				return 1;
			}
			Console.WriteLine("password: ok");

			Console.WriteLine("mail page: " + EmailUtil.GetEmailMainUrl(email));

			// http 80 经 HttpsUrlFix 变为 https 10080
			var url = Url.CreateUrl().SetHostname("login.game.example").SetPort(80).SetPath("login").SetParam("email", email);
			Console.WriteLine("login url: " + url);

			Console.WriteLine("password MD5: " + MD5.GetHashFromString(password));
			Console.WriteLine("password SHA256: " + SHA256.GetHashFromString(password));

			// Decrypt must get the same key string as Encrypt; the crypto tests show that a
			// different key throws.
			var cipher = DESCrypt.Instance.Encrypt(email, "example1");
			Console.WriteLine("DES: " + cipher + " -> " + DESCrypt.Instance.Decrypt(cipher, "example1"));

			var packed = ZipHelper.Instance.Compress(Encoding.UTF8.GetBytes(email));
			Console.WriteLine("gzip: " + packed.Length + " bytes -> " + Encoding.UTF8.GetString(ZipHelper.Instance.Decompress(packed)));

			Console.WriteLine("Err.Passwd_err: " + ErrCodeLocalize.GetMessage(Err.Passwd_err));
			return 0;
		}
	}
}
