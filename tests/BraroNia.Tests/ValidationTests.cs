/*
 * Tests the EmailUtil and RegexUtil helpers through exact input and output pairs. These cover
 * webmail lookup by domain, the phone, email and six-digit checks, lowercasing of the domain, and
 * the password rules with their error messages.
 */
using BraroNia.Localize;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class ValidationTests
	{
		[Fact]
		public void EmailUtil_KnownProviderPage_UnknownDomainSearch()
		{
			Assert.Equal("https://mail.qq.com/", EmailUtil.GetEmailMainUrl("someone@qq.com"));
			Assert.Equal("https://outlook.live.com/", EmailUtil.GetEmailMainUrl("someone@outlook.com"));
			// An unknown domain gives a search URL whose query is the domain's first label.
			Assert.Equal("https://www.baidu.com/s?wd=example", EmailUtil.GetEmailMainUrl("someone@example.org"));
		}

		[Fact]
		public void RegexUtil_PhoneEmailSixNumber()
		{
			Assert.True(RegexUtil.IsPhoneNumber("13812345678"));
			Assert.False(RegexUtil.IsPhoneNumber("1,234567890"));
			// Null input returns false instead of throwing.
			Assert.False(RegexUtil.IsPhoneNumber(null));
			Assert.True(RegexUtil.IsEmail("some.one@mail.qq.com"));
			Assert.False(RegexUtil.IsEmail("someone@qq"));
			Assert.True(RegexUtil.IsSixNumber("012345"));
			Assert.False(RegexUtil.IsSixNumber("12345a"));
		}

		[Fact]
		public void EmailToLowerCase_LowersDomainOnly()
		{
			// Only the text after @ is lowered, so the local part keeps its case; input without @
			// comes back unchanged.
			Assert.Equal("Some.One@qq.com", RegexUtil.EmailToLowerCase("Some.One@QQ.Com"));
			Assert.Equal("NoAt", RegexUtil.EmailToLowerCase("NoAt"));
		}

		[Fact]
		public void ValidatePassword_BlankShortLongOneKindValid()
		{
			// The expected error messages below are the texts returned after Inject(null).
			Localization.Instance.Inject(null);

			// The checks run in order. A space fails first even though the length and the mix of
			// kinds are fine. Then come a length under 6, a length over 32 (33 characters here),
			// and fewer than two kinds. A valid password sets error to an empty string.
			Assert.False(RegexUtil.ValidatePassword("abc 123", out var error));
			Assert.Equal("密码不可包含空格", error);
			Assert.False(RegexUtil.ValidatePassword("a1", out error));
			Assert.Equal("密码长度过短，至少需要6位", error);
			Assert.False(RegexUtil.ValidatePassword(new string('a', 32) + "1", out error));
			Assert.Equal("密码长度过长，不能超过32位", error);
			Assert.False(RegexUtil.ValidatePassword("abcdef", out error));
			Assert.Equal("密码请包含数字，字母，符号至少2种以上元素", error);
			Assert.True(RegexUtil.ValidatePassword("abc123", out error));
			Assert.Equal("", error);
		}
	}
}
