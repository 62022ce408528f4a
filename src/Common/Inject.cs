/*
 * Declares setter-style injection of one, two or three dependencies into an object.
 */
namespace BraroNia.Common

{
	/// <summary>
	/// 需要注入什么
	/// </summary>
	public interface Inject<T>
	{
		void Inject(T t);
	}

	public interface Inject<T, U>
	{
		void Inject(T t, U u);
	}

	public interface Inject<T, U, J>
	{
		void Inject(T t, U u, J j);
	}
}
