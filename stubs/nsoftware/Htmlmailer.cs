// Stand-in for the nsoftware IPWorks HTML mailer (nsoftware.IPWorks.Htmlmailer and its enums).
// Only the members this project calls. Send() hands the message to System.Net.Mail.SmtpClient,
// which connects to MailServer:MailPort (with User/Password when User is set).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace nsoftware.IPWorks
{
    public enum HtmlmailerPriorities
    {
        epNormal = 0,
        epUrgent = 1,
        // Other names the callers use for a normal priority (ForumSecondState, InvitedUsersBus, the team e-mail page).
        mpNormal = epNormal,
        hpNormal = epNormal,
        hpxNormal = epNormal
    }

    public enum HtmlmailerFirewallTypes
    {
        fwNone,
        fwTunnel,
        fwSOCKS4,
        fwSOCKS5
    }

    public class Htmlmailer : IDisposable
    {
        private readonly List<string> attachments = new List<string>();

        public string MailServer { get; set; } = "";
        public int MailPort { get; set; } = 25;
        public string User { get; set; } = "";
        public string Password { get; set; } = "";
        public HtmlmailerFirewallTypes FirewallType { get; set; }
        public string FirewallHost { get; set; } = "";
        public string FirewallUser { get; set; } = "";
        public string FirewallPassword { get; set; } = "";
        public string SendTo { get; set; } = "";
        public string From { get; set; } = "";
        public string Cc { get; set; } = "";
        public string BCc { get; set; } = "";
        public string Subject { get; set; } = "";
        public string MessageHTML { get; set; } = "";
        public string ReplyTo { get; set; } = "";
        public HtmlmailerPriorities Priority { get; set; }

        public void AddAttachment(string fileName)
        {
            attachments.Add(fileName);
        }

        public void Send()
        {
            if (FirewallType != HtmlmailerFirewallTypes.fwNone)
            {
                throw new NotSupportedException("Sending through a firewall (" + FirewallType + ") is not supported.");
            }
            MailSend.Send(MailServer, MailPort, User, Password, false, From, SendTo, Cc, BCc, ReplyTo, Subject,
                MessageHTML, Priority == HtmlmailerPriorities.epUrgent, attachments);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The sending shared by Htmlmailer and the SSL Htmlmailers.</summary>
    internal static class MailSend
    {
        /// <summary>
        /// To, Cc, Bcc and ReplyTo may each hold a list separated by commas or semicolons; an address
        /// may carry a display name ("First Last&lt;a@b.c&gt;"). The attachment list is emptied after
        /// each send: the callers keep one mailer for a run of messages and add the attachments again
        /// before every Send.
        /// </summary>
        internal static void Send(string server, int port, string user, string password, bool ssl, string from,
            string sendTo, string cc, string bcc, string replyTo, string subject, string html, bool urgent,
            List<string> attachments)
        {
            try
            {
                using (MailMessage msg = new MailMessage())
                {
                    msg.From = new MailAddress(from);
                    AddAll(msg.To, sendTo);
                    AddAll(msg.CC, cc);
                    AddAll(msg.Bcc, bcc);
                    AddAll(msg.ReplyToList, replyTo);
                    msg.Subject = subject ?? "";
                    msg.SubjectEncoding = new UTF8Encoding(false);
                    msg.Body = html ?? "";
                    msg.BodyEncoding = new UTF8Encoding(false);
                    msg.IsBodyHtml = true;
                    msg.Priority = urgent ? MailPriority.High : MailPriority.Normal;
                    foreach (string file in attachments)
                    {
                        // The callers build paths with '\'.
                        string path = file.Replace('\\', Path.DirectorySeparatorChar);
                        Attachment a = new Attachment(path);
                        a.Name = Path.GetFileName(path);
                        msg.Attachments.Add(a);
                    }
                    using (SmtpClient smtp = new SmtpClient(server, port))
                    {
                        smtp.EnableSsl = ssl;
                        if (!string.IsNullOrEmpty(user))
                        {
                            smtp.Credentials = new NetworkCredential(user, password);
                        }
                        smtp.Send(msg);
                    }
                }
            }
            finally
            {
                attachments.Clear();
            }
        }

        private static void AddAll(MailAddressCollection list, string addresses)
        {
            if (string.IsNullOrEmpty(addresses))
            {
                return;
            }
            foreach (string a in addresses.Split(new char[] { ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (a.Trim().Length > 0)
                {
                    list.Add(new MailAddress(a.Trim()));
                }
            }
        }
    }
}
