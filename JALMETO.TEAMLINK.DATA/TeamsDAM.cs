using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Data Access for Teams
    /// </summary>
    public class TeamsDAM : baseDAM
    {
        private bool disposed;

        /// <summary>
        /// Returns *all* teams' IDs in the database.
        /// </summary>
        /// <param name="p_dt">Returned DataTable containing all the teams' IDs in the database.</param>
        /// <returns>An ActionReturn indicating success or failure, along with exceptions if error</returns>
        public ActionReturn GetAllIDs(out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT TeamID FROM Teams;";
                ar = _vdb.DatasetSelect(strSQL, "Teams", ref ds);
                if (!ar.Action)
                {
                    // On failure p_dt is an empty DataTable rather than null, here and in every
                    // other select of this class. Callers can test Rows.Count without a null
                    // check.
                    p_dt = new DataTable();
                    return ar;
                }
                // The table is found by the name passed to DatasetSelect, so both names must
                // change together.
                p_dt = ds.Tables["Teams"];
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        
        /// <summary>
        /// Retrieves all teams associated with the passed UserID.
        /// </summary>
        /// <param name="p_UserID">UserID (Must be greater than or equal to zero)</param>
        /// <param name="p_dt">Returned DataTable containing all teams associated with p_UserID</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByUserID(int p_UserID, out DataTable p_dt)
        {
            ActionReturn ar;            
            DataSet ds = new DataSet();
            try
            {
                // Setup the SQL needed to retrieve the teams
                ClearSb();

                _sb.Append("SELECT ");
                _sb.Append("Teams.TeamID"); // 0
                _sb.Append(", ");
                _sb.Append("Teams.TeamNm ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamDesc ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamGuid ");
                _sb.Append(", ");
                _sb.Append("Roles.RoleNm ");
                _sb.Append(", ");
                _sb.Append("Roles.RoleID ");
                // Both joins are inner, so a membership whose RoleID has no Roles row is left out.
                // Each remaining membership gives one row, sorted by team name.
                _sb.Append("FROM Teams INNER JOIN TeamsXUsers ON Teams.TeamID = TeamsXUsers.TeamID ");
                _sb.Append("INNER JOIN Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                _sb.Append("WHERE ");
                _sb.Append("TeamsXUsers.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" ORDER BY Teams.TeamNm");
                _sb.Append(";");

                // Retrieve the teams and populate DataTable
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }

        /// <summary>
        /// Retrieves a team associated with the passed UserID.
        /// </summary>
        /// <param name="p_UserID">UserID (Must be greater than or equal to zero)</param>
        /// <param name="p_TeamID">TeamID</param>
        /// <param name="p_dt">Returned DataTable containing the team associated with p_UserID</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByUserIDTeamID(int p_UserID, int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // Setup the SQL needed to retrieve the teams
                ClearSb();

                _sb.Append("SELECT ");
                _sb.Append("Teams.TeamID"); // 0
                _sb.Append(", ");
                _sb.Append("Teams.TeamNm ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamDesc ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamGuid ");
                _sb.Append(", ");
                // RoleID is read from TeamsXUsers without joining Roles, so the membership is
                // returned even if its role has no Roles row. An empty table means the user is not
                // on that team.
                _sb.Append("TeamsXUsers.RoleID ");
                _sb.Append("FROM TeamsXUsers INNER JOIN Teams ON TeamsXUsers.TeamID = Teams.TeamID ");
                _sb.Append("WHERE ");
                _sb.Append("TeamsXUsers.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND ");
                _sb.Append("TeamsXUsers.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(";");

                // Retrieve the teams and populate DataTable
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }

        /// <summary>
        /// Retrieves all teams associated with the passed UserID along with their permissions.
        /// </summary>
        /// <param name="p_UserID">UserID (Must be greater than or equal to zero)</param>
        /// <param name="p_dt">Returned DataTable containing all teams associated with p_UserID</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByUserIDWithPerm(int p_UserID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // Setup the SQL needed to retrieve the teams
                ClearSb();

                _sb.Append("SELECT ");
                _sb.Append("Teams.TeamID"); // 0
                _sb.Append(", ");
                _sb.Append("Teams.TeamNm ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamDesc ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamGuid ");
                _sb.Append(", ");
                _sb.Append("Roles.RoleNm ");
                _sb.Append(", ");
                _sb.Append("Permissions.PermissionNm ");
                _sb.Append(", ");
                _sb.Append("Permissions.PermissionID ");
                _sb.Append(", ");
                _sb.Append("Teams.TeamGuid ");
                // A team appears once for each permission its role grants. A team whose role has
                // no PermissionsXRoles rows is not listed at all.
                _sb.Append("FROM Teams INNER JOIN TeamsXUsers ON Teams.TeamID = TeamsXUsers.TeamID ");
                _sb.Append("INNER JOIN Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                _sb.Append("INNER JOIN PermissionsXRoles ON TeamsXUsers.RoleID = PermissionsXRoles.RoleID ");
                _sb.Append("INNER JOIN Permissions ON PermissionsXRoles.PermissionID = Permissions.PermissionID ");
                _sb.Append("WHERE ");
                _sb.Append("TeamsXUsers.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" ORDER BY Teams.TeamNm");
                _sb.Append(";");

                // Retrieve the teams and populate DataTable
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }

        /// <summary>
        /// Retrieves a specific team matching the passed TeamID associated
        /// with the passed UserID and has the specified permission.
        /// </summary>
        /// <param name="p_UserID">UserID (Must be greater than or equal to zero)</param>
        /// <param name="p_TeamID">TeamID</param>
        /// <param name="p_PermissionNm">Permission Name</param>
        /// <param name="p_dt">Returned DataTable containing the specified team associated with
        /// p_UserID that has the specified permission.</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByUserIDTeamIDPermNm(int p_UserID, int p_TeamID, string p_PermissionNm, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // Setup the SQL needed to retrieve the teams
                ClearSb();

                // The joins yield one row per permission of the user's role, and TOP 1 keeps a
                // single Teams row. An empty table means the user is not on the team or the role
                // lacks this permission.
                _sb.Append("SELECT TOP 1 ");
                _sb.Append("Teams.* ");
                _sb.Append("FROM Teams INNER JOIN TeamsXUsers ON Teams.TeamID = TeamsXUsers.TeamID ");
                _sb.Append("INNER JOIN PermissionsXRoles ON TeamsXUsers.RoleID = PermissionsXRoles.RoleID ");
                // Roles adds no columns here. It only drops memberships whose RoleID has no Roles
                // row.
                _sb.Append("INNER JOIN Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                _sb.Append("INNER JOIN Permissions ON PermissionsXRoles.PermissionID = Permissions.PermissionID ");
                _sb.Append("WHERE ");
                _sb.Append("TeamsXUsers.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND TeamsXUsers.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND Permissions.PermissionNm = ");
                // The permission name goes through SqlPrep.Str like every string value in this
                // class, while the numeric IDs are appended as digits.
                _sb.Append(SqlPrep.Str(p_PermissionNm));
                _sb.Append(";");

                // Retrieve the teams and populate DataTable
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }

        /// <summary>
        /// Retrieves the passed UserID if that active user holds the given Permission through a super user role.
        /// </summary>
        /// <param name="p_UserID">UserID (Must be greater than or equal to zero)</param>
        /// <param name="p_PermissionNm">Permission Name</param>
        /// <param name="p_dt">Returned DataTable containing the matching UserID, if any</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByUserIDPermNm(int p_UserID, string p_PermissionNm, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();
            try
            {
                // Setup the SQL needed to retrieve the teams
                ClearSb();

                _sb.Append("SELECT ");               
                _sb.Append("Users.UserID ");
                // Only SuperUsersXRoles is consulted, not the user's team roles. Users whose
                // ActiveFlag is not True yield no rows.
                _sb.Append("FROM Users INNER JOIN SuperUsersXRoles ON Users.UserID = SuperUsersXRoles.UserID ");
                _sb.Append("INNER JOIN PermissionsXRoles ON SuperUsersXRoles.RoleID = PermissionsXRoles.RoleID ");
                _sb.Append("INNER JOIN Permissions ON PermissionsXRoles.PermissionID = Permissions.PermissionID ");                
                _sb.Append("WHERE Users.ActiveFlag = True AND ");
                _sb.Append("Users.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND Permissions.PermissionNm = ");
                _sb.Append(SqlPrep.Str(p_PermissionNm));
                _sb.Append(";");

                // Retrieve the users and populate DataTable
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        
        /// <summary>
        /// Retrieves all fields in the database for the team with the passed name.
        /// </summary>
        /// <param name="p_TeamNm">Name of the Team</param>
        /// <param name="p_dt">Returned DataTable containing the record specified by the TeamNm</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByName(string p_TeamNm, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();
            try
            {
                // Every team whose TeamNm equals the passed name is returned, so the table may
                // hold zero, one or several rows.
                string strSQL = "SELECT * FROM Teams WHERE TeamNm = " + SqlPrep.Str(p_TeamNm) + ";";

                // Retrieve the team and populate DataTable
                ar = _vdb.DatasetSelect(strSQL, "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;            
        }

        /// <summary>
        /// Retrieves all fields in the database for all the teams sorted by TeamNm
        /// </summary>
        /// <param name="p_dt">Returned DataTable containing all the teams</param>
        /// <returns>An ActionReturn indicating any error that might have happened or success</returns>
        public ActionReturn GetAllSorted(out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // Returns the same rows as GetAll, ordered by TeamNm.
                string strSQL = "SELECT * FROM Teams Order By TeamNm;";
                ar = _vdb.DatasetSelect(strSQL, "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }

        /// <summary>
        /// Inserts a new row in the Team table using passed values and gives users all permissions. 
        /// </summary>
        /// <param name="p_TeamNm">Team Nm</param>
        /// <param name="p_TeamDesc">Team Description</param>
        /// <param name="p_TeamGuid">Team's 32 character GUID</param>
        /// <param name="p_FunctionFiles">Flag for setting Files function on team</param>
        /// <param name="p_FunctionProjects">Flag for setting Projects function on this team</param>
        /// <param name="p_FunctionForum">Flag for setting Forum function on this team</param>
        /// <param name="p_FunctionEmail">Flag for setting Email function on this team</param>
        /// <param name="p_FunctionEvents">Flag for setting Event function on this team</param>
        /// <param name="p_FunctionNews">Flag for setting News function on this team</param>
        /// <returns>An ActionReturn indicating success or failure, along with exceptions if error</returns>
        public ActionReturn InsertWithPermissions(string p_TeamNm, string p_TeamDesc, string p_TeamGuid, 
            bool p_FunctionFiles, bool p_FunctionProjects, bool p_FunctionForum, bool p_FunctionEmail, 
            bool p_FunctionEvents, bool p_FunctionNews)
        {            
            // Builds the Teams insert first, then stores the team and its super user links in one
            // transaction. Either the team and every link are kept, or none is.
            ActionReturn     ar = null;      // ActionReturn variable
            int              i_UserID = 0;
            int              i_RoleID = 0;

            VistaDBTransaction a_Transaction = null;
            VistaDBConnection  conVistaDB = null;
            VistaDBCommand     cmdInsertTeam = null;
            VistaDBCommand     cmdInsert = null;
            VistaDBDataReader  dbr = null;

            try
            {
                int i_Result;
                bool b_Result = true;
                cmdInsertTeam = new VistaDBCommand();

                // Setup the SQL
                ClearSb();

                _sb.Append("INSERT INTO Teams (");
                _sb.Append("TeamNm, ");
                _sb.Append("TeamDesc, ");
                _sb.Append("TeamGuid, ");
                _sb.Append("FunctionFiles, ");
                _sb.Append("FunctionProjects, ");
                _sb.Append("FunctionForum, ");
                _sb.Append("FunctionEmail, ");
                _sb.Append("FunctionEvents, ");
                _sb.Append("FunctionNews, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(SqlPrep.Str(p_TeamNm));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_TeamDesc));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_TeamGuid));
                _sb.Append(", ");
                // StringBuilder.Append(bool) writes True or False, so the flags reach the SQL as
                // those words. This is the same literal form used as ActiveFlag = True in this
                // class.
                _sb.Append(p_FunctionFiles);
                _sb.Append(", ");
                _sb.Append(p_FunctionProjects);
                _sb.Append(", ");
                _sb.Append(p_FunctionForum);
                _sb.Append(", ");
                _sb.Append(p_FunctionEmail);
                _sb.Append(", ");
                _sb.Append(p_FunctionEvents);
                _sb.Append(", ");
                _sb.Append(p_FunctionNews);
                _sb.Append(", ");
                // CreateWho records _UserGuid, not a numeric UserID, and CreateWhen is taken in
                // UTC.
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                // A new team starts at ConcurrencyID 1. Update requires the caller's current value
                // and stores that value plus one.
                _sb.Append(", 1);");

                conVistaDB = _vdb.GetConnection();
                conVistaDB.Open();

                // Start a local transaction 
                a_Transaction = conVistaDB.BeginTransaction();

                // Insert new team
                cmdInsertTeam = new VistaDBCommand();             
                cmdInsertTeam.Connection = conVistaDB;
                cmdInsertTeam.CommandText = _sb.ToString();
                cmdInsertTeam.Prepare();
                i_Result = 0;
                i_Result = cmdInsertTeam.ExecuteNonQuery();
                // ExecuteNonQuery reports rows affected. Zero means the team was not stored, so
                // nothing is linked and the transaction is rolled back.
                if (i_Result >= 1)
                {
                    // This must run on the same connection right after the Teams insert and before
                    // any TeamsXUsers insert, so that @@Identity still holds the new team's
                    // TeamID.
                    cmdInsertTeam.CommandText = "SELECT @@Identity FROM Teams";
                    cmdInsertTeam.Prepare();
                    dbr = cmdInsertTeam.ExecuteReader(CommandBehavior.SingleRow);
                    dbr.Read();
                    int i_Teamid = dbr.GetInt32(0);
                    // The reader is closed before cmdInsertTeam gets new CommandText and is
                    // executed again below.
                    if (dbr.IsClosed == false)
                    {
                        dbr.Close();
                    }

                    // Associate all superusers to this team using SuperUsersXRoles
                    cmdInsertTeam.CommandText = "SELECT UserID, RoleID FROM SuperUsersXRoles;";
                    cmdInsertTeam.Prepare();
                    cmdInsert = new VistaDBCommand();
                    cmdInsert.Connection = conVistaDB;
                    dbr = cmdInsertTeam.ExecuteReader(CommandBehavior.Default);
                    while (dbr.Read())
                    {
                        i_UserID = dbr.GetInt32(0);
                        i_RoleID = dbr.GetInt32(1);

                        // Insert TeamsXUsers record
                        ClearSb();
                        _sb.Append("INSERT INTO TeamsXUsers (");
                        _sb.Append("TeamID, ");
                        _sb.Append("UserID, ");
                        _sb.Append("RoleID, ");
                        _sb.Append("CreateWho, ");
                        _sb.Append("CreateWhen ");
                        _sb.Append(")Values(");
                        _sb.Append(i_Teamid);
                        _sb.Append(", ");
                        _sb.Append(i_UserID);
                        _sb.Append(", ");
                        _sb.Append(i_RoleID);
                        _sb.Append(", ");
                        _sb.Append(SqlPrep.Str(_UserGuid));
                        _sb.Append(", ");
                        _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                        _sb.Append(");");

                        // Insert the TeamsXUsers record
                        cmdInsert.CommandText = _sb.ToString();
                        cmdInsert.Prepare();
                        i_Result = 0;                                                    
                        i_Result = cmdInsert.ExecuteNonQuery();

                        // Any membership insert that does not affect exactly one row stops the
                        // loop. The whole transaction, including the new Teams row, is then rolled
                        // back below.
                        if (i_Result != 1)
                        {
                            b_Result = false;
                            break;
                        }
                    }

                    // With no rows in SuperUsersXRoles the loop never runs and b_Result stays
                    // true, so the team is committed with no members.
                    if (b_Result == true)
                    {
                        // commit transaction to the database
                        a_Transaction.Commit();

                        // close the data reader
                        if (dbr.IsClosed == false)
                        {
                            dbr.Close();
                        }

                        // Return success action return
                        ar = new ActionReturn(true);
                    }
                    else
                    {
                        // rollback transaction
                        a_Transaction.Rollback();
                        ar = new ActionReturn(false, "An error occurred in TeamsDAM2.InsertWithPermissions.");
                    }
                }
                else
                {
                    // rollback transaction
                    a_Transaction.Rollback();
                    ar = new ActionReturn(false, "An error occurred in TeamsDAM2.InsertWithPermissions.");
                }
            }
            catch (Exception e)
            {
                // a_Transaction is still null when the failure came before BeginTransaction, for
                // example while opening the connection. Then there is nothing to roll back.
                if (a_Transaction != null) a_Transaction.Rollback();
                ar = new ActionReturn(false, e);
            }
            finally
            {
                if (dbr != null)
                {
                    if (dbr.IsClosed == false)
                    {
                        dbr.Close();
                    }
                    dbr.Dispose();
                    dbr = null;
                }

                // cmdInsertTeam and cmdInsert share conVistaDB. Whichever check runs first closes
                // it, and the later state checks skip a second Close.
                if (cmdInsertTeam != null)
                {
                    if (cmdInsertTeam.Connection != null)
                    {
                        if (cmdInsertTeam.Connection.State == ConnectionState.Open)
                        {
                            cmdInsertTeam.Connection.Close();
                        }
                    }
                    cmdInsertTeam.Dispose();
                    cmdInsertTeam = null;
                }

                if (cmdInsert != null)
                {
                    if (cmdInsert.Connection.State == ConnectionState.Open)
                    {
                        cmdInsert.Connection.Close();
                    }
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }

                if (a_Transaction != null)
                {
                    a_Transaction.Dispose();
                    a_Transaction = null;
                }

                if (conVistaDB != null)
                {
                    if (!(conVistaDB.State == ConnectionState.Closed))
                    {
                        conVistaDB.Close();
                    }
                    conVistaDB.Dispose();
                    conVistaDB = null;
                }
            }
            return ar;
        }

        #region "Disposable"
        /// <summary>
        /// Class constructor
        /// </summary>
        public TeamsDAM()
        {
            disposed = false;

            initDAM();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TeamsDAM()
        {
            // From the finalizer, disposing is false, so _vdb and the other managed fields are
            // left alone because they may already have been finalized.
            Dispose(false);
        }

        /// <summary>
        /// Implement IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After a full Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of resouces
        /// </summary>
        /// <param name="disposing">Boolean to specify release of managed resources</param>
        private void Dispose(bool disposing)
        {
            try
            {
                // Once disposed is set, further calls do nothing. It is set even when the call
                // comes from the finalizer.
                if (!(this.disposed))
                {
                    if (disposing)
                    {
                        if (!(this._vdb == null))
                        {
                            this._vdb.Dispose();
                            // With _vdb null, later calls on this instance cannot reach the
                            // database.
                            this._vdb = null;
                        }
                        _UserGuid = string.Empty;
                        this._ue = null;
                        this._sb = null;
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion

        #region "Delete"

        /// <summary>
        /// Deletes the row matching supplied TeamID
        /// </summary>
        /// <param name="p_TeamID">TeamID</param>
        /// <returns>An ActionReturn indicating success of the Delete query</returns>
        public ActionReturn Delete(int p_TeamID)
        {
            ActionReturn ar;
            try
            {
                // Setup the sql
                ClearSb();

                // Only the Teams row is removed. TeamsXUsers and ProjectMilestoneClosed rows with
                // this TeamID are not touched here; ProjectMilestoneClosedDAM.DeleteByTeamID
                // removes the latter.
                _sb.Append("DELETE FROM Teams WHERE TeamID = ");
                _sb.Append(p_TeamID);

                int count;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out count);
                if (!ar.Action)
                {
                    return ar;
                }
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        #endregion

        #region "Insert"
        /// <summary>
        /// Inserts a new row in the Team table using passed values
        /// Note: ConcurrencyID will be set to 1 by default.
        /// </summary>
        /// <param name="p_TeamNm">Team Nm</param>
        /// <param name="p_TeamDesc">Team Description</param>
        /// <param name="p_TeamGuid">Team's 32 character GUID</param>
        /// <param name="p_FunctionFiles">Flag for setting Files function on team</param>
        /// <param name="p_FunctionProjects">Flag for setting Projects function on this team</param>
        /// <param name="p_FunctionForum">Flag for setting Forum function on this team</param>
        /// <param name="p_FunctionEmail">Flag for setting Email function on this team</param>
        /// <param name="p_FunctionEvents">Flag for setting Event function on this team</param>
        /// <param name="p_FunctionNews">Flag for setting News function on this team</param>
        /// <returns>An ActionReturn indicating any error that might have happened or success</returns>
        public ActionReturn Insert(string p_TeamNm, string p_TeamDesc, string p_TeamGuid, bool p_FunctionFiles, bool p_FunctionProjects, 
            bool p_FunctionForum, bool p_FunctionEmail, bool p_FunctionEvents, bool p_FunctionNews)
        {
            // Plain insert with no super user links. InsertWithPermissions adds them in the same
            // transaction.
            ActionReturn ar = null;
            VistaDBConnection conVistaDB = null;
            VistaDBCommand cmdInsert = null;

            try
            {
                string strInsert = string.Empty;

                // Perform database write
                cmdInsert = new VistaDBCommand();

                // Setup the sql
                ClearSb();

                _sb.Append("INSERT INTO Teams (");
                _sb.Append("TeamNm, ");
                _sb.Append("TeamDesc, ");
                _sb.Append("TeamGuid, ");
                _sb.Append("FunctionFiles, ");
                _sb.Append("FunctionProjects, ");
                _sb.Append("FunctionForum, ");
                _sb.Append("FunctionEmail, ");
                _sb.Append("FunctionEvents, ");
                _sb.Append("FunctionNews, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(SqlPrep.Str(p_TeamNm));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_TeamDesc));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_TeamGuid));
                _sb.Append(", ");
                _sb.Append(p_FunctionFiles);
                _sb.Append(", ");
                _sb.Append(p_FunctionProjects);
                _sb.Append(", ");
                _sb.Append(p_FunctionForum);
                _sb.Append(", ");
                _sb.Append(p_FunctionEmail);
                _sb.Append(", ");
                _sb.Append(p_FunctionEvents);
                _sb.Append(", ");
                _sb.Append(p_FunctionNews);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", 1);");

                strInsert = _sb.ToString();

                conVistaDB = _vdb.GetConnection();
                conVistaDB.Open();
                cmdInsert.Connection = conVistaDB;

                cmdInsert.CommandText = strInsert;
                cmdInsert.Prepare();
                int count = 0;

                count = cmdInsert.ExecuteNonQuery();
                // Exactly one affected row counts as success. Any other count returns a failure
                // with no exception or message.
                if (count == 1)
                {
                    ar = new ActionReturn(true);
                }
                else
                {
                    ar = new ActionReturn(false);
                }

            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            // Cleanup sits after the catch rather than in a finally. It still runs because the
            // catch takes every exception and does not rethrow.
            if (cmdInsert != null) cmdInsert.Dispose();
            if (conVistaDB != null)
            {
                if (!(conVistaDB.State == ConnectionState.Closed)) conVistaDB.Close();
                conVistaDB.Dispose();
            }
            return ar;
        }

        #endregion

        #region "Update"
        /// <summary>
        /// Updates a row in the Team table using the passed values
        /// </summary>
        /// <param name="p_TeamID">TeamID of row to be updated</param>
        /// <param name="p_TeamNm">Team Nm</param>
        /// <param name="p_TeamDesc">Team Description</param>
        /// <param name="p_TeamGuid">Team's 32 character GUID</param>
        /// <param name="p_FunctionFiles">Flag for setting Files function on team</param>
        /// <param name="p_FunctionProjects">Flag for setting Projects function on this team</param>
        /// <param name="p_FunctionForum">Flag for setting Forum function on this team</param>
        /// <param name="p_FunctionEmail">Flag for setting Email function on this team</param>
        /// <param name="p_FunctionEvents">Flag for setting Event function on this team</param>
        /// <param name="p_FunctionNews">Flag for setting News function on this team</param>
        /// <param name="p_ConcurrencyID">ConcurrencyID of row being updated</param>
        /// <returns>A ActionReturn indicating success of the Update</returns>
        public ActionReturn Update(int p_TeamID, string p_TeamNm, string p_TeamDesc, string p_TeamGuid, bool p_FunctionFiles, bool p_FunctionProjects,
            bool p_FunctionForum, bool p_FunctionEmail, bool p_FunctionEvents, bool p_FunctionNews, int p_ConcurrencyID)
        {
            ActionReturn ar;
            try
            {
                ClearSb();

                _sb.Append("UPDATE Teams SET ");
                _sb.Append("TeamNm = ");
                _sb.Append(SqlPrep.Str(p_TeamNm));
                _sb.Append(", ");
                _sb.Append("TeamDesc = ");
                _sb.Append(SqlPrep.Str(p_TeamDesc));
                _sb.Append(", ");
                _sb.Append("TeamGuid = ");
                _sb.Append(SqlPrep.Str(p_TeamGuid));
                _sb.Append(", ");
                _sb.Append("FunctionFiles = ");
                _sb.Append(p_FunctionFiles);
                _sb.Append(", ");
                _sb.Append("FunctionProjects = ");
                _sb.Append(p_FunctionProjects);
                _sb.Append(", ");
                _sb.Append("FunctionForum = ");
                _sb.Append(p_FunctionForum);
                _sb.Append(", ");
                _sb.Append("FunctionEmail = ");
                _sb.Append(p_FunctionEmail);
                _sb.Append(", ");
                _sb.Append("FunctionEvents = ");
                _sb.Append(p_FunctionEvents);
                _sb.Append(", ");
                _sb.Append("FunctionNews = ");
                _sb.Append(p_FunctionNews);
                _sb.Append(" ");
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                // The row is changed only while its ConcurrencyID still equals p_ConcurrencyID,
                // and it is then written as that value plus one (4 becomes 5). A second update
                // that passes the same old value matches no row.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("TeamID");
                _sb.Append(" = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);

                int rowsReturned = 0;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rowsReturned);
                if (!ar.Action)
                {
                    return ar;
                }
                if (rowsReturned == 0)
                {
                    return new ActionReturn(false, "No Teams row matched the TeamID and ConcurrencyID.");
                }
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        #endregion

        #region "Selects"
        /// <summary>
        /// Retrieves all the rows from the Team Table
        /// </summary>
        /// <returns>an ActionReturn containing indicating success of the query and a 
        /// a DataTable containing all the columns and records of the query</returns>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT * FROM Teams;";

                ar = _vdb.DatasetSelect(strSQL, "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }

        /// <summary>
        /// Retrieves all fields in the database for the team identified by the passed TeamID.
        /// </summary>
        /// <param name="p_TeamID">TeamID</param>
        /// <param name="p_dt">Returned DataTable containing the record specified by the TeamID</param>
        /// <returns>An ActionReturn containing the result of query</returns>
        public ActionReturn GetByID(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();
            try
            {
                // The table holds the one row with this TeamID, or no row when none matches.
                string strSQL = "SELECT * FROM Teams WHERE TeamID = " + p_TeamID + ";";

                // Retrieve the team and populate DataTable
                ar = _vdb.DatasetSelect(strSQL, "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;           
        }
        #endregion

        #region "Validate ID"
        /// <summary>
        /// Validates that a row exists in the database with the passed TeamID
        /// </summary>
        /// <param name="p_TeamID">TeamID of requested team</param>
        /// <param name="p_Status">Boolean which specifies if row was found 
        /// true = row found, false = row not found</param>
        /// <returns>An ActionReturn indicating success of the query</returns>
        public ActionReturn ValidateByID(string p_TeamID, ref bool p_Status)
        {
            int i_TeamID;
            try
            {
                // Convert.ToInt32 turns a null string into 0, so null checks TeamID 0. Text that
                // is not a number, or that exceeds Int32, throws, and both are reported as
                // Non-Numeric TeamID.
                i_TeamID = Convert.ToInt32(p_TeamID);
            }
            catch (Exception e)
            {
                // p_Status is left as the caller passed it when conversion fails.
                return new ActionReturn(false, "Non-Numeric TeamID", e);
            }
            return ValidateByID(i_TeamID, ref p_Status);
        }


        /// <summary>
        /// Validates that a row exists in the database with the passed TeamID
        /// </summary>
        /// <param name="p_TeamID">TeamID of requested team</param>
        /// <param name="p_Status">Boolean which specifies if row was found 
        /// true = row found, false = row not found</param>
        /// <returns>An ActionReturn indicating success of the query</returns>
        public ActionReturn ValidateByID(int p_TeamID, ref bool p_Status)
        {
            ActionReturn ar;
            VistaDBDataReader dbr = null;

            try
            {
                string strSQL = "SELECT count(*) as Num FROM Teams WHERE TeamID = " + p_TeamID + ";";

                // Read the result and determine if it exists in the database
                ar = _vdb.SelectDataReader(strSQL, out dbr);

                if (!ar.Action) { return ar; }

                // p_Status is reset only after the query succeeded. When the query fails, it keeps
                // the caller's value.
                p_Status = false;
                while (dbr.Read())
                {
                    // count(*) gives exactly one row. Any count above zero sets p_Status, so more
                    // than one matching row still reads as found.
                    if (Convert.ToInt32(dbr["Num"].ToString()) > 0) p_Status = true;
                }
                // The reader is closed here on success, and the finally closes it on the exception
                // path.
                dbr.Close();
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            finally
            {
                if (dbr != null)
                {
                    if (dbr.IsClosed == false)
                    {
                        dbr.Close();
                    }
                    dbr.Dispose();
                    dbr = null;
                }
            }
            return ar;
        }
        #endregion
    }
}
