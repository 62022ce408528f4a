/*
 * Declares string encryption and decryption with a password and an optional second password.
 */
namespace BraroNia.Utils

{
	/// <summary>
	/// 加密器
	/// </summary>
	public interface ICrypt
	{
		string Encrypt(string content, string password, string password2 = "");

		string Decrypt(string content, string password, string password2 = "");
	}
}
