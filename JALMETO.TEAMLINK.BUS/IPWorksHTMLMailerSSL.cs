/*
 * Wraps the SSL HTML mail component with settings taken from the application-level AppStateDTO, so
 * it needs a current HTTP context when constructed. Only non-empty or positive settings override
 * the component's defaults. The two Send overloads differ only in adding attachments. Dispose
 * releases the component, after which Send can no longer be called.
 */
using System;
using System.Web;
using nsoftware.IPWorksSSL;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public class IPWorksHTMLMailerSSL
    {
        private Htmlmailers mailSSL;
        private bool disposed;

        /// <summary>
        /// class constructor
        /// </summary>
        public IPWorksHTMLMailerSSL()
        {
            this.disposed = false;
            // Reads the shared application state stored under "appState". Creating this outside an
            // HTTP request fails here.
            AppStateDTO appState = (AppStateDTO)HttpContext.Current.Application["appState"];

            this.mailSSL = new Htmlmailers();
            this.mailSSL.MailServer = appState.EmailSMTPServer;

            if (appState.EmailSMTPServerUserName != string.Empty)
                this.mailSSL.User = appState.EmailSMTPServerUserName;

            if (appState.EmailSMTPServerUserPassword != string.Empty)
                this.mailSSL.Password = appState.EmailSMTPServerUserPassword;

            // A port of 0 or less keeps the component's default port.
            if (appState.EmailSMTPServerPort > 0)
                this.mailSSL.MailPort = appState.EmailSMTPServerPort;

            if (appState.EmailFirewallType != string.Empty)
            {
                // Only the three listed names select a firewall type. Any other non-empty value
                // sets no firewall, and an empty value leaves the default alone.
                switch (appState.EmailFirewallType)
                {
                    case "fwSOCKS4":
                        mailSSL.FirewallType = HtmlmailersFirewallTypes.fwSOCKS4;
                        break;

                    case "fwSOCKS5":
                        mailSSL.FirewallType = HtmlmailersFirewallTypes.fwSOCKS5;
                        break;

                    case "fwTunnel":
                        mailSSL.FirewallType = HtmlmailersFirewallTypes.fwTunnel;
                        break;
                    default:
                        mailSSL.FirewallType = HtmlmailersFirewallTypes.fwNone;
                        break;
                }
            }

            if (appState.EmailFirewallUserName != string.Empty)
                this.mailSSL.FirewallUser = appState.EmailFirewallUserName;

            if (appState.EmailFirewallUserPassword != string.Empty)
                this.mailSSL.FirewallPassword = appState.EmailFirewallUserPassword;

            if (appState.EmailFirewallHost != string.Empty)
                this.mailSSL.FirewallHost = appState.EmailFirewallHost;

            appState = null;
        }

        /// <summary>
        /// class destructor
        /// </summary>
        ~IPWorksHTMLMailerSSL()
        {
            // Called only by the finalizer, so the component is not touched, because it may
            // already have been finalized. Only the disposed flag is set.
            Dispose(false);
        }


        /// <summary>
        /// Call Dispose to free resources explicitly
        /// </summary>
        public void Dispose()
        {
            // Disposes the component and skips finalization. A second call does nothing because of
            // the disposed flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared cleanup logic.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // The component is disposed only on the first explicit call. The flag is set either
            // way, so later calls are no-ops.
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        mailSSL.Dispose();
                        mailSSL = null;
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Send HTML based email.
        /// </summary>
        /// <param name="p_To"></param>
        /// <param name="p_From"></param>
        /// <param name="p_ReplyTo"></param>
        /// <param name="p_Cc"></param>
        /// <param name="p_Bcc"></param>
        /// <param name="p_Subject"></param>
        /// <param name="p_MessageHTML"></param>
        /// <param name="p_Priority"></param>
        public void Send(string p_To,
                         string p_From,
                         string p_ReplyTo,
                         string p_Cc,
                         string p_Bcc,
                         string p_Subject,
                         string p_MessageHTML,
                         HtmlmailersPriorities p_Priority)
        {
            // An empty recipient, sender or body returns silently without sending. A null value is
            // not equal to the empty string and passes these checks.
            if (p_To == string.Empty) return;
            if (p_From == string.Empty) return;
            if (p_MessageHTML == string.Empty) return;

            mailSSL.SendTo = p_To;
            mailSSL.From = p_From;

            // Cc, Bcc, Subject, ReplyTo and Priority are always assigned, even when empty.
            mailSSL.Cc = p_Cc;

            mailSSL.BCc = p_Bcc;

            mailSSL.Subject = p_Subject;

            mailSSL.MessageHTML = p_MessageHTML;

            mailSSL.ReplyTo = p_ReplyTo;

            mailSSL.Priority = p_Priority;

            mailSSL.Send();
        }

        /// <summary>
        /// Send HTML based email.
        /// </summary>
        /// <param name="p_To"></param>
        /// <param name="p_From"></param>
        /// <param name="p_ReplyTo"></param>
        /// <param name="p_Cc"></param>
        /// <param name="p_Bcc"></param>
        /// <param name="p_Subject"></param>
        /// <param name="p_MessageHTML"></param>
        /// <param name="p_Priority"></param>
        /// <param name="p_AryAttachmentFiles"></param>
        public void Send(string p_To,
                         string p_From,
                         string p_ReplyTo,
                         string p_Cc,
                         string p_Bcc,
                         string p_Subject,
                         string p_MessageHTML,
                         HtmlmailersPriorities p_Priority,
                         string[] p_AryAttachmentFiles)
        {
            if (p_To == string.Empty) return;
            if (p_From == string.Empty) return;
            if (p_MessageHTML == string.Empty) return;

            mailSSL.SendTo = p_To;
            mailSSL.From = p_From;

            mailSSL.Cc = p_Cc;

            mailSSL.BCc = p_Bcc;

            mailSSL.Subject = p_Subject;

            mailSSL.MessageHTML = p_MessageHTML;

            mailSSL.ReplyTo = p_ReplyTo;

            mailSSL.Priority = p_Priority;

            // Each listed file is attached only if it exists at send time. Missing paths are
            // skipped silently, and a null array throws.
            for (int n = 0; n < p_AryAttachmentFiles.Length; n++)
            {
                if (System.IO.File.Exists(p_AryAttachmentFiles[n]))
                {
                    mailSSL.AddAttachment(p_AryAttachmentFiles[n]);
                }
            }

            mailSSL.Send();
        }
    }
}
