using System;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Reads a message the SMTP sink kept: its headers and its HTML body (System.Net.Mail sends the
    /// body base64-encoded).
    /// </summary>
    internal static class Mail
    {
        public static string Headers(SmtpSink.Message p_Mail)
        {
            return p_Mail.Data.Substring(0, p_Mail.Data.IndexOf("\n\n", StringComparison.Ordinal));
        }

        public static string Body(SmtpSink.Message p_Mail)
        {
            string v_Body = p_Mail.Data.Substring(Headers(p_Mail).Length).Trim();
            return Headers(p_Mail).Contains("Content-Transfer-Encoding: base64")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(v_Body.Replace("\n", "")))
                : v_Body;
        }
    }
}
