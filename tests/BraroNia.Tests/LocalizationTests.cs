/*
 * Tests language mapping and message lookup. ClientLanguage2ServerLanguage accepts an enum or a
 * lowercase name and maps an unknown name to En. Localization returns the caller's default until
 * an ILocalization is injected. ErrCodeLocalize gives fixed messages for most Err values and falls
 * back to the enum name.
 */
using System;
using System.Linq;
using BraroNia.Localize;
using BraroNia.Net;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void ClientLanguage2ServerLanguage_ByEnumAndByName()
		{
			Assert.Equal(ServerLanguage.Jp, Localization.ClientLanguage2ServerLanguage(ClientLanguage.Japanese));
			Assert.Equal(ServerLanguage.Zh_Hant, Localization.ClientLanguage2ServerLanguage("chinesetraditional"));
			Assert.Equal(ServerLanguage.En, Localization.ClientLanguage2ServerLanguage("Klingon"));
		}

		[Fact]
		public void Localization_DefaultWithoutInjected_InjectedAnswerAfter()
		{
			Localization.Instance.Inject(null);
			Assert.Equal("fallback", Localization.Instance.GetNetLocalization("k", "fallback"));
			Assert.Equal("fallback", Localization.Instance.GetNetLocalization("k", "Fr", "fallback"));
			Assert.Equal("fallback", Localization.Instance.GetErrorCodeLocalization(Err.Banned, "fallback"));

			Localization.Instance.Inject(new FixedLocalization());
			// The two-argument overload forwards an empty or null language, so the double returns
			// "k|".
			Assert.Equal("k|", Localization.Instance.GetNetLocalization("k", "fallback"));
			Assert.Equal("k|Fr", Localization.Instance.GetNetLocalization("k", "Fr", "fallback"));
			Assert.Equal("err:Banned", Localization.Instance.GetErrorCodeLocalization(Err.Banned, "fallback"));
			// Reset so that later tests see no injected localization.
			Localization.Instance.Inject(null);
		}

		[Fact]
		public void ErrCodeLocalize_MappedGivesMessage_UnmappedGivesName()
		{
			Assert.Equal("您输入的密码有误, 请重新尝试", ErrCodeLocalize.GetMessage(Err.Passwd_err));
			Assert.Equal("连接失败，请稍后再尝试", ErrCodeLocalize.GetMessage(Err.ConnectError));
			Assert.Equal("存档完整性校验异常，请稍后重试", ErrCodeLocalize.GetMessage(Err.DataHashChanged));
			Assert.Equal("Banned", ErrCodeLocalize.GetMessage(Err.Banned));
		}

		[Fact]
		public void ErrCodeLocalize_EntriesFollowErrOrder_AllButFourMapped()
		{
			// 条目按 Err 的顺序排列，键被调换时顺序即被打乱
			var keys = ErrCodeLocalize.err2Message.Keys.ToArray();
			Assert.Equal(keys.OrderBy(j => j), keys);

			var unmapped = Enum.GetValues(typeof(Err)).Cast<Err>().Except(keys);
			// Exactly these four values lack a message, listed in this order, so adding a mapping
			// or a new Err value changes the expected list.
			Assert.Equal(new[] { Err.NRIC_not_match, Err.ThirdParty_err, Err.Banned, Err.Offline }, unmapped);
		}
	}
}
