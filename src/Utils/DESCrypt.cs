/*
 * Encrypts and decrypts strings with DES, taking the 8-byte key from the first eight characters of
 * password and the IV from those of password2. Ciphertext is passed in and out as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BraroNia.Common;
using BraroNia.Log;

namespace BraroNia.Utils
{
    public class DESCrypt : Singleton<DESCrypt>, ICrypt

    {
        /// <summary>
        /// Passwords shorter than eight characters leave the remaining chars as '\0', so "abc"
        /// gives key bytes 61 62 63 00 00 00 00 00. Non-ASCII characters become '?' when encoded to
        /// ASCII.
        /// </summary>
        public string Encrypt(string cleartext, string password, string password2 = "")
        {
            //取得key和IV字节数组
            //desiv只能取得8位
            char[] key = new char[8];
            //最大只能8位, 密码不足8位则补""
            if (password.Length > 8)
                password = password.Remove(8);
            //利用CopyTo全部转换为

            password.CopyTo(0, key, 0, password.Length);

            char[] iv = new char[8];

            if (password2.Length > 8)

                password2 = password2.Remove(8);

            password2.CopyTo(0, iv, 0, password2.Length);
            
            // A null cleartext yields an empty string, but only after both passwords have been
            // read, so null passwords still throw.
            if (cleartext == null)

                return string.Empty;

            //设置des算法
            SymmetricAlgorithm des = new DESCryptoServiceProvider();
            
            //将string 转换为 array 加密的key data
            des.Key = Encoding.ASCII.GetBytes(key);

            des.IV = Encoding.ASCII.GetBytes(iv);
            
            MemoryStream ms = new MemoryStream();
            
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            
            StreamWriter writer = new StreamWriter(cs);

            writer.Write(cleartext);
            // Disposing the writer flushes it and closes the CryptoStream, which writes the final
            // padded block into ms. The buffer must be read only after this.
            writer.Dispose();

            cs.Dispose();

            // ToArray still works on a closed MemoryStream.
            byte[] buffer = ms.ToArray();

            ms.Dispose();

            des.Clear();

            return Convert.ToBase64String(buffer);
        }
        
        public string Decrypt(string ciphertext, string password, string password2 = "")
        {
            string returnValue = string.Empty;
            try
            {
                //取得key和IV字节数组
                char[] key = new char[8];

                if (password.Length > 8)
                    password = password.Remove(8);
                password.CopyTo(0, key, 0, password.Length);

                char[] iv = new char[8];

                if (password2.Length > 8)
                    password2 = password2.Remove(8);
                password2.CopyTo(0, iv, 0, password2.Length);


                // A null ciphertext returns the empty string without touching DES.
                if (ciphertext == null)

                    return returnValue;

                SymmetricAlgorithm des = new DESCryptoServiceProvider();
                des.Key = Encoding.ASCII.GetBytes(key);

                des.IV = Encoding.ASCII.GetBytes(iv);

                // Invalid Base64 and decryption failures such as bad padding all land in the
                // catch. The catch logs the cause and throws a SystemException with a fixed
                // message.
                byte[] buffer = Convert.FromBase64String(ciphertext);

                MemoryStream ms = new MemoryStream(buffer);
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Read);

                StreamReader reader = new StreamReader(cs);

                // StreamReader's default UTF-8 decoding matches the default encoding of the
                // StreamWriter used by Encrypt.
                returnValue = reader.ReadToEnd();
                reader.Dispose();
                cs.Dispose();

                ms.Dispose();

                des.Clear();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.LogError("Decrypt err " + ex);
                throw new SystemException("密钥错误,数据包解密失败.");
            }


            return returnValue;
        }
    }
}
