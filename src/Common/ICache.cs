namespace BraroNia.Common

{
	/// <summary>
	/// 一个简单的缓存或甚至包括一些功能
	/// 第一版为临时版本，没有将什么都控制住，没有依赖与CommonWrapper的内容来判定数据是否可用
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public interface ICache<T>
	{
		/// <summary>
		/// Save and Load are expected to round-trip the same T.
		/// </summary>
		void Save(T t);

		T Load();

		void Clear();
	}
}
