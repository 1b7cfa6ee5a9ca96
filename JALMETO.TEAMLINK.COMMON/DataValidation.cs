using System;
using System.Text.RegularExpressions;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Input checks. The pattern getters return a start anchor and one character class
    /// ("^[...]"); ASP.NET validators complete them with a length such as "{1,50}", and
    /// Validate repeats the class over the whole value.
    /// </summary>
    public static class DataValidation
    {
        /// <summary>
        /// True when p_Value has only characters of the class p_Pattern ("^[...]" or "[...]")
        /// and a length from p_MinLen to p_MaxLen. A p_MinLen of -1 or 0 lets an empty or
        /// null value pass; a p_MaxLen of 0 or less sets no upper limit.
        /// </summary>
        public static bool Validate(string p_Value, string p_Pattern, int p_MinLen, int p_MaxLen)
        {
            if (String.IsNullOrEmpty(p_Value))
            {
                return p_MinLen <= 0;
            }
            if (p_Value.Length < p_MinLen) return false;
            if (p_MaxLen > 0 && p_Value.Length > p_MaxLen) return false;

            string v_Pattern = p_Pattern.StartsWith("^") ? p_Pattern : "^" + p_Pattern;
            return Regex.IsMatch(p_Value, v_Pattern + "*$");
        }

        /// <summary>Letters, digits, white space and common punctuation; no quotes, no &lt; &gt;.</summary>
        public static string ValidationString()
        {
            return @"^[\w\s.,;:!?@#$%&*()\[\]{}+=/\\|~^-]";
        }

        /// <summary>As ValidationString, plus the tick marks ' " and `.</summary>
        public static string ValidationStringTicks()
        {
            return @"^[\w\s.,;:!?@#$%&*()\[\]{}+=/\\|~^'""`-]";
        }

        public static string ValidationPhone()
        {
            return @"^[0-9 ()+.xX-]";
        }

        public static string ValidationZip()
        {
            return @"^[0-9a-zA-Z -]";
        }

        public static string ValidationNumeric()
        {
            return @"^[0-9]";
        }

        /// <summary>A whole e-mail address expression (used as is by validators).</summary>
        public static string EmailValidationString()
        {
            return @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$";
        }

        public static bool VerifyValidGuid(string p_Value)
        {
            Guid v_Guid;
            return p_Value != null && Guid.TryParse(p_Value.Trim(), out v_Guid);
        }
    }
}
