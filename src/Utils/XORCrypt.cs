/*
 * Scrambles a string's UTF-8 bytes by XOR with a position-based value and the password's
 * characters. Decrypt applies the identical transform, since XOR undoes itself.
 */
using System.Text;
using BraroNia.Common;

namespace BraroNia.Utils
{
    public class XORCrypt : Singleton<XORCrypt>, ICrypt
    {
        public string Encrypt(string clearText, string password, string password2 = "")
        {
            var data = Encoding.UTF8.GetBytes(clearText);
            
            for (uint i = 0; i < data.Length; ++i)
            {
                // Because % binds tighter than ^, byte i is XORed with (i%5)*(i%15)%92 and with
                // the low byte of password[i % length]. For i=7 the first value is 2*7=14, and it
                // never exceeds 4*14=56. An empty password divides by zero.
                data[i] = (byte) (data[i] ^ (i%5*(i%15)) % 92 ^ password[(int)i % password.Length]);
            }

            return Encoding.UTF8.GetString(data);
        }

        public string Decrypt(string cypherText, string password, string password2 = "")
        {
            var data = Encoding.UTF8.GetBytes(cypherText);
            
            for (uint i = 0; i < data.Length; ++i)
            {
                data[i] = (byte) (data[i] ^ (i % 5 * (i % 15)) % 92 ^ password[(int)i % password.Length]);
            }

            return Encoding.UTF8.GetString(data);
        }
    }
}
