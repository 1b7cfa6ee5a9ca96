/*
 * Reads and writes rows of an EventLog table in the VistaDB database named by
 * DbConn.EventDbConnectionString. Insert uses its own short-lived connection and a parameterized
 * command. Delete runs through ExecuteNonQuery on the instance's shared connection and command.
 * GetAll, GetByID and GetByDateRange fill a DataSet through DatasetSelect, whose adapter manages
 * its own connection. Every public method catches its own exceptions, so a failure comes back as
 * zero rows or an empty DataTable rather than a throw.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VistaDB.Provider;
using System.Data;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class EventLogDAM
    {
        #region private attributes

        /// <summary>
        /// Shared buffer for building SQL text in Delete, Insert and GetByDateRange; each of them
        /// empties it with ClearSb before appending.
        /// </summary>
        protected StringBuilder _sb = new StringBuilder();
        protected string _dbEventConnectionString = DbConn.EventDbConnectionString;
        /// <summary>
        /// This connection and the command below are used only by ExecuteNonQuery, and so only by
        /// Delete.
        /// </summary>
        protected VistaDBConnection _conn = new VistaDBConnection(DbConn.EventDbConnectionString);
        protected VistaDBCommand _cmd = new VistaDBCommand();

        #endregion

        public EventLogDAM()
        {
            // Dispose reads _cmd.Connection.State, so the command must have its connection
            // assigned from construction on.
            _cmd.Connection = _conn;
        }

        /// <summary>
        /// The command's connection and _conn are the same object, so the second Close check finds
        /// it already closed. Nulling the fields makes a repeated Dispose skip both blocks.
        /// </summary>
        public void Dispose()
        {
            if (_cmd != null)
            {
                if (_cmd.Connection.State == System.Data.ConnectionState.Open)
                {
                    _cmd.Connection.Close();
                }

                _cmd.Dispose();
                _cmd = null;
            }
            if (_conn != null)
            {
                if (_conn.State == System.Data.ConnectionState.Open)
                {
                    _conn.Close();
                }

                _conn.Dispose();
                _conn = null;
            }

            _sb = null;
            _dbEventConnectionString = string.Empty;
        }

        #region Command Methods

        public void Delete(int p_EventLogID)
        {
            try
            {
                ClearSb();
                // The integer is appended as text, so 42 yields "DELETE FROM EventLog WHERE
                // EventLogID = 42". The affected-row count is then discarded.
                _sb.Append("DELETE FROM EventLog WHERE EventLogID = ");
                _sb.Append(p_EventLogID);

                int ra = 0;
                ExecuteNonQuery(_sb.ToString(), out ra);
            }
            catch (Exception x)
            {
                // The message is read and thrown away, so callers get no signal that the delete
                // failed.
                x.Message.ToString();
            }
        }

        public void Insert(string p_EventType, EventSeverityTypes p_EventSeverity, string p_EventDesc, string p_EventXML)
        {
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                string sql = string.Empty;

                cmd = new VistaDBCommand();

                ClearSb();

                _sb.Append("INSERT INTO EventLog (");
                _sb.Append("EventType, ");
                _sb.Append("EventSeverity, ");
                _sb.Append("EventDesc, ");
                _sb.Append("EventXML, ");
                _sb.Append("EventCreateWhen");
                _sb.Append(")VALUES(");
                _sb.Append("@EventType");
                _sb.Append(", ");
                // Severity goes into the SQL text as its enum integer value, and the timestamp is
                // the current UTC time as formatted by SqlPrep.DateTime. Only the three caller
                // strings are bound as parameters.
                _sb.Append((int)p_EventSeverity);
                _sb.Append(", ");
                _sb.Append("@EventDesc");
                _sb.Append(", ");
                _sb.Append("@EventXML");
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");
                sql = _sb.ToString();

                // This uses its own connection, and the finally block below closes and disposes it.
                conn = new VistaDBConnection(DbConn.EventDbConnectionString);
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                // A null string is replaced by DBNull.Value so the column receives NULL.
                cmd.Parameters.AddWithValue("@EventType", (object)p_EventType ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@EventDesc", (object)p_EventDesc ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@EventXML", (object)p_EventXML ?? DBNull.Value);
                cmd.Prepare();

                int result = 0;
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception x)
            {
                x.Message.ToString();
            }
            finally
            {
                // cmd.Connection and conn are the same object, so whichever check runs second sees
                // it closed. Disposal still happens when Open or ExecuteNonQuery threw.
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
        }

        #endregion

        #region Query Methods

        public void GetAll(out DataTable p_dt)
        {
            DataSet ds = new DataSet();

            try
            {
                string sql = "SELECT * FROM EventLog;";
                DatasetSelect(sql, "EventLog", ref ds);

                // Fill names its table "EventLog". If DatasetSelect failed and added no table, an
                // empty DataTable is returned, so p_dt is never null.
                if (ds.Tables.Count > 0) p_dt = ds.Tables["EventLog"];
                else p_dt = new DataTable();
            }
            catch (Exception x)
            {
                p_dt = new DataTable();
                x.Message.ToString();
            }
        }

        public void GetByID(int p_EventLogID, out DataTable p_dt)
        {
            DataSet ds = new DataSet();

            try
            {
                // The ID is concatenated, so 7 yields "SELECT * FROM EventLog WHERE EventLogID =
                // 7;".
                string sql = "SELECT * FROM EventLog WHERE EventLogID = " + p_EventLogID + ";";
                DatasetSelect(sql, "EventLog", ref ds);

                if (ds.Tables.Count > 0) p_dt = ds.Tables["EventLog"];
                else p_dt = new DataTable();
            }
            catch (Exception x)
            {
                p_dt = new DataTable();
                x.Message.ToString();
            }
        }

        #endregion

        #region private methods

        private void ClearSb()
        {
            if (_sb.Length > 0)
            {
                // The contents are cleared in place so the same buffer instance keeps being
                // reused.
                _sb.Remove(0, _sb.Length);
            }
        }

        /// <summary>
        /// Opens the shared connection for a single statement. The closes after the catch run on
        /// both success and caught failure, leaving _conn closed for the next call.
        /// </summary>
        private void ExecuteNonQuery(string p_sql, out int p_affectedRowNum)
        {
            try
            {
                _conn.Open();
                _cmd.CommandType = CommandType.Text;
                _cmd.CommandText = p_sql;
                _cmd.Connection = _conn;
                _cmd.Prepare();

                p_affectedRowNum = _cmd.ExecuteNonQuery();
            }
            catch (Exception x)
            {
                p_affectedRowNum = 0;
                x.Message.ToString();
            }

            _cmd.Connection.Close();
            _conn.Close();
        }

        private void DatasetSelect(string p_sql, string p_tbl, ref DataSet p_ds)
        {
            try
            {
                // Built from a connection string, the adapter opens and closes its own connection
                // during Fill. Any error is swallowed and leaves the DataSet without a table,
                // which the callers turn into an empty DataTable.
                VistaDBDataAdapter da = new VistaDBDataAdapter(p_sql, DbConn.EventDbConnectionString);
                da.Fill(p_ds, p_tbl);
                da.Dispose();
                da = null;
            }
            catch (Exception x)
            {
                x.Message.ToString();
            }
        }

        #endregion

        #region other methods

        /// <summary>
        /// The first clause matches times between the bounds when start is later than end. The
        /// second and third clauses are identical and match start &lt;= time &lt;= end. Either
        /// bound order therefore works: start later than end is caught by the first clause, and
        /// start earlier than end by the others. Results come back newest first.
        /// </summary>
        public DataTable GetByDateRange(DateTime p_StartUtcDt, DateTime p_EndUtcDt)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            try
            {
                ClearSb();
                _sb.Append("SELECT EventLog.* FROM EventLog ");
                _sb.Append("WHERE (");
                _sb.Append("(EventLog.EventCreateWhen <= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND EventLog.EventCreateWhen >= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(") OR (");

                _sb.Append("EventLog.EventCreateWhen >= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND EventLog.EventCreateWhen <= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(") OR (");

                _sb.Append("EventLog.EventCreateWhen >= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND EventLog.EventCreateWhen <= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(")");
                _sb.Append(")");

                _sb.Append(" ORDER BY EventCreateWhen DESC");

                _sb.Append(";");

                DatasetSelect(_sb.ToString(), "EventLog", ref ds);

                if (ds.Tables.Count > 0) dt = ds.Tables["EventLog"];
                else dt = new DataTable();

            }
            catch (Exception x)
            {
                // An empty table is returned instead of null on failure, matching GetAll and
                // GetByID.
                dt = new DataTable();
                x.Message.ToString();
            }

            return dt;
        }

        #endregion
    }
}
