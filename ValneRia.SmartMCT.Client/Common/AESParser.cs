/*
 * Encrypts a password so that equal texts under the same key give equal Base64 strings, which the
 * password checks compare.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ValneRia.SmartMCT.Client.Common
{
    /// <summary>
    /// AES 加密：同一明文与密钥总是得到同一密文，供密码比较使用。
    /// </summary>
    public static class AESParser
    {
        /// <summary>
        /// AES-256（ECB，PKCS7），密钥为 32 个字符的 UTF-8 字节，结果为 Base64。
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            using (var aes = Aes.Create())
            {
                // The key must come to 16, 24 or 32 UTF-8 bytes or the setter throws; 32 ASCII
                // characters give AES-256.
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                using (var encryptor = aes.CreateEncryptor())
                {
                    // Null text is treated as empty, and PKCS7 pads even empty input to a full
                    // block, so the result is never empty.
                    var plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }
    }
}
