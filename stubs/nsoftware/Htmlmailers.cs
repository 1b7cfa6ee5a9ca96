// Stand-in for the nsoftware IPWorks SSL HTML mailer (nsoftware.IPWorksSSL.Htmlmailers and its
// enums). Only the members this project calls. Send() hands the message to
// System.Net.Mail.SmtpClient at MailServer:MailPort with SSL (STARTTLS) switched on; the rest is the
// same as nsoftware.IPWorks.Htmlmailer.
using System;
using System.Collections.Generic;
using nsoftware.IPWorks;

namespace nsoftware.IPWorksSSL
{
    // Same names and values as HtmlmailerPriorities, so one converts to the other by a cast.
    public enum HtmlmailersPriorities
    {
        epNormal = 0,
        epUrgent = 1
    }

    public enum HtmlmailersFirewallTypes
    {
        fwNone,
        fwTunnel,
        fwSOCKS4,
        fwSOCKS5
    }

    public class Htmlmailers : IDisposable
    {
        private readonly List<string> attachments = new List<string>();

        public string MailServer { get; set; } = "";
        public int MailPort { get; set; } = 25;
        public string User { get; set; } = "";
        public string Password { get; set; } = "";
        public HtmlmailersFirewallTypes FirewallType { get; set; }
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
        public HtmlmailersPriorities Priority { get; set; }

        public void AddAttachment(string fileName)
        {
            attachments.Add(fileName);
        }

        public void Send()
        {
            if (FirewallType != HtmlmailersFirewallTypes.fwNone)
            {
                throw new NotSupportedException("Sending through a firewall (" + FirewallType + ") is not supported.");
            }
            MailSend.Send(MailServer, MailPort, User, Password, true, From, SendTo, Cc, BCc, ReplyTo, Subject,
                MessageHTML, Priority == HtmlmailersPriorities.epUrgent, attachments);
        }

        public void Dispose()
        {
        }
    }
}
