using System;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// HTML snippets for grid cells. Pop-ups use the overLIB script (OverLib.js) that the pages
    /// include: overlib(text, CAPTION, caption, STATUS, status) on mouse-over, nd() on mouse-out.
    /// </summary>
    public static class GridUtility
    {
        /// <summary>
        /// p_DisplayHtml shown in the cell; hovering it pops up p_Text (HTML) under p_Caption
        /// and puts p_Status in the status bar.
        /// </summary>
        public static string CreateOverLib(string p_Text, string p_Caption, string p_Status, string p_DisplayHtml)
        {
            string v_Script = "return overlib('" + JsText(p_Text) + "', CAPTION, '" + JsText(p_Caption)
                + "', STATUS, '" + JsText(p_Status) + "');";
            return "<span onmouseover=\"" + HttpUtility.HtmlAttributeEncode(v_Script)
                + "\" onmouseout=\"return nd();\">" + p_DisplayHtml + "</span>";
        }

        /// <summary>
        /// Plain text that is longer than p_MaxLen is cut to p_TrimTo characters plus "..." and
        /// pops up in full on hover; shorter text is shown as it is.
        /// </summary>
        public static string TrimLongText(string p_Text, int p_MaxLen, int p_TrimTo, string p_Caption, string p_Status)
        {
            string v_Text = p_Text ?? String.Empty;
            if (v_Text.Length <= p_MaxLen)
            {
                return HttpUtility.HtmlEncode(v_Text);
            }
            return CreateOverLib(HttpUtility.HtmlEncode(v_Text), p_Caption, p_Status,
                HttpUtility.HtmlEncode(v_Text.Substring(0, p_TrimTo)) + "...");
        }

        /// <summary>
        /// A link to p_Url with the text cut as in TrimLongText; the full text is its tool tip.
        /// </summary>
        public static string TrimLongTextLink(string p_Text, int p_MaxLen, int p_TrimTo, string p_CssClass, string p_Url)
        {
            string v_Text = p_Text ?? String.Empty;
            string v_Shown = v_Text.Length <= p_MaxLen ? v_Text : v_Text.Substring(0, p_TrimTo) + "...";
            return "<a class=\"" + HttpUtility.HtmlAttributeEncode(p_CssClass) + "\" href=\"" + HttpUtility.HtmlAttributeEncode(p_Url)
                + "\" title=\"" + HttpUtility.HtmlAttributeEncode(v_Text) + "\">" + HttpUtility.HtmlEncode(v_Shown) + "</a>";
        }

        /// <summary>
        /// An icon for the file's mime type from the imagePath folder:
        /// icon_file_image/_text/_audio/_video.gif, else icon_file.gif.
        /// </summary>
        public static string CreateFileIcon(string p_MimeType)
        {
            string v_Mime = (p_MimeType ?? String.Empty).Trim().ToLower();
            string v_Icon = "icon_file.gif";
            if (v_Mime.StartsWith("image/")) v_Icon = "icon_file_image.gif";
            else if (v_Mime.StartsWith("text/")) v_Icon = "icon_file_text.gif";
            else if (v_Mime.StartsWith("audio/")) v_Icon = "icon_file_audio.gif";
            else if (v_Mime.StartsWith("video/")) v_Icon = "icon_file_video.gif";

            return "<img src=\"" + ConvertPaths.GetFullURLPath("imagePath") + v_Icon + "\" border=\"0\" alt=\""
                + HttpUtility.HtmlAttributeEncode(v_Mime) + "\" title=\"" + HttpUtility.HtmlAttributeEncode(v_Mime) + "\">";
        }

        /// <summary>
        /// Text for a single-quoted JavaScript string.
        /// </summary>
        private static string JsText(string p_Text)
        {
            return (p_Text ?? String.Empty).Replace("\\", "\\\\").Replace("'", "\\'")
                .Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>");
        }
    }
}
