/*
 * Stores, reads and deletes per-user, per-team named preference values in the UserPreferences
 * table through a VistaDB data layer inherited from baseDAM. The delete methods build SQL text in
 * the shared _sb builder and run it through _vdb.ExecuteNonQuery, returning an ActionReturn. Get
 * and InsertUpdate open their own connection from _vdb and bind parameters for the UserGuid,
 * TeamID and PreferenceNm key. InsertUpdate counts matching rows first and then picks INSERT or
 * UPDATE inside a transaction. Dispose releases _vdb, after which the data methods can no longer
 * reach the database.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Security.Cryptography;

using VistaDB;
using VistaDB.Provider;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class UserPreferencesDAM : baseDAM
    {

        #region "Constructor & Deconstructor"
        /// <summary>
        /// Guards the cleanup so that a second Dispose call, or the finalizer after an explicit
        /// Dispose, does nothing.
        /// </summary>
        private bool disposed = false;

        public UserPreferencesDAM()
        {
            this.disposed = false;
            this.initDAM();
        }

        ~UserPreferencesDAM()
        {
            // The finalizer passes false, so only the disposed flag is set and _vdb is left alone
            // on the finalizer thread.
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is skipped.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing == true)
                    {
                        // Dispose Section
                        if ((_vdb != null))
                        {
                            _vdb.Dispose();
                            // With _vdb null, any later data method call throws inside its try
                            // block; Delete then returns a failed ActionReturn and Get returns an
                            // empty string.
                            _vdb = null;
                        }
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                // Set on both paths, so once the finalizer has run with false, a later
                // Dispose(true) no longer releases anything.
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion

        #region "Data Methods"
        public ActionReturn Delete()
        {
            // Uses the UserGuid already held by the instance; after Dispose it is string.Empty, so
            // the WHERE clause matches only rows with that value.
            return this.Delete(this._UserGuid);
        }

        public ActionReturn Delete(string p_UserGuid)
        {
            ActionReturn ra;
            try
            {
                this.ClearSb();

                // Only UserGuid is filtered, so this removes the user's preferences for every team
                // and every preference name.
                this._sb.Append("DELETE FROM UserPreferences WHERE UserGuid = ");
                this._sb.Append(SqlPrep.Str(p_UserGuid));

                // Local vars used for executing the n-q
                int rowcount;
                // rowcount is not checked, so deleting zero rows still counts as success.
                ra = this._vdb.ExecuteNonQuery(this._sb.ToString(), out rowcount);
                if (!ra.Action)
                {
                    // A failure reported by _vdb is handed back unchanged rather than replaced.
                    return ra;
                }

                ra = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; the caller sees them only inside the returned
                // ActionReturn.
                ra = new ActionReturn(false, ex);
            }
            return ra;
        }

        public ActionReturn Delete(string p_UserGuid, int p_TeamID, string p_PreferenceNm)
        {
            ActionReturn ra;
            try
            {
                this.ClearSb();

                this._sb.Append("DELETE FROM UserPreferences WHERE ");
                this._sb.Append("TeamID = ");
                // TeamID is an int and is appended as a bare number; the two string values go
                // through SqlPrep.Str.
                this._sb.Append(p_TeamID); //ID field
                this._sb.Append(" AND UserGuid = ");
                this._sb.Append(SqlPrep.Str(p_UserGuid));
                this._sb.Append(" AND PreferenceNm = ");
                this._sb.Append(SqlPrep.Str(p_PreferenceNm));
                this._sb.Append(";");

                // Local vars used for executing the n-q
                int rowcount;
                ra = this._vdb.ExecuteNonQuery(this._sb.ToString(), out rowcount);
                if (!ra.Action)
                {
                    return ra;
                }

                ra = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ra = new ActionReturn(false, ex);
            }
            return ra;
        }

        public string Get(string p_UserGuid, int p_TeamID, string p_PreferenceNm)
        {
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader rdr = null;
            string s = string.Empty;

            try
            {
                DataSet ds = new DataSet();
                cmd = new VistaDBCommand();
                cmd.Parameters.Add("@UserGuid", VistaDBType.UniqueIdentifier);
                cmd.Parameters.Add("@TeamID", VistaDBType.Int);
                cmd.Parameters.Add("@PreferenceNm", VistaDBType.NChar);
                // new Guid throws FormatException for text that is not a GUID; the catch below
                // then leaves s empty.
                cmd.Parameters["@UserGuid"].Value = new System.Guid(p_UserGuid);
                cmd.Parameters["@TeamID"].Value = p_TeamID;
                cmd.Parameters["@PreferenceNm"].Value = p_PreferenceNm;

                this.ClearSb();
                this._sb.Append("SELECT PreferenceValue FROM UserPreferences WHERE ");
                this._sb.Append("TeamID = @TeamID");
                this._sb.Append(" AND UserGuid = @UserGuid");
                this._sb.Append(" AND PreferenceNm = @PreferenceNm;");

                conn = this._vdb.GetConnection();
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = this._sb.ToString();
                cmd.Prepare();
                rdr = (VistaDBDataReader)cmd.ExecuteReader(CommandBehavior.SingleResult);
                // Read is called once, so if several rows match, only the first value is returned.
                // With no match, HasRows is false and s stays string.Empty.
                rdr.Read();
                if (rdr.HasRows)
                {
                    s = rdr.GetString(0);
                }
                rdr.Close();
            }
            catch (Exception ex)
            {
                // The method still returns s, so callers cannot tell a missing preference from a
                // failed read; both give an empty string.
                ActionReturn ar = new ActionReturn(false, ex);
            }
            finally
            {
                // Cleanup order is reader, then command and its connection, then conn. conn and
                // cmd.Connection are the same object, so by the last block conn is normally
                // already closed and only Dispose remains.
                if (rdr != null)
                {
                    if (!rdr.IsClosed)
                    {
                        rdr.Close();
                    }
                    rdr.Dispose();
                    rdr = null;
                }
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == System.Data.ConnectionState.Open)
                        {
                            cmd.Connection.Close();
                        }
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return s;
        }

        /// <summary>
        /// Returns nothing and swallows every error, so callers cannot learn whether the value was
        /// saved.
        /// </summary>
        public void InsertUpdate(string p_UserGuid, int p_TeamID, string p_PreferenceNm, string p_PreferenceValue)
        {
            VistaDBTransaction trans = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader rdr = null;

            try
            {
                // One command object is reused for the COUNT, INSERT and UPDATE statements. The
                // four parameters are bound once, and each statement uses the ones it names.
                cmd = new VistaDBCommand();
                cmd.Parameters.Add("@UserGuid", VistaDBType.UniqueIdentifier);
                cmd.Parameters.Add("@TeamID", VistaDBType.Int);
                cmd.Parameters.Add("@PreferenceNm", VistaDBType.NChar);
                cmd.Parameters.Add("@PreferenceValue", VistaDBType.NVarChar);
                cmd.Parameters["@UserGuid"].Value = new System.Guid(p_UserGuid);
                cmd.Parameters["@TeamID"].Value = p_TeamID;
                cmd.Parameters["@PreferenceNm"].Value = p_PreferenceNm;
                cmd.Parameters["@PreferenceValue"].Value = p_PreferenceValue;

                this.ClearSb();
                // The row count for the three-part key decides between INSERT and UPDATE.
                this._sb.Append("SELECT COUNT(*) as ctr FROM UserPreferences WHERE ");
                this._sb.Append("TeamID = @TeamID");
                this._sb.Append(" AND UserGuid = @UserGuid");
                this._sb.Append(" AND PreferenceNm = @PreferenceNm;");

                conn = this._vdb.GetConnection();
                conn.Open();
                trans = conn.BeginTransaction();

                cmd.Connection = conn;
                cmd.CommandText = this._sb.ToString();
                cmd.Prepare();

                rdr = (VistaDBDataReader)cmd.ExecuteReader(CommandBehavior.SingleResult);
                rdr.Read();

                // COUNT(*) is read as a 64-bit integer. For example, no existing row gives l = 0
                // and leads to INSERT, while l = 1 leads to UPDATE.
                long l = rdr.GetInt64(0);
                if (!rdr.IsClosed)
                {
                    // The reader is closed before the same command runs its next statement on this
                    // connection.
                    rdr.Close();
                }

                if (l == 0)
                {
                    this.ClearSb();
                    this._sb.Append("INSERT INTO UserPreferences (");
                    this._sb.Append("UserGuid, ");
                    this._sb.Append("TeamID, ");
                    this._sb.Append("PreferenceNm, ");
                    this._sb.Append("PreferenceValue ");
                    this._sb.Append(") VALUES (");
                    this._sb.Append("@UserGuid, ");
                    this._sb.Append("@TeamID, ");
                    this._sb.Append("@PreferenceNm, ");
                    this._sb.Append("@PreferenceValue);");

                    cmd.CommandText = this._sb.ToString();
                    cmd.Prepare();
                    int rc = 0;
                    rc = cmd.ExecuteNonQuery();
                    // Commits only when at least one row was written; otherwise the work is rolled
                    // back, and the ActionReturn built here is not passed on.
                    if (rc >= 1)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.Rollback();
                        ActionReturn ar = new ActionReturn(false, "An error occurred in UserPreference.InsertUpdate.");
                    }
                }
                else
                {
                    this.ClearSb();
                    this._sb.Append("UPDATE UserPreferences SET ");
                    this._sb.Append("PreferenceValue = @PreferenceValue ");
                    this._sb.Append(" WHERE ");
                    this._sb.Append("UserGuid = @UserGuid ");
                    this._sb.Append(" AND TeamID = @TeamID ");
                    this._sb.Append(" AND PreferenceNm = @PreferenceNm ");

                    cmd.CommandText = this._sb.ToString();
                    cmd.Prepare();
                    int rc = 0;
                    // Affects every row with the key, so if duplicates exist (l > 1), all of them
                    // receive the new value.
                    rc = cmd.ExecuteNonQuery();
                    if (rc >= 1)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.Rollback();
                        ActionReturn ar = new ActionReturn(false, "An error occurred in UserPreference.InsertUpdate2.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rolls back work already done when a statement or parse fails after the
                // transaction has begun. trans is still null if the failure happened before
                // BeginTransaction.
                if (trans != null) trans.Rollback();
                ActionReturn ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (rdr != null)
                {
                    if (!rdr.IsClosed)
                    {
                        rdr.Close();
                    }
                    rdr.Dispose();
                    rdr = null;
                }
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == System.Data.ConnectionState.Open)
                        {
                            cmd.Connection.Close();
                        }
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                // The transaction is disposed after its connection has been closed above.
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
        }

        #endregion
    }
}
