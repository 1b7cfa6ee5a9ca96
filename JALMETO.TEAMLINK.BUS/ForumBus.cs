/*
 * Provides the business layer for a team's forums: creating, editing, listing, subscribing to,
 * soft-deleting, recovering and permanently deleting forums, threads and posts for the user held
 * in the web session. Each instance reads the session user state and the application's time-zone
 * source when it is built, keeps one data-access object per forum table, and has to be disposed to
 * release them. Write methods check permissions and input, clean text, look for duplicates, call
 * the data layer, and report the outcome as a bool plus an out message. Grid methods turn
 * data-layer rows into new DataTables whose string columns hold ready-made HTML and local times.
 * Adding a thread or post starts a ForumStateMachine, which this class disposes when the machine
 * reports its end state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Web;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// One instance serves one request's worth of calls for the session user. It is not bound to a
    /// single forum: every method takes the forum, thread or post IDs it needs, and takes the team
    /// ID from the session user state. As a result, almost every query is scoped to the user's own
    /// team, whatever IDs a page passes in.
    /// </summary>
    public class ForumBus
    {
        /// <summary>
        /// Looks up a user's first and last names by guid string. The recovery grids use it to show
        /// who marked an item for deletion.
        /// </summary>
        private UserDetailsDAM _damUserDetails;
        /// <summary>
        /// Data access for forum rows: lookups by name, ID and team, insert, update, marking for
        /// deletion, recovery and permanent deletion.
        /// </summary>
        private ForumsDAM _damForums;
        /// <summary>
        /// Data access for post rows. It is shadowed by a fresh local instance inside AddPost and
        /// UpdatePost, so in those two methods this field is not used.
        /// </summary>
        private ForumPostsDAM _damForumPosts;
        /// <summary>
        /// Data access for thread rows, including the last-post repair that recovery calls after a
        /// thread or post is restored.
        /// </summary>
        private ForumThreadsDAM _damForumThreads;
        /// <summary>
        /// Data access for the link between users and forums. Subscribing and unsubscribing go
        /// through this object.
        /// </summary>
        private ForumsXUsersDAM _damForumsXUsers;
        /// <summary>
        /// Session state for the current user. It supplies TeamID, UserID, the time-zone number,
        /// the previous page URL and every permission flag read by this class. The same object is
        /// shared with the session, so permission changes made to it elsewhere are seen on the next
        /// read.
        /// </summary>
        private UserStateDTO _userState;
        /// <summary>
        /// Application-wide converter. Every grid and info method passes the caller's time-zone
        /// code to it to turn stored UTC times into local times.
        /// </summary>
        private TimeZoneSourceCode.TimeZoneSource _tzs;
        /// <summary>
        /// Set by Dispose(bool) so that the data-access objects are released once, whether Dispose
        /// is called directly or reached from the finalizer.
        /// </summary>
        private bool disposed;

        #region ForumBus Essentials (Constructor, Dispose)
        /// <summary>
        /// Requires a live HttpContext whose session holds "userState". If that entry is missing,
        /// _userState is null and the TeamID read below throws a NullReferenceException. All five
        /// data-access objects are created up front, whether or not the caller uses them.
        /// </summary>
        public ForumBus()
        {
            this.disposed = false;
            this._damUserDetails = new UserDetailsDAM();
            this._damForums = new ForumsDAM();
            this._damForumPosts = new ForumPostsDAM();
            this._damForumThreads = new ForumThreadsDAM();
            this._damForumsXUsers = new ForumsXUsersDAM();
            // The cast is unchecked beyond the normal cast rules. A session entry of another type
            // throws InvalidCastException here.
            this._userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            // The time-zone source comes from application state and is shared by all sessions.
            // This class only reads from it and never replaces it.
            this._tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];

            // Team state is stored per team under "Team" followed by the team ID; a TeamID of 42
            // reads the key "Team42". A missing entry gives null, and both checks below then do
            // nothing.
            TeamStateDTO _tsdto = (TeamStateDTO)HttpContext.Current.Application["Team" + this._userState.TeamID];

            // The forum-disabled check runs only when team state exists and its FunctionForum flag
            // is false.
            if (_tsdto != null && !_tsdto.FunctionForum)
            {
                // The ActionReturn is built with the message and a third argument of true and then
                // left unused. No exception is thrown and no return follows, so construction goes
                // on normally.
                ActionReturn a = new ActionReturn(false, "User attempted to use the Forum Functionality but this Teams Forums are disabled. Possible QueryString Tampering. [FileBus]", true);
            }
            if (_tsdto != null)
            {
                // Clears only the local reference. The shared application entry stays in place for
                // other users of the same team.
                _tsdto = null;
            }
        }

        /// <summary>
        /// Finalizer path. Passing false skips the managed data-access objects, because during
        /// finalization they may already have been collected. Only the disposed flag is set.
        /// </summary>
        ~ForumBus()
        {
            Dispose(false);
        }

        /// <summary>
        /// Public release point for callers. It disposes the data-access objects and then
        /// suppresses finalization, so the finalizer does not run a second, redundant pass.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize must come after Dispose(true). If that call threw first, the
            // finalizer would still be left as a fallback.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared body of the dispose pattern. The disposing flag decides whether managed members
        /// are released, and the disposed flag makes second and later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                // Guards against double disposal. After the first call, every field below is
                // already null or released.
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        #region ForumBus

                        #region Data Access
                        // Each data-access object is disposed and then set to null. This keeps the
                        // null checks meaningful and drops the references even if the instance
                        // lives on. The order is posts, forums, forum-user links, threads, then
                        // user details.
                        if (this._damForumPosts != null)
                        {
                            this._damForumPosts.Dispose();
                            this._damForumPosts = null;
                        }
                        if (this._damForums != null)
                        {
                            this._damForums.Dispose();
                            this._damForums = null;
                        }
                        if (this._damForumsXUsers != null)
                        {
                            this._damForumsXUsers.Dispose();
                            this._damForumsXUsers = null;
                        }
                        if (this._damForumThreads != null)
                        {
                            this._damForumThreads.Dispose();
                            this._damForumThreads = null;
                        }
                        if (this._damUserDetails != null)
                        {
                            this._damUserDetails.Dispose();
                            this._damUserDetails = null;
                        }
                        #endregion

                        // User state and time-zone source belong to the session and the
                        // application. They are only dereferenced here and not disposed, because
                        // other code still uses them.
                        if (this._userState != null)
                        {
                            this._userState = null;
                        }
                        if (this._tzs != null)
                        {
                            this._tzs = null;
                        }

                        #endregion
                    }
                }
                // Placed outside the disposing branch so that the finalizer path also records that
                // disposal happened.
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion

        #region Forum Maintenance

        /// <summary>
        /// Add a Forum
        /// </summary>
        /// <param name="p_Name"></param>
        /// <param name="p_Desc"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool AddForum(string p_Name, string p_Desc, out string p_Msg)
        {
            // Returns true only when the user may create forums, both strings pass validation, no
            // forum in the team already has the cleaned name, and the insert succeeds. Each
            // failure returns at once with a user-facing message in p_Msg.
            p_Msg = string.Empty;
            ActionReturn ar = null;
            DataTable dt = new DataTable();
            string virDir = string.Empty;
            string forumFullURLPath = string.Empty;

            //Does the current user have permissions to be here?
            if (!_userState.PermForumForumCreate)
            {
                // The detailed log text goes into the ActionReturn, while the caller gets only the
                // short message. Checking permission first means invalid input from an
                // unauthorised user never reaches validation or the database.
                ar = new ActionReturn(false, "Error: User attempted to create a Forum ForumBus.AddForum but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                p_Msg = "You do not have permission to create a Forum.";
                return false;
            }

            //Check parameters
            if (!DataValidation.Validate(p_Name, DataValidation.ValidationStringTicks(), 1, 50))
            {
                // The name must pass DataValidation with the ValidationStringTicks rule and a
                // length of 1 to 50. Validation runs on the raw text, before Clean.SQL changes it.
                ar = new ActionReturn(false, "Error: Bad Data passed to ForumBus.AddForum [ForumName].");
                p_Msg = "Error: Bad Data passed to ForumBus.Add [Name].";
                return false;
            }
            // Same rule for the description, with a length of 1 to 2000.
            if (!DataValidation.Validate(p_Desc, DataValidation.ValidationStringTicks(), 1, 2000))
            {
                ar = new ActionReturn(false, "Error: Bad Data passed to ForumBus.AddForum [ForumDesc].");
                p_Msg = "Error: Bad Data passed to ForumBus.Add [Description].";
                return false;
            }

            //Clean text data
            Clean.SQL(ref p_Name);
            // Both strings are cleaned before the duplicate lookup and the insert. The name
            // compared for duplicates is therefore the same string that gets stored.
            Clean.SQL(ref p_Desc);

            //Check for a ForumName that already exists
            ar = _damForums.GetByName(_userState.TeamID, p_Name, false, out dt);
            // A data-layer failure and a real duplicate get different messages, so the user can
            // tell "try again" apart from "choose another name".
            if (!ar.Action)
            {
                p_Msg = "Error validating Forum Name.";
                return false;
            }
            // Any matching row in the team counts as a duplicate. Forums in other teams may share
            // the name, because the lookup passes the session's TeamID.
            if (dt.Rows.Count > 0)
            {
                p_Msg = "Forum Name already exists. Please choose a different Forum Name.";
                return false;
            }

            //Write the database row
            ar = _damForums.Insert(_userState.TeamID, p_Name, p_Desc, 0, 0, string.Empty, null, DateTime.Now, null, 0, 0, false, null, DateTime.Now);
            if (!ar.Action)
            {
                p_Msg = "Error creating Forum.";
                return false;
            }
            if (true)
            {
                // The log entry uses the cleaned name, and the logger is disposed immediately
                // after the single write.
                EventLogger el = new EventLogger();
                el.WriteInfo("Created new Forum. Name=[" + p_Name + "]");
                if (el != null)
                {
                    el.Dispose();
                    el = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Update a forum
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_Name"></param>
        /// <param name="p_Desc"></param>
        /// <param name="p_ConcurrencyID"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool UpdateForum(int p_ForumID, string p_Name, string p_Desc, int p_ConcurrencyID, out string p_Msg)
        {
            // Follows the same steps as AddForum, but checks the modify permission and excludes
            // the forum being edited from the duplicate-name test. The new values are then written
            // with the caller's concurrency ID.
            p_Msg = string.Empty;
            ActionReturn ar = null;
            DataTable dt = new DataTable();
            string virDir = string.Empty;
            string forumFullURLPath = string.Empty;

            int _rowIdx;
            //Does the current user have permissions to be here?
            if (!_userState.PermForumForumModify)
            {
                ar = new ActionReturn(false, "Error: User attempted to modify a Forum ForumBus.UpdateForum with p_ForumID=[" + p_ForumID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                p_Msg = "You do not have permission to modify this Forum.";
                return false;
            }

            //Check parameters
            if (!DataValidation.Validate(p_Name, DataValidation.ValidationStringTicks(), 1, 50))
            {
                ar = new ActionReturn(false, "Error: Bad Data passed to ForumBus.AddForum [ForumName].");
                p_Msg = "Error: Bad Data passed to ForumBus.Add [Name].";
                return false;
            }
            if (!DataValidation.Validate(p_Desc, DataValidation.ValidationStringTicks(), 1, 2000))
            {
                ar = new ActionReturn(false, "Error: Bad Data passed to ForumBus.AddForum [ForumDesc].");
                p_Msg = "Error: Bad Data passed to ForumBus.Add [Description].";
                return false;
            }

            //Clean text data
            Clean.SQL(ref p_Name);
            Clean.SQL(ref p_Desc);

            //Check for a ForumName that already exists
            ar = _damForums.GetByName(_userState.TeamID, p_Name, false, out dt);
            // A lookup failure stops the update before any write, so nothing changes when the name
            // cannot be checked.
            if (!ar.Action)
            {
                p_Msg = "Error validating Forum Name.";
                return false;
            }
            if (dt.Rows.Count > 0)
            {
                // Keeping its own name must not count as a clash with itself. Worked case for
                // p_ForumID 7: returned rows with ForumIDs {7} pass the loop; rows {7, 9} fail
                // when the loop reaches 9 and return the duplicate message.
                for (_rowIdx = 0; _rowIdx < dt.Rows.Count; _rowIdx++)
                {
                    //Check the ForumName still.. but be clever about it since we'll interfere with ourselves
                    if (Db.getInt32(dt, _rowIdx, "ForumID") != p_ForumID)
                    {
                        p_Msg = "Forum Name already exists. Please choose a different Forum Name.";
                        return false;
                    }
                }
            }

            //Write the database row
            ar = _damForums.Update2(p_ForumID, _userState.TeamID, false, p_Name, p_Desc, p_ConcurrencyID);
            if (!ar.Action)
            {
                p_Msg = "Error updating Forum. Please try again.";
                return false;
            }
            if (true)
            {
                EventLogger el = new EventLogger();
                // Only the forum ID is logged here, unlike AddForum, which logs the name.
                el.WriteInfo("Updated Forum. ForumID=[" + p_ForumID + "]");
                if (el != null)
                {
                    el.Dispose();
                    el = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an alternative DataTable of the Forum data
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetForumGrid(int p_TimeZoneCode)
        {
            // Builds the forum list for the team. Each output row carries the forum ID, an HTML
            // cell for name and description that depends on permissions, an HTML cell for the last
            // post, and the thread and post totals. Returns null if the data-layer call fails, and
            // an empty table if the team has no forums; callers need to handle both.
            DataTable dt = new DataTable();
            DataTable dtNew;
            // The false argument selects the normal list. The recovery grid passes true to the
            // same call to get forums marked for deletion.
            ActionReturn ar = _damForums.GetByTeamID(_userState.TeamID, false, out dt);

            if (ar.Action)
            {
                // The output is a new table with its own column set, not a projection of the
                // source. Grid bindings depend on these exact column names.
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ForumNameDescHtml", typeof(string));
                dtNew.Columns.Add("LastPostHtml", typeof(string));
                dtNew.Columns.Add("ThreadTot", typeof(int));
                dtNew.Columns.Add("PostTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    // Source rows are read by index through Db helpers. The loop makes one output
                    // row per source row in the same order.
                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");

                    // With forum view permission, the name becomes a link to Forum.aspx. Edit and
                    // delete icons are added according to the modify and delete flags, giving four
                    // possible layouts.
                    if (_userState.PermForumForumView)
                    {
                        StringBuilder _sb = new StringBuilder();
                        string vDir = ConvertPaths.VirDir();
                        if (_userState.PermForumForumDelete || _userState.PermForumForumModify)
                        {
                            // Both permissions: a two-cell table whose right cell stacks the edit
                            // icon, a 3-pixel spacer and the delete icon.
                            if (_userState.PermForumForumDelete && _userState.PermForumForumModify)
                            {
                                _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td align=\"left\" valign=\"top\">");
                                _sb.Append("<a class=\"ForumLink\" href=\"Forum.aspx?");
                                // Every link's query string is built as "fID=<id>" and passed
                                // through tamperProof.HashQueryString. The target page therefore
                                // gets the forum ID in whatever protected form that helper
                                // produces, not as plain text.
                                _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\">");
                                _sb.Append(Db.getString(dt, i, "ForumNm"));
                                _sb.Append("</a><br>");
                                _sb.Append("<div class=\"GreyText\">");
                                _sb.Append(Db.getString(dt, i, "ForumDesc"));
                                _sb.Append("</div>");
                                _sb.Append("</td><td align=\"right\" valign=\"top\" width=\"20\">");
                                _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td>");
                                _sb.Append("<a href=\"ForumModify.aspx?");
                                _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\"><img src='");
                                _sb.Append(vDir);
                                _sb.Append("/app_themes/themeDefault/images/icon_edit.gif' border=0 alt='Edit'/>");
                                _sb.Append("</a></td></tr><tr><td>");
                                _sb.Append("<img src=\"");
                                _sb.Append(vDir);
                                _sb.Append("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"/></td></tr><tr><td>");
                                _sb.Append("<a href=\"ForumDelete.aspx?");
                                _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\"><img src='");
                                _sb.Append(vDir);
                                _sb.Append("/app_themes/themeDefault/images/icon_basket.gif' border=0 alt='Delete'/></a></td></tr></table>");
                                _sb.Append("</td></tr></table>");
                            }
                            else
                            {
                                // Reaching this else means exactly one of the two flags is set.
                                // This branch handles modify-only, and its inner else handles
                                // delete-only.
                                if (_userState.PermForumForumModify)
                                {
                                    _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td align=\"left\" valign=\"top\">");
                                    _sb.Append("<a class=\"ForumLink\" href=\"Forum.aspx?");
                                    _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                    _sb.Append("\">");
                                    _sb.Append(Db.getString(dt, i, "ForumNm"));
                                    _sb.Append("</a><br>");
                                    _sb.Append("<div class=\"GreyText\">");
                                    _sb.Append(Db.getString(dt, i, "ForumDesc"));
                                    _sb.Append("</div>");
                                    _sb.Append("</td><td align=\"right\" valign=\"top\" width=\"20\">");
                                    _sb.Append("<a href=\"ForumModify.aspx?");
                                    _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                    _sb.Append("\"><img src='");
                                    _sb.Append(vDir);
                                    _sb.Append("/app_themes/themeDefault/images/icon_edit.gif' border=0 alt='Edit'/>");
                                    _sb.Append("</a></td></tr></table>");
                                }
                                else
                                {
                                    // Delete-only layout: the same left cell, with only the basket
                                    // icon linking to ForumDelete.aspx on the right.
                                    _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td align=\"left\" valign=\"top\">");
                                    _sb.Append("<a class=\"ForumLink\" href=\"Forum.aspx?");
                                    _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                    _sb.Append("\">");
                                    _sb.Append(Db.getString(dt, i, "ForumNm"));
                                    _sb.Append("</a><br>");
                                    _sb.Append("<div class=\"GreyText\">");
                                    _sb.Append(Db.getString(dt, i, "ForumDesc"));
                                    _sb.Append("</div>");
                                    _sb.Append("</td><td align=\"right\" valign=\"top\" width=\"20\">");
                                    _sb.Append("<a href=\"ForumDelete.aspx?");
                                    _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                                    _sb.Append("\"><img src='");
                                    _sb.Append(vDir);
                                    _sb.Append("/app_themes/themeDefault/images/icon_basket.gif' border=0 alt='Delete'/>");
                                    _sb.Append("</a></td></tr></table>");
                                }
                            }
                        }
                        else
                        {
                            // Neither modify nor delete: just the linked name and the grey
                            // description, with no wrapping table.
                            _sb.Append("<a class=\"ForumLink\" href=\"Forum.aspx?");
                            _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                            _sb.Append("\">");
                            _sb.Append(Db.getString(dt, i, "ForumNm"));
                            _sb.Append("</a><br>");
                            _sb.Append("<div class=\"GreyText\">");
                            _sb.Append(Db.getString(dt, i, "ForumDesc"));
                            _sb.Append("</div>");
                        }
                        dr["ForumNameDescHtml"] = _sb.ToString();
                    }
                    else
                    {
                        // Without forum view permission, the name is still linked if the user can
                        // view threads. Otherwise it is plain text, so the user can see the forum
                        // but cannot open it.
                        StringBuilder _sb = new StringBuilder();
                        if (VerifyThreadViewPermissions)
                        {
                            _sb.Append("<a class=\"ForumLink\" href=\"Forum.aspx?");
                            _sb.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "ForumID")));
                            _sb.Append("\">");
                            _sb.Append(Db.getString(dt, i, "ForumNm"));
                            _sb.Append("</a><br>");
                            _sb.Append("<div class=\"GreyText\">");
                            _sb.Append(Db.getString(dt, i, "ForumDesc"));
                            _sb.Append("</div>");
                        }
                        else
                        {
                            _sb.Append(Db.getString(dt, i, "ForumNm"));
                            _sb.Append("<br>");
                            _sb.Append(Db.getString(dt, i, "ForumDesc"));
                        }
                        dr["ForumNameDescHtml"] = _sb.ToString();
                    }

                    // A non-empty LastPostWhoNm is the signal that the forum has a last post.
                    // Otherwise the cell gets a non-breaking space, so it still renders.
                    if (Db.getString(dt, i, "LastPostWhoNm") != string.Empty)
                    {
                        StringBuilder _sb = new StringBuilder();
                        if (_userState.PermForumThreadView)
                        {
                            // The last post is linked only when the row has a positive
                            // LastThreadID. The link target needs both thread and forum IDs in the
                            // hashed query.
                            if (Db.getInt32(dt, i, "LastThreadID") > 0)
                            {
                                StringBuilder _sbURL = new StringBuilder();
                                _sbURL.Append("ThreadViewCtr.aspx?");
                                _sbURL.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "LastThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                                string _threadDesc = "Re: " + Db.getString(dt, i, "LastPostThreadDesc");
                                // The thread description is prefixed with "Re: " and passed to
                                // GridUtility.TrimLongTextLink with 17 and 15 plus a CSS class and
                                // the URL. How the text is shortened is decided by that helper.
                                _sb.Append(GridUtility.TrimLongTextLink(_threadDesc, 17, 15, "ForumLink", _sbURL.ToString()));
                            }
                            else
                            {
                                // Without a usable thread ID, the same prefixed text goes through
                                // TrimLongText with a caption and tooltip text, and no link is
                                // made.
                                _sb.Append(GridUtility.TrimLongText("Re: " + Db.getString(dt, i, "LastPostThreadDesc"), 17, 15, "THREAD DESCRIPTION", "You are viewing the thread description."));
                            }
                        }
                        else
                        {
                            _sb.Append(GridUtility.TrimLongText("Re: " + Db.getString(dt, i, "LastPostThreadDesc"), 17, 15, "THREAD DESCRIPTION", "You are viewing the thread description."));
                        }
                        _sb.Append("<br>");
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "LastPostWhoNm"));
                        _sb.Append("<br>");
                        // The stored time is converted with the caller's p_TimeZoneCode, not read
                        // from the session. Pages can pass GetThisUserTimeZoneNum to show the
                        // user's own zone.
                        _sb.Append(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen")));
                        dr["LastPostHtml"] = _sb.ToString();
                    }
                    else
                    {
                        dr["LastPostHtml"] = "&nbsp;";
                    }

                    dr["ThreadTot"] = Db.getInt32(dt, i, "ThreadTot");
                    dr["PostTot"] = Db.getInt32(dt, i, "PostTot");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            // A null return means the forum query itself failed. Zero forums give an empty table,
            // not null.
            return null;
        }

        /// <summary>
        /// Get the Forum to equal deletion
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetForumDeleteGrid(int p_ForumID, int p_TimeZoneCode)
        {
            // Confirmation view for one forum. The lookup passes the session's TeamID, so an ID
            // from another team returns no rows and gives an empty table. Returns null only when
            // the data-layer call fails.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForums.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ForumNameDescHtml", typeof(string));
                dtNew.Columns.Add("LastPostHtml", typeof(string));
                dtNew.Columns.Add("ThreadTot", typeof(int));
                dtNew.Columns.Add("PostTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");

                    StringBuilder _sb = new StringBuilder();
                    string vDir = ConvertPaths.VirDir();

                    // Name and description are shown bold and underlined, with no links or icons,
                    // because the page only confirms what will be deleted.
                    _sb.Append("<b><u>");
                    _sb.Append(Db.getString(dt, i, "ForumNm"));
                    _sb.Append("</u></b><br>");
                    _sb.Append(Db.getString(dt, i, "ForumDesc"));
                    dr["ForumNameDescHtml"] = _sb.ToString();

                    if (Db.getString(dt, i, "LastPostWhoNm") != string.Empty)
                    {
                        // The builder that held the name cell is cleared and reused for the
                        // last-post cell. The name cell's string was already copied into the row.
                        if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                        // The last-post text is never linked here, whatever the user's thread
                        // permissions.
                        _sb.Append(GridUtility.TrimLongText("Re: " + Db.getString(dt, i, "LastPostThreadDesc"), 17, 15, "THREAD DESCRIPTION", "You are viewing the thread description."));
                        _sb.Append("<br>");
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "LastPostWhoNm"));
                        _sb.Append("<br>");
                        _sb.Append(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen")));
                        dr["LastPostHtml"] = _sb.ToString();
                    }
                    else
                    {
                        dr["LastPostHtml"] = "&nbsp;";
                    }

                    dr["ThreadTot"] = Db.getInt32(dt, i, "ThreadTot");
                    dr["PostTot"] = Db.getInt32(dt, i, "PostTot");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Get the Forum grid that signifies the any forums that this user can subscribe to.
        /// </summary>
        /// <returns></returns>
        public DataTable GetForumAvailableGrid()
        {
            // Lists forums in the user's team that GetAvailableByTeamID returns for this user. The
            // result is plain name and description with totals, and no links or last-post column.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForums.GetAvailableByTeamID(_userState.TeamID, _userState.UserID, false, out dt);

            if (ar.Action)
            {
                // One builder is shared by all rows and emptied at the start of each row. Its
                // contents are copied into the row with ToString before the next row reuses it.
                StringBuilder _sb = new StringBuilder();
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ForumNameDescHtml", typeof(string));
                dtNew.Columns.Add("ThreadTot", typeof(int));
                dtNew.Columns.Add("PostTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    _sb.Append(Db.getString(dt, i, "ForumNm"));
                    _sb.Append("<br>");
                    _sb.Append("<div class=\"GreyText\">");
                    _sb.Append(Db.getString(dt, i, "ForumDesc"));
                    _sb.Append("</div>");
                    dr["ForumNameDescHtml"] = _sb.ToString();

                    dr["ThreadTot"] = Db.getInt32(dt, i, "ThreadTot");
                    dr["PostTot"] = Db.getInt32(dt, i, "PostTot");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Get the Forum grid that signifies the any forums that this user can unsubscribe from.
        /// </summary>
        /// <returns></returns>
        public DataTable GetForumSubscribedGrid()
        {
            // Mirror of GetForumAvailableGrid. The only difference is GetSubscribedByTeamID, which
            // returns the forums this user is already subscribed to.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForums.GetSubscribedByTeamID(_userState.TeamID, _userState.UserID, false, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ForumNameDescHtml", typeof(string));
                dtNew.Columns.Add("ThreadTot", typeof(int));
                dtNew.Columns.Add("PostTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    _sb.Append(Db.getString(dt, i, "ForumNm"));
                    _sb.Append("<br>");
                    _sb.Append("<div class=\"GreyText\">");
                    _sb.Append(Db.getString(dt, i, "ForumDesc"));
                    _sb.Append("</div>");
                    dr["ForumNameDescHtml"] = _sb.ToString();

                    dr["ThreadTot"] = Db.getInt32(dt, i, "ThreadTot");
                    dr["PostTot"] = Db.getInt32(dt, i, "PostTot");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Get the Forum grid that shows an individual forums threads
        /// </summary>
        /// <returns></returns>
        public DataTable GetForumDetailsGrid(int p_ForumID, int p_TimeZoneCode)
        {
            // Lists a forum's threads without links or icons. It uses the same columns as
            // GetThreadGrid, so the same grid markup can bind to either. Returns null on
            // data-layer failure.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumThreads.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                string vDir = ConvertPaths.VirDir();

                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("ThreadCreateHtml", typeof(string));
                dtNew.Columns.Add("ReplyTot", typeof(int));
                dtNew.Columns.Add("ViewTot", typeof(int));
                dtNew.Columns.Add("LastPostHtml", typeof(string));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    // The thread description and creator name are written as given, with no link
                    // and no permission-based layout.
                    _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                    _sb.Append("<br>");
                    _sb.Append("<div class=\"GreyText\">");
                    _sb.Append("by ");
                    _sb.Append(Db.getString(dt, i, "CreateNm"));
                    _sb.Append("</div>");
                    dr["ThreadCreateHtml"] = _sb.ToString();

                    dr["ReplyTot"] = Db.getInt32(dt, i, "ReplyTot");
                    dr["ViewTot"] = Db.getInt32(dt, i, "ViewTot");

                    // An empty last-poster name means no reply is recorded. The cell gets a
                    // non-breaking space instead of an empty string.
                    if (Db.getString(dt, i, "LastPostWhoNm") == string.Empty)
                    {
                        dr["LastPostHtml"] = "&nbsp;";
                    }
                    else
                    {
                        // The builder is cleared again because it still holds the thread cell text
                        // from above.
                        if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "LastPostWhoNm"));
                        _sb.Append("<br>");
                        _sb.Append(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen")));
                        dr["LastPostHtml"] = _sb.ToString();
                    }


                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Returns whether Insert2 reported success. p_Msg is always set to empty, so callers get
        /// no reason text on failure.
        /// </summary>
        public bool SubscribeToForum(int p_ForumID, out string p_Msg)
        {
            p_Msg = string.Empty;
            // The subscription row is keyed by the session user, the given forum and the session
            // team.
            ActionReturn ar = _damForumsXUsers.Insert2(_userState.UserID, p_ForumID, _userState.TeamID);
            return ar.Action ? true : false;
        }

        /// <summary>
        /// Returns true only when the delete succeeds and removes at least one row. Unsubscribing
        /// from a forum the user was not subscribed to gives zero rows affected and returns false.
        /// </summary>
        public bool UnsubscribeFromForum(int p_ForumID, out string p_Msg)
        {
            p_Msg = string.Empty;
            int _rowsAffected = 0;
            // The row count comes back through the ref argument, which starts at 0. If Delete2
            // fails without setting it, the count stays 0.
            ActionReturn ar = _damForumsXUsers.Delete2(_userState.UserID, p_ForumID, _userState.TeamID, ref _rowsAffected);
            if (ar.Action)
            {
                if (_rowsAffected > 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Thread Maintenance

        /// <summary>
        /// Get the Threads in a grid based on a passed ForumID
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <returns></returns>
        public DataTable GetThreadGrid(int p_ForumID, int p_TimeZoneCode)
        {
            // Thread list for one forum. Each row holds an HTML cell with the linked description
            // and creator, plus edit or delete icons chosen by the thread modify and delete
            // permissions, the reply and view totals, and a last-post cell. Returns null on
            // data-layer failure.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumThreads.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                string vDir = ConvertPaths.VirDir();

                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("ThreadCreateHtml", typeof(string));
                dtNew.Columns.Add("ReplyTot", typeof(int));
                dtNew.Columns.Add("ViewTot", typeof(int));
                dtNew.Columns.Add("LastPostHtml", typeof(string));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");

                    // The builder is emptied at the start of each row because it is reused for
                    // both HTML cells across the whole loop.
                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);

                    // Same four-way layout as the forum grid, but driven by the thread-level
                    // modify and delete flags rather than the forum-level ones.
                    if (_userState.PermForumThreadDelete || _userState.PermForumThreadModify)
                    {
                        if (_userState.PermForumThreadDelete && _userState.PermForumThreadModify)
                        {
                            _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td align=\"left\" valign=\"top\">");
                            _sb.Append("<a class=\"ForumLink\" href=\"ThreadViewCtr.aspx?");
                            // Thread links carry both IDs in one hashed query,
                            // "tID=<thread>&fID=<forum>", so the view page can find the thread and
                            // its forum together.
                            _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                            _sb.Append("\">");
                            _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                            _sb.Append("</a><br>");
                            _sb.Append("<div class=\"GreyText\">");
                            _sb.Append("by ");
                            _sb.Append(Db.getString(dt, i, "CreateNm"));
                            _sb.Append("</div>");
                            _sb.Append("</td><td align=\"right\" valign=\"top\" width=\"20\">");
                            // Nested table with the edit icon, a 3-pixel spacer and the delete
                            // icon stacked vertically in the narrow right-hand cell.
                            _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td>");
                            _sb.Append("<a href=\"ThreadModify.aspx?");
                            _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                            _sb.Append("\"><img src='");
                            _sb.Append(vDir);
                            _sb.Append("/app_themes/themeDefault/images/icon_edit.gif' border=0 alt='Edit'>");
                            _sb.Append("</a></td></tr><tr><td>");
                            _sb.Append("<img src=\"");
                            _sb.Append(vDir);
                            _sb.Append("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td></tr><tr><td>");
                            _sb.Append("<a href=\"ThreadDelete.aspx?");
                            _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                            _sb.Append("\"><img src='");
                            _sb.Append(vDir);
                            _sb.Append("/app_themes/themeDefault/images/icon_basket.gif' border=0 alt='Delete'></a></td></tr></table>");
                            _sb.Append("</td></tr></table>");
                        }
                        else
                        {
                            // Only one of the two flags is set at this point. Modify shows the
                            // edit icon, and the else shows the delete icon.
                            if (_userState.PermForumThreadModify)
                            {
                                _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td align=\"left\" valign=\"top\">");
                                _sb.Append("<a class=\"ForumLink\" href=\"ThreadViewCtr.aspx?");
                                _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\">");
                                _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                                _sb.Append("</a><br>");
                                _sb.Append("<div class=\"GreyText\">");
                                _sb.Append("by ");
                                _sb.Append(Db.getString(dt, i, "CreateNm"));
                                _sb.Append("</div>");
                                _sb.Append("</td><td align=\"right\" valign=\"top\" width=\"20\">");
                                _sb.Append("<a href=\"ThreadModify.aspx?");
                                _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\"><img src='");
                                _sb.Append(vDir);
                                _sb.Append("/app_themes/themeDefault/images/icon_edit.gif' border=0 alt='Edit'>");
                                _sb.Append("</a></td></tr></table>");
                            }
                            else
                            {
                                _sb.Append("<table class=\"NoBorder\" border=0 cellspacing=0 cellpadding=0 width=\"100%\"><tr><td align=\"left\" valign=\"top\">");
                                _sb.Append("<a class=\"ForumLink\" href=\"ThreadViewCtr.aspx?");
                                _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\">");
                                _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                                _sb.Append("</a><br>");
                                _sb.Append("<div class=\"GreyText\">");
                                _sb.Append("by ");
                                _sb.Append(Db.getString(dt, i, "CreateNm"));
                                _sb.Append("</div>");
                                _sb.Append("</td><td align=\"right\" valign=\"top\" width=\"20\">");
                                _sb.Append("<a href=\"ThreadDelete.aspx?");
                                _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                                _sb.Append("\"><img src='");
                                _sb.Append(vDir);
                                _sb.Append("/app_themes/themeDefault/images/icon_basket.gif' border=0 alt='Delete'>");
                                _sb.Append("</a></td></tr></table>");
                            }
                        }
                    }
                    else
                    {
                        // No modify or delete permission: only the linked description and the "by"
                        // line are shown.
                        _sb.Append("<a class=\"ForumLink\" href=\"ThreadViewCtr.aspx?");
                        _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                        _sb.Append("\">");
                        _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                        _sb.Append("</a><br>");
                        _sb.Append("<div class=\"GreyText\">");
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "CreateNm"));
                        _sb.Append("</div>");
                    }

                    dr["ThreadCreateHtml"] = _sb.ToString();

                    dr["ReplyTot"] = Db.getInt32(dt, i, "ReplyTot");
                    dr["ViewTot"] = Db.getInt32(dt, i, "ViewTot");

                    // The last-post cell shows only the poster and the converted time. Unlike the
                    // forum grid, it repeats no description, since the row already is the thread.
                    if (Db.getString(dt, i, "LastPostWhoNm") == string.Empty)
                    {
                        dr["LastPostHtml"] = "&nbsp;";
                    }
                    else
                    {
                        if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "LastPostWhoNm"));
                        _sb.Append("<br>");
                        _sb.Append(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen")));
                        dr["LastPostHtml"] = _sb.ToString();
                    }


                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Get the Thread to equal deletion
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetThreadDeleteGrid(int p_ForumID, int p_ThreadID, int p_TimeZoneCode)
        {
            // Confirmation view for a single thread, looked up by thread ID and the session's
            // team. The thread description is bold and underlined, with no links. p_ForumID is not
            // passed to the query.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumThreads.GetByThreadID(p_ThreadID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("ThreadCreateHtml", typeof(string));
                dtNew.Columns.Add("ReplyTot", typeof(int));
                dtNew.Columns.Add("ViewTot", typeof(int));
                dtNew.Columns.Add("LastPostHtml", typeof(string));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");

                    // The same builder serves the thread cell and then the last-post cell, so it
                    // is cleared before each.
                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    _sb.Append("<b><u>");
                    _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                    _sb.Append("</u></b><br>");
                    _sb.Append("<div class=\"GreyText\">");
                    _sb.Append("by ");
                    _sb.Append(Db.getString(dt, i, "CreateNm"));
                    _sb.Append("</div>");
                    dr["ThreadCreateHtml"] = _sb.ToString();

                    dr["ReplyTot"] = Db.getInt32(dt, i, "ReplyTot");
                    dr["ViewTot"] = Db.getInt32(dt, i, "ViewTot");

                    if (Db.getString(dt, i, "LastPostWhoNm") == string.Empty)
                    {
                        dr["LastPostHtml"] = "&nbsp;";
                    }
                    else
                    {
                        if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "LastPostWhoNm"));
                        _sb.Append("<br>");
                        _sb.Append(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen")));
                        dr["LastPostHtml"] = _sb.ToString();
                    }


                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }
        /// <summary>
        /// This overload lists every thread in the forum by forum ID. Its output matches
        /// GetForumDetailsGrid: plain descriptions, creator and last-post cells.
        /// </summary>
        public DataTable GetThreadDeleteGrid(int p_ForumID, int p_TimeZoneCode)
        {
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumThreads.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                string vDir = ConvertPaths.VirDir();
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("ThreadCreateHtml", typeof(string));
                dtNew.Columns.Add("ReplyTot", typeof(int));
                dtNew.Columns.Add("ViewTot", typeof(int));
                dtNew.Columns.Add("LastPostHtml", typeof(string));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                    _sb.Append("<br>");
                    _sb.Append("<div class=\"GreyText\">");
                    _sb.Append("by ");
                    _sb.Append(Db.getString(dt, i, "CreateNm"));
                    _sb.Append("</div>");
                    dr["ThreadCreateHtml"] = _sb.ToString();

                    dr["ReplyTot"] = Db.getInt32(dt, i, "ReplyTot");
                    dr["ViewTot"] = Db.getInt32(dt, i, "ViewTot");

                    if (Db.getString(dt, i, "LastPostWhoNm") == string.Empty)
                    {
                        dr["LastPostHtml"] = "&nbsp;";
                    }
                    else
                    {
                        if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                        _sb.Append("by ");
                        _sb.Append(Db.getString(dt, i, "LastPostWhoNm"));
                        _sb.Append("<br>");
                        _sb.Append(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen")));
                        dr["LastPostHtml"] = _sb.ToString();
                    }

                    dtNew.Rows.Add(dr);
                }
                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Returns the full Forum row with its dates converted to local time
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetForumInfo(int p_ForumID, int p_TimeZoneCode)
        {
            // Copies the single forum row into a typed table. Every stored time is converted to
            // the caller's zone, and ConcurrencyID is carried through for a later UpdateForum.
            // Returns null on data-layer failure, or an empty table for an ID outside the user's
            // team.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForums.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("TeamID", typeof(Int32));
                dtNew.Columns.Add("ForumNm", typeof(string));
                dtNew.Columns.Add("ForumDesc", typeof(string));
                dtNew.Columns.Add("ThreadTot", typeof(int));
                dtNew.Columns.Add("LastPostWhoNm", typeof(string));
                dtNew.Columns.Add("LastPostWhoGuid", typeof(string));
                // LastPostWhen is declared as a string column, while the other time columns are
                // DateTime. Callers get the converted last-post time as text.
                dtNew.Columns.Add("LastPostWhen", typeof(string));
                dtNew.Columns.Add("LastPostThreadDesc", typeof(string));
                dtNew.Columns.Add("LastPostID", typeof(int));
                dtNew.Columns.Add("LastThreadID", typeof(int));
                dtNew.Columns.Add("DeleteFlag", typeof(bool));
                dtNew.Columns.Add("MarkedForDeleteWho", typeof(string));
                dtNew.Columns.Add("MarkedForDeleteWhen", typeof(DateTime));
                dtNew.Columns.Add("CreateWho", typeof(string));
                dtNew.Columns.Add("CreateWhen", typeof(DateTime));
                dtNew.Columns.Add("LastChangedWho", typeof(string));
                dtNew.Columns.Add("LastChangedWhen", typeof(DateTime));
                dtNew.Columns.Add("ConcurrencyID", typeof(int));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["TeamID"] = Db.getInt32(dt, i, "TeamID");
                    dr["ForumNm"] = Db.getString(dt, i, "ForumNm");
                    dr["ForumDesc"] = Db.getString(dt, i, "ForumDesc");
                    dr["ThreadTot"] = Db.getInt32(dt, i, "ThreadTot");
                    dr["LastPostWhoNm"] = Db.getString(dt, i, "LastPostWhoNm");
                    dr["LastPostWhoGuid"] = Db.getString(dt, i, "LastPostWhoGuid");
                    // Each time field is converted one at a time with the same p_TimeZoneCode, so
                    // all of the row's times share one zone.
                    dr["LastPostWhen"] = _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastPostWhen"));
                    dr["LastPostThreadDesc"] = Db.getString(dt, i, "LastPostThreadDesc");
                    dr["LastPostID"] = Db.getInt32(dt, i, "LastPostID");
                    dr["LastThreadID"] = Db.getInt32(dt, i, "LastThreadID");
                    dr["DeleteFlag"] = Db.getBoolean(dt, i, "DeleteFlag");
                    dr["MarkedForDeleteWho"] = Db.getString(dt, i, "MarkedForDeleteWho");
                    dr["MarkedForDeleteWhen"] = _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "MarkedForDeleteWhen"));
                    dr["CreateWho"] = Db.getString(dt, i, "CreateWho");
                    dr["CreateWhen"] = _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "CreateWhen"));
                    dr["LastChangedWho"] = Db.getString(dt, i, "LastChangedWho");
                    dr["LastChangedWhen"] = _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "LastChangedWhen"));
                    // This is the value a caller must send back to UpdateForum so the data layer
                    // can match the row version.
                    dr["ConcurrencyID"] = Db.getInt32(dt, i, "ConcurrencyID");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Add a Thread
        /// </summary>
        /// <param name="p_Name"></param>
        /// <param name="p_Desc"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool AddThread(int p_ForumID, string p_ShortDesc, string p_FullDescHTML, string p_FullDescText, out string p_Msg)
        {
            // Checks the short description, full HTML and full text, cleans them, and rejects a
            // short description already used in the same forum of the team. It then creates the
            // thread and its first post in one data-layer call and starts a ForumStateMachine for
            // the new thread. There is no permission check in this method.
            p_Msg = string.Empty;
            ActionReturn ar = null;
            DataTable dt = new DataTable();
            ForumStateMachine stateMachine;
            EndStateHandler handler;

            //Check parameters
            if (!DataValidation.Validate(p_ShortDesc, DataValidation.ValidationStringTicks(), 1, 300))
            {
                // The short description must pass ValidationStringTicks with a length of 1 to 300.
                ar = new ActionReturn(false, "Error: Bad Data passed to ForumBus.AddThread [ThreadShortDesc].");
                p_Msg = "Error: Bad Data passed to ForumBus.AddThread [Short Description].";
                return false;
            }
            if (p_ShortDesc.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Brief Description passed to ForumBus.AddThread [ThreadShortDesc].");
                p_Msg = "Error: No Brief Description data passed to ForumBus.AddThread [Brief Description].";
                return false;
            }
            // The HTML and text bodies are dereferenced directly. A null for either throws a
            // NullReferenceException instead of returning false; an empty string returns false
            // with a message.
            if (p_FullDescHTML.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description HTML passed to ForumBus.AddThread [ThreadFullDescHTML].");
                p_Msg = "Error: No Full Description HTML data passed to ForumBus.AddThread [Full Description HTML].";
                return false;
            }
            if (p_FullDescText.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description Text passed to ForumBus.AddThread [ThreadFullDescText].");
                p_Msg = "Error: No Full Description Text data passed to ForumBus.AddThread [Full Description Text].";
                return false;
            }

            //Clean text data
            Clean.SQL(ref p_ShortDesc);
            // Only the short description and plain text are cleaned. The HTML body goes to the
            // data layer as received.
            Clean.SQL(ref p_FullDescText);

            //Check for a ThreadShortDesc that already exists
            ar = _damForumThreads.GetByDesc(_userState.TeamID, p_ForumID, p_ShortDesc, false, out dt);
            if (!ar.Action)
            {
                p_Msg = "Error validating Thread Brief Description.";
                return false;
            }
            
            // The duplicate test is scoped to both team and forum, so the same short description
            // may exist in different forums.
            if (dt.Rows.Count > 0)
            {
                p_Msg = "Thread Brief Description already exists. Please choose a different Thread (Topic).";
                return false;
            }

            //Create a Thread and a new Post
            int _threadID = 0, _postID = 0;
            // A transaction-specific data-access object is created per call and disposed as soon
            // as the insert returns. This happens before ar is inspected, so failure handling
            // never needs it.
            TransactionDAM _damTransaction = new TransactionDAM();
            // The data layer returns the new thread and post IDs through out parameters. Both
            // start at 0 and stay 0 if nothing is assigned.
            ar = _damTransaction.ForumThreadInsert(_userState.TeamID, p_ForumID, p_ShortDesc, p_FullDescHTML, p_FullDescText, out _threadID, out _postID);
            if (_damTransaction != null)
            {
                _damTransaction.Dispose();
                _damTransaction = null;
            }
            if (!ar.Action)
            {
                p_Msg = "Error creating Thread.";
                return false;
            }
            // The state machine starts only when both IDs are positive. If the insert reports
            // success but either ID is 0, the method still returns true, with no machine started.
            if ((_threadID > 0) && (_postID > 0))
            {
                //Start the ForumStateMachine right after the thread/post has been created
                stateMachine = new ForumStateMachine();
                stateMachine.ForumID = p_ForumID;
                stateMachine.ThreadID = _threadID;
                stateMachine.PostID = _postID;
                stateMachine.TeamID = _userState.TeamID;
                // NewThreadFlag marks the run as a new thread. AddPost leaves this flag unset for
                // plain replies.
                stateMachine.NewThreadFlag = true;

                // The handler points at ReachedEndStateEvent on this instance. Its Invoke is
                // attached to the machine's event before Start is called, so an end state reached
                // during Start is still delivered.
                handler = new EndStateHandler(this.ReachedEndStateEvent);
                stateMachine.ReachedEndState += handler.Invoke;
                stateMachine.Start();
            }

            return true;
        }

        /// <summary>
        /// Update a Thread
        /// </summary>
        /// <param name="p_Name"></param>
        /// <param name="p_Desc"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool UpdateThread(int p_ForumID, int p_ThreadID, string p_ShortDesc, string p_FullDescHTML, string p_FullDescText,
                    int p_ForumThreadsConcurrencyID, int p_ForumPostsConcurrencyID, out string p_Msg)
        {
            // Same input checks as AddThread, plus both concurrency IDs must be at least 1. The
            // duplicate check allows the thread's own row, and the thread and its first post are
            // updated together through the transaction data layer.
            p_Msg = string.Empty;
            ActionReturn ar = null;
            DataTable dt = new DataTable();
            int _rowIdx;

            //Check parameters
            if (!DataValidation.Validate(p_ShortDesc, DataValidation.ValidationStringTicks(), 1, 300))
            {
                ar = new ActionReturn(false, "Error: Bad Data passed to ForumBus.UpdateThread [ThreadShortDesc].");
                p_Msg = "Error: Bad Data passed to ForumBus.UpdateThread [Short Description].";
                return false;
            }
            if (p_ShortDesc.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Brief Description passed to ForumBus.UpdateThread [ThreadShortDesc].");
                p_Msg = "Error: No Brief Description data passed to ForumBus.UpdateThread [Brief Description].";
                return false;
            }
            if (p_FullDescHTML.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description HTML passed to ForumBus.UpdateThread [ThreadFullDescHTML].");
                p_Msg = "Error: No Full Description HTML data passed to ForumBus.UpdateThread [Full Description HTML].";
                return false;
            }
            if (p_FullDescText.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description Text passed to ForumBus.UpdateThread [ThreadFullDescText].");
                p_Msg = "Error: No Full Description Text data passed to ForumBus.UpdateThread [Full Description Text].";
                return false;
            }
            // A concurrency ID of 0 or below means the caller never loaded the row. The method
            // rejects it before any query runs.
            if (p_ForumThreadsConcurrencyID < 1)
            {
                ar = new ActionReturn(false, "Error: Invalid ForumThreads ConcurrencyID passed to ForumBus.UpdateThread [ForumThreadsConcurrencyID].");
                p_Msg = "Error: Invalid ForumThreads ConcurrencyID passed to ForumBus.UpdateThread [ForumThreads ConcurrencyID].";
                return false;
            }
            if (p_ForumPostsConcurrencyID < 1)
            {
                ar = new ActionReturn(false, "Error: Invalid ForumPosts ConcurrencyID passed to ForumBus.UpdateThread [ForumPostsConcurrencyID].");
                p_Msg = "Error: Invalid ForumPosts ConcurrencyID passed to ForumBus.UpdateThread [ForumPosts ConcurrencyID].";
                return false;
            }

            //Clean text data
            Clean.SQL(ref p_ShortDesc);
            Clean.SQL(ref p_FullDescText);

            //Check for a ThreadShortDesc that already exists
            ar = _damForumThreads.GetByDesc(_userState.TeamID, p_ForumID, p_ShortDesc, false, out dt);
            if (!ar.Action)
            {
                p_Msg = "Error validating Thread Brief Description.";
                return false;
            }

            if (dt.Rows.Count > 0)
            {
                // Same self-exclusion as UpdateForum. For p_ThreadID 12, a match list of {12}
                // passes, while {12, 30} fails at 30 with the duplicate message.
                for (_rowIdx = 0; _rowIdx < dt.Rows.Count; _rowIdx++)
                {
                    //Check the ShortDesc still.. but be clever about it since we'll interfere with ourself
                    if (Db.getInt32(dt, _rowIdx, "ThreadID") != p_ThreadID)
                    {
                        p_Msg = "Thread Brief Description already exists. Please choose a different Thread (Topic).";
                        return false;
                    }
                }
            }

            //Update the Thread and its first Post
            TransactionDAM _damTransaction = new TransactionDAM();
            // Both concurrency IDs go in together, one for the thread row and one for the post
            // row. The data layer then reports a single success or failure for the pair.
            ar = _damTransaction.ForumThreadUpdate(_userState.TeamID, p_ForumID, p_ThreadID, p_ShortDesc, p_FullDescHTML, p_FullDescText,
                                        p_ForumThreadsConcurrencyID, p_ForumPostsConcurrencyID);
            if (_damTransaction != null)
            {
                _damTransaction.Dispose();
                _damTransaction = null;
            }
            if (!ar.Action)
            {
                p_Msg = "Error updating Thread.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an alternative DataTable of the Forum data
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetThreadInfo(int p_ThreadID, int p_TimeZoneCode)
        {
            // Reads every post of a thread for the session team and copies it into a typed table
            // with local CreateWhen times. Returns null on data-layer failure.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumPosts.GetByThreadID(p_ThreadID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("SortIdx", typeof(int));
                dtNew.Columns.Add("MsgHTML", typeof(string));
                dtNew.Columns.Add("MsgText", typeof(string));
                dtNew.Columns.Add("CreateNm", typeof(string));
                dtNew.Columns.Add("CreateWho", typeof(string));
                dtNew.Columns.Add("CreateWhen", typeof(DateTime));
                dtNew.Columns.Add("ConcurrencyID", typeof(int));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");
                    dr["SortIdx"] = Db.getInt32(dt, i, "SortIdx");
                    // The HTML body is stored as bytes and turned back into a string by
                    // Db.getStringFromByteArray. The plain-text copy is read as a normal string.
                    dr["MsgHTML"] = Db.getStringFromByteArray(dt, i, "MsgHTML");
                    dr["MsgText"] = Db.getString(dt, i, "MsgText");
                    dr["CreateNm"] = Db.getString(dt, i, "CreateNm");
                    dr["CreateWho"] = Db.getString(dt, i, "CreateWho");
                    dr["CreateWhen"] = _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "CreateWhen"));
                    dr["ConcurrencyID"] = Db.getInt32(dt, i, "ConcurrencyID");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Create very custom thread view
        /// </summary>
        /// <param name="p_ThreadID"></param>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable CreateThreadView(int p_ThreadID, int p_TimeZoneCode)
        {
            // Builds the per-post rows of a thread page. For each post it makes a reply button,
            // the stored HTML and text, edit and delete icons chosen by thread permissions, an
            // optional email link, a profile URL and the local creation time. Returns null on
            // data-layer failure.
            DataTable dt = new DataTable();
            StringBuilder _sb = new StringBuilder();
            // This image base is joined directly to file names such as "icon_edit.gif", so the
            // configured path needs to end with a separator.
            string _fullURLPathImage = ConvertPaths.GetFullURLPath("imagePath");
            string _virDir = ConvertPaths.VirDir();

            ActionReturn ar = _damForumPosts.GetByThreadID(p_ThreadID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                // Team state is read once before the loop, and only when the application entry
                // exists. That avoids a second cast and a second lookup for every post.
                TeamStateDTO t = null;
                //save hit on application variable by first checking if it even exists
                if (HttpContext.Current.Application["Team" + this._userState.TeamID] != null)
                {
                    t = (TeamStateDTO)HttpContext.Current.Application["Team" + this._userState.TeamID];
                }

                DataTable dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("SortIdx", typeof(int));
                dtNew.Columns.Add("ReplyHTML", typeof(string));
                dtNew.Columns.Add("MsgHTML", typeof(string));
                dtNew.Columns.Add("MsgText", typeof(string));
                dtNew.Columns.Add("UtilHTML", typeof(string));
                dtNew.Columns.Add("EmailHtml", typeof(string));
                dtNew.Columns.Add("UserViewUrl", typeof(string));
                dtNew.Columns.Add("CreateNm", typeof(string));
                dtNew.Columns.Add("CreateWho", typeof(string));
                dtNew.Columns.Add("CreateWhen", typeof(DateTime));
                dtNew.Columns.Add("ConcurrencyID", typeof(int));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");
                    dr["SortIdx"] = Db.getInt32(dt, i, "SortIdx");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    // Button names include the row index, for example BtnPost0 and BtnPost1, so
                    // each button is distinct. The page's goLite and goDim handlers rely on this
                    // when called with the form and button names.
                    _sb.Append("<input type=\"button\" name=\"BtnPost");
                    _sb.Append(i);
                    _sb.Append("\" onclick=\"document.location.href='");
                    _sb.Append("PostAdd.aspx?");
                    // Every reply button goes to PostAdd.aspx with the same hashed thread and
                    // forum query. The button is the same on every post except for its name.
                    _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID")));
                    _sb.Append("'\" class=\"defaultbutton\" value=\"Post Reply\" title=\"Post a Reply\" onMouseOver=\"goLite(this.form.name,this.name)\" onMouseOut=\"goDim(this.form.name,this.name)\">");
                    dr["ReplyHTML"] = _sb.ToString();

                    dr["MsgHTML"] = Db.getStringFromByteArray(dt, i, "MsgHTML");
                    dr["MsgText"] = Db.getString(dt, i, "MsgText");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    // The utility cell stays empty unless the user has thread modify or thread
                    // mark-delete permission.
                    if (VerifyThreadModifyPermissions || VerifyThreadMarkDeletePermissions)
                    {
                        if (VerifyThreadModifyPermissions)
                        {
                            _sb.Append("<a href=\"PostModify.aspx?");
                            // Edit links add "&pID=<post>" to the hashed query so the modify page
                            // knows which post to load.
                            _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID") + "&pID=" + Db.getInt32(dt, i, "PostID")));
                            _sb.Append("\"><img src='");
                            _sb.Append(_fullURLPathImage);
                            _sb.Append("icon_edit.gif' border=0 alt='Edit'></a>");
                        }
                        if (VerifyThreadMarkDeletePermissions)
                        {
                            //Only allow this option if the post isn't the First post
                            if (Db.getInt32(dt, i, "SortIdx") > 0)
                            {
                                _sb.Append("<a href=\"PostDelete.aspx?");
                                _sb.Append(tamperProof.HashQueryString("tID=" + Db.getInt32(dt, i, "ThreadID") + "&fID=" + Db.getInt32(dt, i, "ForumID") + "&pID=" + Db.getInt32(dt, i, "PostID")));
                                _sb.Append("\"><img src='");
                                _sb.Append(_fullURLPathImage);
                                _sb.Append("icon_basket.gif' border=0 alt='Delete'></a>");
                            }
                        }
                    }
                    dr["UtilHTML"] = _sb.ToString();

                    // The email icon appears only when team state exists and its FunctionEmail
                    // flag is set. Otherwise the cell is an empty string, not a non-breaking
                    // space.
                    if (t != null)
                    {
                        if (t.FunctionEmail)
                        {
                            // The hashed email query carries the author's CreateWho value as gID
                            // and the thread ID as tdID.
                            dr["EmailHtml"] = "<a href=\"../email/default.aspx?" + tamperProof.HashQueryString("gID=" + Db.getString(dt, i, "CreateWho") +
                                                "&tdID=" + Db.getInt32(dt, i, "ThreadID")) +
                                                "\"><img src=\"" + _fullURLPathImage + "icon_email2.gif\" border=\"0\" alt=\"Send an email to this person\" /></a>";
                        }
                        else
                        {
                            dr["EmailHtml"] = string.Empty;
                        }
                    }
                    else
                    {
                        dr["EmailHtml"] = string.Empty;
                    }

                    // The profile link uses the same gID value and hashing as the email link, but
                    // always appears, whatever the team settings.
                    dr["UserViewUrl"] = "../Teams/UserView.aspx?" + tamperProof.HashQueryString("gID=" + Db.getString(dt, i, "CreateWho"));
                    dr["CreateNm"] = Db.getString(dt, i, "CreateNm");

                    dr["CreateWho"] = Db.getString(dt, i, "CreateWho");
                    dr["CreateWhen"] = _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "CreateWhen"));
                    dr["ConcurrencyID"] = Db.getInt32(dt, i, "ConcurrencyID");

                    dtNew.Rows.Add(dr);
                }

                // Clears only the local reference. The shared application entry is unchanged.
                if (t != null)
                {
                    t = null;
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Increment the Thread ViewTot column
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_ThreadID"></param>
        public void IncrementViews(int p_ForumID, int p_ThreadID)
        {
            // The data layer's result is ignored, so a failed view count is invisible to the
            // caller. The update is scoped by team, forum and thread.
            ActionReturn ar = _damForumThreads.IncrementViews(_userState.TeamID, p_ForumID, p_ThreadID, false);
        }

        /// <summary>
        /// Gets just the ForumName of said ForumID
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <returns></returns>
        public string GetForumNm(int p_ForumID)
        {
            // Returns the forum name, or an empty string when the lookup fails. It reads row 0
            // without checking the row count.
            DataTable dt = new DataTable();
            string forumNm = string.Empty;

            ActionReturn ar = _damForums.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                forumNm = Db.getString(dt, 0, "ForumNm");
                return forumNm;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets just the ThreadDesc of said ForumID and ThreadID
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <returns></returns>
        public string GetThreadDesc(int p_ForumID, int p_ThreadID)
        {
            DataTable dt = new DataTable();
            string threadDesc = string.Empty;

            // This call uses the overload taking forum, thread and team, unlike
            // GetThreadDeleteGrid, which looks up by thread and team only.
            ActionReturn ar = _damForumThreads.GetByThreadID(p_ForumID, p_ThreadID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                threadDesc = Db.getString(dt, 0, "ThreadDesc");
                return threadDesc;
            }
            return string.Empty;
        }

        /// <summary>
        /// Get's a thread desc and concurrency id
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_ThreadID"></param>
        /// <param name="p_ThreadDesc"></param>
        /// <param name="p_ConcurrencyID"></param>
        public void GetThreadDescWithCID(int p_ForumID, int p_ThreadID, out string p_ThreadDesc, out int p_ConcurrencyID)
        {
            // Both outputs get defaults first, so on lookup failure the caller receives an empty
            // description and a concurrency ID of 0. UpdateThread rejects a concurrency ID of 0.
            p_ThreadDesc = string.Empty;
            p_ConcurrencyID = 0;

            DataTable dt = new DataTable();

            ActionReturn ar = _damForumThreads.GetByThreadID(p_ForumID, p_ThreadID, _userState.TeamID, false, out dt);

            if (ar.Action)
            {
                p_ThreadDesc = Db.getString(dt, 0, "ThreadDesc");
                p_ConcurrencyID = Db.getInt32(dt, 0, "ConcurrencyID");
            }
        }

        #endregion

        #region Post Maintenance

        /// <summary>
        /// Add a Post
        /// </summary>
        /// <param name="p_Name"></param>
        /// <param name="p_Desc"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool AddPost(int p_ForumID, int p_ThreadID, string p_FullDescHTML, string p_FullDescText, out string p_Msg)
        {
            // Checks that the reply HTML and text are non-empty, cleans the text, inserts the post
            // into the given thread, and starts a ForumStateMachine for it. There is no permission
            // or duplicate check here.
            p_Msg = string.Empty;
            ActionReturn ar = null;
            DataTable dt = new DataTable();
            int b_PostID = 0;
            // This local has the same name as the field, so inside this method _damForumPosts
            // means the per-call instance, which is created and disposed below.
            ForumPostsDAM _damForumPosts;
            ForumStateMachine stateMachine;
            EndStateHandler handler;

            //Check parameters
            if (p_FullDescHTML.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description HTML passed to ForumBus.AddPost [PostFullDescHTML].");
                p_Msg = "Error: No Full Description HTML data passed to ForumBus.AddPost [Full Description HTML].";
                return false;
            }
            // As in AddThread, a null body throws on .Length rather than returning false.
            if (p_FullDescText.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description Text passed to ForumBus.AddPost [PostFullDescText].");
                p_Msg = "Error: No Full Description Text data passed to ForumBus.AddPost [Full Description Text].";
                return false;
            }

            //Clean text data
            Clean.SQL(ref p_FullDescText);

            //Write a row to the Post
            b_PostID = 0;
            _damForumPosts = new ForumPostsDAM();
            // The new post's ID comes back through b_PostID. It keeps its starting value of 0 if
            // the data layer does not set it.
            ar = _damForumPosts.ForumPostInsert(_userState.TeamID, p_ForumID, p_ThreadID, p_FullDescHTML, p_FullDescText, out b_PostID);
            if (_damForumPosts != null)
            {
                _damForumPosts.Dispose();
                _damForumPosts = null;
            }
            if (!ar.Action)
            {
                p_Msg = "Error creating Post.";
                return false;
            }
            // The state machine runs only for a positive post ID. A successful insert without an
            // ID still returns true.
            if (b_PostID > 0)
            {
                //Start the ForumStateMachine right after the post has been created
                stateMachine = new ForumStateMachine();
                stateMachine.ForumID = p_ForumID;
                stateMachine.ThreadID = p_ThreadID;
                stateMachine.PostID = b_PostID;
                // NewThreadFlag is left at its default here, which tells this run apart from the
                // one started by AddThread.
                stateMachine.TeamID = _userState.TeamID;

                handler = new EndStateHandler(this.ReachedEndStateEvent);
                stateMachine.ReachedEndState += handler.Invoke;
                stateMachine.Start();
            }
            return true;
        }

        /// <summary>
        /// Update a Post
        /// </summary>
        /// <param name="p_Name"></param>
        /// <param name="p_Desc"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool UpdatePost(int p_PostID, string p_FullDescHTML, string p_FullDescText, int p_ConcurrencyID, out string p_Msg)
        {
            // Checks and cleans the same way as AddPost, then updates the post by ID with the
            // caller's concurrency ID. The team ID is not passed to this update.
            p_Msg = string.Empty;
            ActionReturn ar = null;
            DataTable dt = new DataTable();
            // Shadows the field, like AddPost. The update uses a new data-access instance that is
            // disposed before the result is checked.
            ForumPostsDAM _damForumPosts;

            //Check parameters
            if (p_FullDescHTML.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description HTML passed to ForumBus.UpdatePost [PostFullDescHTML].");
                p_Msg = "Error: No Full Description HTML data passed to ForumBus.UpdatePost [Full Description HTML].";
                return false;
            }
            if (p_FullDescText.Length < 1)
            {
                ar = new ActionReturn(false, "Error: No Full Description Text passed to ForumBus.UpdatePost [PostFullDescText].");
                p_Msg = "Error: No Full Description Text data passed to ForumBus.UpdatePost [Full Description Text].";
                return false;
            }

            //Clean text data
            Clean.SQL(ref p_FullDescText);

            //Update the Post
            _damForumPosts = new ForumPostsDAM();
            // p_ConcurrencyID is passed as given, with no check that it is at least 1, unlike
            // UpdateThread. It normally comes from GetPostInfo.
            ar = _damForumPosts.UpdatePost(p_PostID, p_FullDescHTML, p_FullDescText, p_ConcurrencyID);
            if (_damForumPosts != null)
            {
                _damForumPosts.Dispose();
                _damForumPosts = null;
            }
            if (!ar.Action)
            {
                p_Msg = "Error updating Post.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get a Post from a PostID
        /// </summary>
        /// <param name="p_PostID"></param>
        /// <param name="p_MsgHTML">Returns the Message HTML from the Post</param>
        /// <param name="p_ConcurrencyID">Returns the Concurrency from the Post</param>
        public void GetPostInfo(int p_PostID, out string p_MsgHTML, out int p_ConcurrencyID)
        {
            // The outputs default to an empty string and 0. They stay that way when the lookup
            // fails, the table is null, or no row matches the team and post ID.
            p_MsgHTML = string.Empty;
            p_ConcurrencyID = 0;
            
            DataTable dt = new DataTable();
            ActionReturn ar = _damForumPosts.GetByID(_userState.TeamID, p_PostID, false, out dt);

            if (ar.Action)
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The HTML is stored as bytes and decoded here, the same way as in
                        // GetThreadInfo and CreateThreadView.
                        p_MsgHTML = Db.getStringFromByteArray(dt, 0, "MsgHTML");
                        p_ConcurrencyID = Db.getInt32(dt, 0, "ConcurrencyID");
                    }
                }
            }
        }
        #endregion

        #region Thread Utilities

        /// <summary>
        /// Get Forum ID of previous visited page
        /// Get the PreviousPageVisited and check to see if the link contained a fID=## and return
        /// </summary>
        public int GetfIDFromPrevPageVisited()
        {
            // PreviousPageVisited is lower-cased before searching, so the page names and "fid="
            // are matched regardless of case. A null PreviousPageVisited throws here.
            string _strPrevPageVisited = _userState.PreviousPageVisited.ToLower();

            // Only these seven forum pages count. Each IndexOf result must be greater than 0, so a
            // page name found at index 0 is not a match.
            if ((_strPrevPageVisited.IndexOf("threadadd.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("threadview.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("threadmodify.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("threaddelete.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("postadd.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("postmodify.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("postdelete.aspx") > 0)
                )
            {
                //Check if it has the fID
                if (_strPrevPageVisited.IndexOf("fid=") > 0)
                {
                    // Worked case "/f/threadview.aspx?fid=12&tid=5": "fid=" is at 19, so the value
                    // starts at 23; the substring "12&tid=5" has '&' at 2; Substring(23, 2) gives
                    // "12" and the method returns 12.
                    int _fIDIdx = _strPrevPageVisited.IndexOf("fid=") + 4;
                    string _strSubstr = _strPrevPageVisited.Substring(_fIDIdx);
                    char _fIDChar = '&';
                    int _fIDNextIdx = _strSubstr.IndexOf(_fIDChar);
                    // No '&' after the value means fid is the last parameter, and everything to
                    // the end is parsed. Non-numeric text makes int.Parse throw.
                    if (_fIDNextIdx < 0)
                    {
                        return int.Parse(_strPrevPageVisited.Substring(_fIDIdx));
                    }
                    else
                    {
                        return int.Parse(_strPrevPageVisited.Substring(_fIDIdx, _fIDNextIdx));
                    }
                }
            }
            // Zero means the previous page was not one of the listed forum pages, or its URL had
            // no fid parameter.
            return 0;
        }

        /// <summary>
        /// Get tID From Prev Page visited
        /// </summary>
        public int GettIDFromPrevPageVisited()
        {
            // Same page filter and lower-casing as GetfIDFromPrevPageVisited, but it extracts the
            // tid value.
            string _strPrevPageVisited = _userState.PreviousPageVisited.ToLower();

            if ((_strPrevPageVisited.IndexOf("threadadd.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("threadview.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("threadmodify.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("threaddelete.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("postadd.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("postmodify.aspx") > 0) ||
                (_strPrevPageVisited.IndexOf("postdelete.aspx") > 0)
                )
            {
                //Check if it has the tID
                if (_strPrevPageVisited.IndexOf("tid=") > 0)
                {
                    // The end of the value is the first '&' anywhere in the URL, not the first '&'
                    // after "tid=". This method expects tid to come before any other parameter.
                    int _nextFolderDeliminator = ConvertNull.ToInt32(_strPrevPageVisited.IndexOf("&"));
                    if (_nextFolderDeliminator > 0)
                    {
                        // Worked case "/f/threadview.aspx?tid=5&fid=12": "tid=" is at 19, so the
                        // value starts at 23; the first '&' is at 24; the length is 24 - 23 = 1,
                        // giving "5" and a return of 5.
                        return int.Parse(_strPrevPageVisited.Substring(_strPrevPageVisited.IndexOf("tid=") + 4,
                                                        _nextFolderDeliminator - (_strPrevPageVisited.IndexOf("tid=") + 4)));
                    }
                    else
                    {
                        // Without any '&', the rest of the URL after "tid=" is parsed as the
                        // thread ID.
                        return int.Parse(_strPrevPageVisited.Substring(_strPrevPageVisited.IndexOf("tid=") + 4));
                    }
                }
            }
            return 0;
        }
        #endregion

        #region ForumBus Delegates
        /// <summary>
        /// Mark the whole forum for delete
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool MarkWholeForumDelete(int p_ForumID, out string p_Msg)
        {
            // Confirms that the forum exists in the user's team, then soft-deletes it through the
            // data layer and logs the outcome. It returns false with a message if the check or the
            // marking fails. No permission flag is checked in this method.
            p_Msg = string.Empty;
            DataTable dt = new DataTable();
            EventLogger xx = new EventLogger();

            // Verify Forum Name wasn't tampered with
            ActionReturn ar = _damForums.GetByForumID(p_ForumID, _userState.TeamID, false, out dt);
            // The lookup is scoped to the session team, so a forum ID from another team fails the
            // row-count check below instead of being marked.
            if (!ar.Action)
            {
                xx.WriteError("User attempted to delete Forum ID=[" + p_ForumID + "] but an error occurred.");
                p_Msg = "An error occurred while verifying Forum for deletion.";
                if (xx != null)
                {
                    xx.Dispose();
                    xx = null;
                }
                return false;
            }
            if (dt.Rows.Count < 1)
            {
                xx.WriteError("User attempted to delete Forum ID=[" + p_ForumID + "] but failed verification.");
                p_Msg = "Failed to verify Forum.";
                if (xx != null)
                {
                    xx.Dispose();
                    xx = null;
                }
                return false;
            }
            // The name is captured before marking, so the log line can name the forum whatever the
            // marking does to the row.
            string _name = Db.getString(dt, 0, "ForumNm");

            // Perform the deletion
            ar = _damForums.MarkWholeForumDelete(p_ForumID);
            // The marking call gets only the forum ID. The team scoping relies on the verification
            // lookup above.
            if (!ar.Action)
            {
                xx.WriteError("User attempted to delete Forum ID=[" + p_ForumID + "] but an error occured.");
                p_Msg = "An error occurred while marking Forum for deletion.";
                return false;
            }
            xx.WriteInfo("Forum [" + _name + "] was marked for deletion.");

            if (xx != null)
            {
                xx.Dispose();
                xx = null;
            }
            return true;
        }

        /// <summary>
        /// Mark the whole thread for delete
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_ThreadID"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool MarkWholeThreadDelete(int p_ForumID, int p_ThreadID, out string p_Msg)
        {
            // Same pattern as MarkWholeForumDelete for a single thread: verify the thread in the
            // user's team, mark it, and log its description.
            p_Msg = string.Empty;
            DataTable dt = new DataTable();
            EventLogger xx = new EventLogger();

            // Verify Forum Name wasn't tampered with
            ActionReturn ar = _damForumThreads.GetByThreadID(p_ThreadID, _userState.TeamID, false, out dt);
            // The verification lookup uses the thread ID and team only. p_ForumID is used for
            // logging and for the marking call.
            if (!ar.Action)
            {
                xx.WriteError("User attempted to delete Thread ID=[" + p_ThreadID + "] and Forum ID=[" + p_ForumID + "] but an error occured.");
                p_Msg = "An error occurred while verifying Thread for deletion.";
                if (xx != null)
                {
                    xx.Dispose();
                    xx = null;
                }
                return false;

            }
            if (dt.Rows.Count < 1)
            {
                xx.WriteError("User attempted to delete Thread ID=[" + p_ThreadID + "] and Forum ID=[" + p_ForumID + "] but failed verification.");
                p_Msg = "Failed to verify Thread.";
                if (xx != null)
                {
                    xx.Dispose();
                    xx = null;
                }
                return false;
            }
            string _name = Db.getString(dt, 0, "ThreadDesc");

            // Perform the deletion
            ar = _damForumThreads.MarkWholeThreadDelete(p_ForumID, p_ThreadID);
            // Marking receives both forum and thread IDs. The success log names the thread
            // description read before marking.
            if (!ar.Action)
            {
                xx.WriteError("User attempted to delete Thread ID=[" + p_ThreadID + "] and Forum ID=[" + p_ForumID + "] but an error occured.");
                p_Msg = "An error occurred while marking Thread for deletion.";
                if (xx != null)
                {
                    xx.Dispose();
                    xx = null;
                }
                return false;
            }
            xx.WriteInfo("Thread [" + _name + "] under Forum ID=[" + p_ForumID + "] was marked for deletion.");

            if (xx != null)
            {
                xx.Dispose();
                xx = null;
            }
            return true;
        }

        /// <summary>
        /// Mark the intended post for delete
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <param name="p_ThreadID"></param>
        /// <param name="p_PostID"></param>
        /// <param name="p_CCID"></param>
        /// <param name="p_Msg"></param>
        /// <returns></returns>
        public bool MarkPostDelete(int p_ForumID, int p_ThreadID, int p_PostID, int p_CCID, out string p_Msg)
        {
            // Unlike the forum and thread versions, this does no lookup before marking. It sends
            // forum, thread and post IDs to the data layer and logs the outcome.
            p_Msg = string.Empty;
            DataTable dt = new DataTable();
            EventLogger xx = new EventLogger();

            // Perform the deletion, concurrency engine will handle the 'verification' of the post being deleted
            ActionReturn ar = _damForumPosts.MarkPostDelete(p_ForumID, p_ThreadID, p_PostID);
            if (!ar.Action)
            {
                xx.WriteError("User attempted to delete Post ID=[" + p_PostID + "], Thread ID=[" + p_ThreadID + 
                                "] and Forum ID=[" + p_ForumID + "] but an error occured.");
                p_Msg = "An error occurred while marking Post for deletion.";
                if (xx != null)
                {
                    xx.Dispose();
                    xx = null;
                }
                return false;
            }
            // Both the success and failure log entries record all three IDs, so an entry can be
            // traced back to the post.
            xx.WriteInfo("Post was marked for deletion. Post ID=[" + p_PostID + "], Thread ID=[" + p_ThreadID +
                            "] and Forum ID=[" + p_ForumID + "].");

            if (xx != null)
            {
                xx.Dispose();
                xx = null;
            }
            return true;
        }
        #endregion

        #region Recovery Grid Methods
        /// <summary>
        /// Recovery Forum Marked Grid
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetForumMarkedDeleteGrid(int p_TimeZoneCode)
        {
            // Recovery list of the team's forums that are marked for deletion, each with who
            // marked it and when. Rows whose marker cannot be resolved to a user are left out.
            // Returns null only when the forum query fails.
            DataTable dt = new DataTable();
            DataTable dtNew;
            // Passing true instead of false to GetByTeamID selects the marked-for-deletion set
            // that this recovery grid lists.
            ActionReturn ar = _damForums.GetByTeamID(_userState.TeamID, true, out dt);

            if (ar.Action)
            {
                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ForumNameDescHtml", typeof(string));
                dtNew.Columns.Add("MarkedHTML", typeof(string));
                dtNew.Columns.Add("ThreadTot", typeof(int));
                dtNew.Columns.Add("PostTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");
                // A single output table for user details is reused across iterations. Each
                // GetByGuid call replaces it through its out parameter.
                DataTable dtUserDetails = new DataTable();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //Get the person's name who marked the forum for deletion
                    ar = _damUserDetails.GetByGuid(ConvertNull.ToGuidString(Db.getString(dt, i, "MarkedForDeleteWho")), out dtUserDetails);
                    // A failed lookup or a guid with no user row skips the forum entirely. A
                    // marked forum can therefore exist but not appear in this grid.
                    if (ar.Action)
                    {
                        if (dtUserDetails.Rows.Count > 0)
                        {
                            DataRow dr = dtNew.NewRow();
                            dr["ForumID"] = Db.getInt32(dt, i, "ForumID");

                            StringBuilder _sb = new StringBuilder();
                            dr["ForumNameDescHtml"] = Db.getString(dt, i, "ForumNm") + "<br>" +
                                                        Db.getString(dt, i, "ForumDesc");

                            // The row is indexed as "MarkedHtml" while the column was added as
                            // "MarkedHTML". ADO.NET column lookup by name falls back to a
                            // case-insensitive match, so this fills that column.
                            dr["MarkedHtml"] = Db.getString(dtUserDetails, 0, "FirstNm") + " " + Db.getString(dtUserDetails, 0, "LastNm") + "<br>" +
                                                _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "MarkedForDeleteWhen")).ToString();

                            dr["ThreadTot"] = Db.getInt32(dt, i, "ThreadTot");
                            dr["PostTot"] = Db.getInt32(dt, i, "PostTot");

                            dtNew.Rows.Add(dr);
                        }
                    }
                }
                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Thread Marked Grid
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <returns></returns>
        public DataTable GetThreadMarkedDeleteDetailGrid(int p_ForumID)
        {
            // Lists a forum's threads with the marked-for-deletion flag set to true. There is no
            // marker lookup or last-post column, so every returned thread appears.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumThreads.GetByForumID(p_ForumID, _userState.TeamID, true, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                string vDir = ConvertPaths.VirDir();

                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("ThreadCreateHtml", typeof(string));
                dtNew.Columns.Add("ReplyTot", typeof(int));
                dtNew.Columns.Add("ViewTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dtNew.NewRow();

                    dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                    dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");

                    if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                    _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                    _sb.Append("<br>");
                    _sb.Append("<div class=\"GreyText\">");
                    _sb.Append("by ");
                    _sb.Append(Db.getString(dt, i, "CreateNm"));
                    _sb.Append("</div>");
                    dr["ThreadCreateHtml"] = _sb.ToString();

                    dr["ReplyTot"] = Db.getInt32(dt, i, "ReplyTot");
                    dr["ViewTot"] = Db.getInt32(dt, i, "ViewTot");

                    dtNew.Rows.Add(dr);
                }

                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Thread Marked Grid
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetThreadMarkedDeleteGrid(int p_TimeZoneCode)
        {
            DataTable dt = new DataTable();
            DataTable dtNew;
            // GetMarkedDelete returns marked threads across all forums of the team, not just one
            // forum, so each row shows its forum name.
            ActionReturn ar = _damForumThreads.GetMarkedDelete(_userState.TeamID, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                string vDir = ConvertPaths.VirDir();

                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("ThreadCreateHtml", typeof(string));
                dtNew.Columns.Add("MarkedHtml", typeof(string));
                dtNew.Columns.Add("ReplyTot", typeof(int));
                dtNew.Columns.Add("ViewTot", typeof(int));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");
                DataTable dtUserDetails = new DataTable();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //Get the person's name who marked the thread for deletion
                    ar = _damUserDetails.GetByGuid(ConvertNull.ToGuidString(Db.getString(dt, i, "MarkedForDeleteWho")), out dtUserDetails);
                    // As in the forum recovery grid, threads whose marker cannot be resolved to a
                    // user are omitted.
                    if (ar.Action)
                    {
                        if (dtUserDetails.Rows.Count > 0)
                        {
                            DataRow dr = dtNew.NewRow();
                            dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                            dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");

                            if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                            // The cell stacks forum name, thread description and creator, because
                            // rows from different forums appear in the same list.
                            _sb.Append(Db.getString(dt, i, "ForumNm"));
                            _sb.Append("<br>");
                            _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                            _sb.Append("<br>");
                            _sb.Append("<div class=\"GreyText\">");
                            _sb.Append("by ");
                            _sb.Append(Db.getString(dt, i, "CreateNm"));
                            _sb.Append("</div>");
                            dr["ThreadCreateHtml"] = _sb.ToString();

                            dr["MarkedHtml"] = Db.getString(dtUserDetails, 0, "FirstNm") + " " + Db.getString(dtUserDetails, 0, "LastNm") + "<br>" +
                                                _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "MarkedForDeleteWhen")).ToString();

                            dr["ReplyTot"] = Db.getInt32(dt, i, "ReplyTot");
                            dr["ViewTot"] = Db.getInt32(dt, i, "ViewTot");

                            dtNew.Rows.Add(dr);
                        }
                    }
                }
                return dtNew;
            }
            return null;
        }

        /// <summary>
        /// Get the post marked delete grid
        /// </summary>
        /// <param name="p_TimeZoneCode"></param>
        /// <returns></returns>
        public DataTable GetPostMarkedDeleteGrid(int p_TimeZoneCode)
        {
            // Team-wide list of posts marked for deletion, with forum, thread, a shortened message
            // and the marker's name and time. Posts whose marker cannot be resolved are omitted.
            DataTable dt = new DataTable();
            DataTable dtNew;
            ActionReturn ar = _damForumPosts.GetMarkedDelete(_userState.TeamID, out dt);

            if (ar.Action)
            {
                StringBuilder _sb = new StringBuilder();
                string vDir = ConvertPaths.VirDir();

                dtNew = new DataTable();

                dtNew.Columns.Add("ForumID", typeof(Int32));
                dtNew.Columns.Add("ThreadID", typeof(Int32));
                dtNew.Columns.Add("PostID", typeof(Int32));
                dtNew.Columns.Add("PostCreateHtml", typeof(string));
                dtNew.Columns.Add("MarkedHtml", typeof(string));

                string _imagepath = ConvertPaths.GetFullURLPath("imagePath");
                DataTable dtUserDetails = new DataTable();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //Get the person's name who marked the post for deletion
                    ar = _damUserDetails.GetByGuid(ConvertNull.ToGuidString(Db.getString(dt, i, "MarkedForDeleteWho")), out dtUserDetails);
                    if (ar.Action)
                    {
                        if (dtUserDetails.Rows.Count > 0)
                        {
                            DataRow dr = dtNew.NewRow();
                            dr["ForumID"] = Db.getInt32(dt, i, "ForumID");
                            dr["ThreadID"] = Db.getInt32(dt, i, "ThreadID");
                            dr["PostID"] = Db.getInt32(dt, i, "PostID");

                            if (_sb.Length > 0) _sb.Remove(0, _sb.Length);
                            _sb.Append(Db.getString(dt, i, "ForumNm"));
                            _sb.Append("<br>");
                            _sb.Append(Db.getString(dt, i, "ThreadDesc"));
                            _sb.Append("<br>");
                            // The plain-text message is shortened by GridUtility.TrimLongText with
                            // 210 and 200 and a caption and tooltip. How it is shortened is
                            // decided by that helper.
                            _sb.Append(GridUtility.TrimLongText(Db.getString(dt, i, "MsgText"), 210, 200, "Post Text", "You are viewing Post information"));
                            _sb.Append("<br>");
                            _sb.Append("<div class=\"GreyText\">");
                            _sb.Append("by ");
                            _sb.Append(Db.getString(dt, i, "CreateNm"));
                            _sb.Append("</div>");
                            dr["PostCreateHtml"] = _sb.ToString();

                            dr["MarkedHtml"] = Db.getString(dtUserDetails, 0, "FirstNm") + " " + Db.getString(dtUserDetails, 0, "LastNm") + "<br>" +
                                                _tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "MarkedForDeleteWhen")).ToString();

                            dtNew.Rows.Add(dr);
                        }
                    }
                }
                return dtNew;
            }
            return null;
        }

        #endregion

        #region Recovery Delesssgate Methods

        /// <summary>
        /// Recover Marked Forum
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <returns></returns>
        public bool RecoverMarkedForumFromDelete(int p_ForumID)
        {
            // Requires forum delete permission, confirms the forum row exists, then asks the data
            // layer to recover it for the session team and logs the forum name. Returns true only
            // when every step succeeds.
            ActionReturn ar;
            StringBuilder _sb = new StringBuilder();
            DataTable dt;
            EventLogger el;

            //Check Permissions
            if (!VerifyForumDeletePermissions)
            {
                // The log text includes the forum ID. The ActionReturn is built with the third
                // argument true, and the method returns false without touching the database.
                _sb.Append("User attempted to recover marked forums for deletion but doesn't have permissions. Possible QueryString Tampering. [FileBus.RecoverMarkedForumFromDelete]");
                _sb.Append(", p_ForumID=[");
                _sb.Append(p_ForumID);
                _sb.Append("].");
                ar = new ActionReturn(false, _sb.ToString(), true);
                return false;
            }

            //Verify
            dt = new DataTable();
            // This existence check uses GetByID without a team. The recovery call that follows is
            // the one that receives the session TeamID.
            ar = _damForums.GetByID(p_ForumID, out dt);
            if (ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Recover Delete
                    ar = _damForums.RecoverMarkedForumFromDelete(_userState.TeamID, p_ForumID);
                    if (ar.Action)
                    {
                        el = new EventLogger();
                        // The name comes from the row read before recovery, so this step needs no
                        // second query.
                        el.WriteInfo("Forum Recovered from Deletion. ForumNm = [" + Db.getString(dt, 0, "ForumNm") + "].");
                        if (el != null)
                        {
                            el.Dispose();
                            el = null;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recover Marked Thread
        /// </summary>
        /// <param name="p_ThreadID"></param>
        /// <returns></returns>
        public bool RecoverMarkedThreadFromDelete(int p_ThreadID)
        {
            // Requires thread delete permission, confirms the thread exists, recovers it for the
            // session team, then repairs the forum's last-post data before logging. Returns true
            // once recovery succeeds, even if that repair fails.
            ActionReturn ar;
            StringBuilder _sb = new StringBuilder();
            DataTable dt, dt2;
            EventLogger el;
            int _forumID;

            //Check Permissions
            if (!VerifyThreadDeletePermissions)
            {
                _sb.Append("User attempted to recover marked thread from deletion but doesn't have permissions. Possible QueryString Tampering. [FileBus.RecoverMarkedThreadFromDelete]");
                _sb.Append(", p_ThreadID=[");
                _sb.Append(p_ThreadID);
                _sb.Append("].");
                ar = new ActionReturn(false, _sb.ToString(), true);
                return false;
            }

            //Verify
            dt = new DataTable();
            // Existence check without a team, as in the forum version. The team is applied by the
            // recovery call.
            ar = _damForumThreads.GetByID(p_ThreadID, out dt);
            if (ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Recover Delete
                    ar = _damForumThreads.RecoverMarkedThreadFromDelete(_userState.TeamID, p_ThreadID);
                    if (ar.Action)
                    {
                        //refresh lastpost
                        dt2 = new DataTable();
                        // The thread is read again after recovery to get its ForumID. The forum's
                        // last-post data can then take the restored thread into account.
                        ar = _damForumThreads.GetByID(p_ThreadID, out dt2);
                        if (ar.Action)
                        {
                            if (dt2 != null)
                            {
                                if (dt2.Rows.Count > 0)
                                {
                                    _forumID = Db.getInt32(dt2, 0, "ForumID");
                                    // FixLastPost runs on the forum after recovery, because
                                    // running it earlier would still ignore the restored thread.
                                    // Its result is assigned but not checked.
                                    ar = _damForumThreads.FixLastPost(_forumID);
                                    //eat this if it fails
                                }
                            }
                        }
                        dt2 = null;

                        el = new EventLogger();
                        // The logged description comes from the first read, taken before recovery.
                        el.WriteInfo("Thread Recovered from Deletion. ThreadDesc = [" + Db.getString(dt, 0, "ThreadDesc") + "].");
                        if (el != null)
                        {
                            el.Dispose();
                            el = null;
                        }

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recover Marked Post
        /// </summary>
        /// <param name="p_PostID"></param>
        /// <returns></returns>
        public bool RecoverMarkedPostFromDelete(int p_PostID)
        {
            // Requires post delete permission, confirms the post exists, recovers it, then repairs
            // last-post data for its thread and forum before logging a shortened message. Returns
            // true once recovery succeeds, whatever the repairs report.
            ActionReturn ar;
            StringBuilder _sb = new StringBuilder();
            DataTable dt, dt2;
            EventLogger el;
            int _threadID;
            int _forumID;

            //Check Permissions
            if (!VerifyPostDeletePermissions)
            {
                _sb.Append("User attempted to recover marked post from deletion but doesn't have permissions. Possible QueryString Tampering. [FileBus.RecoverMarkedPostFromDelete]");
                _sb.Append(", p_PostID=[");
                _sb.Append(p_PostID);
                _sb.Append("].");
                ar = new ActionReturn(false, _sb.ToString(), true);
                return false;
            }

            //Verify
            dt = new DataTable();
            // Existence is checked with GetByID without a team. The team scoping comes from the
            // recovery call.
            ar = _damForumPosts.GetByID(p_PostID, out dt);
            if (ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Recover Delete
                    ar = _damForumPosts.RecoverMarkedPostFromDelete(_userState.TeamID, p_PostID);
                    if (ar.Action)
                    {

                        //refresh lastpost

                        //should check thread first because if that gets refreshed we still would need to refresh the lastpost of the forum
                        dt2 = new DataTable();
                        // The post is re-read to get its ThreadID and ForumID, both needed by the
                        // two repair calls.
                        ar = _damForumPosts.GetByID(p_PostID, out dt2);
                        if (ar.Action)
                        {
                            if (dt2 != null)
                            {
                                if (dt2.Rows.Count > 0)
                                {
                                    _threadID = Db.getInt32(dt2, 0, "ThreadID");
                                    _forumID = Db.getInt32(dt2, 0, "ForumID");
                                    // The thread's last post is repaired first, and the forum's
                                    // only if that succeeds. The forum's value is built from its
                                    // threads' last posts, so it must follow the thread repair.
                                    ar = _damForumPosts.FixLastPost(_threadID);
                                    if (ar.Action)
                                    {
                                        ar = _damForumThreads.FixLastPost(_forumID);
                                    }
                                }
                            }
                        }
                        dt2 = null;


                        string description = Db.getString(dt, 0, "MsgText");
                        // Only the first 50 characters are logged. A 120-character message is
                        // logged as characters 0 to 49; a 30-character message is logged whole.
                        if (description.Length > 50) description = description.Substring(0, 50);
                        el = new EventLogger();
                        el.WriteInfo("Post Recovered from Deletion. Post MsgText = [" + description + "].");
                        if (el != null)
                        {
                            el.Dispose();
                            el = null;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Permanent Deletion Delesssgate Methods
        /// <summary>
        /// Permanently delete Forums
        /// </summary>
        /// <param name="p_ForumID"></param>
        /// <returns></returns>
        public bool PermanentlyDeleteForums(int p_ForumID)
        {
            // Requires forum delete permission, reads the forum name, calls DeleteAll for the
            // session team, and logs the name. Returns false if the permission is missing, the
            // forum is not found, or the delete fails.
            ActionReturn ar;
            StringBuilder _sb = new StringBuilder();
            EventLogger el = new EventLogger();
            DataTable dt = new DataTable();
            DataTable dt2;
            string forumName;

            //Verify permissions
            if (!VerifyForumDeletePermissions)
            {
                _sb.Append("User attempted to permanently delete forums but doesn't have permissions. Possible QueryString Tampering. [ForumBus.PermanentlyDeleteForums]");
                _sb.Append(", p_ForumID=[");
                _sb.Append(p_ForumID);
                _sb.Append("].");
                ar = new ActionReturn(false, _sb.ToString(), true);
                return false;
            }

            dt2 = new DataTable();
            // The forum is looked up by ID only. DeleteAll is the call that receives the team.
            ar = _damForums.GetByID(p_ForumID, out dt);
            if (ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    // The name is read before deletion, because after DeleteAll the row no longer
                    // exists to be read for the log.
                    forumName = Db.getString(dt, 0, "ForumNm");
                    ar = _damForums.DeleteAll(_userState.TeamID, p_ForumID);
                    if (!ar.Action)
                    {
                        return false;
                    }
                    // The success log is written only after DeleteAll reports success. A failed
                    // delete returns false without a log entry.
                    el.WriteInfo("Forum [" + forumName + "] was successfully premanently deleted.");
                    if (el != null)
                    {
                        el.Dispose();
                        el = null;
                    }
                    return true;
                }
            }

            if (el != null)
            {
                el.Dispose();
                el = null;
            }

            return false;
        }

        /// <summary>
        /// Permanently Delete Threads
        /// </summary>
        /// <param name="p_ThreadID"></param>
        /// <returns></returns>
        public bool PermanentlyDeleteThreads(int p_ThreadID)
        {
            // Same flow as PermanentlyDeleteForums for a thread: permission, lookup, DeleteAll
            // scoped by team, then a log of the description. The logger is disposed on every
            // return path.
            ActionReturn ar;
            StringBuilder _sb = new StringBuilder();
            EventLogger el = new EventLogger();
            DataTable dt = new DataTable();
            DataTable dt2;
            string threadDesc;

            //Verify permissions
            if (!VerifyThreadDeletePermissions)
            {
                _sb.Append("User attempted to permanently delete threads but doesn't have permissions. Possible QueryString Tampering. [ForumBus.PermanentlyDeleteThreads]");
                _sb.Append(", p_ThreadID=[");
                _sb.Append(p_ThreadID);
                _sb.Append("].");
                ar = new ActionReturn(false, _sb.ToString(), true);
                if (el != null)
                {
                    el.Dispose();
                    el = null;
                }
                return false;
            }

            dt2 = new DataTable();
            // Thread lookup by ID only, used to confirm existence and to capture the description
            // for the log.
            ar = _damForumThreads.GetByID(p_ThreadID, out dt);
            if (ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    // The description is captured before DeleteAll, while the row still exists.
                    threadDesc = Db.getString(dt, 0, "ThreadDesc");
                    ar = _damForumThreads.DeleteAll(_userState.TeamID, p_ThreadID);
                    if (!ar.Action)
                    {
                        if (el != null)
                        {
                            el.Dispose();
                            el = null;
                        }
                        return false;
                    }
                    el.WriteInfo("Thread [" + threadDesc + "] was successfully premanently deleted.");
                    if (el != null)
                    {
                        el.Dispose();
                        el = null;
                    }
                    return true;
                }
            }

            if (el != null)
            {
                el.Dispose();
                el = null;
            }

            return false;
        }

        /// <summary>
        /// Permanently Delete Posts
        /// </summary>
        /// <param name="p_PostID"></param>
        /// <returns></returns>
        public bool PermanentlyDeletePosts(int p_PostID)
        {
            // Same flow for a post. The logged text is the post's plain message, cut to 50
            // characters.
            ActionReturn ar;
            StringBuilder _sb = new StringBuilder();
            EventLogger el = new EventLogger();
            DataTable dt = new DataTable();
            DataTable dt2;
            string postShortDesc;

            //Verify permissions
            if (!VerifyPostDeletePermissions)
            {
                _sb.Append("User attempted to permanently delete posts but doesn't have permissions. Possible QueryString Tampering. [ForumBus.PermanentlyDeletePosts]");
                _sb.Append(", p_PostID=[");
                _sb.Append(p_PostID);
                _sb.Append("].");
                ar = new ActionReturn(false, _sb.ToString(), true);
                if (el != null)
                {
                    el.Dispose();
                    el = null;
                }
                return false;
            }

            dt2 = new DataTable();
            // Post lookup by ID only. DeleteAll receives the session team.
            ar = _damForumPosts.GetByID(p_PostID, out dt);
            if (ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    // The plain-text message is read before deletion, for the log line written
                    // after it.
                    postShortDesc = Db.getString(dt, 0, "MsgText");
                    ar = _damForumPosts.DeleteAll(_userState.TeamID, p_PostID);
                    if (!ar.Action)
                    {
                        if (el != null)
                        {
                            el.Dispose();
                            el = null;
                        }
                        return false;
                    }
                    // The message is cut to 50 characters only after a successful delete, just
                    // before logging, as in RecoverMarkedPostFromDelete.
                    if (postShortDesc.Length > 50) postShortDesc = postShortDesc.Substring(0, 50);
                    el.WriteInfo("Post [" + postShortDesc + "] was successfully premanently deleted.");
                    if (el != null)
                    {
                        el.Dispose();
                        el = null;
                    }
                    return true;
                }
            }

            if (el != null)
            {
                el.Dispose();
                el = null;
            }

            return false;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Private delegate type used to wrap ReachedEndStateEvent. Its Invoke method is what gets
        /// attached to and detached from a ForumStateMachine's ReachedEndState event.
        /// </summary>
        private delegate void EndStateHandler(object sender);
        /// <summary>
        /// Called by a ForumStateMachine started in AddThread or AddPost once it reaches its end
        /// state. It detaches this handler from the machine and disposes the machine, since nothing
        /// else holds a reference to it.
        /// </summary>
        private void ReachedEndStateEvent(object sender)
        {
            // The sender is cast directly, so any sender other than a ForumStateMachine throws
            // InvalidCastException.
            ForumStateMachine sm = (ForumStateMachine)sender;
            EndStateHandler handler = new EndStateHandler(this.ReachedEndStateEvent);
            // A new delegate wrapping the same method is built for removal, because the instance
            // attached in AddThread or AddPost is not kept anywhere.
            sm.ReachedEndState -= handler.Invoke;
            if (sm != null)
            {
                // The machine is disposed here, from inside its own event callback, after the
                // handler has been removed.
                sm.Dispose();
                sm = null;
            }
        }
        #endregion

        #region ForumBus Properties
        /// <summary>
        /// Exposes the session user's time-zone number. Grid methods do not read it themselves, so
        /// pages pass it in as p_TimeZoneCode.
        /// </summary>
        public int GetThisUserTimeZoneNum
        {
            get
            {
                return this._userState.TimeZoneNum;
            }
        }

        #region Forum Permissions
        /// <summary>
        /// Each Verify property reads the matching flag from the session user state at call time.
        /// Changes to that state are seen on the next read, with no caching in this class.
        /// </summary>
        public bool VerifyForumCreatePermissions
        {
            get
            {
                return _userState.PermForumForumCreate;
            }
        }
        /// <summary>
        /// Forum mark-delete flag. It is distinct from the forum delete flag that guards recovery
        /// and permanent deletion.
        /// </summary>
        public bool VerifyForumMarkDeletePermissions
        {
            get
            {
                return _userState.PermForumForumMarkDelete;
            }
        }
        /// <summary>
        /// Forum view flag. GetForumGrid reads the same flag directly to decide whether forum names
        /// are linked.
        /// </summary>
        public bool VerifyForumViewPermissions
        {
            get
            {
                return _userState.PermForumForumView;
            }
        }
        public bool VerifyForumModifyPermissions
        {
            get
            {
                return _userState.PermForumForumModify;
            }
        }

        public bool VerifyThreadCreatePermissions
        {
            get
            {
                return _userState.PermForumThreadCreate;
            }
        }
        /// <summary>
        /// Thread mark-delete flag. CreateThreadView uses it to show the delete icon on posts after
        /// the first.
        /// </summary>
        public bool VerifyThreadMarkDeletePermissions
        {
            get
            {
                return _userState.PermForumThreadMarkDelete;
            }
        }
        /// <summary>
        /// Thread view flag. GetForumGrid uses it to decide whether a forum name is linked for
        /// users without forum view permission.
        /// </summary>
        public bool VerifyThreadViewPermissions
        {
            get
            {
                return _userState.PermForumThreadView;
            }
        }
        /// <summary>
        /// Thread modify flag. CreateThreadView uses it to show the edit icon on each post.
        /// </summary>
        public bool VerifyThreadModifyPermissions
        {
            get
            {
                return _userState.PermForumThreadModify;
            }
        }

        /// <summary>
        /// Post create flag. No method in this class checks it; AddPost performs no permission
        /// test.
        /// </summary>
        public bool VerifyPostCreatePermissions
        {
            get
            {
                return _userState.PermForumPostCreate;
            }
        }
        public bool VerifyPostMarkDeletePermissions
        {
            get
            {
                return _userState.PermForumPostMarkDelete;
            }
        }
        public bool VerifyPostModifyPermissions
        {
            get
            {
                return _userState.PermForumPostModify;
            }
        }

        /// <summary>
        /// Forum delete flag. It guards RecoverMarkedForumFromDelete and PermanentlyDeleteForums,
        /// and GetForumGrid reads it to show delete icons.
        /// </summary>
        public bool VerifyForumDeletePermissions
        {
            get
            {
                return _userState.PermForumForumDelete;
            }
        }
        /// <summary>
        /// Thread delete flag. It guards thread recovery and permanent thread deletion, and
        /// GetThreadGrid reads it to show delete icons.
        /// </summary>
        public bool VerifyThreadDeletePermissions
        {
            get
            {
                return _userState.PermForumThreadDelete;
            }
        }
        /// <summary>
        /// Post delete flag. It guards post recovery and permanent post deletion.
        /// </summary>
        public bool VerifyPostDeletePermissions
        {
            get
            {
                return _userState.PermForumPostDelete;
            }
        }
        #endregion
        
        #endregion
    }
}
