/*
 * Hash helper: GetHashSha256 hashes the UTF-8 bytes of a text with SHA-256 and returns the digest
 * as 64 lowercase hex digits.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SolriRel
{
    public class FLCryptography
    {
        public static string GetHashSha256(string text)
        {
            byte[] hash;
            using (SHA256 sha256 = SHA256.Create())
            {
                hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(text));
            }

            StringBuilder sb = new StringBuilder(hash.Length * 2);
            for (int i = 0; i < hash.Length; i++)
                sb.Append(hash[i].ToString("x2"));

            return sb.ToString();
        }
    }
}
