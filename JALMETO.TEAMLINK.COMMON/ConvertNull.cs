using System;
using System.Globalization;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Null and DBNull safe conversions. A value that is null, DBNull or cannot be converted
    /// gives the type's default (0, "", false, DateTime.MinValue).
    /// </summary>
    public static class ConvertNull
    {
        private static bool IsNull(object p_Value)
        {
            return p_Value == null || p_Value == DBNull.Value;
        }

        public static int ToInt32(object p_Value)
        {
            if (IsNull(p_Value)) return 0;

            if (p_Value is string)
            {
                int v_Int;
                // Trimmed text is parsed with the invariant culture, so " 42 " gives 42. Text such
                // as "4,200" or "4.5" gives 0 and never reaches Convert.
                if (int.TryParse(((string)p_Value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v_Int))
                {
                    return v_Int;
                }
                return 0;
            }

            try
            {
                // Other values such as double or decimal are rounded by Convert (4.5 gives 4, 5.5
                // gives 6). Overflow or a type with no conversion gives 0.
                return Convert.ToInt32(p_Value);
            }
            catch
            {
                return 0;
            }
        }

        public static string ToString(object p_Value)
        {
            if (IsNull(p_Value)) return String.Empty;
            return p_Value.ToString();
        }

        /// <summary>
        /// GUID text in the one form the application stores and compares: braced, lower case
        /// ("{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}"). Text that is no GUID gives "".
        /// </summary>
        public static string ToGuidString(object p_Value)
        {
            if (IsNull(p_Value)) return String.Empty;

            if (p_Value is Guid)
            {
                // The "B" format gives braces and lower-case hex, so a Guid and its text compare
                // equal as strings.
                return ((Guid)p_Value).ToString("B");
            }

            Guid v_Guid;
            if (Guid.TryParse(p_Value.ToString().Trim(), out v_Guid))
            {
                return v_Guid.ToString("B");
            }
            return String.Empty;
        }

        public static DateTime ToDateTime(object p_Value)
        {
            if (IsNull(p_Value)) return DateTime.MinValue;
            if (p_Value is DateTime) return (DateTime)p_Value;

            DateTime v_Date;
            string v_Text = p_Value.ToString().Trim();
            // The current culture is tried first, so day/month order follows the user. The
            // invariant pass catches text the current culture rejects.
            if (DateTime.TryParse(v_Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out v_Date))
            {
                return v_Date;
            }
            if (DateTime.TryParse(v_Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out v_Date))
            {
                return v_Date;
            }
            return DateTime.MinValue;
        }

        public static bool ToBoolean(object p_Value)
        {
            if (IsNull(p_Value)) return false;
            if (p_Value is bool) return (bool)p_Value;

            string v_Text = p_Value.ToString().Trim();
            bool v_Bool;
            if (bool.TryParse(v_Text, out v_Bool))
            {
                return v_Bool;
            }

            double v_Number;
            // Text other than "true" or "false" is read as a number: "1" or "-0.5" gives true, and
            // "0" gives false.
            if (double.TryParse(v_Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v_Number))
            {
                return v_Number != 0;
            }
            return false;
        }

        public static double ToDouble(object p_Value)
        {
            if (IsNull(p_Value)) return 0;

            if (p_Value is string)
            {
                double v_Double;
                string v_Text = ((string)p_Value).Trim();
                // The current culture with group separators is tried first. For example, "1,234.5"
                // gives 1234.5 where the comma groups thousands.
                if (double.TryParse(v_Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out v_Double))
                {
                    return v_Double;
                }
                if (double.TryParse(v_Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v_Double))
                {
                    return v_Double;
                }
                return 0;
            }

            try
            {
                return Convert.ToDouble(p_Value);
            }
            catch
            {
                return 0;
            }
        }
    }
}
