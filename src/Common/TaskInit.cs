/*
 * Declares asynchronous initialisation returning a Task, alongside a settable IsInit flag.
 */
using System.Threading.Tasks;

namespace BraroNia.Common

{
	/// <summary>
	/// 异步状态下的初始化
	/// </summary>
	public interface TaskInit
	{
		bool IsInit { get; set; }

		Task Init(params object[] data);
	}
}
