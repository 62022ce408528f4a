namespace BraroNia.Utils

{
	/// <summary>
	/// 状态机器
	/// </summary>
	public interface IContext
	{
		/// <summary>
		/// Setting State is how transitions happen. Update drives the current state.
		/// </summary>
		IState State { get; set; }

		void Update();
	}
}
