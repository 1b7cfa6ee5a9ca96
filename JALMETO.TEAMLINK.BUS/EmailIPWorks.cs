/*
 * Sends HTML mail through one of two mailer objects, chosen by the _isSSL flag, with one overload
 * for plain messages and one for messages with attachment files. The constructor creates the plain
 * mailer and leaves _isSSL false. Dispose releases whichever mailers are present, and the
 * finalizer only marks the object as disposed.
 */
using TimeZoneSourceCode;
using nsoftware.IPWorks;
using nsoftware.IPWorksSSL;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public class EmailIPWorks : System.IDisposable
    {
        IPWorksHTMLMailer mail;
        IPWorksHTMLMailerSSL mailSSL;
        private bool disposed;
        /// <summary>
        /// Read by both Send overloads; when it is true they call mailSSL, so mailSSL must hold a
        /// mailer at that point.
        /// </summary>
        private bool _isSSL = false;

        public EmailIPWorks()
        {
            this.disposed = false;
            this.mail = new IPWorksHTMLMailer();
            _isSSL = false;
        }
        ~EmailIPWorks()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Each mailer is disposed and set to null only if it is present, so a null mailSSL is
        /// skipped and a second Dispose call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (this.disposed == false)
                {
                    if (disposing == true)
                    {
                        if (this.mail != null)
                        {
                            this.mail.Dispose();
                            this.mail = null;
                        }
                        if (this.mailSSL != null)
                        {
                            this.mailSSL.Dispose();
                            this.mailSSL = null;
                        }
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Hands every argument to the chosen mailer's Send without checking it, so empty or
        /// malformed addresses reach the mailer as given, and any exception the mailer throws
        /// reaches the caller.
        /// </summary>
        public void Send(string p_To
                        , string p_From
                        , string p_ReplyTo
                        , string p_Cc
                        , string p_Bcc
                        , string p_Subject
                        , string p_MessageHTML
                        , nsoftware.IPWorks.HtmlmailerPriorities p_Priority
                        )
        {
            // The _isSSL flag picks which mailer gets the call. The arguments are passed through;
            // the SSL mailer takes the priority as its own enum, whose values are the same.
            if (_isSSL)
            {
                mailSSL.Send(p_To, p_From, p_ReplyTo, p_Cc, p_Bcc, p_Subject, p_MessageHTML, (nsoftware.IPWorksSSL.HtmlmailersPriorities)p_Priority);
            }
            else
            {
                mail.Send(p_To, p_From, p_ReplyTo, p_Cc, p_Bcc, p_Subject, p_MessageHTML, p_Priority);
            }
        }

        /// <summary>
        /// Works like the first overload, with p_AryAttachmentFiles passed unchanged to the chosen
        /// mailer's Send.
        /// </summary>
        public void Send(string p_To
                        , string p_From
                        , string p_ReplyTo
                        , string p_Cc
                        , string p_Bcc
                        , string p_Subject
                        , string p_MessageHTML
                        , nsoftware.IPWorks.HtmlmailerPriorities p_Priority
                        , string[] p_AryAttachmentFiles
                        )
        {
            if (_isSSL)
            {
                mailSSL.Send(p_To, p_From, p_ReplyTo, p_Cc, p_Bcc, p_Subject, p_MessageHTML, (nsoftware.IPWorksSSL.HtmlmailersPriorities)p_Priority, p_AryAttachmentFiles);
            }
            else
            {
                mail.Send(p_To, p_From, p_ReplyTo, p_Cc, p_Bcc, p_Subject, p_MessageHTML, p_Priority, p_AryAttachmentFiles);
            }
        }
    }
}
