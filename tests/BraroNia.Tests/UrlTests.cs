/*
 * Tests the fluent Url builder and its IUrlFix chain, which is applied when ToString runs, so a
 * fix added after a Url is built still changes its output. The constructor runs before every test
 * and resets the shared static config and the fix list, leaving only HttpsUrlFix registered.
 */
using BraroNia.Common;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class UrlTests
	{
		class PathFix : IUrlFix
		{
			/// <summary>
			/// Replaces any path with "fixed", so the output shows whether the fix ran.
			/// </summary>
			public Url FixUrl(Url url) => url.SetPath("fixed");
		}

		public UrlTests()
		{
			CommonConfig.SetConfig(new CommonConfig(), true);
			Url.ClearUrlFix();
			Url.AddUrlFix(new HttpsUrlFix());
		}

		[Fact]
		public void CreateUrl_SettersAndEscapedParameters()
		{
			var url = Url.CreateUrl().SetHostname("game.example").SetPort(8080).SetPath("login").SetParam("name", "a b&c").SetParam("empty", "");

			// Unset fields default to http, while the given port and path are kept; the empty
			// parameter is dropped, and the space and ampersand are percent-escaped.
			Assert.Equal("http://game.example:8080/login?name=a%20b%26c", url.ToString());
			Assert.Equal("ftp://game.example:21/", Url.CreateUrl().SetProtcol(Protocol.ftp).SetHostname("game.example").SetPort(21).ToString());
		}

		[Fact]
		public void HttpsUrlFix_ListedHostAlways_UseHttpsMovesHttpPort()
		{
			// This host gets https even with UseHttps off, and its port stays 80.
			Assert.Equal("https://aas.service.example:80/", Url.CreateUrl().SetHostname("aas.service.example").ToString());

			CommonConfig.SetConfig(new CommonConfig { UseHttps = true }, true);
			// With UseHttps on, an http URL becomes https and the default port 80 becomes 10080,
			// while ftp below stays unchanged.
			Assert.Equal("https://game.example:10080/", Url.CreateUrl().SetHostname("game.example").ToString());
			Assert.Equal("ftp://game.example:80/", Url.CreateUrl().SetProtcol(Protocol.ftp).SetHostname("game.example").ToString());
		}

		[Fact]
		public void AddRemoveClearUrlFix()
		{
			var fix = new PathFix();
			var url = Url.CreateUrl().SetHostname("game.example").SetPath("login");

			Url.AddUrlFix(fix);
			// The fix is added twice, yet a single RemoveUrlFix below restores "login", so one
			// removal undoes both adds.
			Url.AddUrlFix(fix);
			Assert.Equal("http://game.example:80/fixed", url.ToString());
			Url.RemoveUrlFix(fix);
			Assert.Equal("http://game.example:80/login", url.ToString());

			Url.AddUrlFix(fix);
			Url.ClearUrlFix();
			Assert.Equal("http://game.example:80/login", url.ToString());
			// ClearUrlFix also drops the HttpsUrlFix added in the constructor, so the listed host
			// falls back to http.
			Assert.Equal("http://aas.service.example:80/", Url.CreateUrl().SetHostname("aas.service.example").ToString());
		}
	}
}
