namespace BraroNia.Log

{
	/// <summary>
	/// log的代理
	/// 便于外部修改log触发代理的参数
	/// </summary>
	public interface ILog
	{
		/// <summary>
		/// The backend behind LogHelper. Tags are either strings or ints.
		/// </summary>
		void ShowLog(string data, LogType logType);

		void Log(object data);

		void Log(object data, string tag);

		void Log(object data, int tag);

		void LogWarning(object message);

		void LogWarning(object message, string tag);

		void LogWarning(object message, int tag);

		void LogError(object message);

		void LogError(object message, string tag);

		void LogError(object message, int tag);

		/// <summary>
		/// Returns the entries kept in memory.
		/// </summary>
		string[] GetAllLog();

		void ClearLog();

		/// <summary>
		/// tag1 "" and tag2 -1 mean no tag.
		/// </summary>
		void AddLog(object data, LogType logType, string tag1 = "", int tag2 = -1);

		void ReadLog(string data);

		/// <summary>
		/// 查找符合该关键词的log
		/// </summary>
		/// <param name="keyword"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		bool FindLog(string keyword, out string[] result);

		/// <summary>
		/// 查找符合该关键词的log
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		bool FindTagLog(string tag, out string[] result);

		/// <summary>
		/// 查找符合该关键词的log
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		bool FindTagLog(int tag, out string[] result);
	}
}
