using System;
using System.Text;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
    public static class conversions
    {
        /// <summary>
        /// Shows XML text (such as a stored event-log snapshot) as HTML: the markup is encoded,
        /// each line ends in a line break and the indentation is kept.
        /// </summary>
        public static string ConvertXmlTextToHtmlText(string p_XmlText)
        {
            if (String.IsNullOrEmpty(p_XmlText)) return String.Empty;

            StringBuilder v_Sb = new StringBuilder();
            string[] v_Lines = p_XmlText.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < v_Lines.Length; i++)
            {
                string v_Line = v_Lines[i];
                string v_Body = v_Line.TrimStart(' ', '\t');
                for (int j = 0; j < v_Line.Length - v_Body.Length; j++)
                {
                    v_Sb.Append("&nbsp;&nbsp;");
                }
                v_Sb.Append(HttpUtility.HtmlEncode(v_Body));
                if (i < v_Lines.Length - 1) v_Sb.Append("<br />");
            }
            return v_Sb.ToString();
        }
    }
}
