/*
 * Defines typed key-value storage for int, string, float and generic objects, plus Save to persist
 * and DeleteData to clear; DataHelper forwards each call here.
 */
namespace BraroNia.Data

{
	/// <summary>
	/// 数据中介，通常是PlayerPrefs这种东西
	/// </summary>
	public interface IDataAgent
	{
		bool HasKey(string key);

		void SetInt(string key, int value);

		int GetInt(string key, int default_value);

		void SetString(string key, string value);

		string GetString(string key, string default_value);

		void SetFloat(string key, float value);

		float GetFloat(string key, float default_value);

		T GetObject<T>(string key);

		void SetObject<T>(string key, T t);

		void Save();

		void DeleteData();
	}
}
