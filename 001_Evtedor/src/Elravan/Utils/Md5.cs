using System.Security.Cryptography;
using System.Text;

namespace Elravan.Utils
{
    public static class Md5
    {
        /// <summary>
        /// The MD5 of the UTF-8 bytes of the text, as 32 lower-case hex digits.
        /// </summary>
        public static string GetHash(string text)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var result = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    result.Append(b.ToString("x2"));
                }
                return result.ToString();
            }
        }
    }
}
