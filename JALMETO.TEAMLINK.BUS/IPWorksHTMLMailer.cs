using System;
using nsoftware.IPWorks ;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Summary description for IPWorksHTMLMailer.
	/// </summary>
	public class IPWorksHTMLMailer
	{

      #region IDisposable Members

      // variable used to detect redundant calls to the IDisposable Dispose(bool)
		// method
      private bool disposed;
      /// <summary>
      /// One mailer is configured once in the constructor and then reused by every Send on this
      /// instance.
      /// </summary>
      private nsoftware.IPWorks.Htmlmailer mail;
      //----------------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>		
		public IPWorksHTMLMailer(		)		
		{
         // initialize redunant Dispose(bool) tracker.
			this.disposed = false;

         // Settings come from application state key "appState". If that entry is absent, the next
         // line throws.
         AppStateDTO appState = (AppStateDTO) System.Web.HttpContext.Current.Application["appState"];

         // read application state for mail server settings.
         this.mail = new nsoftware.IPWorks.Htmlmailer();
         this.mail.MailServer  = appState.EmailSMTPServer;
         // Optional settings are applied only when present, so the component keeps its own
         // defaults otherwise. A port of 0 or less keeps the default port.
         if(appState.EmailSMTPServerUserName != string.Empty)
            this.mail.User  = appState.EmailSMTPServerUserName;
         if(appState.EmailSMTPServerUserPassword != string.Empty)
            this.mail.Password   = appState.EmailSMTPServerUserPassword;
         if(appState.EmailSMTPServerPort > 0)
            this.mail.MailPort = appState.EmailSMTPServerPort ;

         if(appState.EmailFirewallType != string.Empty)
         {
            // Names must match exactly, including case. Any other non-empty value sets fwNone, and
            // an empty value leaves the component's setting unchanged.
            switch(appState.EmailFirewallType)
            {
               case "fwSOCKS4":
                  this.mail.FirewallType = nsoftware.IPWorks.HtmlmailerFirewallTypes.fwSOCKS4;
                  break;
               case "fwSOCKS5":
                  this.mail.FirewallType = nsoftware.IPWorks.HtmlmailerFirewallTypes.fwSOCKS5;
                  break;
               case "fwTunnel":
                  this.mail.FirewallType = nsoftware.IPWorks.HtmlmailerFirewallTypes.fwTunnel;
                  break;
               default:
                  this.mail.FirewallType = nsoftware.IPWorks.HtmlmailerFirewallTypes.fwNone;
                  break;
            }
         }

         if(appState.EmailFirewallUserName != string.Empty)
            this.mail.FirewallUser = appState.EmailFirewallUserName;
         if(appState.EmailFirewallUserPassword != string.Empty)
            this.mail.FirewallPassword = appState.EmailFirewallUserPassword;
         if(appState.EmailFirewallHost != string.Empty)
            this.mail.FirewallHost = appState.EmailFirewallHost; 
         appState = null;
		}
      
      //----------------------------------------------------------------------------------
		/// <summary>
		/// Distructor
		/// </summary>		
		~IPWorksHTMLMailer()
		{
			// make sure all unmanaged resources have been released
			Dispose(false);
		}
      
      //----------------------------------------------------------------------------------
		/// <summary>
		/// Calls <see cref="Dispose(bool)">Dispose</see>.
		/// </summary>
		public void Dispose()
		{
			// These arguments mean this Dispose was called in "direct appliation
			// context" and not by distructor, that is why GC doesn't need to call it
			// anymore.
			Dispose(true);
			// Cleanup has already run, so the finalizer is skipped.
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Performs cleanup of managed and unmanaged resources.
		/// </summary>
		/// <param name="disposing">
		/// true if clean up is occuring as a result of a direct method call.
		/// false if handling a real exception and methods may not succeed.
		/// </param>
		private void Dispose(bool disposing)
		{
			
			try
			{
				// check for redundant calls to this method.  This prevents cleaning up
				// resources that were already cleaned up
				if (! this.disposed)
				{
					// check if direct method call or under GC.
					if (disposing)	// method call
					{		
						// clean up managed resources
						this.mail.Dispose();
                  // After Dispose, any Send on this instance throws because the mailer is null.
                  this.mail = null;
					}
				}
				// note disposing has been done.
				this.disposed = true;
			}
			finally
			{
			}
		}

      #endregion

      #region Public Methods

      /// <summary>
      /// Calls IPWorks mail component and send an email message to the address in 'to'.
      /// </summary>
      /// <param name="p_To">Recipient's email address.</param>
      /// <param name="p_From">Sender's email address.</param>
      /// <param name="p_ReplyTo">Email address where replies should be sent.</param>
      /// <param name="p_Cc">CC email address.</param>
      /// <param name="p_Bcc">BCC email address. </param>
      /// <param name="p_Subject">Message Subject.</param>
      /// <param name="p_MessageHTML">HMTL formatted message.</param>
      /// <param name="p_Priority">Priority, high, standard, low.</param>
      public void Send(string p_To, string p_From, string p_ReplyTo, string p_Cc, string p_Bcc, string p_Subject, string p_MessageHTML, nsoftware.IPWorks.HtmlmailerPriorities p_Priority) 
      {
         // recipient is required.
         if(p_To == string.Empty) return;
         // sender is required.
         if(p_From == string.Empty) return;
         // message is required.
         if(p_MessageHTML == string.Empty) return;
         
         // required
         this.mail.SendTo = p_To;
         // required
         this.mail.From  = p_From;


         // not required.
         this.mail.Cc  = p_Cc;
         // not required.
         this.mail.BCc  = p_Bcc;
         // not required.
         this.mail.Subject = p_Subject;
         // required.
         this.mail.MessageHTML  = p_MessageHTML;
         // not required.
         this.mail.ReplyTo = p_ReplyTo;
         // standard, required.
         this.mail.Priority = p_Priority;
         // Reached only when To, From and the HTML body are all non-empty. Otherwise Send returns
         // silently and nothing is sent.
         this.mail.Send();
      }

      /// <summary>
      /// Emails the HTML message plus attaches files specified by p_AryAttachmentFiles.
      /// 
      /// </summary>
      /// <param name="p_To">Recipient's email address.</param>
      /// <param name="p_From">Sender's email address.</param>
      /// <param name="p_ReplyTo">Email address where replies should be sent.</param>
      /// <param name="p_Cc">CC email address.</param>
      /// <param name="p_Bcc">BCC email address. </param>
      /// <param name="p_Subject">Message Subject.</param>
      /// <param name="p_MessageHTML">HMTL formatted message.</param>
      /// <param name="p_Priority">Priority, high, standard, low.</param>
      /// <param name="p_AryAttachmentFiles">String array of file names of files that should attach to the email.</param>
      public void Send(string p_To, string p_From, string p_ReplyTo, string p_Cc, string p_Bcc, string p_Subject, string p_MessageHTML, nsoftware.IPWorks.HtmlmailerPriorities p_Priority, string[] p_AryAttachmentFiles) 
      {
         // recipient is required.
         if(p_To == string.Empty) return;
         // sender is required.
         if(p_From == string.Empty) return;
         // message is required.
         if(p_MessageHTML == string.Empty) return;
         
         
         // required
         this.mail.SendTo = p_To;
         // required
         this.mail.From  = p_From;


         // not required.
         this.mail.Cc  = p_Cc;
         // not required.
         this.mail.BCc  = p_Bcc;
         // not required.
         this.mail.Subject = p_Subject;
         // required.
         this.mail.MessageHTML  = p_MessageHTML;
         // not required.
         this.mail.ReplyTo = p_ReplyTo;
         // standard, required.
         this.mail.Priority = p_Priority;
         // Multiple attachments.
         for(int i=0;i<p_AryAttachmentFiles.Length;i++)
         {
            // Paths that do not exist are skipped without error, and the message is still sent. A
            // null array throws when Length is read.
            if(System.IO.File.Exists(p_AryAttachmentFiles[i]))
            {
               // Attachments are added in array order.
               this.mail.AddAttachment(p_AryAttachmentFiles[i]);
            }
         }
         this.mail.Send();
      }
      #endregion
	}
}
