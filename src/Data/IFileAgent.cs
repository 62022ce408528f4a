/*
 * Defines text, byte and typed-object file reads and writes by path, existence checks, deletion,
 * and an internal persistent base path; DataHelper forwards each call here.
 */
namespace BraroNia.Data

{
	/// <summary>
	/// 文件中介，通常可能包含PersistentDataPath之类的东西的接口
	/// </summary>
	public interface IFileAgent
	{
		/// <summary>
		/// Read-only here; DataHelper exposes it unchanged.
		/// </summary>
		string InternalPersistentPath { get; }

		void WriteFile(string path, string contents);

		string ReadFile(string path);

		void WriteByte(string path, byte[] contents);

		byte[] ReadByte(string path);

		void WriteObject<T>(object obj, string path);

		T ReadObject<T>(string path);

		/// <summary>
		/// 文件是否存在
		/// </summary>
		/// <returns></returns>
		bool Exists(string path);

		/// <summary>
		/// 删除文件
		/// </summary>
		/// <returns></returns>
		void DeleteFile(string path);
	}
}
