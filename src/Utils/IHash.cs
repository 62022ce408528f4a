/*
 * Declares hashing of bytes, strings and files to string digests, each taking a hashTime count
 * that defaults to 1.
 */
namespace BraroNia.Utils

{
	/// <summary>
	/// 获取hash值
	/// </summary>
	public interface IHash
	{
		string GetHashFromBytes(byte[] bytes, int hashTime = 1);

		string GetHashFromString(string data, int hashTime = 1);

		string GetHashFromFile(string filePath, int hashTime = 1);
	}
}
