using System;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Cleans text bound for the database: NUL characters are dropped. Quotes are left to the
    /// DATA layer, whose SqlPrep.Str doubles them and whose parameters need no quoting.
    /// </summary>
    public static class Clean
    {
        public static string SQL(string p_Text)
        {
            if (p_Text == null) return null;
            return p_Text.Replace("\0", String.Empty);
        }

        public static void SQL(ref string p_Text)
        {
            p_Text = SQL(p_Text);
        }
    }
}
