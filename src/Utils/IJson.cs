/*
 * Declares JSON conversion to and from strings, plus saving to and loading from files.
 */
namespace BraroNia.Utils

{
	public interface IJson
	{
		string ToJson<T>(object data, bool isPretty = false);

		T ParseJson<T>(string json);

		void SaveJson(object obj, string filePath, bool isPretty = false);

		T LoadJson<T>(string filePath);
	}
}
