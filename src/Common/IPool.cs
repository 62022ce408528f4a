namespace BraroNia.Common

{
	/// <summary>
	/// 可能会使用回收机制的物体
	/// </summary>
	public interface IPool<T>
	{
		/// <summary>
		/// 获得一个物体
		/// </summary>
		/// <returns></returns>
		T Take(params object[] data);

		/// <summary>
		/// 存储一个物体
		/// </summary>
		/// <param name="data"></param>
		T Store(params object[] data);

		/// <summary>
		/// 统一回收大厅
		/// </summary>
		/// <returns></returns>
		bool CleanUp(T t, params object[] extra);

		/// <summary>
		/// 管理的物体需要清空的时候
		/// </summary>
		void Clear();
	}
}
