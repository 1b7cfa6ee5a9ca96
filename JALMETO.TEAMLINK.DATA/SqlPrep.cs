/*
 * Turns values into SQL literal text for statements built by string concatenation.
 */
using System;

namespace JALMETO.TEAMLINK.DATA
{
    public class SqlPrep
    {
        /// <summary>
        /// Null and empty give an unquoted NULL; other text is trimmed, has its single quotes
        /// doubled and is wrapped in quotes, e.g. " O'Brien " becomes 'O''Brien'. Whitespace-only
        /// input becomes '' rather than NULL.
        /// </summary>
        public static string Str(string p_Data)
        {
            if (p_Data == null)
                return "NULL";
            else
                if (p_Data == string.Empty)
                    return "NULL";
                else
                    return "'" + p_Data.Trim().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Same conversion as Str(string), written back into the caller's variable.
        /// </summary>
        public static void Str(ref string p_Data)
        {
            if (p_Data == null)
                p_Data = "NULL";
            else
                if (p_Data == string.Empty)
                    p_Data = "NULL";
                else
                    p_Data = "'" + p_Data.Trim().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Uses the DateTime's default string conversion, so the quoted text follows the current
        /// culture's date format.
        /// </summary>
        public static string DateTime(DateTime p_Data)
        {
            return "'" + p_Data + "'";
        }
    }
}
