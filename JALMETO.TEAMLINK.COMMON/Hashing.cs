using System;
using System.Security.Cryptography;
using System.Text;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Password hash stored in Users.Pwd: SHA-256 of the UTF-8 text as upper-case hex. Callers
    /// pass login ID (trimmed, lower case) + password, so the same input always gives the
    /// same hash.
    /// </summary>
    public class Hashing
    {
        public string Hash(string p_Text)
        {
            using (SHA256 v_Sha = SHA256.Create())
            {
                return new ConvHex().ToHex(v_Sha.ComputeHash(Encoding.UTF8.GetBytes(p_Text ?? String.Empty)));
            }
        }
    }
}
