/*
 * Computes MD5 digests of a file, a UTF-8 string or a byte array, all funnelled through
 * HashFromBytes, and returns them as hexadecimal text.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Dalrovik.Guts.Utilities
{
    public static class EasyMD5
    {
        public static string HashFromFileContents(string path)
        {
            return HashFromBytes(File.ReadAllBytes(path));
        }

        public static string HashFromString(string inputString)
        {
            byte[] inputBytes = Encoding.UTF8.GetBytes(inputString);

            return HashFromBytes(inputBytes);
        }

        public static string HashFromBytes(byte[] buffer)
        {
            using (var hasher = MD5.Create())
            {
                byte[] hash = hasher.ComputeHash(buffer);
                var sb = new StringBuilder();

                for (int i = 0; i < hash.Length; i++)
                {
                    // "x2" gives two lowercase digits per byte, so the 16-byte digest becomes 32
                    // characters.
                    sb.Append(hash[i].ToString("x2"));
                }

                return sb.ToString();
            }
        }
    }
}
