/*
 * Reads and writes the FileInfo table and related lookup tables in the master VistaDB database,
 * building each SQL statement as text. InsertUpload records an uploaded file as a new FileInfo row
 * inside one transaction. It then either makes that row its own master, for a first upload, or
 * clears the LatestVersion flag on the master's other rows, for a new version. The Get methods
 * each fill a DataTable from a single query and return null when the query throws. Every method
 * uses the connection string captured in the constructor, and InsertUpload reuses the instance's
 * StringBuilder for each statement after clearing it.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class FileUploadStateMachineDAM
    {
        /// <summary>
        /// Shared builder for InsertUpload's statements; ClearSb empties it before each statement,
        /// so text from an earlier statement or an earlier call never carries into the next.
        /// </summary>
        private System.Text.StringBuilder _sb = new System.Text.StringBuilder();
        private string _MasterDbConnectionString = string.Empty;

        public FileUploadStateMachineDAM()
        {
            // Captures the master connection string once; every query made by this instance uses
            // this copied value.
            _MasterDbConnectionString = DbConn.MasterDbConnectionString;
        }

        /// <summary>
        /// Empties the shared builder; the length check only skips the call when it is already
        /// empty.
        /// </summary>
        private void ClearSb()
        {
            if (_sb.Length > 0)
            {
                _sb.Remove(0, _sb.Length);
            }
        }

        /// <summary>
        /// Returns true only when the insert and its follow-up update commit. A p_MasterFileInfoID
        /// of 0 marks a first upload, and any other value names the master row that this upload is
        /// a new version of.
        /// </summary>
        public bool InsertUpload(int p_MasterFileInfoID, int p_VersionNum, bool p_LatestVersion,
            int p_TeamID, int p_FolderID, string p_FileNm, double p_FileSz, string p_FileExt, 
            string p_FileMimeType, string p_FileHash, string p_StoredFileName, string p_FileDesc, string p_UserGuid)
        {
            bool v_RetVal = false;
            VistaDBTransaction v_Tx = null;
            VistaDBConnection v_Conn = null;
            VistaDBCommand v_Cmd = null;

            try
            {
                string v_CmdTxt = string.Empty;
                v_Cmd = new VistaDBCommand();
                ClearSb();

                // The column order here must match the order of the values appended below;
                // DeleteFlag, CreateWhen and ConcurrencyID are filled by this method, not from
                // parameters.
                _sb.Append("INSERT INTO FileInfo (");
                _sb.Append("MasterFileInfoID, ");
                _sb.Append("VersionNum, ");
                _sb.Append("LatestVersion, ");
                _sb.Append("TeamID, ");
                _sb.Append("FolderID, ");
                _sb.Append("FileNm, ");
                _sb.Append("FileSz, ");
                _sb.Append("FileExt, ");
                _sb.Append("FileMimeType, ");
                _sb.Append("FileHash, ");
                _sb.Append("FileDesc, ");
                _sb.Append("StoredFileNm, ");
                _sb.Append("DeleteFlag, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(", ");
                _sb.Append(p_VersionNum);
                _sb.Append(", ");
                // Appending a bool writes True or False, which the statement uses as a literal, as
                // it does with the fixed False for DeleteFlag.
                _sb.Append(p_LatestVersion);
                _sb.Append(", ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(p_FolderID);
                _sb.Append(", ");
                // Strings go through SqlPrep.Str, which quotes them and turns null or empty values
                // into an unquoted NULL.
                _sb.Append(SqlPrep.Str(p_FileNm));
                _sb.Append(", ");
                // Invariant culture keeps a period as the decimal separator, so 1536.5 is written
                // as 1536.5 whatever the current culture is.
                _sb.Append(p_FileSz.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileExt));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileMimeType));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileHash));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileDesc));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_StoredFileName));
                _sb.Append(", ");
                _sb.Append("False, ");
                _sb.Append(SqlPrep.Str(p_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                // New rows always start with ConcurrencyID 1.
                _sb.Append(", 1);");

                v_Conn = new VistaDBConnection(_MasterDbConnectionString);
                v_Conn.Open();

                // Start transaction
                v_Tx = v_Conn.BeginTransaction();

                v_Cmd.Connection = v_Conn;
                v_Cmd.CommandText = _sb.ToString();
                v_Cmd.Prepare();

                // Insert into FileInfo table
                int v_Rows = 0;
                v_Rows = v_Cmd.ExecuteNonQuery();

                if (v_Rows >= 1)
                {
                    // Reads the last identity value generated on this connection and takes it as
                    // the new row's FileInfoID.
                    v_Cmd.CommandText = "SELECT @@Identity FROM FileInfo";
                    v_Cmd.Prepare();
                    VistaDBDataReader v_DR = v_Cmd.ExecuteReader(CommandBehavior.SingleRow);
                    v_DR.Read();

                    // FileInfo ID
                    int v_FileInfoID = 0;
                    // With no row, or with a zero identity, v_FileInfoID stays 0 and the
                    // transaction is rolled back below.
                    if (v_DR.HasRows)
                    {
                        v_FileInfoID = v_DR.GetInt32(0);
                    }
                    v_DR.Close();

                    // If no new FileInfoID was returned, roll back.
                    if (v_FileInfoID == 0)
                    {
                        v_Tx.Rollback();
                        return false;
                    }                    
                    
                    // Set the MasterFileInfoID = FileInfoID if it was not set (new insert)
                    if (p_MasterFileInfoID == 0)
                    {
                        // First upload: the row becomes its own master, e.g. a new row with
                        // FileInfoID 42 gets MasterFileInfoID 42, so later versions can pass 42 as
                        // their master.
                        ClearSb();
                        _sb.Append("Update FileInfo SET MasterFileInfoID = ");
                        _sb.Append(v_FileInfoID);
                        _sb.Append(" WHERE FileInfoID = ");
                        _sb.Append(v_FileInfoID);
                        _sb.Append(";");

                        v_Cmd.CommandText = _sb.ToString();
                        v_Cmd.Prepare();

                        // Update FileInfo 
                        v_Rows = 0;
                        v_Rows = v_Cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        // Since we allow master version creation, we need to ensure that we also update the MasterFileInfoID's
                        // "LatestVersion" flag to false.
                        ClearSb();
                        // New version: every other row of the same master that is still flagged
                        // latest is cleared. For example, with master 42 and new row 57, rows 42
                        // and 50 lose LatestVersion, while 57 keeps the value it was inserted
                        // with.
                        _sb.Append("Update FileInfo SET LatestVersion = False");
                        _sb.Append(" WHERE MasterFileInfoID = ");
                        _sb.Append(p_MasterFileInfoID);
                        _sb.Append(" AND (NOT FileInfoID = ");
                        _sb.Append(v_FileInfoID);
                        _sb.Append(") AND LatestVersion = True");
                        _sb.Append(";");

                        v_Cmd.CommandText = _sb.ToString();
                        v_Cmd.Prepare();

                        // Update FileInfo 
                        v_Rows = 0;
                        v_Rows = v_Cmd.ExecuteNonQuery();
                    }

                    // A later version commits even when no older row still held LatestVersion.
                    if (v_Rows >= 1 || p_MasterFileInfoID != 0)
                    {
                        v_Tx.Commit();
                        v_RetVal = true;
                    }
                }
                else // Insert failed, roll back
                {
                    v_Tx.Rollback();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message, and the transaction is rolled back if
                // it had begun; the finally block still closes and disposes the connection and
                // command.
                EventLogging.Write("Error in FileUploadStateMachineDAM.InsertUpload. Error Msg[" + ex.Message + "].",
                    JALMETO.TEAMLINK.COMMON.EventLoggingType.ERROR);
                if (v_Tx != null) v_Tx.Rollback();
                return false;
            }
            finally
            {
                if (v_Cmd != null)
                {
                    // v_Cmd.Connection and v_Conn refer to the same connection once it is
                    // assigned, so the later check on v_Conn finds it already closed and only
                    // disposes it.
                    if (v_Cmd.Connection != null && v_Cmd.Connection.State != ConnectionState.Closed)
                    {
                        v_Cmd.Connection.Close();
                    }
                    v_Cmd.Dispose();
                    v_Cmd = null;
                }

                if (v_Conn != null)
                {
                    if (v_Conn.State != ConnectionState.Closed) v_Conn.Close();
                    v_Conn.Dispose();
                    v_Conn = null;
                }
            }

            return v_RetVal;
        }

        /// <summary>
        /// Returns the matching FileInfo rows, or null both when no row matches and when the query
        /// throws.
        /// </summary>
        public DataTable GetByID(int p_FileInfoID)
        {
            DataTable v_FileInfo = new DataTable();
            DataSet v_FileInfoDS = new DataSet();

            try
            {
                // The adapter opens and closes its own connection during Fill; the table name
                // given to Fill is the key used to read the table back from the DataSet.
                VistaDBDataAdapter v_AccessState = new VistaDBDataAdapter("SELECT * FROM FileInfo WHERE FileInfoID = " + p_FileInfoID + ";", _MasterDbConnectionString);
                v_AccessState.Fill(v_FileInfoDS, "FileInfo");
                v_AccessState.Dispose();
                v_AccessState = null;
                v_FileInfo = v_FileInfoDS.Tables["FileInfo"];
                if (v_FileInfo.Rows.Count > 0) return v_FileInfo;
                else return null;
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in FileUploadStateMachineDAM.GetByID. Error Msg[" + ex.Message + "].",
                    JALMETO.TEAMLINK.COMMON.EventLoggingType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Unlike GetByID, returns an empty table when no team matches, so null signals only a
        /// failed query; GetEmailTemplate and GetFolderStructure follow the same pattern.
        /// </summary>
        public DataTable GetTeam(int p_TeamID)
        {
            DataTable v_TeamDT = new DataTable();
            DataSet v_TeamDS = new DataSet();

            try
            {
                VistaDBDataAdapter v_AccessState = new VistaDBDataAdapter("SELECT * FROM Teams WHERE TeamID=" + p_TeamID, _MasterDbConnectionString);
                v_AccessState.Fill(v_TeamDS, "Teams");
                v_AccessState.Dispose();
                v_AccessState = null;
                v_TeamDT = v_TeamDS.Tables["Teams"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in FileUploadStateMachineDAM.GetTeam. Error Msg[" + ex.Message + "].",
                    JALMETO.TEAMLINK.COMMON.EventLoggingType.ERROR);
                return null;
            }

            return v_TeamDT;
        }

        public DataTable GetEmailTemplate(int p_TemplateType)
        {
            DataTable v_EmailTemplateDT = new DataTable();
            DataSet v_EmailTemplateDS = new DataSet();

            try
            {
                // Every template of the given type is returned, so the table may hold more than
                // one row.
                VistaDBDataAdapter v_AccessState = new VistaDBDataAdapter("SELECT * FROM EmailTemplates WHERE TemplateType=" + p_TemplateType, _MasterDbConnectionString);
                v_AccessState.Fill(v_EmailTemplateDS, "EmailTemplates");
                v_AccessState.Dispose();
                v_AccessState = null;
                v_EmailTemplateDT = v_EmailTemplateDS.Tables["EmailTemplates"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in FileUploadStateMachineDAM.GetEmailTemplate. Error Msg[" + ex.Message + "].", EventLoggingType.ERROR);
                return null;
            }

            return v_EmailTemplateDT;
        }

        public DataTable GetUserDetails(int p_UserID)
        {
            DataTable v_UserDetailsDT = new DataTable();
            DataSet v_UserDetailsDS = new DataSet();

            try
            {
                // Only users whose ActiveFlag is True are matched, joined to UserDetails through
                // UserGuid. The result carries only UserDetails columns, and an inactive or
                // unknown ID gives an empty table.
                VistaDBDataAdapter v_AccessState = new VistaDBDataAdapter(
                    "SELECT UserDetails.* FROM Users INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid WHERE Users.ActiveFlag = True AND Users.UserID = " + p_UserID + ";",
                    _MasterDbConnectionString);
                v_AccessState.Fill(v_UserDetailsDS, "UserDetails");
                v_AccessState.Dispose();
                v_AccessState = null;
                v_UserDetailsDT = v_UserDetailsDS.Tables["UserDetails"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in FileUploadStateMachineDAM.GetUserDetails. Error Msg[" + ex.Message + "].", EventLoggingType.ERROR);
                return null;
            }

            return v_UserDetailsDT;
        }

        public DataTable GetFolderStructure(int p_FolderID)
        {
            DataTable v_FolderStructureDT = new DataTable();
            DataSet v_FolderStructureDS = new DataSet();

            try
            {
                VistaDBDataAdapter v_AccessState = new VistaDBDataAdapter("SELECT * FROM FolderStructure WHERE FolderID = " + p_FolderID + ";", _MasterDbConnectionString);
                v_AccessState.Fill(v_FolderStructureDS, "FolderStructure");
                v_AccessState.Dispose();
                v_AccessState = null;
                v_FolderStructureDT = v_FolderStructureDS.Tables["FolderStructure"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in FileUploadStateMachineDAM.GetFolderStructure. Error Msg[" + ex.Message + "].", EventLoggingType.ERROR);
                return null;
            }

            return v_FolderStructureDT;
        }
    }
}
