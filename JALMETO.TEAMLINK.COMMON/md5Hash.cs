using System;
using System.Security.Cryptography;
using System.Text;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// MD5 of a string's UTF-8 bytes (16 bytes, 32 hex characters).
    /// </summary>
    public class md5Hash
    {
        public byte[] HashInBytes(string p_Data)
        {
            using (MD5 v_Md5 = MD5.Create())
            {
                return v_Md5.ComputeHash(Encoding.UTF8.GetBytes(p_Data ?? String.Empty));
            }
        }

        /// <summary>
        /// True when both hex hashes are the same, ignoring letter case.
        /// </summary>
        public bool Compare(string p_Hash1, string p_Hash2)
        {
            return String.Equals(p_Hash1, p_Hash2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
