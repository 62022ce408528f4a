/*
 * Declares a state that a context holds, with request, start, update and end steps.
 */
namespace BraroNia.Utils

{
	/// <summary>
	/// 状态
	/// </summary>
	public interface IState
	{
		IContext Context { get; set; }

		bool Request();

		void Start();

		void Update();

		void End();
	}
}
