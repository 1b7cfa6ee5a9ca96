/*
 * Reads and writes invited-user rows in the UsersInvited table, plus one active-user email lookup
 * against Users and UserDetails, for the rest of the application. Insert and Update bind their
 * values as VistaDB command parameters and open and close their own connection from _vdb on each
 * call. Delete and the lookups build SQL text and hand it to _vdb's ExecuteNonQuery or
 * DatasetSelect. Every public method catches its exceptions and returns an ActionReturn, and every
 * lookup always sets its DataTable out parameter, to an empty table on failure. Several methods
 * build their SQL in the same _sb field, so one instance should not run two calls at once.
 */
using System;
using System.Text;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using System.Data.Common;
using System.Data.SqlClient;
using JALMETO.TEAMLINK.COMMON;


namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Follows the dispose pattern: Dispose() releases the inherited _vdb and clears shared fields,
    /// and the finalizer only marks the object disposed.
    /// </summary>
    public class UsersInvitedDAM : baseDAM
    {
        /// <summary>
        /// Set once the first Dispose call has run, so later calls, including the finalizer's, skip
        /// the release work.
        /// </summary>
        private bool disposed = false;  // to detect redundant calls

        public UsersInvitedDAM()
        {
            disposed = false;

            initDAM();
        }

        /// <summary>
        /// Runs only if Dispose() was never called; passing false skips the managed release, since
        /// other objects may already be finalized at that point.
        /// </summary>
        ~UsersInvitedDAM()
        {
            Dispose(false);
        }

        /// <summary>
        /// Suppressing finalization after the managed release means the finalizer never runs a
        /// second, redundant Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    // Only the explicit Dispose() path reaches this block; a finalizer call leaves
                    // managed objects alone.
                    if (disposing)
                    {
                        // Free other state (managed objects).

                        // Reason for null:
                        // Once DAM object is disposed, consecutive call will
                        // throw ObjectDisposedException error
                        // 
                        // This code line set the object reference
                        // to null so ObjectDisposedException error
                        // will not be thrown
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }

                        // Once these are cleared, later CRUD calls on this instance fail inside
                        // their own try blocks. For example, Insert throws at _ue.GetBytes, and
                        // its catch returns ActionReturn(false, ex).
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }

                // Set outside the !disposed check, so the flag ends up true whichever path reached
                // here.
                disposed = true;
            }
            finally
            {
            }
        }

        #region " CRUD "

        /// <summary>
        /// Delete Users
        /// </summary>
        /// <returns>
        /// ActionReturn with the error if one occurred
        /// </returns>
        public ActionReturn Delete
            (int p_UserInvitedID)
        {
            // Removes one invited-user row by primary key; the integer is appended directly to the
            // SQL text.
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("DELETE FROM UsersInvited WHERE UserInvitedID = ");
                _sb.Append(p_UserInvitedID);

                Int32 iRow;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRow);

                // A failure from _vdb is passed back unchanged, keeping whatever error it carries.
                if (!ar.Action)
                {
                    return ar;
                }

                // iRow is not examined, so success here does not confirm that a row existed for
                // the given ID.
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Insert new Users record
        /// </summary>
        public ActionReturn Insert
            (string p_FirstNm
            , string p_MiddleNm
            , string p_LastNm
            , string p_LoginID
            , string p_EmailAddress
            , string p_TemplateSubject
            , string p_TemplateBodyHtml
            , string p_ReplyEmailAddress
            , string p_UserGuid
            , int p_TeamID)
        {

            // default return
            ActionReturn ar = null;
            VistaDBConnection cn = null;
            VistaDBCommand cm = null;

            try
            {
                // Parameters are created and given values before the SQL text exists; each @name
                // must match a placeholder appended below.
                cm = new VistaDBCommand();

                #region " parameter setup "
                cm.Parameters.Add("@FirstNm", VistaDBType.NVarChar);
                cm.Parameters.Add("@MiddleNm", VistaDBType.NVarChar);
                cm.Parameters.Add("@LastNm", VistaDBType.NVarChar);
                cm.Parameters.Add("@LoginID", VistaDBType.NVarChar);
                cm.Parameters.Add("@EmailAddress", VistaDBType.NVarChar);
                cm.Parameters.Add("@TemplateSubject", VistaDBType.NVarChar);
                cm.Parameters.Add("@TemplateBodyHtml", VistaDBType.Memo);
                cm.Parameters.Add("@ReplyEmailAddress", VistaDBType.NVarChar);
                cm.Parameters.Add("@UserGuid", VistaDBType.UniqueIdentifier);
                cm.Parameters.Add("@TeamID", VistaDBType.Int);

                cm.Parameters["@FirstNm"].Value = p_FirstNm;
                cm.Parameters["@MiddleNm"].Value = p_MiddleNm;
                cm.Parameters["@LastNm"].Value = p_LastNm;
                cm.Parameters["@LoginID"].Value = p_LoginID;
                cm.Parameters["@EmailAddress"].Value = p_EmailAddress;
                cm.Parameters["@TemplateSubject"].Value = p_TemplateSubject;
                // TemplateBodyHtml goes into a Memo column as the byte array returned by
                // _ue.GetBytes, not as the string itself.
                cm.Parameters["@TemplateBodyHtml"].Value = _ue.GetBytes(p_TemplateBodyHtml);
                cm.Parameters["@ReplyEmailAddress"].Value = p_ReplyEmailAddress;
                // new Guid throws for null or badly formatted text. The catch turns that into a
                // failed ActionReturn before any connection is opened.
                cm.Parameters["@UserGuid"].Value = new Guid(p_UserGuid);
                cm.Parameters["@TeamID"].Value = p_TeamID;
                #endregion

                ClearSb();
                _sb.Append("INSERT INTO UsersInvited (");
                _sb.Append("FirstNm, ");
                _sb.Append("MiddleNm, ");
                _sb.Append("LastNm, ");
                _sb.Append("LoginID, ");
                _sb.Append("EmailAddress, ");
                _sb.Append("TemplateSubject, ");
                _sb.Append("TemplateBodyHtml, ");
                _sb.Append("ReplyEmailAddress, ");
                _sb.Append("UserGuid, ");
                _sb.Append("TeamID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append("@FirstNm, ");
                _sb.Append("@MiddleNm, ");
                _sb.Append("@LastNm, ");
                _sb.Append("@LoginID, ");
                _sb.Append("@EmailAddress, ");
                _sb.Append("@TemplateSubject, ");
                _sb.Append("@TemplateBodyHtml, ");
                _sb.Append("@ReplyEmailAddress, ");
                _sb.Append("@UserGuid, ");
                _sb.Append("@TeamID, ");
                // The audit columns are not parameters: CreateWho takes this instance's _UserGuid
                // and CreateWhen takes the current UTC time, both passed through SqlPrep.
                _sb.Append(SqlPrep.Str(_UserGuid) + ", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow) + ", ");
                // Every new row starts at ConcurrencyID 1, which is the value Update's optimistic
                // check first compares against.
                _sb.Append("1);");

                // Each call opens its own connection from _vdb; the finally block below closes and
                // disposes it whether the insert succeeded or threw.
                cn = _vdb.GetConnection();
                cn.Open();
                cm.Connection = cn;
                cm.CommandText = _sb.ToString();
                cm.Prepare();

                Int32 iReturn = 0;
                iReturn = cm.ExecuteNonQuery();
                // Only exactly one affected row counts as success; any other count returns a
                // failed ActionReturn with no exception attached.
                if (iReturn == 1)
                {
                    ar = new ActionReturn(true);
                }
                else
                {
                    ar = new ActionReturn(false);
                }
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // The command's connection is the same object as cn. It is closed here if open,
                // then cn is checked again below, so both paths leave it closed and disposed.
                if (cm != null)
                {
                    if (cm.Connection != null)
                    {
                        if (cm.Connection.State == System.Data.ConnectionState.Open)
                        {
                            cm.Connection.Close();
                        }
                    }
                    cm.Dispose();
                    cm = null;
                }

                if (cn != null)
                {
                    if (cn.State != System.Data.ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                    cn.Dispose();
                    cn = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// Update existing Users record
        /// </summary>
        public ActionReturn Update
            (Int32 p_UserInvitedID
            , string p_FirstNm
            , string p_MiddleNm
            , string p_LastNm
            , string p_LoginID
            , string p_EmailAddress
            , string p_TemplateSubject
            , string p_TemplateBodyHtml
            , string p_UserGuid
            , Int32 p_ConcurrencyID)
        {
            // default return
            ActionReturn ar = null;
            VistaDBConnection cn = null;
            VistaDBCommand cm = null;

            try
            {
                cm = new VistaDBCommand();

                #region " parameter setup "
                // Update rewrites the name, login, email, template and UserGuid columns.
                // ReplyEmailAddress and TeamID are not in the SET list and keep their stored
                // values.
                cm.Parameters.Add("@UserInvitedID", VistaDBType.Int);
                cm.Parameters.Add("@FirstNm", VistaDBType.NVarChar);
                cm.Parameters.Add("@MiddleNm", VistaDBType.NVarChar);
                cm.Parameters.Add("@LastNm", VistaDBType.NVarChar);
                cm.Parameters.Add("@LoginID", VistaDBType.NVarChar);
                cm.Parameters.Add("@EmailAddress", VistaDBType.NVarChar);
                cm.Parameters.Add("@TemplateSubject", VistaDBType.NVarChar);
                cm.Parameters.Add("@TemplateBodyHtml", VistaDBType.Memo);
                cm.Parameters.Add("@UserGuid", VistaDBType.UniqueIdentifier);
                cm.Parameters.Add("@ConcurrencyID", VistaDBType.Int);
                cm.Parameters.Add("@ConcurrencyIDPlusOne", VistaDBType.Int);

                cm.Parameters["@UserInvitedID"].Value = p_UserInvitedID;
                cm.Parameters["@FirstNm"].Value = p_FirstNm;
                cm.Parameters["@MiddleNm"].Value = p_MiddleNm;
                cm.Parameters["@LastNm"].Value = p_LastNm;
                cm.Parameters["@LoginID"].Value = p_LoginID;
                cm.Parameters["@EmailAddress"].Value = p_EmailAddress;
                cm.Parameters["@TemplateSubject"].Value = p_TemplateSubject;
                cm.Parameters["@TemplateBodyHtml"].Value = _ue.GetBytes(p_TemplateBodyHtml);
                cm.Parameters["@UserGuid"].Value = new Guid(p_UserGuid);
                cm.Parameters["@ConcurrencyID"].Value = p_ConcurrencyID;
                // Optimistic concurrency works like this: the caller passes the ConcurrencyID it
                // last read. For example, if the caller read 4, the row matches only while it
                // still holds 4, and it is then set to 5.
                cm.Parameters["@ConcurrencyIDPlusOne"].Value = p_ConcurrencyID + 1;
                #endregion

                ClearSb();
                _sb.Append("UPDATE UsersInvited SET ");
                _sb.Append("FirstNm = @FirstNm, ");
                _sb.Append("MiddleNm = @MiddleNm, ");
                _sb.Append("LastNm = @LastNm, ");
                _sb.Append("LoginID = @LoginID, ");
                _sb.Append("EmailAddress = @EmailAddress, ");
                _sb.Append("TemplateSubject = @TemplateSubject, ");
                _sb.Append("TemplateBodyHtml = @TemplateBodyHtml, ");
                _sb.Append("UserGuid = @UserGuid, ");
                // LastChangedWho and LastChangedWhen are filled the same way as CreateWho and
                // CreateWhen in Insert, from _UserGuid and the current UTC time.
                _sb.Append("LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = @ConcurrencyIDPlusOne ");
                _sb.Append(" WHERE ");
                _sb.Append("UserInvitedID = @UserInvitedID ");
                // If another update already moved the row from 4 to 5, this WHERE matches nothing.
                // ExecuteNonQuery then returns 0 and the method reports failure without an
                // exception, so the caller should reload and retry.
                _sb.Append(" AND ConcurrencyID = @ConcurrencyID");

                cn = _vdb.GetConnection();
                cn.Open();
                cm.Connection = cn;
                cm.CommandText = _sb.ToString();
                cm.Prepare();

                Int32 iReturn = 0;
                iReturn = cm.ExecuteNonQuery();
                // Unlike Insert, any count of one or more is accepted. Since UserInvitedID is
                // matched, one row is the expected case.
                if (iReturn >= 1)
                {
                    ar = new ActionReturn(true);
                }
                else
                {
                    ar = new ActionReturn(false);
                }
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (cm != null)
                {
                    if (cm.Connection != null)
                    {
                        if (cm.Connection.State == System.Data.ConnectionState.Open)
                        {
                            cm.Connection.Close();
                        }
                    }
                    cm.Dispose();
                    cm = null;
                }

                if (cn != null)
                {
                    if (cn.State != System.Data.ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                    cn.Dispose();
                    cn = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// List all Users
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                // Returns a summary column set, not SELECT *, sorted by last name; use GetByID to
                // get the full row.
                string sql = "SELECT UsersInvited.UserInvitedID, UsersInvited.FirstNm, UsersInvited.LastNm, UsersInvited.TeamID, UsersInvited.CreateWhen, UsersInvited.LastChangedWhen FROM UsersInvited ORDER BY LastNm;";

                // DatasetSelect fills ds under the table name passed in, and the result is read
                // back from ds.Tables under that same name.
                ar = _vdb.DatasetSelect(sql, "UsersInvited", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                // A query that matches no rows is not turned into a failure here, so p_dt can be
                // an empty table with a successful ActionReturn.
                p_dt = ds.Tables["UsersInvited"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// List all Users
        /// </summary>
        public ActionReturn GetAll(string p_FilterByLastNmBeginLetter, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();
                _sb.Append("SELECT UsersInvited.UserInvitedID, UsersInvited.FirstNm, UsersInvited.LastNm, UsersInvited.TeamID, UsersInvited.CreateWhen, UsersInvited.LastChangedWhen FROM UsersInvited ");
                _sb.Append("WHERE UsersInvited.LastNm LIKE '");
                // The filter becomes a prefix pattern. A null filter is treated as empty, giving
                // LIKE '%', which lists rows whose LastNm is not null. Single quotes are doubled,
                // so O'B becomes LIKE 'O''B%'.
                _sb.Append((p_FilterByLastNmBeginLetter ?? string.Empty).Replace("'", "''"));
                _sb.Append("%'");
                _sb.Append(" ORDER BY LastNm;");

                ar = _vdb.DatasetSelect(_sb.ToString(), "UsersInvited", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UsersInvited"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// List Users by TeamId
        /// </summary>
        public ActionReturn GetAllByTeamID(Int32 p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                // TeamID is an Int32, so it is concatenated straight into the WHERE clause without
                // quoting.
                string sql = "SELECT UsersInvited.UserInvitedID, UsersInvited.FirstNm, UsersInvited.LastNm, UsersInvited.TeamID, UsersInvited.CreateWhen, UsersInvited.LastChangedWhen FROM UsersInvited" +
                " WHERE TeamID=" + p_TeamID + " ORDER BY LastNm;";

                ar = _vdb.DatasetSelect(sql, "UsersInvited", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UsersInvited"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// List Users by TeamId
        /// </summary>
        public ActionReturn GetAllByTeamID(string p_FilterByLastNmBeginLetter, Int32 p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();
                _sb.Append("SELECT UsersInvited.UserInvitedID, UsersInvited.FirstNm, UsersInvited.LastNm, UsersInvited.TeamID, UsersInvited.CreateWhen, UsersInvited.LastChangedWhen FROM UsersInvited ");
                _sb.Append("WHERE UsersInvited.TeamID = ");
                // Combines the team filter with the same last-name prefix rule and quote doubling
                // as the filtered GetAll.
                _sb.Append(p_TeamID);
                _sb.Append(" AND UsersInvited.LastNm LIKE '");
                _sb.Append((p_FilterByLastNmBeginLetter ?? string.Empty).Replace("'", "''"));
                _sb.Append("%'");
                _sb.Append(" ORDER BY LastNm;");

                ar = _vdb.DatasetSelect(_sb.ToString(), "UsersInvited", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UsersInvited"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Load Users by Primary Key.
        /// </summary>
        public ActionReturn GetByID
            (Int32 p_UserInvitedID
            , out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                // Returns every column of the matching row. An unknown ID gives an empty table,
                // not a failure, so callers should check the row count.
                string sql = "SELECT * FROM UsersInvited WHERE UserInvitedID = " + p_UserInvitedID + ";";

                ar = _vdb.DatasetSelect(sql, "UsersInvited", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UsersInvited"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Load Users by LoginID.
        /// </summary>
        public ActionReturn GetByLoginID
            (string p_LoginID
            , out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                // The login text is passed through SqlPrep.Str before being placed in the WHERE
                // clause; matches are exact, with no LIKE pattern.
                string sql = "SELECT * FROM UsersInvited WHERE LoginID = " + SqlPrep.Str(p_LoginID) + ";";

                ar = _vdb.DatasetSelect(sql, "UsersInvited", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UsersInvited"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Check email duplicate
        /// </summary>
        public ActionReturn CheckUniqueEmail(string p_EmailAddress, out DataTable p_dt)
        {
            ActionReturn ar;

            try
            {
                ClearSb();
                // This check looks at the Users and UserDetails tables, not UsersInvited. Only
                // users whose ActiveFlag is True and whose UserDetails email equals the given
                // address are returned.
                _sb.Append("SELECT Users.UserID FROM Users INNER JOIN ");
                _sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid ");
                _sb.Append("WHERE Users.ActiveFlag = True AND ");
                _sb.Append("UserDetails.EmailAddress = ");
                _sb.Append(SqlPrep.Str(p_EmailAddress));
                _sb.Append(";");

                DataSet ds = new DataSet();
                ar = _vdb.DatasetSelect(_sb.ToString(), "Users", ref ds);

                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                // Each row holds the UserID of an active user already using the address. An empty
                // table with a successful ActionReturn means none was found.
                p_dt = ds.Tables["Users"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }
        #endregion

    }
}
