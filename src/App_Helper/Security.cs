/*
 * Hashes a password with SHA-256 over its UTF-8 bytes and returns 64 lowercase hex characters. A
 * null password hashes the same as an empty one.
 */
using System.Security.Cryptography;
using System.Text;

namespace MiniERP.App_Helper
{
    public class Security
    {
        /// <summary>
        /// 密码的SHA-256哈希（十六进制）
        /// </summary>
        public string HashPassword(string password)
        {
            using (var sha = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
