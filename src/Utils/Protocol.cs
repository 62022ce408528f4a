namespace BraroNia.Utils

{
	/// <summary>
	/// url协议
	/// </summary>
	public enum Protocol
	{
		/// <summary>
		/// The @ only lets the name be used as an identifier. The name stays "file".
		/// </summary>
		@file,
		ftp,
		http,
		https,
		ed2k,
	}
}
