/*
 * Manages invitations of new team members: it lists them as a paged HTML grid, reads, inserts,
 * updates and deletes invitation records through UsersInvitedDAM, and emails the invitation
 * through an IPWorks mail client. The constructor reads the session's UserStateDTO and loads every
 * team once into _dtTeamNames, which GetInvitedUsersGrid later searches by TeamID. Because of
 * this, an instance can only be built inside an HTTP request that has a session. Insert,
 * SendInvitation, Get, Update and DeleteInvitedUser first check VerifyInviteMemberPermissions.
 * Update and DeleteInvitedUser also load the stored row through Get before writing, so the team
 * check sees the saved TeamID. Call Dispose when finished to release the data-access objects the
 * instance holds.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

using System.Net.Mail;
using System.Web.Configuration;
using nsoftware.IPWorks;
using TimeZoneSourceCode;

#endregion

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// Business object scoped to one request. Its rules depend on the session user's team,
    /// super-user role and invite permission, all taken from the state captured in the constructor.
    /// </summary>
    public class InvitedUsersBus
    {
        #region FIELDS

        /// <summary>
        /// Team data access. The constructor uses it to load _dtTeamNames, and Dispose releases it.
        /// </summary>
        private TeamsDAM                _damTeams;
        /// <summary>
        /// Session user state, read once in the constructor. Team, name, time zone and permission
        /// checks all come from this object rather than from parameters.
        /// </summary>
        private UserStateDTO            _userState;
        /// <summary>
        /// Data access for invitation rows. Every read and write of invitations goes through it.
        /// </summary>
        private UsersInvitedDAM         _damUsersInvited;
        /// <summary>
        /// Table of all teams, filled once in the constructor. GetInvitedUsersGrid runs Select on
        /// it by TeamID to show team names without a query per row.
        /// </summary>
        private DataTable               _dtTeamNames;
        private AppRoles                _appRoles;
        /// <summary>
        /// Checks the HTML body of an invitation template. Insert, SendInvitation and Update call
        /// it before their own blank-field checks.
        /// </summary>
        private EmailTemplateValidation _emailTemplateValidation;
        /// <summary>
        /// Set by Dispose(bool) so cleanup runs at most once.
        /// </summary>
        private bool                    disposed;

        #endregion

        #region CONSTRUCTOR / DESTRUCTOR

        /// <summary>
        /// Takes the session user state and creates the data-access helpers. It then loads the team
        /// list that the grid lookups need.
        /// </summary>
        public InvitedUsersBus()
        {
            disposed = false;

            // Casts whatever the session holds under "userState". If nothing is stored there,
            // _userState is null, and VerifyInviteMemberPermissions treats a null state as no
            // permission.
            _userState              = (UserStateDTO) HttpContext.Current.Session["userState"];
            _appRoles               = new AppRoles();
            _damUsersInvited        = new UsersInvitedDAM();
            _emailTemplateValidation = new EmailTemplateValidation();
            _damTeams               = new TeamsDAM();

            // Grab All the Teams for Later Dataset Searches
            ActionReturn r = _damTeams.GetAllSorted(out _dtTeamNames);
        }

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() suppresses finalization.
        /// Dispose(false) releases nothing and only marks the object disposed.
        /// </summary>
        ~InvitedUsersBus()
        {
            // Do not re-create Dispose clean-up code here. Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }

        #endregion

        #region DISPOSE METHODS

        /// <summary>
        /// Calls the dispose method that handles all cleaning up
        /// </summary>
        public void Dispose()
        {
            // Releases the data-access members and drops the other references.
            Dispose(true);
            // Cleanup has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Contains cleanup code for both explicit destruction and implicit garbage collector destruction
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Cleanup works in two modes: an explicit Dispose() passes true, and the finalizer
            // passes false.
            try
            {
                // A second call skips cleanup entirely and only sets the flag again.
                if (disposed == false)
                {
                    // Managed members are released only on an explicit Dispose. During
                    // finalization they may already have been collected.
                    if (disposing == true)
                    {
                        // Each disposable member is disposed and then nulled, so a later null
                        // check skips it.
                        if (_appRoles != null)
                        {
                            _appRoles.Dispose();
                            _appRoles = null;
                        }

                        if (_damTeams != null)
                        {
                            _damTeams.Dispose();
                            _damTeams = null;
                        }

                        if (_damUsersInvited != null)
                        {
                            _damUsersInvited.Dispose();
                            _damUsersInvited = null;
                        }

                        // The template validator and user state are only dereferenced, not
                        // disposed. The user state object still lives in the session.
                        if (_emailTemplateValidation != null)
                        {
                            _emailTemplateValidation = null;
                        }

                        if (_userState != null)
                        {
                            _userState = null;
                        }
                    }
                }
                // Set in both modes, so after the finalizer path a later Dispose(true) will not
                // release anything.
                disposed = true;
            }
            finally
            {
            }
        }
        #endregion

        #region BUSINESS METHODS

        /// <summary>
        /// Builds one page of the invitation grid. Super users get every invitation and other users
        /// get their own team's, either set optionally narrowed by a last-name starting letter.
        /// p_TotalRecs is the count of all fetched rows before paging. The method returns null when
        /// the data query fails. Example: p_PageNum 2 with p_PageSz 10 keeps rows 20 through 29,
        /// which shows that page numbers start at 0.
        /// </summary>
        public DataTable GetInvitedUsersGrid(string p_FilterByLastNmBeginLetter, int p_TimeZoneCode, int p_PageNum, int p_PageSz, out int p_TotalRecs)
        {
            // Assigned first, so the out value is 0 when the query fails and null is returned.
            p_TotalRecs = 0;

            DataTable t1 = new DataTable();
            ActionReturn r1;
            // The role decides the query: super users are not limited to a team, other users are
            // limited to the session TeamID.
            if (_appRoles.IsSuper())
            {
                // Only the exact empty string picks the unfiltered overload. Any other value,
                // including whitespace, is passed on as the filter.
                if (p_FilterByLastNmBeginLetter == string.Empty)
                {
                    r1 = _damUsersInvited.GetAll(out t1);
                }
                else
                {
                    r1 = _damUsersInvited.GetAll(p_FilterByLastNmBeginLetter, out t1);
                }
            }
            else
            {
                if (p_FilterByLastNmBeginLetter == string.Empty)
                {
                    r1 = _damUsersInvited.GetAllByTeamID(_userState.TeamID, out t1);
                }
                else
                {
                    r1 = _damUsersInvited.GetAllByTeamID(p_FilterByLastNmBeginLetter, _userState.TeamID, out t1);
                }
            }

            if (r1.Action == true)
            {
                // Expects a TimeZoneSource to already be stored in application state under "tzs".
                // Every date in the grid is converted with it.
                TimeZoneSource tzs = (TimeZoneSource)HttpContext.Current.Application["tzs"];
                DataRow dr1;

                DateTime dtLocal;

                // One builder is reused for every row's action HTML. It is cleared before each row
                // is built.
                StringBuilder buf = new StringBuilder();

                // Output table holding display values: names, team name, a tooltip-wrapped date
                // and the action-link HTML.
                DataTable t2 = new DataTable();
                t2.Columns.Add("UserInvitedID", typeof(int));
                t2.Columns.Add("FirstNm", typeof(string));
                t2.Columns.Add("LastNm", typeof(string));
                t2.Columns.Add("TeamNm", typeof(string));
                t2.Columns.Add("InvitedWhen", typeof(string));
                t2.Columns.Add("ActionsHtml", typeof(string));

                //- CREATE THE BEG REC INDEX OF THE PAGINATION
                int RecBegIndex = p_PageNum * p_PageSz;
                // The total counts every row returned by the query, including rows the per-row
                // team check below does not add.
                p_TotalRecs = t1.Rows.Count;

                // Base URL for the icon and spacer images used in the action column.
                string imageDir = ConvertPaths.GetFullURLPath("imagePath");

                // Scans every fetched row and keeps those whose index is between RecBegIndex and
                // RecBegIndex + p_PageSz - 1. Example: RecBegIndex 20 with size 10 keeps indexes
                // 20 to 29.
                for (int row = 0; row < t1.Rows.Count; row++)
                {
                    //- GRAB ONLY THE RECS FOR THIS PAGE GIVEN SEED AND SIZE PARAMS
                    if (row >= RecBegIndex && row <= RecBegIndex + (p_PageSz - 1))
                    {
                        // Super users get a row for every in-page record. Other users get a row
                        // only when the record's TeamID equals their session TeamID.
                        if (_appRoles.IsSuper())
                        {
                            dr1 = t2.NewRow();

                            dr1["UserInvitedID"] = Db.getInt32(t1, row, "UserInvitedID");
                            dr1["LastNm"] = Db.getString(t1, row, "LastNm");
                            dr1["FirstNm"] = Db.getString(t1, row, "FirstNm");

                            // Looks up the team name by TeamID in the cached team table. If no
                            // team matches, TeamNm is simply left unset for this row.
                            DataRow[] rawTeam = _dtTeamNames.Select("TeamID = " + Db.getInt32(t1, row, "TeamID"));
                            if (rawTeam.Length > 0)
                            {
                                // The team name is shortened and wrapped with a tooltip by
                                // GridUtility.TrimLongText.
                                dr1["TeamNm"] = GridUtility.TrimLongText(Dbr.getString(rawTeam, 0, "TeamNm"), 52, 50, "TEAM NAME", "You are viewing the team name.");
                            }

                            // An empty LastChangedWhen means the invitation was never changed. In
                            // that case the shown date comes from CreateWhen, otherwise from
                            // LastChangedWhen.
                            if (Db.getString(t1, row, "LastChangedWhen") == string.Empty)
                            {
                                // Converts the UTC value to the caller's time zone. The tooltip
                                // gets the full date and time, and the cell text shows only
                                // MM/dd/yyyy.
                                dtLocal = tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(t1, row, "CreateWhen"));
                                dr1["InvitedWhen"] = GridUtility.CreateOverLib(dtLocal.ToString(), "INVITED DATE & TIME", "You are viewing the date & time the person was invited.", dtLocal.ToString("MM/dd/yyyy"));
                            }
                            else
                            {
                                dtLocal = tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(t1, row, "LastChangedWhen"));
                                dr1["InvitedWhen"] = GridUtility.CreateOverLib(dtLocal.ToString(), "INVITED DATE & TIME", "You are viewing the date & time the person was invited.", dtLocal.ToString("MM/dd/yyyy"));
                            }

                            //- CREATE LINKS IN ACTION COLUMN
                            if (buf.Length > 0)
                            {
                                // Clears the previous row's links so the builder does not carry
                                // them into this row.
                                buf.Remove(0, buf.Length);
                            }

                            // Three icon links follow, to the view, modify and delete pages. Each
                            // gets its query string from tamperProof.HashQueryString applied to
                            // "uID=<id>", with spacer images between the icons.
                            buf.Append("<a href=\"InviteView.aspx?");
                            buf.Append(tamperProof.HashQueryString("uID=" + Convert.ToInt32(Db.getInt32(t1, row, "UserInvitedID"))));
                            buf.Append("\">");
                            buf.Append("<img src=\"" + imageDir + "icon_view.gif\" border=0 alt=\"View\">");
                            buf.Append("</a>");
                            buf.Append("<img src=\"");
                            buf.Append(imageDir);
                            buf.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

                            buf.Append("<a href=\"InviteModify.aspx?");
                            buf.Append(tamperProof.HashQueryString("uID=" + Convert.ToInt32(Db.getInt32(t1, row, "UserInvitedID"))));
                            buf.Append("\">");
                            buf.Append("<img src=\"" + imageDir + "icon_edit.gif\" border=0 alt=\"Edit\">");
                            buf.Append("</a>");
                            buf.Append("<img src=\"");
                            buf.Append(imageDir);
                            buf.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");

                            buf.Append("<a href=\"InviteDelete.aspx?");
                            buf.Append(tamperProof.HashQueryString("uID=" + Convert.ToInt32(Db.getInt32(t1, row, "UserInvitedID"))));
                            buf.Append("\">");
                            buf.Append("<img src=\"" + imageDir + "icon_basket.gif\" border=0 alt=\"Delete\">");
                            buf.Append("</a>");

                            // The finished HTML is stored as text in ActionsHtml for the page to
                            // render.
                            dr1["ActionsHtml"] = buf.ToString();

                            t2.Rows.Add(dr1);
                        }
                        else if (_userState.TeamID == Db.getInt32(t1, row, "TeamID"))
                        {
                            // Same row layout as the super-user branch, but only for records of
                            // the user's own team.
                            dr1 = t2.NewRow();

                            dr1["UserInvitedID"] = Db.getInt32(t1, row, "UserInvitedID");
                            dr1["LastNm"] = Db.getString(t1, row, "LastNm");
                            dr1["FirstNm"] = Db.getString(t1, row, "FirstNm");

                            DataRow[] rawTeam = _dtTeamNames.Select("TeamID = " + Db.getInt32(t1, row, "TeamID"));
                            if (rawTeam.Length > 0)
                            {
                                dr1["TeamNm"] = GridUtility.TrimLongText(Dbr.getString(rawTeam, 0, "TeamNm"), 52, 50, "TEAM NAME", "You are viewing the team name.");
                            }

                            // In this branch the date always comes from LastChangedWhen, with no
                            // fallback to CreateWhen.
                            dtLocal = tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(t1, row, "LastChangedWhen"));
                            dr1["InvitedWhen"] = GridUtility.CreateOverLib(dtLocal.ToString(), "INVITED DATE & TIME", "You are viewing the date & time the person was invited.", dtLocal.ToString("MM/dd/yyyy"));


                            //- CREATE LINKS IN ACTION COLUMN
                            if (buf.Length > 0)
                            {
                                buf.Remove(0, buf.Length);
                            }

                            buf.Append("<a href=\"InviteView.aspx?");
                            buf.Append(tamperProof.HashQueryString("uID=" + Convert.ToInt32(Db.getInt32(t1, row, "UserInvitedID"))));
                            buf.Append("\">");
                            buf.Append("<img src=\"" + imageDir + "icon_view.gif\" border=0 alt=\"View\">");
                            buf.Append("</a>");
                            buf.Append("<img src=\"");
                            buf.Append(imageDir);
                            buf.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

                            buf.Append("<a href=\"InviteModify.aspx?");
                            buf.Append(tamperProof.HashQueryString("uID=" + Convert.ToInt32(Db.getInt32(t1, row, "UserInvitedID"))));
                            buf.Append("\">");
                            buf.Append("<img src=\"" + imageDir + "icon_edit.gif\" border=0 alt=\"Edit\">");
                            buf.Append("</a>");
                            buf.Append("<img src=\"");
                            buf.Append(imageDir);
                            buf.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");

                            buf.Append("<a href=\"InviteDelete.aspx?");
                            buf.Append(tamperProof.HashQueryString("uID=" + Convert.ToInt32(Db.getInt32(t1, row, "UserInvitedID"))));
                            buf.Append("\">");
                            buf.Append("<img src=\"" + imageDir + "icon_basket.gif\" border=0 alt=\"Delete\">");
                            buf.Append("</a>");

                            dr1["ActionsHtml"] = buf.ToString();

                            t2.Rows.Add(dr1);
                        }
                    }
                }
                tzs = null;
                // Returns only the rows added for this page, so the count of t2 can be smaller
                // than p_PageSz.
                return t2;
            }

            else return null;

        }

        // Get Current Users's Name
        public string GetInvitor()
        {
            // Name of the current session user, first and last joined by a space.
            return _userState.FirstName + " " + _userState.LastName;
        }

        // Get Invitor's Name
        public string GetInvitor(int p_UserInvitedID)
        {
            // Finds who last touched an invitation. It uses LastChangedWho when set, otherwise
            // CreateWho, and returns that user's "First Last", or an empty string when the
            // invitation or user cannot be found. The invitation is read through Get, so a user
            // without invite permission always gets an empty string.
            ActionReturn r1;
            // Created here and disposed on every path: before each successful return and at the
            // end.
            UserDetailsDAM damUserDetail = new UserDetailsDAM();
            DataTable t1 = Get(p_UserInvitedID);
            DataTable t2 = new DataTable();

            if (t1 != null)
            {
                if (t1.Rows.Count > 0)
                {
                    if (Db.getString(t1, 0, "LastChangedWho") == string.Empty)
                    {
                        // The stored CreateWho text is turned into a GUID string by
                        // ConvertNull.ToGuidString before the user-details lookup.
                        r1 = damUserDetail.GetByGuid(ConvertNull.ToGuidString(Db.getString(t1, 0, "CreateWho")), out t2);
                        if (r1.Action == true)
                        {
                            if (t2.Rows.Count > 0)
                            {
                                if (damUserDetail != null)
                                {
                                    damUserDetail.Dispose();
                                    damUserDetail = null;
                                }
                                return Db.getString(t2, 0, "FirstNm") + " " + Db.getString(t2, 0, "LastNm");
                            }
                        }
                    }
                    else
                    {
                        // Same lookup as above, but keyed on the user who last changed the
                        // invitation.
                        r1 = damUserDetail.GetByGuid(ConvertNull.ToGuidString(Db.getString(t1, 0, "LastChangedWho")), out t2);
                        if (r1.Action == true)
                        {
                            if (t2.Rows.Count > 0)
                            {
                                if (damUserDetail != null)
                                {
                                    damUserDetail.Dispose();
                                    damUserDetail = null;
                                }

                                return Db.getString(t2, 0, "FirstNm") + " " + Db.getString(t2, 0, "LastNm");
                            }
                        }
                    }
                }
            }
            // Reached on every failed path: no invitation, failed query, or no matching user.
            if (damUserDetail != null)
            {
                damUserDetail.Dispose();
                damUserDetail = null;
            }
            return string.Empty;
        }

        public string GetTeamNm()
        {
            // Team name of the session user, not looked up in the database.
            return _userState.TeamName;
        }

        public string GetTeamNm(int p_TeamID)
        {
            // Uses its own TeamsDAM instance rather than _damTeams.
            TeamsDAM damTeams = new TeamsDAM();
            DataTable t1 = new DataTable();

            ActionReturn r1 = damTeams.GetByID(p_TeamID, out t1);

            // The DAM is disposed before the result table is read. The data is already in t1.
            if (damTeams != null)
            {
                damTeams.Dispose();
                damTeams = null;
            }

            if (r1.Action == true)
            {
                if (t1.Rows.Count > 0)
                {
                    // Returns the first row's team name; an empty string covers both a failed
                    // query and a missing team.
                    return Db.getString(t1, 0, "TeamNm");
                }
            }
            return string.Empty;
        }

        public bool Insert(string p_FirstNm, string p_MI, string p_LastNm, string p_LoginID,
            string p_EmailAddress, string p_TemplateSubject, string p_TemplateBodyHtml,
            string p_ReplyEmailAddress, out string p_UserGuid, out string p_Msg)
        {
            // A new GUID is generated before any check, so p_UserGuid is filled even when the
            // method returns false. On success this GUID is saved with the row.
            p_UserGuid  = Guid.NewGuid().ToString();
            p_Msg       = string.Empty;
            ActionReturn r1;

            // On a permission failure the ActionReturn is built with a message but not handed
            // back. The caller only sees false with an empty p_Msg.
            if (VerifyInviteMemberPermissions == false)
            {
                r1 = new ActionReturn(false, "User attempted to send a Member invitation but doesn't have permissions. Possible QueryString Tampering. [InvitedUsersBus.Insert]", true);
                return false;
            }

            // The validator writes its own failure text into p_Msg.
            if (_emailTemplateValidation.ValidateEmailTemplate(p_TemplateBodyHtml, out p_Msg) == false)
            { return false; }

            // Blank means empty after trimming, so "   " fails. p_MI, p_LoginID and
            // p_ReplyEmailAddress are not checked here.
            if (p_FirstNm.Trim() == string.Empty)
            {
                p_Msg = "First Name can not be blank.";
                return false;
            }

            if (p_LastNm.Trim() == string.Empty)
            {
                p_Msg = "Last Name can not be blank.";
                return false;
            }

            if (p_EmailAddress.Trim() == string.Empty)
            {
                p_Msg = "To Email Address can not be blank.";
                return false;
            }

            if (p_TemplateSubject.Trim() == string.Empty)
            {
                p_Msg = "Subject can not be blank.";
                return false;
            }

            if (p_TemplateBodyHtml.Trim() == string.Empty)
            {
                p_Msg = "Email Body can not be blank.";
                return false;
            }

            // CHECK FOR UNIQUE EMAIL ADDRESS
            DataTable t1 = new DataTable();

            // Any row returned for this address counts as a duplicate.
            r1 = _damUsersInvited.CheckUniqueEmail(p_EmailAddress, out t1);

            if (r1.Action == false)
            {
                p_Msg = "Error checking for Unique Email Address.";
                return false;
            }

            // A null table is reported with the same message as a failed query.
            if (t1 == null)
            {
                p_Msg = "Error checking for Unique Email Address.";
                return false;
            }

            if (t1.Rows.Count != 0)
            {
                p_Msg = "Error: Another Member already has this Email Address. Member Email Address must be unique.";
                return false;
            }

            // PROTECT AGAINST HTML & SCRIPT INJECTION
            p_TemplateSubject = HttpUtility.HtmlEncode(p_TemplateSubject);
            // Encoding happens after validation and the uniqueness check, so the stored subject
            // and body are HTML-encoded. For example, "<b>" is stored as "&lt;b&gt;".
            p_TemplateBodyHtml = HttpUtility.HtmlEncode(p_TemplateBodyHtml);

            // The invitation is stored under the session user's team, not a team chosen by the
            // caller.
            r1 = _damUsersInvited.Insert(p_FirstNm, p_MI, p_LastNm, p_LoginID,
                                         p_EmailAddress, p_TemplateSubject, p_TemplateBodyHtml,
                                         p_ReplyEmailAddress, p_UserGuid, _userState.TeamID);

            if (r1.Action == false)
            {
                p_Msg = "Error saving the invitation.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Emails an invitation built from the template. Placeholders are filled in and the HTML
        /// body is sent to "First Last&lt;address&gt;". Before sending, it applies the same
        /// permission, template and blank-field checks as Insert, plus checks on the reply address
        /// and GUID. It returns true once Send returns, without inspecting any result from Send.
        /// </summary>
        public bool SendInvitation(string p_FirstNm, string p_LastNm, string p_ToEmailAddress, string p_ReplyEmailAddress, string p_TemplateSubject, string p_TemplateBodyHtml, string p_UserGuid, out string p_Msg)
        {
            p_Msg = string.Empty;
            ActionReturn r1;

            if (VerifyInviteMemberPermissions == false)
            {
                r1 = new ActionReturn(false, "User attempted to send a Member invitation but doesn't have permissions. Possible QueryString Tampering. [InvitedUsersBus.SendInvitation]", true);
                return false;
            }
            if (_emailTemplateValidation.ValidateEmailTemplate(p_TemplateBodyHtml, out p_Msg) == false)
            { return false; }

            if (p_FirstNm.Trim() == string.Empty)
            {
                p_Msg = "First Name can not be blank.";
                return false;
            }

            if (p_LastNm.Trim() == string.Empty)
            {
                p_Msg = "Last Name can not be blank.";
                return false;
            }

            if (p_ToEmailAddress.Trim() == string.Empty)
            {
                p_Msg = "To Email Address can not be blank.";
                return false;
            }

            if (p_ReplyEmailAddress.Trim() == string.Empty)
            {
                p_Msg = "Reply Email Address can not be blank.";
                return false;
            }

            if (p_TemplateSubject.Trim() == string.Empty)
            {
                p_Msg = "Subject can not be blank.";
                return false;
            }

            if (p_TemplateBodyHtml.Trim() == string.Empty)
            {
                p_Msg = "Email Body can not be blank.";
                return false;
            }
            if (p_UserGuid.Trim() == string.Empty)
            {
                p_Msg = "User Guid can not be blank.";
                return false;
            }
            /* DYNAMC FIELDS
                [Invitie]
                [Invitor]
                [TeamNm]
                [LinkUrl]
                */
            string linkUrl = "<a href=\"" + ConvertPaths.VirDir() + "/InvitedUserOTL.aspx?LinkID="
                           + p_UserGuid + "\">" + "CLICK HERE" + "</a>";

            // Replace swaps every occurrence of each bracketed token and is case-sensitive.
            // Example: a body "Hi [Invitie]" for Ann Lee becomes "Hi Ann Lee".
            string body = p_TemplateBodyHtml;
            // Only the invitee's name is HTML-encoded. The invitor and team name come straight
            // from the session.
            body = body.Replace("[Invitie]", HttpUtility.HtmlEncode(p_FirstNm + " " + p_LastNm));
            body = body.Replace("[Invitor]", _userState.FirstName + " " + _userState.LastName);
            body = body.Replace("[TeamNm]",  _userState.TeamName);
            // The link points to InvitedUserOTL.aspx under the application's virtual directory,
            // with LinkID set to the invitation GUID.
            body = body.Replace("[LinkUrl]", linkUrl);

            //- SEND AN EMAIL NOTIFICATION

            EmailIPWorks _mailClient = new EmailIPWorks();

            // The recipient is written as "First Last<address>". The reply address fills both of
            // the next two parameters, and the mail goes out at normal priority.
            _mailClient.Send(p_FirstNm + " " + p_LastNm + "<" + p_ToEmailAddress + ">", p_ReplyEmailAddress, p_ReplyEmailAddress, "", "", p_TemplateSubject, body, HtmlmailerPriorities.hpNormal);

            if (_mailClient != null)
            {
                // The mail client is disposed right after sending.
                _mailClient.Dispose();
                _mailClient = null;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when neither the users table nor the invitation table has this login
        /// ID. A failed query on either side counts as not unique.
        /// </summary>
        public bool VerifyUniqueLoginID(string p_LoginID)
        {

            //Lets check here first as we are going to be moving people to the actual user table shortly
            //(verify that no one has used it yet)
            DataTable t1 = new DataTable();
            // The users table is checked first. The invitation table is queried only when no user
            // already has the login ID.
            UsersDAM damUsers = new UsersDAM();
            ActionReturn r1 = damUsers.GetByLoginID(p_LoginID, out t1);

            if (damUsers != null)
            {
                damUsers.Dispose();
                damUsers = null;
            }

            if (r1.Action == true)
            {
                if (t1.Rows.Count == 0)
                {
                    //- CHECK FOR UNIQUE LOGIN ID
                    r1 = _damUsersInvited.GetByLoginID(p_LoginID, out t1);
                    if (r1.Action == true)
                    {
                        if (t1.Rows.Count == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns one invitation as a new table with fixed column names and dates converted to the
        /// session user's time zone. It returns null when permission is missing, the query fails,
        /// or no row is found.
        /// </summary>
        public DataTable Get(int p_UserInvitedID)
        {
            ActionReturn r1;
            if (VerifyInviteMemberPermissions == false)
            {
                r1 = new ActionReturn(false, "User attempted to get a Member invitation but doesn't have permissions. Possible QueryString Tampering. [InvitedUsersBus.SendInvitation]", true);
                return null;
            }

            DataTable t1 = new DataTable();
            r1 = _damUsersInvited.GetByID(p_UserInvitedID, out t1);

            if (r1.Action == true)
            {
                if (t1.Rows.Count > 0)
                {
                    // Requires the same "tzs" application-state entry as the grid.
                    TimeZoneSource  tzs         = (TimeZoneSource)HttpContext.Current.Application["tzs"];

                    DataTable t2 = new DataTable();
                    t2.Columns.Add("UserInvitedID", typeof(int));
                    t2.Columns.Add("FirstNm", typeof(string));
                    t2.Columns.Add("MiddleNm", typeof(string));
                    t2.Columns.Add("LastNm", typeof(string));
                    t2.Columns.Add("LoginID", typeof(string));
                    t2.Columns.Add("EmailAddress", typeof(string));
                    t2.Columns.Add("TemplateSubject", typeof(string));
                    t2.Columns.Add("ReplyEmailAddress", typeof(string));
                    t2.Columns.Add("TemplateBodyHtml", typeof(string));
                    t2.Columns.Add("UserGuid", typeof(string));
                    // TeamID is declared as a string column, so the integer read from the source
                    // row is stored as its text.
                    t2.Columns.Add("TeamID", typeof(string));
                    t2.Columns.Add("CreateWho", typeof(string));
                    t2.Columns.Add("CreateWhen", typeof(DateTime));
                    t2.Columns.Add("LastChangedWho", typeof(string));
                    t2.Columns.Add("LastChangedWhen", typeof(DateTime));
                    t2.Columns.Add("ConcurrencyID", typeof(int));

                    for (int row = 0; row < t1.Rows.Count; row++)
                    {
                        DataRow dr = t2.NewRow();

                        dr["UserInvitedID"]   = Db.getInt32(t1, row, "UserInvitedID");
                        dr["FirstNm"]        = Db.getString(t1, row, "FirstNm");
                        dr["MiddleNm"]       = Db.getString(t1, row, "MiddleNm");
                        dr["LastNm"]         = Db.getString(t1, row, "LastNm");
                        dr["LoginID"]        = Db.getString(t1, row, "LoginID");
                        dr["EmailAddress"]   = Db.getString(t1, row, "EmailAddress");
                        dr["TemplateSubject"] = Db.getString(t1, row, "TemplateSubject");
                        // The template body is read with getStringFromByteArray rather than
                        // getString.
                        dr["TemplateBodyHtml"] = Db.getStringFromByteArray(t1, row, "TemplateBodyHtml");
                        dr["ReplyEmailAddress"] = Db.getString(t1, row, "ReplyEmailAddress");
                        dr["UserGuid"]       = Db.getString(t1, row, "UserGuid");
                        dr["TeamID"]         = Db.getInt32(t1, row, "TeamID");
                        dr["CreateWho"]      = Db.getString(t1, row, "CreateWho");
                        // Both audit dates are converted from UTC using the session user's
                        // TimeZoneNum, not a time zone passed by the caller.
                        dr["CreateWhen"]     = tzs.ConvertUtcToLocal(_userState.TimeZoneNum, Db.getDateTime(t1, row, "CreateWhen"));
                        dr["LastChangedWho"] = Db.getString(t1, row, "LastChangedWho");
                        dr["LastChangedWhen"] = tzs.ConvertUtcToLocal(_userState.TimeZoneNum, Db.getDateTime(t1, row, "LastChangedWhen"));
                        dr["ConcurrencyID"]  = Db.getInt32(t1, row, "ConcurrencyID");

                        t2.Rows.Add(dr);
                    }
                    tzs = null;
                    return t2;
                }
            }
            return null;
        }

        /// <summary>
        /// Changes an existing invitation. The order is: permission check, reload through Get, team
        /// ownership, template and blank-field checks, email uniqueness, HTML encoding, then the
        /// DAM update with the caller's concurrency ID.
        /// </summary>
        public bool Update(int p_UserInvitedID, string p_FirstNm, string p_MI, string p_LastNm, string p_LoginID, string p_EmailAddress, string p_TemplateSubject, string p_TemplateBodyHtml, string p_UserGuid, int p_ConcurrencyID, out string p_Msg)
        {
            p_Msg = string.Empty;
            ActionReturn r1;

            if (VerifyInviteMemberPermissions == false)
            {
                r1 = new ActionReturn(false, "User attempted to send a Member invitation but doesn't have permissions. Possible QueryString Tampering. [InvitedUsersBus.Insert]", true);
                return false;
            }

            // Get repeats the permission check and returns null for a missing row. Both a null
            // table and an empty table give the "could not be found" message.
            DataTable tInvite = Get(p_UserInvitedID);
            if (tInvite == null || tInvite.Rows.Count == 0)
            {
                p_Msg = "Invitation could not be found.";
                return false;
            }
            // A non-super user may only update invitations of their own team. On mismatch it
            // returns false with p_Msg still empty.
            if (Db.getInt32(tInvite, 0, "TeamID") != _userState.TeamID && _appRoles.IsSuper() == false)
            {
                r1 = new ActionReturn(false, "User attempted to update an invited User but this invited user is for a different Team. [InvitedUsersBus.Update]", true);
                return false;
            }

            if (_emailTemplateValidation.ValidateEmailTemplate(p_TemplateBodyHtml, out p_Msg) == false)
            { return false; }

            if (p_FirstNm.Trim() == string.Empty)
            {
                p_Msg = "First Name can not be blank.";
                return false;
            }

            if (p_LastNm.Trim() == string.Empty)
            {
                p_Msg = "Last Name can not be blank.";
                return false;
            }

            if (p_EmailAddress.Trim() == string.Empty)
            {
                p_Msg = "To Email Address can not be blank.";
                return false;
            }

            if (p_TemplateSubject.Trim() == string.Empty)
            {
                p_Msg = "Subject can not be blank.";
                return false;
            }

            if (p_TemplateBodyHtml.Trim() == string.Empty)
            {
                p_Msg = "Email Body can not be blank.";
                return false;
            }

            if (p_UserGuid.Trim() == string.Empty)
            {
                p_Msg = "User Guid can not be blank.";
                return false;
            }

            // CHECK FOR UNIQUE EMAIL ADDRESS
            DataTable t1 = new DataTable();
            // As in Insert, any row returned for the address counts as a conflict.
            r1 = _damUsersInvited.CheckUniqueEmail(p_EmailAddress, out t1);

            if (r1.Action == false)
            {
                p_Msg = "Error checking for Unique Email Address.";
                return false;
            }

            if (t1 == null)
            {
                p_Msg = "Error checking for Unique Email Address.";
                return false;
            }

            if (t1.Rows.Count != 0)
            {
                p_Msg = "Error: Another Member already has this Email Address. Member Email Address must be unique.";
                return false;
            }

            // PROTECT AGAINST HTML & SCRIPT INJECTION
            p_TemplateSubject = HttpUtility.HtmlEncode(p_TemplateSubject);
            // Subject and body are stored encoded, the same as on insert.
            p_TemplateBodyHtml = HttpUtility.HtmlEncode(p_TemplateBodyHtml);

            // The concurrency ID read with the row goes to the DAM along with the new values.
            r1 = _damUsersInvited.Update(p_UserInvitedID, p_FirstNm, p_MI, p_LastNm,
                                         p_LoginID, p_EmailAddress, p_TemplateSubject,
                                         p_TemplateBodyHtml, p_UserGuid, p_ConcurrencyID);
            if (r1.Action == false)
            {
                p_Msg = "Error updating the invitation.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes an invitation when the user has invite permission and either owns the
        /// invitation's team or is a super user. It returns false when permission is missing, the
        /// row is not found, the team differs, or the delete fails.
        /// </summary>
        public bool DeleteInvitedUser(int p_InvitedUserID)
        {
            ActionReturn r1;

            if (VerifyInviteMemberPermissions == false)
            {
                r1 = new ActionReturn(false, "User attempted to delete an invited User but does not have permissions. Possible QuerySting Tampering.  [InvitedUser.DeleteInvitedUser]", true);
                return false;
            }

            // The row is loaded first so its TeamID can be compared with the session team.
            DataTable t1 = Get(p_InvitedUserID);
            if (t1 != null)
            {
                if (t1.Rows.Count > 0)
                {
                    // Team mismatch blocks the delete only for non-super users.
                    if (Db.getInt32(t1, 0, "TeamID") != _userState.TeamID)
                    {
                        if (_appRoles.IsSuper() == false)
                        {
                            r1 = new ActionReturn(false, "User attempted to delete an invited User but this invited user is for a different Team. [InvitedUser.DeleteInvitedUser]", true);
                            return false;
                        }
                    }

                    // Returns true only when the DAM reports success.
                    r1 = _damUsersInvited.Delete(p_InvitedUserID);
                    if (r1.Action == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Pulls Time Zone uses when to convert from UTC date format to time zone date format
        /// </summary>
        public int GetThisUserTimeZoneNum
        {
            get
            {
                // Time zone number of the session user, the same value Get uses for its date
                // conversion.
                return _userState.TimeZoneNum;
            }
        }

        public bool VerifyInviteMemberPermissions
        {
            get
            {
                // A missing session user state counts as no permission. Otherwise the session
                // user's PermMemberInvite flag decides.
                if (_userState == null) return false;
                else return _userState.PermMemberInvite;
            }
        }

        #endregion
    }
}
