/*
 * Runs a self-service password reset in stages. RequestLink checks an email address and hint
 * question and answer, stores a new link id valid for 14 days, and emails an HTML link to
 * PasswordResetOTL.aspx. ValidateLinkID looks that id up and returns the user guid while the link
 * is active and unexpired. ChgPwd hashes the new password with the login id and stores it for that
 * login and guid. FinalizeLink records the link's use with the caller's address. The class keeps
 * no state between calls, so callers carry the link id and user guid from one stage to the next.
 */
using System;
using System.Data;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public class ForgotPwdBus : IDisposable
    {
        /// <summary>
        /// Records that Dispose has run; the class holds no resources of its own, so nothing else
        /// depends on it.
        /// </summary>
        private bool disposed;

        #region Section - Public Procedure

        #region Procedure - Constructor

        public ForgotPwdBus()
        {
            disposed = false;
        }
        
        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~ForgotPwdBus()
        {
            Dispose(false);
        }

        #endregion

        #region Procedure - Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// disposing is true from Dispose() and false from the finalizer; there are no managed
        /// members to release in either case.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {

                    }
                }

                disposed = true;
            }
            finally
            {

            }
        }

        #endregion

        #region Procedure - RequestLink

        /// <summary>
        /// Returns true only when the hint check and the link insert both succeed; the email send
        /// and the log write do not change the result.
        /// </summary>
        public bool RequestLink(string p_EmailAddress, string p_PasswordHintQuestion, string p_PasswordHintAnswer)
        {
            string acceptableItemsRegexFor = DataValidation.ValidationString();
            // The email gets its own character class and a maximum of 100 characters; the question
            // uses the shared pattern with a maximum of 50 and must also be a known hint.
            if (!DataValidation.Validate(p_EmailAddress, "[a-zA-Z0-9*?@.()$/\\-_ ~#%\\\\]", -1, 100)) return false;

            if (!DataValidation.Validate(p_PasswordHintQuestion, acceptableItemsRegexFor, -1, 50)) return false;
            Combo c = new Combo();
            if (!c.IsValidPasswordHint(p_PasswordHintQuestion)) return false;

            // These checks run after the pattern checks and reject whitespace-only values; the
            // answer is checked only here.
            if (p_EmailAddress.Trim() == string.Empty) return false;
            if (p_PasswordHintQuestion.Trim() == string.Empty) return false;
            if (p_PasswordHintAnswer.Trim() == string.Empty) return false;

            ForgotPwdDAM damForgotPwd = new ForgotPwdDAM();

            string loginID = string.Empty;
            Int32 ID = 0;
            string lastName = string.Empty;
            string firstName = string.Empty;

            // Verify user has been authorized to reset password
            bool result = damForgotPwd.VerifyForgotRequest(p_EmailAddress, p_PasswordHintQuestion,
                p_PasswordHintAnswer,
                out loginID, out ID,
                out firstName, out lastName);

            // A failed verification skips the link, email and log, and returns false.
            if (result)
            {
                // Email a link to reset the password
                string linkId = System.Guid.NewGuid().ToString();
                ResetPwdLinksDAM d = new ResetPwdLinksDAM();
                // The expiry uses local time, the same clock ValidateLinkID compares against.
                result = d.Insert(linkId, loginID, System.DateTime.Now.AddDays(14));
               
                if (result)
                {
                    string sAuthBodyHtml = string.Empty;
                    string sAuthSubject = string.Empty;
                    string sAuthReply = string.Empty;

                    EmailTemplatesBus etb = new EmailTemplatesBus();
                    DataTable dt = etb.Get(EmailTemplateTypes.AppPasswordResetRequest);

                    // With no template row, the subject, body and reply address stay empty and an
                    // empty email is still sent.
                    if (dt.Rows.Count > 0)
                    {
                        // The template body is stored HTML-encoded and is decoded before the
                        // placeholders are replaced.
                        sAuthBodyHtml = System.Web.HttpUtility.HtmlDecode(Db.getString(dt, 0, "TemplateBodyHtml"));
                        sAuthSubject = Db.getString(dt, 0, "TemplateSubject");
                        sAuthReply = Db.getString(dt, 0, "ReplyEmailAddress");
                    }

                    // For example, VirDir "/app" gives <a
                    // href="/app/PasswordResetOTL.aspx?LinkID=...">; a trailing slash on VirDir is
                    // not doubled.
                    System.Text.StringBuilder oLink = new System.Text.StringBuilder();
                    oLink.Append("<a href=\"");
                    oLink.Append(ConvertPaths.VirDir());
                    if (!ConvertPaths.VirDir().EndsWith("/"))
                        oLink.Append("/");
                    oLink.Append("PasswordResetOTL.aspx?");
                    oLink.Append("LinkID=");
                    string linkIdNoBraces = linkId.ToString().Replace("{", "");
                    linkIdNoBraces = linkIdNoBraces.Replace("}", "");
                    oLink.Append(linkIdNoBraces);
                    oLink.Append("\">CLICK HERE</a>");

                    string sBody = sAuthBodyHtml;
                    // The names and link are filled into placeholders in the decoded template; any
                    // placeholder missing from the template is simply not filled.
                    sBody = sBody.Replace("[MemberFirstNm]", firstName);
                    sBody = sBody.Replace("[MemberLastNm]", lastName);
                    sBody = sBody.Replace("[LinkUrl]", oLink.ToString());

                    EmailIPWorks email = new EmailIPWorks();
                    // The recipient is formatted as "First Last<address>", and the template's
                    // reply address fills two sender-side arguments.
                    email.Send(firstName + " " + lastName + "<" + p_EmailAddress + ">",
                        sAuthReply, sAuthReply,
                        string.Empty, string.Empty,
                        sAuthSubject, sBody,
                        nsoftware.IPWorks.HtmlmailerPriorities.epNormal);

                    if (email != null) { email.Dispose(); email = null; }
                    if (d != null) { d.Dispose(); d = null; }

                    EventLogger x = new EventLogger();
                    x.WriteInfoNUS(firstName + " " + lastName + " has requested a password reset from ForgotPassword.aspx - An email was sent to " + p_EmailAddress + " .");
                    if (x != null) { x.Dispose(); x = null; }
                }
            }

            // The verifier is released whether or not a link was created.
            if (damForgotPwd != null) { damForgotPwd.Dispose(); damForgotPwd = null; }

            return result;
        }
        #endregion

        #region Procedure - ValidateLinkID

        /// <summary>
        /// Looks at only the first matching row; the link must be active and its ValidUntil
        /// strictly later than now. An empty id returns false at once, and p_UserGuid stays empty
        /// on every false result.
        /// </summary>
        public bool ValidateLinkID(string p_LinkID, out string p_UserGuid)
        {
            p_UserGuid = string.Empty;
            if (p_LinkID == string.Empty) return false;

            ResetPwdLinksDAM d = new ResetPwdLinksDAM();
            DataTable dt = d.GetByLinkGuid(ConvertNull.ToGuidString(p_LinkID));

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    if (Db.getBoolean(dt, 0, "ActiveFlag"))
                    {
                        if (Db.getDateTime(dt, 0, "ValidUntil") > System.DateTime.Now)
                        {
                            p_UserGuid = Db.getString(dt, 0, "UserGuid");
                            if (d != null) { d.Dispose(); d = null; }
                            return true;
                        }
                    }
                }
            }

            if (d != null) { d.Dispose(); d = null; }

            return false;
        }
        #endregion

        #region Procedure - ChgPwd

        /// <summary>
        /// Each failed check returns false with a message in p_Msg; when the update itself fails,
        /// p_Msg stays empty.
        /// </summary>
        public bool ChgPwd(string p_LoginID, string p_UserGuid, string p_NewPwd, out string p_Msg)
        {
            string acceptableItemsRegexFor = DataValidation.ValidationString();

            p_Msg = string.Empty;

            string UserGuid = p_UserGuid;
            UserGuid = UserGuid.Replace("{", "");
            UserGuid = UserGuid.Replace("}", "");

            // The guid is checked after its braces are stripped and must be 1 to 50 characters
            // long; the login allows up to 50 and the password up to 100.
            if (!DataValidation.Validate(UserGuid, acceptableItemsRegexFor, 1, 50))
            {
                p_Msg = "Password Change Failed. [UserGuid] contains bad data.";
                return false;
            }
            if (!DataValidation.Validate(p_LoginID, acceptableItemsRegexFor, -1, 50))
            {
                p_Msg = "Change Password Failed. [Login ID] contains bad data.";
                return false;
            }
            if (!DataValidation.Validate(p_NewPwd, acceptableItemsRegexFor, -1, 100))
            {
                p_Msg = "Password Change Failed. [Password] contains bad data.";
                return false;
            }

            if (p_LoginID == string.Empty)
            {
                p_Msg = "Password Change Failed. [Login ID] cannot be empty.";
                return false;
            }

            if (p_NewPwd == string.Empty)
            {
                p_Msg = "Password Change Failed. [Password] cannot be empty.";
                return false;
            }

            // Hash the password
            Hashing h = new Hashing();
            // The login is trimmed and lowercased but the password keeps its case: login " Bob "
            // with password "Pw1" hashes "bobPw1".
            String hashPwd2 = h.Hash(p_LoginID.Trim().ToLower().ToString() + p_NewPwd.ToString());

            // Update the User Password
            ResetPwdLinksDAM d = new ResetPwdLinksDAM();
            // The original p_UserGuid goes through ConvertNull here, not the brace-stripped copy
            // used for validation.
            bool result = d.UpdatePwd(p_LoginID, ConvertNull.ToGuidString(p_UserGuid), hashPwd2);

            // Only a successful update is logged.
            if (result)
            {
                EventLogger clsEvent = new EventLogger();
                clsEvent.WriteInfo("Successfully changed User Password of LoginID=[" + p_LoginID + "] from PasswordResetOTL.aspx");
                if (clsEvent != null) { clsEvent.Dispose(); clsEvent = null; }
            }

            if (d != null) { d.Dispose(); d = null; }

            return result;
        }
        #endregion

        #region Procedure - FinalizeLink

        /// <summary>
        /// Reads the client address from HttpContext.Current, so it must run inside an ASP.NET
        /// request; it returns nothing and reports no failure.
        /// </summary>
        public void FinalizeLink(string p_LinkID)
        {
            // Make the link inactive.

            ResetPwdLinksDAM d = new ResetPwdLinksDAM();
            d.Update(p_LinkID,
                ConvertNull.ToString(System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]));
            
            if (d != null) { d.Dispose(); d = null; }
        }
        #endregion

        #endregion
    }
}
