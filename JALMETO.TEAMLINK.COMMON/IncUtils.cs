using System;
using System.Configuration;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Fills the placeholders of the .inc HTML fragments (page descriptions, headers, footers).
    /// Placeholders, in the [Name] style of the e-mail templates:
    /// [imagePath], [cssPath], [scriptPath] (full URLs of those folders), [VirDir] (the site's
    /// base URL), [AppVer] and [helpUrl] (the settings as they are).
    /// The result is the same for every user, so callers may cache it.
    /// </summary>
    public static class IncUtils
    {
        public static string FormatParams(string p_Text)
        {
            if (String.IsNullOrEmpty(p_Text)) return String.Empty;

            string v_Text = p_Text;
            v_Text = ReplaceUrlPath(v_Text, "imagePath");
            v_Text = ReplaceUrlPath(v_Text, "cssPath");
            v_Text = ReplaceUrlPath(v_Text, "scriptPath");
            if (v_Text.Contains("[VirDir]"))
            {
                v_Text = v_Text.Replace("[VirDir]", ConvertPaths.VirDir());
            }
            v_Text = v_Text.Replace("[AppVer]", ConfigurationManager.AppSettings["AppVer"] ?? String.Empty);
            v_Text = v_Text.Replace("[helpUrl]", ConfigurationManager.AppSettings["helpUrl"] ?? String.Empty);
            return v_Text;
        }

        private static string ReplaceUrlPath(string p_Text, string p_ConfigKey)
        {
            string v_Token = "[" + p_ConfigKey + "]";
            if (!p_Text.Contains(v_Token)) return p_Text;
            return p_Text.Replace(v_Token, ConvertPaths.GetFullURLPath(p_ConfigKey));
        }
    }
}
