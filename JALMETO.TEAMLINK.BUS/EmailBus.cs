/*
 * Sends HTML email on behalf of the logged-in user and builds the lookup data an email form needs:
 * the team's recipient list, one user's address found by GUID, and a reply subject taken from a
 * forum thread. The constructor takes the UserStateDTO from session key "userState" and creates a
 * single UserDetailsDAM, which GetMemberList and GetEmailAddressByGuid share until Dispose.
 * GetMemberList also returns the current user's own address, which a caller can then pass to
 * SendEmail as the sender. Failures come back as false, null or an empty string rather than as
 * exceptions.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;

using nsoftware.IPWorks;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public class EmailBus
    {
        /// <summary>
        /// Captured once at construction; SendEmail, GetMemberList and GetForumThreadDesc read its
        /// fields, so the session must already hold "userState" when this object is built.
        /// </summary>
        UserStateDTO _userState;
        UserDetailsDAM _damUserDetails;
        private bool disposed = false;
        public EmailBus()
        {
            disposed = false;
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            _damUserDetails = new UserDetailsDAM();
        }
        ~EmailBus()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        //---------------------------------------------------------------------
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    // Only an explicit Dispose releases the DAM; the finalizer path skips managed
                    // objects.
                    if (disposing)
                    {
                        if (_userState != null)
                        {
                            _userState = null;
                        }
                        if (_damUserDetails != null)
                        {
                            _damUserDetails.Dispose();
                            _damUserDetails = null;
                        }
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }
        //---------------------------------------------------------------------
        public bool SendEmail(string p_To,
                              string p_Cc,
                              string p_Bcc,
                              string p_Subject,
                              string p_MessageHTML,
                              HtmlmailerPriorities p_Priority,
                              string p_CurrentUserEmailAddress,
                              out string p_Msg)
        {
            // Starting from empty means a successful send hands back an empty message.
            p_Msg = String.Empty;

            ActionReturn view;
            string from, replyTo;
            EmailIPWorks email;

            // The checks run in order To, Subject, MessageHTML, sender address; the first empty
            // one stops the send and puts a user-facing message in p_Msg.
            if (p_To == String.Empty)
            {
                view = new ActionReturn(false, "Error: missing parameter passed to EmailBus.SendEmail [To]."); ;
                p_Msg = "Must supply an email message [To].";
                return false;
            }
            if (p_Subject == String.Empty)
            {
                view = new ActionReturn(false, "Error: missing parameter passed to EmailBus.SendEmail [Subject]."); ;
                p_Msg = "Must supply an email message [Subject].";
                return false;
            }
            if (p_MessageHTML == String.Empty)
            {
                view = new ActionReturn(false, "Error: missing parameter passed to EmailBus.SendEmail [MessageHTML].");
                p_Msg = "Must supply an email message [Message].";
                return false;
            }
            if (p_CurrentUserEmailAddress == String.Empty)
            {
                view = new ActionReturn(false, "Error: missing parameter passed to EmailBus.SendEmail [CurrentUserEmailAddress].");
                p_Msg = "Must supply an email message [CurrentUserEmailAddress].";
                return false;
            }

            // From
            from = _userState.FirstName + " " + _userState.LastName + " <" + p_CurrentUserEmailAddress + ">";

            // Repy To
            replyTo = p_CurrentUserEmailAddress;

            // Send Email
            email = new EmailIPWorks();
            // The From header is "First Last <address>", built from session user state, while
            // reply-to is the bare address, so replies reach the current user.
            try
            {
                email.Send(p_To, from, replyTo, p_Cc, p_Bcc, p_Subject, p_MessageHTML, HtmlmailerPriorities.epNormal);
            }
            catch (Exception exp)
            {
                // Any exception from Send becomes a false return, with its text in p_Msg; the
                // finally block disposes the mailer on both paths.
                view = new ActionReturn(false, "Error sending Email. Email Subject=[" + p_Subject + "]. Exception=[" + exp.Message + "].");
                p_Msg = "Error sending message. Error=[" + exp.Message + "].";
                return false;
            }
            finally
            {
                if (email != null)
                {
                    email.Dispose();
                    email = null;
                }
            }

            // Return
            return true;
        }
        //---------------------------------------------------------------------
        public DataTable GetMemberList(out string p_CurrentUserEmailAddress)
        {
            DataTable dt = new DataTable();
            // Loads every member of the current user's team; view.Action false makes the method
            // return null.
            ActionReturn view = _damUserDetails.GetEmailByTeamID(_userState.TeamID, out dt);
            DataTable user;
            DataRow row;
            StringBuilder emails;

            // Init default return values
            p_CurrentUserEmailAddress = String.Empty;

            // Empty table
            if (view.Action)
            {
                // Output rows are DataText/DataValue pairs, where the value is the address or
                // addresses to put in To.
                user = new DataTable();
                user.Columns.Add("DataText", typeof(string));
                user.Columns.Add("DataValue", typeof(string));

                // Create "ALL" email address
                if (dt.Rows.Count < 50)
                {
                    // Create Email list, only include certain team members
                    emails = new StringBuilder();
                    // The combined entry is only built when the team has fewer than 50 rows.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // This relies on the numeric order of AppRolesTypes: only roles strictly
                        // between SuperTeamAdmin and Guest are included in the combined list.
                        if (Db.getInt32(dt, i, "RoleID") > (int)AppRolesTypes.SuperTeamAdmin && Db.getInt32(dt, i, "RoleID") < (int)AppRolesTypes.Guest)
                        {
                            emails.Append(Db.getString(dt, i, "EmailAddress"));
                            emails.Append(",");
                        }
                    }

                    // The combined row is added first so it heads the list; if no member
                    // qualifies, its DataValue is left unset.
                    row = user.NewRow();
                    row["DataText"] = "*** All Team Members ***";
                    if (emails.Length > 0)
                    {
                        // Drops the trailing comma, e.g. "a@x,b@y," becomes "a@x,b@y".
                        row["DataValue"] = emails.ToString().Substring(0, emails.ToString().Length - 1);
                    }
                    user.Rows.Add(row);
                }

                // Populate table with emails
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Store current user's email address
                    if (Db.getInt32(dt, i,"UserID") == _userState.UserID)
                    {
                        // If no row matches the user, the out value stays empty; if several match,
                        // the last one wins.
                        p_CurrentUserEmailAddress = Db.getString(dt, i, "EmailAddress");
                    }

                    row = user.NewRow();
                    // The display text looks like "First Last - [RoleName]".
                    row["DataText"] = Db.getString(dt, i, "FirstNm") + " " + Db.getString(dt, i, "LastNm") + " - [" + Db.getString(dt, i, "RoleNm") + "]";
                    row["DataValue"] = Db.getString(dt, i, "EmailAddress");
                    user.Rows.Add(row);
                }

                // Return populated email datatable
                return user;
            }
            else return null;
        }
        //---------------------------------------------------------------------
        public string GetEmailAddressByGuid(string p_UserGuid)
        {
            DataTable dt = new DataTable();
            ActionReturn view;
            Regex gid;

            // Verify Guid passed in is valid, so we don't get attacked
            gid = new Regex("^(?i:[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12})$");
            // The pattern accepts only 8-4-4-4-12 hex groups, in either case, with no braces and
            // nothing else in the string; anything else returns empty without querying the data
            // layer.
            if (!gid.IsMatch(p_UserGuid))
            {
                view = new ActionReturn(false, "Invalid Guid passed in to Email default page, gID=[" + p_UserGuid + "]. Possible Query String Tampering.", true);
                return String.Empty;
            }

            // Get User's email address by Guid
            view = _damUserDetails.GetByGuid(ConvertNull.ToGuidString(p_UserGuid), out dt);
            // An empty string covers both a data-layer failure and an unknown GUID; only the first
            // row is read.
            if (view.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    return Db.getString(dt, 0, "EmailAddress");
                }
            }

            // Return default value
            return String.Empty;
        }
        //---------------------------------------------------------------------
        public string GetForumThreadDesc(int p_ThreadID)
        {
            DataTable dt = new DataTable();
            ForumThreadsDAM damThreads = new ForumThreadsDAM();
            // The thread is looked up within the current user's team.
            ActionReturn view = damThreads.GetByThreadID(p_ThreadID, _userState.TeamID, true, out dt);
            
            // Free
            if (damThreads != null)
            {
                // Disposing before checking the result is fine here, because dt is already filled
                // by the call.
                damThreads.Dispose();
                damThreads = null;
            }

            if (view.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    // The result is a reply subject, e.g. thread "Kickoff" gives "RE: Kickoff".
                    return "RE: " + Db.getString(dt, 0, "ThreadDesc");
                }
            }
            return String.Empty;
        }
    }
}
