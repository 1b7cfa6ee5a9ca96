/*
 * Stores and reads per-user download records in a VistaDB table named Downloads. It fetches all of
 * a user's rows or those whose Status is not 1, inserts a row and returns its identity, changes
 * one row's Status, and deletes all of a user's rows. Reads fill a DataSet through an adapter
 * built from the connection string, while each write opens, uses and closes its own connection.
 * Insert and UpdateStatus build their SQL in the shared StringBuilder _sb, clearing it first.
 * Failures are written to EventLogging and not rethrown, so callers see null, 0 or nothing instead
 * of an exception.
 */
#define DEBUG
#define TRACE

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using System.Data;

using VistaDB;
using VistaDB.Provider;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class DownloadStateMachineDAM
    {
        /// <summary>
        /// Bound in the constructor to a connection on the download database; Dispose closes that
        /// connection if it is open and then releases the command.
        /// </summary>
        private VistaDBCommand _cmd = new VistaDBCommand();
        /// <summary>
        /// Reusable buffer for SQL text, emptied by ClearSb before each statement is built.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();
        /// <summary>
        /// Read once from DbConn per instance; every adapter and write method creates its own
        /// connection from this string.
        /// </summary>
        string _DownloadDbConnectionString = string.Empty;
        public DownloadStateMachineDAM()
        {
            _DownloadDbConnectionString = DbConn.DownloadDbConnectionString;
            VistaDBConnection cn = new VistaDBConnection(_DownloadDbConnectionString);
            _cmd.Connection = cn;
            _cmd.CommandType = CommandType.Text;
        }
        /// <summary>
        /// The class does not declare IDisposable, so a using block will not call this; callers
        /// must call it themselves. Afterwards _sb is null, so a later Insert or UpdateStatus fails
        /// at ClearSb, and that failure is caught and logged like any other.
        /// </summary>
        public void Dispose()
        {
            if (this._cmd != null)
            {
                if (this._cmd.Connection.State == ConnectionState.Open)
                {
                    this._cmd.Connection.Close();
                }
                this._cmd.Dispose();
                this._cmd = null;
            }
            this._sb = null;
            _DownloadDbConnectionString = string.Empty;
        }
        /// <summary>
        /// Empties the buffer in place rather than allocating a new one; an already empty buffer is
        /// left as is.
        /// </summary>
        private void ClearSb()
        {
            if (_sb.Length > 0)
            {
                _sb.Remove(0, _sb.Length);
            }
        }
        /// <summary>
        /// Returns the user's rows, or null both when there are none and when the query fails, so
        /// callers must test for null before reading Rows.
        /// </summary>
        public DataTable GetAny(int p_UserID)
        {
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();

            try
            {
                // For user 42 this gives "SELECT * FROM Downloads WHERE UserID = 42;".
                string sql = string.Format(@"SELECT * FROM Downloads WHERE UserID = {0};", p_UserID);
                VistaDBDataAdapter da = new VistaDBDataAdapter(sql, _DownloadDbConnectionString);
                da.Fill(ds, "Downloads");
                da.Dispose(); da = null;
                // Fill was given the name "Downloads", so the result table is looked up by that
                // name.
                dt = ds.Tables["Downloads"];
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in DownloadStateMachineDAM.GetAny. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
                return null;
            }
        }
        /// <summary>
        /// Same contract as GetAny, except that rows with Status 1 are left out.
        /// </summary>
        public DataTable GetAnyNotStarted(int p_UserID)
        {
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();

            try
            {
                // For user 7 this gives "SELECT * FROM Downloads WHERE (Not Status = 1) AND UserID
                // = 7;".
                string sql = @"SELECT * FROM Downloads WHERE (Not Status = 1) AND UserID = " + p_UserID + ";";
                VistaDBDataAdapter da = new VistaDBDataAdapter(sql, _DownloadDbConnectionString);
                da.Fill(ds, "Downloads");
                da.Dispose(); da = null;
                dt = ds.Tables["Downloads"];
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in DownloadStateMachineDAM.GetAnyNotStarted. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
                return null;
            }
        }
        /// <summary>
        /// Returns the new row's identity, or 0 when no row was inserted, no identity row was read,
        /// or any step threw.
        /// </summary>
        public Int64 Insert(int p_UserID,
            int p_FileInfoID,
            string p_FileNm,
            double p_FileSz,
            string p_FileExt,
            string p_FileMimeType,
            string p_UnzippedFileNm,
            int p_Status)
        {
            // New connection
            VistaDBConnection cn = new VistaDBConnection(_DownloadDbConnectionString);
            VistaDBCommand cmd = new VistaDBCommand();
            Int64 iIdentityReturn = 0;
            try
            {
                ClearSb();
	            // The column list puts FileInfoID before UserID, and the values below are appended
	            // in that same order, not in parameter order.
	            _sb.Append("INSERT INTO Downloads (");
                _sb.Append("FileInfoID, ");
                _sb.Append("UserID, ");
                _sb.Append("FileNm, ");
                _sb.Append("FileSz, ");
                _sb.Append("FileExt, ");
                _sb.Append("FileMimeType, ");
                _sb.Append("UnzippedFileNm, ");
                _sb.Append("Status, ");
                _sb.Append("CreateWhen");
                _sb.Append(") VALUES (");
                _sb.Append(p_FileInfoID);
                _sb.Append(", ");
                _sb.Append(p_UserID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileNm));
                _sb.Append(", ");
                // Invariant culture keeps "." as the decimal mark, so 1536.5 is written as 1536.5
                // and not as 1536,5, which the VALUES list would split into two values.
                _sb.Append(p_FileSz.ToString(CultureInfo.InvariantCulture));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileExt));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileMimeType));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_UnzippedFileNm));
                _sb.Append(", ");
                _sb.Append(p_Status);
                _sb.Append(", ");
                // CreateWhen is stamped in UTC at the moment the statement is built.
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");
                cn.Open();
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();
                Int32 iReturn = 0;
                iReturn = cmd.ExecuteNonQuery();
                // The identity is only asked for when the insert reported at least one affected
                // row.
                if (iReturn > 0)
                {
                    // Runs on the same still-open connection right after the insert, and the first
                    // column of the single row read is taken as an Int64.
                    cmd.CommandText = "SELECT @@Identity FROM Downloads";
                    cmd.Prepare();
                    VistaDBDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    dr.Read();
                    // If the reader returns no row, iIdentityReturn keeps its initial 0.
                    if (dr.HasRows)
                    {
                        iIdentityReturn = dr.GetInt64(0);
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in DownloadStateMachineDAM.Insert. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
            }
            finally
            {
                // cmd.Connection is cn, so once it is closed here, the state check below skips a
                // second Close and only disposes it.
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open)
                        {
                            cmd.Connection.Close();
                        }
                    }
                    cmd.Dispose();
                    cmd = null;
                }

                if (cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                    cn.Dispose();
                    cn = null;
                }
            }
            return iIdentityReturn;
        }
        /// <summary>
        /// Sets Status on the row with this DownloadID. A missing row changes nothing, and nothing
        /// is reported to the caller.
        /// </summary>
        public void UpdateStatus(Int64 p_DownloadID, int p_Status)
        {
            // New connection
            VistaDBConnection cn = new VistaDBConnection(_DownloadDbConnectionString);
            VistaDBCommand cmd = new VistaDBCommand();
            try
            {
                ClearSb();
                // For download 12 and status 1 this builds "Update Downloads SET Status = 1 WHERE
                // DownloadID = 12;".
                _sb.Append("Update Downloads SET Status = ");
                _sb.Append(p_Status);
                _sb.Append(" WHERE DownloadID = ");
                _sb.Append(p_DownloadID);
                _sb.Append(";");
                cn.Open();
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();
                Int32 iReturn = 0;
                iReturn = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in DownloadStateMachineDAM.UpdateStatus. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
            }
            finally
            {
                if (cmd != null)
                {
                    if (cmd.Connection != null && cmd.Connection.State != ConnectionState.Closed)
                    {
                        cmd.Connection.Close();
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                if (cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();

                    cn.Dispose();
                    cn = null;
                }
            }
        }
        /// <summary>
        /// Removes every Downloads row for the user. Errors are logged and swallowed, so the caller
        /// cannot tell a failed delete from an empty one.
        /// </summary>
        public void DeleteAll(int p_UserID)
        {
            // New connection
            VistaDBConnection cn = new VistaDBConnection(_DownloadDbConnectionString);
            VistaDBCommand cmd = new VistaDBCommand();
            try
            {
                cn.Open();
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cn;
                // For user 7 this gives "DELETE FROM Downloads WHERE UserID = 7;".
                cmd.CommandText = @"DELETE FROM Downloads WHERE UserID = " + p_UserID + ";";
                cmd.Prepare();
                Int32 iReturn = 0;
                iReturn = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in DownloadStateMachineDAM.DeleteAll. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
            }
            finally
            {
                if (cmd != null)
                {
                    if (cmd.Connection != null && cmd.Connection.State != ConnectionState.Closed)
                    {
                        cmd.Connection.Close();
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                if (cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                        cn.Close();

                    cn.Dispose();
                    cn = null;
                }
            }
        }
    }
}
