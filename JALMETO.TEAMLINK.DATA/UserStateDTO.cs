/*
 * Builds and holds one user's state. The constructor reads the user row, the user-details row and
 * the stored user-state row through separate data-access objects, then picks a team. Setting
 * TeamID runs LoadRole, which fetches the user's role on that team and fills the permission set
 * that every Perm property checks by name. Save writes the last page and the current team back: it
 * inserts a row the first time and updates it afterward with a concurrency value. GenerateXML
 * copies some of the fields into a DataSet supplied by the caller.
 */
using System;
using System.Collections;
using System.Data;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// The signed-in user kept in Session["userState"]: who the user is, the current team, the
    /// role on that team and what that role may do (the Perm* flags, one per row of the
    /// Permissions table linked to the role; a flag is the permission name with "Perm" before it).
    /// </summary>
    [Serializable()]
    public class UserStateDTO : IDisposable
    {
        /// <summary>
        /// Stays 0 until a stored state row is read in the constructor or found again after an
        /// Insert; Save uses it to choose between Insert and Update.
        /// </summary>
        private int _UserStateID = 0;
        /// <summary>
        /// Sent with every Update. After a successful Update it is advanced by one here rather than
        /// read back from the row.
        /// </summary>
        private int _ConcurrencyID = 0;
        private int _UserID = 0;
        private String _UserGuid = String.Empty;
        private String _FirstName = String.Empty;
        private String _LastName = String.Empty;
        private int _TeamID = 0;
        private String _TeamName = String.Empty;
        private int _TimeZoneNum = 0;
        private int _FolderID = 0;
        private int _RoleID = 0;
        private String _RoleNm = String.Empty;
        /// <summary>
        /// Read as a double from the Users row; it stays 0 when no row matches the guid.
        /// </summary>
        private double _MaxTotalFileSizeUpload = 0;
        /// <summary>
        /// Loaded from the stored state and written back by Save. PreviousPageVisited, below, is
        /// neither loaded nor saved by this class's own methods.
        /// </summary>
        private String _LastPageVisited = String.Empty;
        private String _PreviousPageVisited = String.Empty;
        /// <summary>
        /// Keys are permission names and every value is true, so only the presence of a key
        /// matters. With the default Hashtable comparer, names match case-sensitively.
        /// </summary>
        private Hashtable _Permissions = new Hashtable();

        #region User State Properties
        public int UserID { get { return _UserID; } }
        public String UserGuid { get { return _UserGuid; } }
        public String FirstName { get { return _FirstName; } }
        public String LastName { get { return _LastName; } }
        public int TimeZoneNum { get { return _TimeZoneNum; } }
        public int RoleID { get { return _RoleID; } }
        public String RoleNm { get { return _RoleNm; } }
        public double MaxTotalFileSizeUpload { get { return _MaxTotalFileSizeUpload; } }
        public String TeamName { get { return _TeamName; } set { _TeamName = value; } }
        public int FolderID { get { return _FolderID; } set { _FolderID = value; } }
        public String LastPageVisited { get { return _LastPageVisited; } set { _LastPageVisited = value; } }
        public String PreviousPageVisited { get { return _PreviousPageVisited; } set { _PreviousPageVisited = value; } }

        /// <summary>
        /// The current team; changing it loads the role and permissions the user has on the new team.
        /// </summary>
        public int TeamID
        {
            get { return _TeamID; }
            set
            {
                // Because of this check, assigning the current team again does not re-query the
                // role. The role and permissions reload only when the team value actually changes.
                if (value != _TeamID)
                {
                    _TeamID = value;
                    LoadRole();
                }
            }
        }
        #endregion

        #region Permission Properties
        /// <summary>
        /// Each flag is a key lookup in _Permissions. All of them read false before a role is
        /// loaded, when the role lookup fails and after Dispose.
        /// </summary>
        public bool PermEmailAppTemplateCreate { get { return HasPermission("EmailAppTemplateCreate"); } }
        public bool PermEmailAppTemplateDelete { get { return HasPermission("EmailAppTemplateDelete"); } }
        public bool PermEmailAppTemplateModify { get { return HasPermission("EmailAppTemplateModify"); } }
        public bool PermEmailAppTemplateView { get { return HasPermission("EmailAppTemplateView"); } }
        public bool PermEmailTeamTemplateCreate { get { return HasPermission("EmailTeamTemplateCreate"); } }
        public bool PermEmailTeamTemplateDelete { get { return HasPermission("EmailTeamTemplateDelete"); } }
        public bool PermEmailTeamTemplateModify { get { return HasPermission("EmailTeamTemplateModify"); } }
        public bool PermEmailTeamTemplateView { get { return HasPermission("EmailTeamTemplateView"); } }
        public bool PermEventAnyPersonalPrivateCreate { get { return HasPermission("EventAnyPersonalPrivateCreate"); } }
        public bool PermEventAnyPersonalPrivateDelete { get { return HasPermission("EventAnyPersonalPrivateDelete"); } }
        public bool PermEventAnyPersonalPrivateModify { get { return HasPermission("EventAnyPersonalPrivateModify"); } }
        public bool PermEventAnyPersonalPrivateView { get { return HasPermission("EventAnyPersonalPrivateView"); } }
        public bool PermEventAnyPersonalPublicCreate { get { return HasPermission("EventAnyPersonalPublicCreate"); } }
        public bool PermEventAnyPersonalPublicDelete { get { return HasPermission("EventAnyPersonalPublicDelete"); } }
        public bool PermEventAnyPersonalPublicModify { get { return HasPermission("EventAnyPersonalPublicModify"); } }
        public bool PermEventAnyPersonalPublicView { get { return HasPermission("EventAnyPersonalPublicView"); } }
        public bool PermEventApplicationCreate { get { return HasPermission("EventApplicationCreate"); } }
        public bool PermEventApplicationDelete { get { return HasPermission("EventApplicationDelete"); } }
        public bool PermEventApplicationModify { get { return HasPermission("EventApplicationModify"); } }
        public bool PermEventApplicationView { get { return HasPermission("EventApplicationView"); } }
        public bool PermEventPersonalPrivateCreate { get { return HasPermission("EventPersonalPrivateCreate"); } }
        public bool PermEventPersonalPrivateDelete { get { return HasPermission("EventPersonalPrivateDelete"); } }
        public bool PermEventPersonalPrivateModify { get { return HasPermission("EventPersonalPrivateModify"); } }
        public bool PermEventPersonalPrivateView { get { return HasPermission("EventPersonalPrivateView"); } }
        public bool PermEventPersonalPublicCreate { get { return HasPermission("EventPersonalPublicCreate"); } }
        public bool PermEventPersonalPublicDelete { get { return HasPermission("EventPersonalPublicDelete"); } }
        public bool PermEventPersonalPublicModify { get { return HasPermission("EventPersonalPublicModify"); } }
        public bool PermEventPersonalPublicView { get { return HasPermission("EventPersonalPublicView"); } }
        public bool PermEventTeamCreate { get { return HasPermission("EventTeamCreate"); } }
        public bool PermEventTeamDelete { get { return HasPermission("EventTeamDelete"); } }
        public bool PermEventTeamModify { get { return HasPermission("EventTeamModify"); } }
        public bool PermEventTeamView { get { return HasPermission("EventTeamView"); } }
        public bool PermFileChangeComments { get { return HasPermission("FileChangeComments"); } }
        public bool PermFileCreateFolder { get { return HasPermission("FileCreateFolder"); } }
        public bool PermFileDeleteEmptyFolder { get { return HasPermission("FileDeleteEmptyFolder"); } }
        public bool PermFileDeleteFile { get { return HasPermission("FileDeleteFile"); } }
        public bool PermFileDeleteMarkFile { get { return HasPermission("FileDeleteMarkFile"); } }
        public bool PermFileDownloadFile { get { return HasPermission("FileDownloadFile"); } }
        public bool PermFileMoveToNewFolder { get { return HasPermission("FileMoveToNewFolder"); } }
        public bool PermFileUploadNewFile { get { return HasPermission("FileUploadNewFile"); } }
        public bool PermFileUploadRevisedFile { get { return HasPermission("FileUploadRevisedFile"); } }
        public bool PermForumForumCreate { get { return HasPermission("ForumForumCreate"); } }
        public bool PermForumForumDelete { get { return HasPermission("ForumForumDelete"); } }
        public bool PermForumForumMarkDelete { get { return HasPermission("ForumForumMarkDelete"); } }
        public bool PermForumForumModify { get { return HasPermission("ForumForumModify"); } }
        public bool PermForumForumView { get { return HasPermission("ForumForumView"); } }
        public bool PermForumPostCreate { get { return HasPermission("ForumPostCreate"); } }
        public bool PermForumPostDelete { get { return HasPermission("ForumPostDelete"); } }
        public bool PermForumPostMarkDelete { get { return HasPermission("ForumPostMarkDelete"); } }
        public bool PermForumPostModify { get { return HasPermission("ForumPostModify"); } }
        public bool PermForumThreadCreate { get { return HasPermission("ForumThreadCreate"); } }
        public bool PermForumThreadDelete { get { return HasPermission("ForumThreadDelete"); } }
        public bool PermForumThreadMarkDelete { get { return HasPermission("ForumThreadMarkDelete"); } }
        public bool PermForumThreadModify { get { return HasPermission("ForumThreadModify"); } }
        public bool PermForumThreadView { get { return HasPermission("ForumThreadView"); } }
        public bool PermMemberDelete { get { return HasPermission("MemberDelete"); } }
        public bool PermMemberInvite { get { return HasPermission("MemberInvite"); } }
        public bool PermMemberProfileModify { get { return HasPermission("MemberProfileModify"); } }
        public bool PermNewsCreate { get { return HasPermission("NewsCreate"); } }
        public bool PermNewsDelete { get { return HasPermission("NewsDelete"); } }
        public bool PermNewsModify { get { return HasPermission("NewsModify"); } }
        public bool PermNewsView { get { return HasPermission("NewsView"); } }
        public bool PermProjectCreate { get { return HasPermission("ProjectCreate"); } }
        public bool PermProjectDelete { get { return HasPermission("ProjectDelete"); } }
        public bool PermProjectModify { get { return HasPermission("ProjectModify"); } }
        public bool PermProjectView { get { return HasPermission("ProjectView"); } }
        #endregion

        /// <summary>
        /// Loads the user, the names and time zone, the current team (the last team the user
        /// worked in, else the first team) and the role's permissions on it.
        /// </summary>
        public UserStateDTO(string p_UserGuid)
        {
            DataTable dt;
            _UserGuid = p_UserGuid;

            // Each data-access object is disposed right after its single call. The same dt
            // variable is reused for every result, and each block checks it for null or no rows
            // before reading row 0.
            UsersDAM damUsers = new UsersDAM();
            damUsers.GetByGuid(p_UserGuid, out dt);
            damUsers.Dispose();
            // When no user row matches, _UserID stays 0, and the team and role queries below run
            // with user 0.
            if (dt != null && dt.Rows.Count > 0)
            {
                _UserID = Db.getInt32(dt, 0, "UserID");
                _MaxTotalFileSizeUpload = Db.getDouble(dt, 0, "MaxTotalFileSizeUpload");
            }

            UserDetailsDAM damDetails = new UserDetailsDAM();
            damDetails.GetByGuid(p_UserGuid, out dt);
            damDetails.Dispose();
            if (dt != null && dt.Rows.Count > 0)
            {
                _FirstName = Db.getString(dt, 0, "FirstNm");
                _LastName = Db.getString(dt, 0, "LastNm");
                _TimeZoneNum = Db.getInt32(dt, 0, "TimeZoneNum");
            }

            // Stays 0 when there is no stored state row, or when that row holds no positive team.
            int lastTeamID = 0;
            UserStateDAM damState = new UserStateDAM();
            damState.GetByUserGuid(p_UserGuid, out dt);
            damState.Dispose();
            if (dt != null && dt.Rows.Count > 0)
            {
                _UserStateID = Db.getInt32(dt, 0, "UserStateID");
                _ConcurrencyID = Db.getInt32(dt, 0, "ConcurrencyID");
                _LastPageVisited = Db.getString(dt, 0, "LastPageVisited");
                lastTeamID = Db.getInt32(dt, 0, "LastTeamID");
            }

            // _TeamID starts at 0, so any positive lastTeamID differs from it and the setter runs
            // LoadRole. Example: a stored LastTeamID of 7 makes LoadRole look up the user's role
            // on team 7. If the user has no row for team 7, _RoleID stays 0 and the fallback below
            // runs.
            if (lastTeamID > 0)
                TeamID = lastTeamID;
            // Covers two cases: no stored team, and a stored team on which the user has no role.
            // If the team returned equals the current _TeamID, the setter skips LoadRole and the
            // role stays as it was.
            if (_RoleID == 0)
            {
                // A fresh table is created because the call fills it by ref; that is why the row
                // count below is read without a null check.
                dt = new DataTable();
                TeamsXUsersDAM damTXU = new TeamsXUsersDAM();
                damTXU.GetAnyTeamIDByUserID(_UserID, ref dt);
                damTXU.Dispose();
                if (dt.Rows.Count > 0)
                    TeamID = Db.getInt32(dt, 0, "TeamID");
            }
        }

        private void LoadRole()
        {
            DataTable dt;
            // Cleared first so that rights from the previous team never remain when the new team
            // lookup fails. _TeamName is not cleared; it is replaced only when a team row is
            // found.
            _RoleID = 0;
            _RoleNm = String.Empty;
            _Permissions.Clear();

            TeamsDAM damTeams = new TeamsDAM();
            damTeams.GetByUserIDTeamID(_UserID, _TeamID, out dt);
            damTeams.Dispose();
            if (dt == null || dt.Rows.Count == 0)
                return;
            _TeamName = Db.getString(dt, 0, "TeamNm");
            // The role id comes from the team row and the name from a separate Roles query. If
            // that query returns nothing, RoleNm stays empty, but the permissions still load for
            // the id.
            _RoleID = Db.getInt32(dt, 0, "RoleID");

            RolesDAM damRoles = new RolesDAM();
            damRoles.GetByID(_RoleID, out dt);
            damRoles.Dispose();
            if (dt != null && dt.Rows.Count > 0)
                _RoleNm = Db.getString(dt, 0, "RoleNm");

            dt = new DataTable();
            PermissionsXRolesDAM damPerms = new PermissionsXRolesDAM();
            damPerms.GetPermissionsByRoleID(_RoleID, ref dt);
            damPerms.Dispose();
            // Each returned row adds one key; a repeated name simply overwrites the same entry.
            for (int i = 0; i < dt.Rows.Count; i++)
                _Permissions[Db.getString(dt, i, "PermissionNm")] = true;
        }

        private bool HasPermission(string p_PermissionNm)
        {
            // Example: if the role's rows are "NewsView" and "NewsCreate", PermNewsView and
            // PermNewsCreate return true, while PermNewsDelete returns false.
            return _Permissions.ContainsKey(p_PermissionNm);
        }

        /// <summary>
        /// Keeps the last page visited and the current team for the next login.
        /// </summary>
        public void Save()
        {
            try
            {
                UserStateDAM dam = new UserStateDAM();
                ActionReturn ar;
                // A positive id means a stored row exists and is updated; otherwise a new row is
                // inserted.
                if (_UserStateID > 0)
                {
                    ar = dam.Update(_UserStateID, _UserGuid, _LastPageVisited, _TeamID, _ConcurrencyID);
                    // The counter moves only when the DAM reports that the update took effect, so
                    // a rejected Update leaves the old value to send next time.
                    if (ar.Action)
                        _ConcurrencyID++;
                }
                else
                {
                    ar = dam.Insert(_UserGuid, _LastPageVisited, _TeamID);
                    DataTable dt;
                    // The row is read back to learn the id and concurrency value of the new row.
                    // If the insert or the read fails, _UserStateID stays 0 and the next Save
                    // tries Insert again.
                    if (ar.Action && dam.GetByUserGuid(_UserGuid, out dt).Action && dt.Rows.Count > 0)
                    {
                        _UserStateID = Db.getInt32(dt, 0, "UserStateID");
                        _ConcurrencyID = Db.getInt32(dt, 0, "ConcurrencyID");
                    }
                }
                // Not reached when a call above throws, because the catch block does not dispose
                // dam.
                dam.Dispose();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a caller cannot tell that Save
                // failed.
                EventLogging.Write("Error in UserStateDTO.Save. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
            }
        }

        /// <summary>
        /// This will add the local DTO as a row to the UserState table of the data set.
        /// </summary>
        public void GenerateXML(ref DataSet p_ds)
        {
            // When the DataSet has no "UserState" table, nothing is added. The table must already
            // have every column assigned below, or the DataRow indexer throws.
            DataTable dt = p_ds.Tables["UserState"];
            if (dt != null)
            {
                // Each call appends a new row, so calling twice yields two rows. The role id, time
                // zone, upload limit and permissions are not written.
                DataRow dr = dt.NewRow();
                dr["UserID"] = _UserID;
                dr["UserGuid"] = _UserGuid;
                dr["FirstName"] = _FirstName;
                dr["LastName"] = _LastName;
                dr["TeamID"] = _TeamID;
                dr["TeamName"] = _TeamName;
                dr["RoleNm"] = _RoleNm;
                dr["LastPageVisited"] = _LastPageVisited;
                dt.Rows.Add(dr);
            }
        }

        public void Dispose()
        {
            // Only the permission set is cleared; every other field keeps its value, and all Perm
            // flags read false afterward until TeamID changes and reloads them.
            _Permissions.Clear();
        }
    }
}
