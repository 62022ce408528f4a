namespace BraroNia.Localize

{
	/// <summary>
	/// 客户端语言类型
	/// </summary>
	public enum ClientLanguage
	{
		/// <summary>
		/// 英语
		/// </summary>
		English,

		/// <summary>
		/// 简体中文
		/// </summary>
		Chinese,

		/// <summary>
		/// 繁体中文
		/// </summary>
		ChineseTraditional,

		/// <summary>
		/// 日语
		/// </summary>
		Japanese,

		/// <summary>
		/// 俄语
		/// </summary>
		Russian,

		/// <summary>
		/// 韩语
		/// </summary>
		Korean,

		/// <summary>
		/// 西班牙语
		/// </summary>
		Spanish,

		/// <summary>
		/// 葡萄牙语
		/// </summary>
		Portuguese,

		/// <summary>
		/// 法语
		/// </summary>
		French,

		/// <summary>
		/// 德语
		/// </summary>
		German,

		/// <summary>
		/// 印尼语
		/// </summary>
		Indonesian,

		/// <summary>
		/// 波兰语
		/// </summary>
		Polish,

		/// <summary>
		/// 波斯语
		/// </summary>
		FarsiIran,

		/// <summary>
		/// 阿拉伯语
		/// </summary>
		ArabicEgypt,

		/// <summary>
		/// 越南语
		/// </summary>
		Vietnamese,

		/// <summary>
		/// 泰语
		/// </summary>
		Thai,
	}
}
