/*
 * Encrypts a UTF-8 string with an RSA public key given as XML and returns Base64. Decrypt reverses
 * this with the matching private key XML.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using BraroNia.Common;

namespace BraroNia.Utils
{
    public class RSACrypt : Singleton<RSACrypt>, ICrypt
    {
        public string Encrypt(string content, string xmlPublicKey, string password2 = "")
        {
            string data = string.Empty;
            
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPublicKey);

                // Passing false selects PKCS#1 v1.5 padding, which caps input at the key size in
                // bytes minus 11. For a 2048-bit key that is 245 bytes; longer content throws
                // CryptographicException.
                var encryptedData = rsa.Encrypt(Encoding.UTF8.GetBytes(content), false);

                data = Convert.ToBase64String(encryptedData);
            }
            
            return data;
        }

        public string Decrypt(string content, string xmlPrivateKey, string password2 = "")
        {
            string data = string.Empty;
            
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPrivateKey);

                // Decryption needs the private parameters in the XML; a key holding only public
                // parameters throws.
                var decryptedData = rsa.Decrypt(Convert.FromBase64String(content), false);

                data = Encoding.UTF8.GetString(decryptedData);
            }
            
            return data;
        }
    }
}
