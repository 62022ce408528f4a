/*
 * Declares one-time initialisation with one or two arguments, where force allows initialising
 * again.
 */
namespace BraroNia.Common

{
	/// <summary>
	/// 初始化接口，其中一个参数
	/// </summary>
	public interface InitEx<T>
	{
		bool IsInit { get; set; }

		void Init(T t, bool force);
	}

	/// <summary>
	/// 初始化接口，其中2个参数，需要统一接规范
	/// </summary>
	public interface InitEx<T, U>
	{
		bool IsInit { get; set; }

		void Init(T t, U u, bool force = false);
	}
}
