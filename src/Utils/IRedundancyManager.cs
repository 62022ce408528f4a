/*
 * Declares a manager that takes tagged actions carrying a current count and a maximum count. A
 * callback, also tagged, receives the earlier action and returns an action in its place.
 */
namespace BraroNia.Utils

{
	/// <summary>
	/// 冗余管理器
	/// </summary>
	public interface IRedundancyManager
	{
		void AddAction(IReAction action);

		void SetCallback(IReCallback callback);
	}

	/// <summary>
	/// 回调
	/// </summary>
	public interface IReAction
	{
		string Tag { get; set; }

		int MaxCount { get; set; }

		int Count { get; set; }

		void Invoke();
	}

	/// <summary>
	/// 回调的回调
	/// </summary>
	public interface IReCallback
	{
		string Tag { get; set; }

		IReAction Callback(IReAction beforeAction);
	}
}
