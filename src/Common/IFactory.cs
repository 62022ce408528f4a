namespace BraroNia.Common

{
	/// <summary>
	/// 工场设计模式
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public interface IFactory<T>

	{
		/// <summary>
		/// The meaning of the arguments is up to each implementation.
		/// </summary>
		T Create(params object[] data);
	}
}
