using System;
using System.Text;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Bytes to upper-case hex text and back.
    /// </summary>
    public class ConvHex
    {
        public string ToHex(byte[] p_Bytes)
        {
            StringBuilder v_Sb = new StringBuilder(p_Bytes.Length * 2);
            foreach (byte v_Byte in p_Bytes)
            {
                v_Sb.Append(v_Byte.ToString("X2"));
            }
            return v_Sb.ToString();
        }

        /// <summary>
        /// Throws FormatException for text of odd length or with a character that is no hex digit.
        /// </summary>
        public byte[] FromHex(string p_Hex)
        {
            if (p_Hex.Length % 2 != 0)
            {
                throw new FormatException("Hex text has an odd length.");
            }
            byte[] v_Bytes = new byte[p_Hex.Length / 2];
            for (int i = 0; i < v_Bytes.Length; i++)
            {
                v_Bytes[i] = Convert.ToByte(p_Hex.Substring(i * 2, 2), 16);
            }
            return v_Bytes;
        }
    }
}
