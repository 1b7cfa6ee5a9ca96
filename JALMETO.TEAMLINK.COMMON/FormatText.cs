using System;
using System.Text;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Display formats for sizes, US phone numbers and ZIP codes.
    /// </summary>
    public static class FormatText
    {
        /// <summary>
        /// Bytes as megabytes with two decimals ("1.50").
        /// </summary>
        public static string FileSizeMB(double p_Bytes)
        {
            return (p_Bytes / 1048576.0).ToString("#,##0.00");
        }

        /// <summary>
        /// Ten digits become "(555) 555-1234", seven "555-1234" (a leading 1 before ten digits
        /// is dropped); anything else is returned trimmed.
        /// </summary>
        public static string USPhoneNumber(string p_Phone)
        {
            if (p_Phone == null) return String.Empty;
            string v_Digits = DigitsOf(p_Phone);
            if (v_Digits.Length == 11 && v_Digits.StartsWith("1")) v_Digits = v_Digits.Substring(1);

            if (v_Digits.Length == 10)
            {
                return "(" + v_Digits.Substring(0, 3) + ") " + v_Digits.Substring(3, 3) + "-" + v_Digits.Substring(6);
            }
            if (v_Digits.Length == 7)
            {
                return v_Digits.Substring(0, 3) + "-" + v_Digits.Substring(3);
            }
            return p_Phone.Trim();
        }

        /// <summary>
        /// Nine digits become "12345-6789"; anything else is returned trimmed.
        /// </summary>
        public static string USZip(string p_Zip)
        {
            if (p_Zip == null) return String.Empty;
            string v_Digits = DigitsOf(p_Zip);
            if (v_Digits.Length == 9)
            {
                return v_Digits.Substring(0, 5) + "-" + v_Digits.Substring(5);
            }
            return p_Zip.Trim();
        }

        private static string DigitsOf(string p_Text)
        {
            StringBuilder v_Sb = new StringBuilder();
            foreach (char v_Char in p_Text)
            {
                if (v_Char >= '0' && v_Char <= '9') v_Sb.Append(v_Char);
            }
            return v_Sb.ToString();
        }
    }
}
