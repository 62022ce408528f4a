namespace BraroNia.Common

{
	/// <summary>
	/// 初始化接口
	/// </summary>
	public interface Init
	{
		/// <summary>
		/// IsInit is expected to become true after Init.
		/// </summary>
		bool IsInit { get; set; }

		void Init(params object[] data);
	}
}
