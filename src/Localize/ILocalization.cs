/*
 * Lists the server-side language identifiers and declares lookups for localized network text and
 * error-code text.
 */
using BraroNia.Net;

namespace BraroNia.Localize

{
	/// <summary>
	/// 服务器语言类型
	/// 下标必须保持正确
	/// </summary>
	public enum ServerLanguage
	{
		/// <summary>
		/// The members sit in the same order as ClientLanguage, 16 in each, so reordering either
		/// breaks any mapping by index.
		/// </summary>
		En,
		Zh,
		Zh_Hant,
		Jp,
		Ru,
		Kr,
		Es,
		Pt_Br,
		Fr,
		De,
		Id,
		Po,
		Fa,
		Ar,
		Viet,
		Thai,
	}

	public interface ILocalization
	{
		string GetNetLocalization(string key, string language, string defaultStr = "");
		string GetErrorCodeLocalization(Err err, string defaultStr = "");
	}
}
