/*
 * Reads and writes rows of the UserState table through _vdb, _sb and _UserGuid, which are
 * inherited from baseDAM. Each method reports through an ActionReturn whose Action flag tells
 * success, catching exceptions into it instead of throwing. Both Update overloads match on
 * ConcurrencyID and bump it, so a write only lands on the row version the caller read, and Insert
 * starts new rows at ConcurrencyID 1 with CreateWho taken from _UserGuid. After Dispose, _vdb is
 * null and every query method fails with a caught exception reported as false.
 */
using System;
using VistaDB;
using VistaDB.Provider;
using System.Data;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class UserStateDAM : baseDAM
    {
        //internal variables
        private Boolean disposed = false;

        //default constructor
        public UserStateDAM()
        {
            initDAM();
        }
        //destructor
        ~UserStateDAM()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Does its work once. Only an explicit Dispose releases _vdb and clears _UserGuid, _ue and
        /// _sb; the finalizer path just marks the instance disposed, since managed objects may
        /// already be finalized then.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    // If disposing equals true, dispose all managed
                    // and unmanaged resources.
                    if (disposing)
                    {
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }
                        _UserGuid = String.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }


        //------------------------------------------------------------------#
        #region CRUD Interface Methods

        public ActionReturn Delete(int p_UserStateID)
        {
            // The ID is an int, so it is appended as digits. Success means the statement ran:
            // m_NumAffected is not checked, so deleting an ID that does not exist still returns
            // true, while a failing ExecuteNonQuery result is passed back as is.
            ActionReturn m_ret;

            try
            {
                ClearSb();
                _sb.Append("DELETE FROM UserState WHERE UserStateID = ");
                _sb.Append(p_UserStateID);

                int m_NumAffected = 0;
                m_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out m_NumAffected);
                if (!m_ret.Action) { return m_ret; }

                m_ret = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                m_ret = new ActionReturn(false, ex);
            }
            return m_ret;
        }

        /// <summary>
        /// UserGuid, LastPageVisited and CreateWho are bound as parameters (null becomes DBNull),
        /// while LastTeamID and the UTC CreateWhen are written into the text. Returns true only
        /// when exactly one row was inserted.
        /// </summary>
        public ActionReturn Insert(string p_UserGuid, string p_LastPageVisited, int p_LastTeamID)
        {
            ActionReturn m_ret = null;
            VistaDBConnection m_conn = null;
            VistaDBCommand m_cmd = null;

            try
            {
                string m_sql = String.Empty;
                m_cmd = new VistaDBCommand();
                ClearSb();
                _sb.Append("INSERT INTO UserState (");
                _sb.Append("UserGuid, ");
                _sb.Append("LastPageVisited, ");
                _sb.Append("LastTeamID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append("@UserGuid");
                _sb.Append(", ");
                _sb.Append("@LastPageVisited"); 
                _sb.Append(", ");
                _sb.Append(p_LastTeamID);
                _sb.Append(", ");
                _sb.Append("@CreateWho");
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                // New rows start at ConcurrencyID 1, so the first Update on a row passes 1 and
                // writes 2.
                _sb.Append(", 1);");
                
                m_sql = _sb.ToString();

                m_conn = _vdb.GetConnection();
                m_conn.Open();
                m_cmd.Connection = m_conn;
                m_cmd.CommandText = m_sql;
                m_cmd.Parameters.AddWithValue("@UserGuid", (object)p_UserGuid ?? DBNull.Value);
                m_cmd.Parameters.AddWithValue("@LastPageVisited", (object)p_LastPageVisited ?? DBNull.Value);
                // CreateWho records this instance's _UserGuid, not p_UserGuid, so the creator
                // recorded can differ from the row's owner.
                m_cmd.Parameters.AddWithValue("@CreateWho", (object)_UserGuid ?? DBNull.Value);
                m_cmd.Prepare();

                int m_NumAffected = 0;
                m_NumAffected = m_cmd.ExecuteNonQuery();
                
                if (m_NumAffected == 1) { m_ret = new ActionReturn(true); }
                else { m_ret = new ActionReturn(false); }
            }
            catch (Exception ex)
            {
                m_ret = new ActionReturn(false, ex);
            }

            // Cleanup sits after the try/catch, not in a finally; because the catch takes every
            // exception, it is still reached when the insert fails.
            if (m_cmd != null) m_cmd.Dispose();
            if (m_conn != null)
            {
                if (m_conn.State != ConnectionState.Closed) m_conn.Close();
                m_conn.Dispose();
            }

            return m_ret;
        }

        /// <summary>
        /// Changes owner, page and team under an optimistic concurrency check. Example: a caller
        /// that read ConcurrencyID 3 writes ConcurrencyID = 4 WHERE ConcurrencyID = 3; if another
        /// writer already moved it to 4, no row matches, m_NumAffected is 0 and the result is
        /// false, the same result as for a missing UserStateID.
        /// </summary>
        public ActionReturn Update(int p_UserStateID, string p_UserGuid, string p_LastPageVisited,
            int p_LastTeamID, int p_ConcurrencyID)
        {
            ActionReturn m_ret;

            try
            {
                ClearSb();
                _sb.Append("UPDATE UserState SET ");
                _sb.Append("UserGuid = "); 
                _sb.Append(SqlPrep.Str(p_UserGuid));
                _sb.Append(", LastPageVisited = ");
                _sb.Append(SqlPrep.Str(p_LastPageVisited));
                _sb.Append(", LastTeamID = ");
                _sb.Append(p_LastTeamID);
                _sb.Append(", LastChangedWho = ");
                // LastChangedWho comes from this instance's _UserGuid; strings pass through
                // SqlPrep.Str and the time through SqlPrep.DateTime before being placed in the
                // text.
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("UserStateID"); _sb.Append(" = ");
                _sb.Append(p_UserStateID);
                _sb.Append(" AND ConcurrencyID = "); _sb.Append(p_ConcurrencyID);

                int m_NumAffected = 0;
                m_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out m_NumAffected);
                if (!m_ret.Action) { return m_ret; }

                m_ret = new ActionReturn(m_NumAffected > 0);
            }
            catch (Exception ex)
            {
                m_ret = new ActionReturn(false, ex);
            }
            return m_ret;
        }      
        #endregion

        //------------------------------------------------------------------#
        #region SELECT table methods
        
        public ActionReturn GetAll(out DataTable p_dt)
        {
            // Loads the table into a DataSet under the name UserState and hands that table back.
            // On any failure p_dt is a new empty DataTable rather than the DataSet's table, so
            // callers get an object even when Action is false.
            ActionReturn m_ret;
            DataSet m_ds = new DataSet();

            try
            {
                string m_sql = "SELECT * FROM UserState;";

                m_ret = _vdb.DatasetSelect(m_sql, "UserState", ref m_ds);
                if (!m_ret.Action) { p_dt = new DataTable(); return m_ret; }

                p_dt = m_ds.Tables["UserState"];
                m_ret = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                m_ret = new ActionReturn(false, ex);
            }
            return m_ret;
        }

        public ActionReturn GetByID(int p_UserStateID, out DataTable p_dt)
        {
            ActionReturn m_ret;
            DataSet m_ds = new DataSet();

            try
            {
                // Same flow as GetAll, filtered by UserStateID appended as digits.
                string m_sql = "SELECT * FROM UserState WHERE UserStateID = " + p_UserStateID + ";";

                m_ret = _vdb.DatasetSelect(m_sql, "UserState", ref m_ds);
                if (!m_ret.Action) { p_dt = new DataTable(); return m_ret; }

                p_dt = m_ds.Tables["UserState"];
                m_ret = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                m_ret = new ActionReturn(false, ex);
            }
            return m_ret;
        }


        /// <summary>
        /// Parses the text ID and hands off to the int overload. Convert.ToInt32 returns 0 for a
        /// null string, so null checks ID 0; text such as "12a" or a number beyond the int range
        /// throws and comes back as a failure marked Non-Numeric UserStateID, with p_Status
        /// unchanged.
        /// </summary>
        public ActionReturn ValidateByID(String p_UserStateID, ref Boolean p_Status)
        {
            int m_ID;
            try
            {
                m_ID = Convert.ToInt32(p_UserStateID);
            }
            catch (Exception ex)
            {
                return new ActionReturn(false, "Non-Numeric UserStateID", ex);
            }
            return ValidateByID(m_ID, ref p_Status);
        }
        
        /// <summary>
        /// Sets p_Status to true when the count for the ID is above zero. p_Status is reset to
        /// false only after the query succeeds, so on a failed query it keeps whatever the caller
        /// passed in; the finally disposes the reader on every path.
        /// </summary>
        public ActionReturn ValidateByID(int p_UserStateID, ref Boolean p_Status)
        {
            ActionReturn m_ret = null;
            VistaDBDataReader m_dr = null;

            try
            {
                string m_sql = "SELECT count(*) as Num FROM UserState WHERE UserStateID = " 
                    + p_UserStateID + ";";

                m_ret = _vdb.SelectDataReader(m_sql, out m_dr);
                if (!m_ret.Action) { return m_ret; }

                p_Status = false;
                // COUNT(*) yields a single row, read through its alias Num.
                while (m_dr.Read())
                {
                    if (Convert.ToInt32(m_dr["Num"].ToString()) > 0) p_Status = true;
                }

                m_dr.Close();
                m_ret = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                m_ret = new ActionReturn(false, ex);
            }
            finally
            {
                if (m_dr != null)
                {
                    if (!m_dr.IsClosed) { m_dr.Close(); }
                    m_dr.Dispose();
                    m_dr = null;
                }
            }

            return m_ret;
        }

        public ActionReturn GetByUserGuid(string p_UserGuid, out DataTable p_dt)
        {
            ActionReturn m_ret;
            DataSet m_ds = new DataSet();

            try
            {
                // The guid is formatted by SqlPrep.Str and placed in the WHERE text; result and
                // failure handling match GetAll.
                string m_sql = "SELECT * FROM UserState WHERE UserGuid = " + SqlPrep.Str(p_UserGuid) + ";";

                m_ret = _vdb.DatasetSelect(m_sql, "UserState", ref m_ds);
                if (!m_ret.Action) { p_dt = new DataTable(); return m_ret; }

                p_dt = m_ds.Tables["UserState"];
                m_ret = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                m_ret = new ActionReturn(false, ex);
            }
            return m_ret;
        }

        #endregion
        //------------------------------------------------------------------#
        #region UPDATE table methods

        public ActionReturn Update(int p_UserStateID, string p_LastPageVisited,
            int p_LastTeamID, int p_ConcurrencyID)
        {
            // Same concurrency rule as the five-argument Update but leaves UserGuid untouched;
            // true only when the row with that ID still held p_ConcurrencyID.
            ActionReturn m_ret;

            try
            {
                ClearSb();
                _sb.Append("UPDATE UserState SET ");
                _sb.Append("LastPageVisited = ");
                _sb.Append(SqlPrep.Str(p_LastPageVisited));
                _sb.Append(", LastTeamID = ");
                _sb.Append(p_LastTeamID);
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("UserStateID = "); _sb.Append(p_UserStateID);
                _sb.Append(" AND ConcurrencyID = "); _sb.Append(p_ConcurrencyID);

                int m_NumAffected = 0;
                m_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out m_NumAffected);
                if (!m_ret.Action) { return m_ret; }

                m_ret = new ActionReturn(m_NumAffected > 0);
            }
            catch (Exception ex)
            {
                m_ret = new ActionReturn(false, ex);
            }
            return m_ret;
        }

        #endregion UPDATE table methods
    }
}
