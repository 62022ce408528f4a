/*
 * Declares running an action on the main thread, optionally delayed, or on another thread.
 */
namespace BraroNia.Utils

{
	/// <summary>
	/// 线程，协程，主线程调度器
	/// </summary>
	public interface ILoom
	{
		void RunOnMainThread(System.Action action, float delayTime = 0f);

		void RunAsyncThread(System.Action action);
	}
}
