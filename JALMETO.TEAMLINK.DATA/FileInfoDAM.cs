/*
 * Reads and writes rows of the FileInfo table, where each stored file version is one row and the
 * versions of one file share a MasterFileInfoID, with LatestVersion marking the current one and
 * DeleteFlag marking rows put aside for deletion. Every method builds its SQL text in the
 * inherited _sb after calling ClearSb, then runs it either through the _vdb helpers or on its own
 * VistaDB connection and command, with a transaction for the bulk and multi-step updates. Results
 * come back as ActionReturn values whose Action flag the code reads as success, and exceptions
 * raised during the work are caught and returned inside them. Update and UpdateDesc apply only
 * when the caller's ConcurrencyID still matches the stored one, and they raise it by one. Because
 * _sb is a single field per instance, calls on one instance must run one at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Configuration.Provider;
using System.Globalization;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Data access for FileInfo built on baseDAM, which supplies _vdb, _sb, _UserGuid, ClearSb and
    /// initDAM. _UserGuid is written into CreateWho, LastChangedWho and MarkedForDeleteWho, so it
    /// needs to hold the acting user's GUID before any insert, update or mark-for-delete call.
    /// </summary>
    public class FileInfoDAM : baseDAM
    {
        #region Class Member Declarations
        /// <summary>
        /// Becomes true once Dispose(bool) has run. Later calls, such as a second Dispose or a
        /// finalizer run after a manual Dispose, then skip the cleanup block.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Every data method below uses _vdb and _sb without a null check, so the base
        /// initialisation has to happen here, before any of them can be called.
        /// </summary>
        public FileInfoDAM() 
            : base() 
        {
            // Used for Dispose logic
            disposed = false;
            // Call InitDAM from the base class to init obj fields
            initDAM();
        }

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() removes the object from
        /// finalization. It passes false, so the managed members are left alone and the instance is
        /// only marked as disposed.
        /// </summary>
        ~FileInfoDAM()
        {
            Dispose(false);
        }
        #endregion

        #region Standard Dispose pattern

        /// <summary>
        /// Full cleanup: disposes _vdb and clears the shared base fields. Data methods called
        /// afterwards find _vdb set to null, and the resulting exception comes back as a failed
        /// ActionReturn rather than being thrown.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(Boolean disposing) below.
            Dispose(true);
            // Dispose(true) has already done everything the finalizer would do, so the finalizer
            // is taken off the queue.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true only when called from Dispose(). From the finalizer it is false, and
        /// the managed objects are not touched because they may already have been finalized
        /// themselves.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                // Guards against running the cleanup twice; the first call does the work and later
                // calls fall straight through to setting the flag.
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        // Put object specific cleanup code here
                        if (_vdb != null)
                        {
                            // _vdb owns the database helper used by every query here, so it is
                            // disposed only on the explicit Dispose path.
                            _vdb.Dispose();
                            // Cleared after disposal so that no later code path reaches the
                            // disposed helper object.
                            _vdb = null;
                        }
                        // Clear Protected Members in base class
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                // Set outside the inner checks, so the finalizer path (disposing false) also marks
                // the instance as done.
                disposed = true;
            }
            finally { }
        }
        #endregion

        #region Database Methods (Insert, Update, Delete, Validate etc.)

        /// <summary>
        /// Removes one row outright, unlike MarkFilesForDelete, which only flags a row. Other
        /// versions that share this row's MasterFileInfoID are left as they are. The affected row
        /// count comes back from the helper but is not examined, so an ID that matches no row still
        /// produces ActionReturn(true).
        /// </summary>
        public ActionReturn Delete(int p_FileInfoID)
        {
            ActionReturn ar;

            try
            {

                // Every method in the class builds its statement in the same _sb, so ClearSb runs
                // before the first Append each time.
                ClearSb();

                _sb.Append("DELETE FROM FileInfo ");
                _sb.Append("WHERE FileInfoID = ");
                // The int is appended directly into the statement text. Only numeric values can
                // reach the WHERE clause through this parameter.
                _sb.Append(p_FileInfoID);

                int rows;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rows);
                // A failure reported by the helper is passed back unchanged so that its error
                // details reach the caller.
                if (!ar.Action) 
                {
                    return ar;   
                }

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Any exception here, including one caused by a disposed or null _vdb, is wrapped
                // in the result rather than rethrown.
                ar = new ActionReturn(false, ex);
            }

            return ar;

        }

        /// <summary>
        /// Adds one FileInfo row with every data column supplied by the caller, plus the audit
        /// columns: CreateWho from _UserGuid, CreateWhen from the current UTC time, and a starting
        /// ConcurrencyID of 1. Unlike InsertUpload, it sets no MasterFileInfoID link and does not
        /// touch LatestVersion on other rows, so the caller owns those values. It is a single
        /// statement on its own connection, with no transaction.
        /// </summary>
        public ActionReturn Insert(int p_MasterFileInfoID
                                  ,int p_VersionNum
                                  ,bool p_LatestVersion
                                  ,int p_TeamID
                                  ,int p_FolderID
                                  ,string p_FileNm
                                  ,string p_FileSz
                                  ,string p_FileExt
                                  ,string p_FileMimeType
                                  ,string p_FileHash
                                  ,string p_FileDesc
                                  ,string p_StoredFileNm
                                  ,bool p_DeleteFlag
                                  ,string p_MarkedForDeleteWho
                                  ,DateTime p_MarkedForDeleteWhen)
        {
            ActionReturn ar = null;

            // ADO.NET Variables 
            // FYI - Network Order => Connection, Transaction, Command, Adapater, DataSet
            VistaDBConnection Connection = null;
            VistaDBCommand Command = null;

            try
            {

                string SQL = string.Empty;

                // The command is created before the SQL is built, so the cleanup after the catch
                // also disposes it when a later step throws.
                Command = new VistaDBCommand();

                ClearSb();

                // The column list and the VALUES list below are matched by position. Adding,
                // removing or moving a column means changing both lists at the same place.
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
                _sb.Append("MarkedForDeleteWho, ");
                _sb.Append("MarkedForDeleteWhen, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                // Ints and bools are appended as they are, text values pass through SqlPrep.Str,
                // and dates pass through SqlPrep.DateTime.
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(", ");
                _sb.Append(p_VersionNum);
                _sb.Append(", ");
                _sb.Append(p_LatestVersion);
                _sb.Append(", ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(p_FolderID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileNm));
                _sb.Append(", ");
                _sb.Append(Convert.ToDouble(p_FileSz, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileExt));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileMimeType));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileHash));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileDesc));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_StoredFileNm));
                _sb.Append(", ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_MarkedForDeleteWho));
                _sb.Append(", ");
                // The parameter is a non-nullable DateTime, so this column always receives a date
                // from this method; only RecoverMarkedFilesForDelete writes NULL to it.
                _sb.Append(SqlPrep.DateTime(p_MarkedForDeleteWhen));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                // Every audit stamp in the class uses DateTime.UtcNow, so CreateWhen,
                // LastChangedWhen and MarkedForDeleteWhen can be compared directly with each
                // other.
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(", ");
                // New rows start at ConcurrencyID 1. Update and UpdateDesc match on this value and
                // raise it by one on each successful change.
                _sb.Append("1" );
                _sb.Append(");");

                SQL = _sb.ToString();

                // The method uses a separate connection instead of _vdb.ExecuteNonQuery, so it
                // must open the connection here and close it below itself.
                Connection = _vdb.GetConnection();

                Connection.Open();

                Command.Connection = Connection;

                Command.CommandText = SQL;

                // Prepare should only improve performance when using parmeters. Go ahead and always
                // use it because we may add some parameters in the future.
                Command.Prepare();

                int rowCnt = 0;

                // ExecuteNonQuery returns the number of rows the INSERT affected.
                rowCnt = Command.ExecuteNonQuery();

                // A single-row INSERT is expected to affect exactly one row. Any other count is
                // reported as a failure with no exception attached.
                if (rowCnt == 1)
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

            // Cleanup sits after the try/catch rather than in a finally. It is still reached on
            // both paths because the catch handles every exception and neither block returns
            // early.
            if (Command != null)
                Command.Dispose();


            if (Connection != null)
            {
                // Closes the connection only if it is not already closed, then disposes it on
                // every path where it was obtained.
                if (Connection.State != ConnectionState.Closed)
                    Connection.Close();
                Connection.Dispose();
            }

            return ar;
        }

        /// <summary>
        /// Rewrites every editable column of one row under optimistic concurrency. The WHERE clause
        /// requires both the FileInfoID and the ConcurrencyID the caller last read, and the SET
        /// clause stores that ID plus one. Example: the row holds ConcurrencyID 4 and the caller
        /// passes 4, so the row is changed and now holds 5. A second caller still holding 4 then
        /// matches no row and gets ActionReturn(false) with no exception. CreateWho and CreateWhen
        /// are not touched.
        /// </summary>
        public ActionReturn Update(int p_FileInfoID
                                  ,int p_MasterFileInfoID
                                  ,int p_VersionNum
                                  ,bool p_LatestVersion
                                  ,int p_TeamID
                                  ,int p_FolderID
                                  ,string p_FileNm
                                  ,string p_FileSz
                                  ,string p_FileExt
                                  ,string p_FileMimeType
                                  ,string p_FileHash
                                  ,string p_FileDesc
                                  ,string p_StoredFileNm
                                  ,bool p_DeleteFlag
                                  ,string p_MarkedForDeleteWho
                                  ,DateTime p_MarkedForDeleteWhen
                                  ,int p_ConcurrencyID)
        {
            ActionReturn ar;

            try
            {

                ClearSb();

                // The statement is run through _vdb.ExecuteNonQuery, so this method does not
                // manage a connection of its own.
                _sb.Append("UPDATE FileInfo SET ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(", ");
                _sb.Append("VersionNum = ");
                _sb.Append(p_VersionNum);
                _sb.Append(", ");
                _sb.Append("LatestVersion = ");
                _sb.Append(p_LatestVersion);
                _sb.Append(", ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append("FolderID = ");
                _sb.Append(p_FolderID);
                _sb.Append(", ");
                _sb.Append("FileNm = ");
                _sb.Append(SqlPrep.Str(p_FileNm));
                _sb.Append(", ");
                _sb.Append("FileSz = ");
                // Uses the same invariant-culture parse and format as Insert. Non-numeric text
                // throws and is returned as a failure.
                _sb.Append(Convert.ToDouble(p_FileSz, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                _sb.Append(", ");
                _sb.Append("FileExt = ");
                _sb.Append(SqlPrep.Str(p_FileExt));
                _sb.Append(", ");
                _sb.Append("FileMimeType = ");
                _sb.Append(SqlPrep.Str(p_FileMimeType));
                _sb.Append(", ");
                _sb.Append("FileHash = ");
                _sb.Append(SqlPrep.Str(p_FileHash));
                _sb.Append(", ");
                _sb.Append("FileDesc = ");
                _sb.Append(SqlPrep.Str(p_FileDesc));
                _sb.Append(", ");
                _sb.Append("StoredFileNm = ");
                _sb.Append(SqlPrep.Str(p_StoredFileNm));
                _sb.Append(", ");
                _sb.Append("DeleteFlag = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(p_MarkedForDeleteWho));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(p_MarkedForDeleteWhen));
                // LastChangedWho and LastChangedWhen record the acting user from _UserGuid and the
                // current UTC time on every successful update.
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                // The new value is computed in C# from the caller's copy rather than from the
                // stored column. It lands only when the stored value still equals p_ConcurrencyID.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("FileInfoID");
                _sb.Append(" = ");
                _sb.Append(p_FileInfoID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);

                int rowCnt = 0;
                // The helper reports the affected row count through rowCnt, and the concurrency
                // outcome below depends on that count.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rowCnt);
                if (!ar.Action)
                {
                    return ar;
                }

                // Zero rows means either that the FileInfoID does not exist or that the
                // ConcurrencyID was stale. Both cases produce the same ActionReturn(false).
                ar = new ActionReturn(rowCnt > 0);
            }
            catch (Exception ex)
            {

                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Returns every FileInfo row with all its columns, including older versions and rows
        /// flagged as deleted. On the failure paths p_dt is a new empty DataTable, so callers need
        /// the ActionReturn, not the row count, to tell an error from an empty result.
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;

            // DatasetSelect fills this DataSet by reference under the table name passed to it, and
            // the table is then read back by the same name.
            DataSet ds = new DataSet();

            try
            {
                string strSQL = "SELECT * FROM FileInfo;";

                ar = _vdb.DatasetSelect(strSQL, "FileInfo", ref ds);
                if (!ar.Action)
                {
                    // The out parameter has to be assigned before any return, so failure paths
                    // hand back an empty table rather than leaving it unset.
                    p_dt = new DataTable();
                    return ar;
                }

                // The lookup name has to match the "FileInfo" name given to DatasetSelect above.
                p_dt = ds.Tables["FileInfo"];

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
        /// Same pattern as GetAll, restricted to one FileInfoID. The int is concatenated straight
        /// into the SQL text.
        /// </summary>
        public ActionReturn GetByID(int p_FileInfoID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                string strSQL = "SELECT * FROM FileInfo WHERE FileInfoID = " + p_FileInfoID + ";";

                ar = _vdb.DatasetSelect(strSQL, "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// returns true if key already exists and false
        /// otherwise. This method will pass back any errors in the
        /// ActionReturn's error collection.
        /// </summary>
        /// <param name="p_FileInfoID"></param>
        /// <param name="p_Status"></param>
        /// <returns>Status of key search</returns>
        public ActionReturn ValidateByID(string p_FileInfoID, ref bool p_Status)
        {
            // Parsed here so that the int overload can do the actual lookup.
            int iID;

            try
            {
                // Convert.ToInt32 on a string turns "12" into 12. Text such as "12a", or a number
                // outside the int range, throws. A null string converts to 0, which then searches
                // for FileInfoID 0.
                iID = Convert.ToInt32(p_FileInfoID);
            }
            catch (Exception ex)
            {
                // On a parse failure p_Status keeps whatever value the caller passed in. Callers
                // need to check Action before reading it.
                return new ActionReturn(false, "Non-Numeric FileInfoID", ex);
            }

            return ValidateByID(iID, ref p_Status);
        }

        /// <summary>
        /// Returns true if Key already exist otherwise false. This method
        /// will pass back any errors in the ActionReturn's error collection.
        /// </summary>
        /// <param name="p_FileInfoID"></param>
        /// <param name="p_Status"></param>
        /// <returns>Status of Key search</returns>
        public ActionReturn ValidateByID(int p_FileInfoID, ref bool p_Status)
        {
            ActionReturn ar;

            VistaDBDataReader Reader = null;

            try
            {
                // count(*) without GROUP BY yields exactly one row, so Num is the number of rows
                // with this ID, normally 0 or 1.
                string strSQL = "SELECT count(*) as Num FROM FileInfo WHERE FileInfoID = " + p_FileInfoID + ";";

                ar = _vdb.SelectDataReader(strSQL, out Reader);
                if (!ar.Action)
                {
                    return ar;
                }

                // Reset only after the reader opened successfully. On a failed query the caller's
                // value stays untouched.
                p_Status = false;

                while (Reader.Read())
                {
                    // Example: Num 1 sets p_Status to true, while Num 0 leaves it false. Num is
                    // read as text and then converted to an int.
                    if (Convert.ToInt32(Reader["Num"].ToString()) > 0)
                        p_Status = true;
                }

                // Closed here on the success path. The finally block checks IsClosed, so the
                // reader is not closed twice.
                Reader.Close();

                ar = new ActionReturn(true);

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // Runs on every path, including after an exception, so the reader is always closed
                // and disposed once it has been obtained.
                if (Reader != null)
                {
                    if (!Reader.IsClosed)
                    {
                        Reader.Close();
                    }
                    Reader.Dispose();
                    Reader = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// Stores a newly uploaded file version and keeps the version chain linked, using its own
        /// connection and a transaction. It inserts the row with DeleteFlag False, reads back the
        /// new identity, and then does one of two things. On a first upload (p_MasterFileInfoID 0)
        /// it makes the row its own master; otherwise it clears LatestVersion on the other rows of
        /// that master. p_LatestVersion is stored as given, so a caller adding the new current
        /// version passes true. Unlike Insert, the size already arrives as a double.
        /// </summary>
        public ActionReturn InsertUpload(int p_MasterFileInfoID
                                  ,int p_VersionNum
                                  ,bool p_LatestVersion
                                  ,int p_TeamID
                                  ,int p_FolderID
                                  ,string p_FileNm
                                  ,double p_FileSz
                                  ,string p_FileExt
                                  ,string p_FileMimeType
                                  ,string p_FileHash
                                  ,string p_StoredFileName
                                  ,string p_FileDesc)
        {
            ActionReturn ar = null;

            // ADO.NET Variables 
            // FYI - Network Order => Connection, Transaction, Command, Adapater, DataSet
            VistaDBTransaction Transaction = null;
            VistaDBConnection Connection = null;
            VistaDBCommand Command = null;

            try
            {

                string SQL = string.Empty;

                Command = new VistaDBCommand();

                ClearSb();

                // Column order must again match the VALUES list below. MarkedForDeleteWho and
                // MarkedForDeleteWhen are left out, so the new row gets whatever the table
                // supplies for them.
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
                // On a first upload this writes 0 as MasterFileInfoID. The follow-up UPDATE below
                // replaces it with the row's own ID.
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(", ");
                _sb.Append(p_VersionNum);
                _sb.Append(", ");
                _sb.Append(p_LatestVersion);
                _sb.Append(", ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(p_FolderID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FileNm));
                _sb.Append(", ");
                // A double formatted with the invariant culture, so 2048.5 becomes "2048.5" under
                // any thread culture.
                _sb.Append(p_FileSz.ToString(CultureInfo.InvariantCulture));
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
                // A fresh upload is never flagged for deletion, so the flag is fixed text rather
                // than a parameter.
                _sb.Append("False");
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(", ");
                _sb.Append("1" );
                _sb.Append(");");

                SQL = _sb.ToString();

                Connection = _vdb.GetConnection();

                Connection.Open();

                // Started after the connection opens. Every exit from the try below reaches either
                // Commit or Rollback on this transaction, depending on the row counts.
                Transaction = Connection.BeginTransaction();

                Command.Connection = Connection;

                Command.CommandText = SQL;

                // Prepare should only improve performance when using parmeters. Go ahead and always
                // use it because we may add some parameters in the future.
                Command.Prepare();

                int rowCnt = 0;

                rowCnt = Command.ExecuteNonQuery();

                // Zero rows from the INSERT skips the identity read and goes straight to Rollback
                // with a failure.
                if (rowCnt > 0)
                {
                    // The first value read back is taken as the new row's FileInfoID.
                    // CommandBehavior.SingleRow and the single Read keep only one row.
                    Command.CommandText = "SELECT @@Identity FROM FileInfo";
                    Command.Prepare();
                    VistaDBDataReader IdentityReader = Command.ExecuteReader(CommandBehavior.SingleRow);
                    IdentityReader.Read();
                    // The identity is read as an int because FileInfoID is compared and appended
                    // as an int everywhere else in this class.
                    Int32 newFileInfoID = (Int32)IdentityReader.GetInt32(0);
                    // Closed before the same command is reused for the follow-up UPDATE.
                    IdentityReader.Close();

                    // First upload example: the new row gets ID 57 and its MasterFileInfoID
                    // becomes 57. Later versions are uploaded with p_MasterFileInfoID 57, and that
                    // is how the GetByMasterFileInfoID queries group them.
                    if (p_MasterFileInfoID == 0)
                    {
                        ClearSb();

                        // Files has not been inserted into the database before so set the FileInfoID
                        // for this file record equal to the newFileInfoID variable.
                        _sb.Append("Update FileInfo SET MasterFileInfoID = ");
                        _sb.Append(newFileInfoID);
                        _sb.Append(" WHERE FileInfoID = ");
                        _sb.Append(newFileInfoID);
                        _sb.Append(";");

                        Command.CommandText = _sb.ToString();
                        Command.Prepare();
                        rowCnt = 0;
                        rowCnt = Command.ExecuteNonQuery();
                    }
                    else
                    {
                        ClearSb();

                        // Files has  some other version of the file inserted into the database previously so set the
                        // LatestVersion = false on all other file records of associated with the 
                        // MasterFileID = p_MasterFileID.
                        _sb.Append("Update FileInfo SET LatestVersion = False");
                        _sb.Append(" WHERE MasterFileInfoID = ");
                        _sb.Append(p_MasterFileInfoID);
                        // The new row is excluded so that it keeps the LatestVersion value just
                        // inserted. Example: master 57 has row 57 (version 1, not latest) and row
                        // 60 (version 2, latest). Uploading version 3 as row 63 clears the flag on
                        // row 60 only: row 57 is already false and row 63 is excluded.
                        _sb.Append(" AND (NOT FileInfoID = ");
                        _sb.Append(newFileInfoID);
                        _sb.Append(") AND LatestVersion = True");
                        _sb.Append(";");

                        Command.CommandText = _sb.ToString();
                        Command.Prepare();
                        rowCnt = 0;
                        rowCnt = Command.ExecuteNonQuery();
                    }

                    // For a first upload, the commit depends on the count from the follow-up
                    // update, not from the insert, because rowCnt was reset before that statement
                    // ran. A later version commits even when no older row still held LatestVersion.
                    if (rowCnt > 0 || p_MasterFileInfoID != 0)
                    {
                        Transaction.Commit();
                        ar = new ActionReturn(true);
                    }
                    else
                    {
                        Transaction.Rollback();
                        ar = new ActionReturn(false);
                    }

                }
                else
                {
                    // Reached only when the INSERT affected no rows.
                    Transaction.Rollback();
                    ar = new ActionReturn(false);
                }


            }
            catch (Exception ex)
            {
                // Transaction is still null if the exception came before BeginTransaction, for
                // example while building the SQL or opening the connection. In that case there is
                // nothing to roll back.
                if (Transaction != null)
                    Transaction.Rollback();

                ar = new ActionReturn(false, ex);
            }
            finally
            {

                // Command.Connection is the same object as Connection, so the connection is closed
                // here and the second block below finds it closed and only disposes it.
                if (Command != null)
                {
                    if (Command.Connection != null)
                    {
                        if (Command.Connection.State == ConnectionState.Open)
                        {
                            Command.Connection.Close();
                        }
                    }
                    Command.Dispose();
                    Command = null;
                }

                if (Connection != null)
                {
                    if (Connection.State != ConnectionState.Closed)
                        Connection.Close();
                    Connection.Dispose();
                    Connection = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// Lists the current, non-deleted version of each file in one team folder, sorted by name.
        /// FileName joins FileNm and FileExt exactly as stored, and CreateWho is replaced by the
        /// creator's first and last name from UserDetails. Because the join is INNER, a row whose
        /// CreateWho has no matching UserGuid is left out of this list, while GetFileCount, which
        /// has no join, still counts it.
        /// </summary>
        public ActionReturn GetByFolderID(int p_TeamID, int p_FolderID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");                                             
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                // Plain string concatenation of the two columns; no separator is added between
                // them.
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen ");
                _sb.Append("FROM FileInfo ");
                // CreateWho holds the creator's GUID, taken from _UserGuid at insert time, and the
                // join turns it into a display name.
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("FolderID = ");
                _sb.Append(p_FolderID);
                _sb.Append(" AND ");
                // With the chain kept by InsertUpload, this filter leaves one row per file rather
                // than one per version.
                _sb.Append("LatestVersion = True ");
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = False ");
                _sb.Append("ORDER BY ");
                _sb.Append("FileInfo.FileNm");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns only the older versions (LatestVersion False, not deleted) of one file in a team
        /// folder, newest first. Example: versions 1, 2 and 3 with 3 current come back as 2, then
        /// 1. Together with GetByFolderID this gives the full history for a folder view.
        /// </summary>
        public ActionReturn GetDetailsByFolderID(int p_MasterFileInfoID, int p_TeamID, int p_FolderID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");                                        
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("FolderID = ");
                _sb.Append(p_FolderID); 
                _sb.Append(" AND ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" AND ");
                // Excluding the current version means a file with a single version returns no
                // rows.
                _sb.Append("LatestVersion = False ");
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = False ");
                _sb.Append("ORDER BY ");
                _sb.Append("VersionNum DESC ");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns every non-deleted version of one file within a team folder, the current one
        /// included, ordered by VersionNum from highest to lowest, for example 3, 2, 1.
        /// </summary>
        public ActionReturn GetByMasterFileInfoID(int p_MasterFileInfoID, int p_TeamID, int p_FolderID,  out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");                                         
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("FolderID = ");
                _sb.Append(p_FolderID);
                _sb.Append(" AND ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = False ");
                _sb.Append(" ORDER BY ");
                _sb.Append("VersionNum DESC ");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns every version of one file with no team, folder or DeleteFlag filter, so rows
        /// flagged as deleted appear too. The INNER JOIN still drops rows whose creator has no
        /// UserDetails row.
        /// </summary>
        public ActionReturn GetByMasterFileInfoID(int p_MasterFileInfoID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");                                        
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" ORDER BY ");
                _sb.Append("VersionNum DESC ");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns all columns of every version of one file in a team that is flagged as deleted,
        /// newest first. There is no join, so rows are returned even when the creator has no
        /// UserDetails row.
        /// </summary>
        public ActionReturn GetByMasterFileInfoIDWithDeleteFlag(int p_MasterFileInfoID, int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT * ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True ");
                _sb.Append(" ORDER BY ");
                _sb.Append("VersionNum DESC ");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Moves every version sharing p_MasterFileInfoID into p_FolderID in one statement, under a
        /// transaction on its own connection. The folder ID is written as given and not checked
        /// here. An unknown master ID affects no rows and leads to Rollback and
        /// ActionReturn(false).
        /// </summary>
        public ActionReturn MoveFilesToFolder(int p_MasterFileInfoID, int p_FolderID)
        {
            ActionReturn ar = null;

            // ADO.NET Variables 
            // FYI - Network Order => Connection, Transaction, Command, Adapater, DataSet
            VistaDBTransaction Transaction = null;
            VistaDBConnection Connection = null;
            VistaDBCommand Command = null;

            try
            {

                string SQL = string.Empty;

                Command = new VistaDBCommand();

                ClearSb();

                _sb.Append("UPDATE FileInfo SET ");
                _sb.Append("FolderID = ");
                _sb.Append(p_FolderID);
                _sb.Append(" WHERE ");
                _sb.Append("MasterFileInfoID = ");
                // Filtering on MasterFileInfoID rather than FileInfoID keeps all versions of a
                // file in the same folder.
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(";");

                SQL = _sb.ToString();

                Connection = _vdb.GetConnection();

                Connection.Open();

                Transaction = Connection.BeginTransaction();

                Command.Connection = Connection;

                Command.CommandText = SQL;

                // Prepare should only improve performance when using parmeters. Go ahead and always
                // use it because we may add some parameters in the future.
                Command.Prepare();

                int rowCnt = 0;

                rowCnt = Command.ExecuteNonQuery();

                // Any positive count commits. Example: a file with three versions gives rowCnt 3.
                if (rowCnt > 0)
                {
                    Transaction.Commit();
                    ar = new ActionReturn(true);
                }
                else
                {
                    Transaction.Rollback();
                    ar = new ActionReturn(false);
                }


            }
            catch (Exception ex)
            {
                // As in InsertUpload, Rollback runs only if the transaction was started before the
                // exception.
                if (Transaction != null)
                    Transaction.Rollback();

                ar = new ActionReturn(false, ex);
            }
            finally
            {

                // Same cleanup order as InsertUpload: the connection is closed through the
                // command, then disposed through the Connection variable.
                if (Command != null)
                {
                    if (Command.Connection != null)
                    {
                        if (Command.Connection.State == ConnectionState.Open)
                        {
                            Command.Connection.Close();
                        }
                    }
                    Command.Dispose();
                    Command = null;
                }

                if (Connection != null)
                {
                    if (Connection.State != ConnectionState.Closed)
                        Connection.Close();
                    Connection.Dispose();
                    Connection = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// Counts the current, non-deleted files in a team folder, which is the same filter as
        /// GetByFolderID but without the UserDetails join.
        /// </summary>
        public ActionReturn GetFileCount(int p_TeamID, int p_FolderID, out int p_TotalFiles)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            VistaDBDataReader Reader = null;

            // Assigned before the try, so the out value is 0 on every failure path, including the
            // early return.
            p_TotalFiles = 0;

            try
            {

                ClearSb();

                _sb.Append("SELECT ");
                _sb.Append("COUNT(FileInfo.FileInfoID) as TotalFiles ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("FolderID = ");
                _sb.Append(p_FolderID);
                _sb.Append(" AND ");
                _sb.Append("LatestVersion = True ");
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = False ");
                _sb.Append(";");

                ar = _vdb.SelectDataReader(_sb.ToString(), out Reader);
                if (!ar.Action)
                {
                    return ar;
                }

                // COUNT without GROUP BY always produces one row, so a single Read is enough. An
                // empty folder gives 0.
                Reader.Read();

                // The value is converted from the reader column named by the alias in the SELECT;
                // the alias and this name must stay the same.
                p_TotalFiles = Convert.ToInt32(Reader["TotalFiles"]);

                Reader.Close();

                ar = new ActionReturn(true);

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (Reader != null)
                {
                    if (!Reader.IsClosed)
                    {
                        Reader.Close();
                    }
                    Reader.Dispose();
                    Reader = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// Returns one non-deleted row by FileInfoID, limited to the given team, with ConcurrencyID
        /// included. The caller passes that value back to UpdateDesc. An ID belonging to another
        /// team returns no rows.
        /// </summary>
        public ActionReturn GetGridByFileInfoID(int p_TeamID, int p_FileInfoID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen, ");
                // The only list query here that returns ConcurrencyID, which makes it the source
                // for an UpdateDesc call.
                _sb.Append("FileInfo.ConcurrencyID ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("FileInfoID = ");
                _sb.Append(p_FileInfoID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = False ");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Changes only the description of one row, using the same concurrency rule as Update.
        /// Example: stored 7, caller passes 7, the row now holds 8. The WHERE clause also requires
        /// p_TeamID, so an ID from another team matches nothing and returns false, just as a stale
        /// ConcurrencyID does.
        /// </summary>
        public ActionReturn UpdateDesc(int p_TeamID, 
                                       int p_FileInfoID, 
                                       string p_FileDesc,
                                       int p_ConcurrencyID)
        {
            ActionReturn ar;

            try
            {

                ClearSb();

                _sb.Append("UPDATE FileInfo SET ");
                _sb.Append("FileDesc = ");
                // The description passes through SqlPrep.Str like every other text value written
                // here.
                _sb.Append(SqlPrep.Str(p_FileDesc));
                _sb.Append(", ");
                _sb.Append("LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("TeamID"); 
                _sb.Append(" = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("FileInfoID");
                _sb.Append(" = ");
                _sb.Append(p_FileInfoID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);

                int rowCnt = 0;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rowCnt);
                if (!ar.Action)
                {
                    return ar;
                }

                // A successful statement that changed zero rows becomes ActionReturn(false).
                ar = new ActionReturn(rowCnt > 0);
            }
            catch (Exception ex)
            {

                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Soft-deletes every version of one file by setting DeleteFlag and stamping
        /// MarkedForDeleteWho from _UserGuid and MarkedForDeleteWhen with the current UTC time. The
        /// rows stay in the table, so GetWithDeleteFlag can list them and
        /// RecoverMarkedFilesForDelete can undo the change. There is no TeamID filter, and rows
        /// already flagged are stamped again. Zero matching rows leads to Rollback and a failure.
        /// </summary>
        public ActionReturn MarkFilesForDelete(int p_MasterFileInfoID)
        {
            ActionReturn ar = null;

            // ADO.NET Variables 
            // FYI - Network Order => Connection, Transaction, Command, Adapater, DataSet
            VistaDBTransaction Transaction = null;
            VistaDBConnection Connection = null;
            VistaDBCommand Command = null;

            try
            {

                string SQL = string.Empty;

                Command = new VistaDBCommand();

                ClearSb();

                _sb.Append("UPDATE FileInfo SET ");
                _sb.Append("DeleteFlag = True, ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(" WHERE ");
                _sb.Append("MasterFileInfoID = ");
                // MasterFileInfoID selects the whole version chain, so no single version can be
                // flagged through this method.
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(";");

                SQL = _sb.ToString();

                Connection = _vdb.GetConnection();

                Connection.Open();

                Transaction = Connection.BeginTransaction();

                Command.Connection = Connection;

                Command.CommandText = SQL;

                // Prepare should only improve performance when using parmeters. Go ahead and always
                // use it because we may add some parameters in the future.
                Command.Prepare();

                int rowCnt = 0;

                rowCnt = Command.ExecuteNonQuery();

                // Commits when at least one version was flagged.
                if (rowCnt > 0)
                {
                    Transaction.Commit();
                    ar = new ActionReturn(true);
                }
                else
                {
                    Transaction.Rollback();
                    ar = new ActionReturn(false);
                }


            }
            catch (Exception ex)
            {
                if (Transaction != null)
                    Transaction.Rollback();

                ar = new ActionReturn(false, ex);
            }
            finally
            {

                // Same cleanup order as the other transactional methods.
                if (Command != null)
                {
                    if (Command.Connection != null)
                    {
                        if (Command.Connection.State == ConnectionState.Open)
                        {
                            Command.Connection.Close();
                        }
                    }
                    Command.Dispose();
                    Command = null;
                }

                if (Connection != null)
                {
                    if (Connection.State != ConnectionState.Closed)
                        Connection.Close();
                    Connection.Dispose();
                    Connection = null;
                }
            }

            return ar;
        }

        /// <summary>
        /// Lists the current version of each file flagged as deleted in a team, by name, for a
        /// deleted-items view. MarkedForDeleteWho comes back as the stored GUID, since only
        /// CreateWho is joined to a name.
        /// </summary>
        public ActionReturn GetWithDeleteFlag(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");                                             
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("FileInfo.MarkedForDeleteWho, ");
                _sb.Append("FileInfo.MarkedForDeleteWhen, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                // Only the latest row is listed, so each deleted file appears once; its older
                // versions come from GetDetailsWithDeleteFlag.
                _sb.Append("LatestVersion = True ");
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True ");
                _sb.Append("ORDER BY ");
                _sb.Append("FileInfo.FileNm");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns the older, flagged versions of one deleted file in a team, newest first. This is
        /// the deleted-items counterpart of GetDetailsByFolderID.
        /// </summary>
        public ActionReturn GetDetailsWithDeleteFlag(int p_MasterFileInfoID, int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");                                        
                _sb.Append("FileInfo.FileInfoID, ");
                _sb.Append("FileInfo.MasterFileInfoID, ");
                _sb.Append("FileInfo.VersionNum, ");
                _sb.Append("FileInfo.FileNm + FileInfo.FileExt as FileName, ");
                _sb.Append("FileInfo.FileSz, ");
                _sb.Append("FileInfo.FileMimeType, ");
                _sb.Append("FileInfo.FileDesc, ");
                _sb.Append("UserDetails.FirstNm + ' ' + UserDetails.LastNm as CreateWho, ");
                _sb.Append("FileInfo.CreateWhen ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("INNER JOIN UserDetails ON FileInfo.CreateWho=UserDetails.UserGuid ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" AND ");
                _sb.Append("LatestVersion = False ");
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True ");
                _sb.Append("ORDER BY ");
                _sb.Append("VersionNum DESC ");
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Undoes MarkFilesForDelete for every version of one file. It clears DeleteFlag, sets
        /// MarkedForDeleteWho and MarkedForDeleteWhen to NULL, and moves every version into
        /// p_RootFolderID whatever FolderID each row had. Zero matching rows leads to Rollback and
        /// a failure.
        /// </summary>
        public ActionReturn RecoverMarkedFilesForDelete(int p_MasterFileInfoID, int p_RootFolderID)
        {
            ActionReturn ar = null;

            // ADO.NET Variables 
            // FYI - Network Order => Connection, Transaction, Command, Adapater, DataSet
            VistaDBTransaction Transaction = null;
            VistaDBConnection Connection = null;
            VistaDBCommand Command = null;

            try
            {

                string SQL = string.Empty;

                Command = new VistaDBCommand();

                ClearSb();

                _sb.Append("UPDATE FileInfo SET ");
                _sb.Append("DeleteFlag = False, ");
                // NULL literals are written directly, because SqlPrep is used here only for values
                // that are actually present.
                _sb.Append("MarkedForDeleteWho = NULL,");
                _sb.Append("MarkedForDeleteWhen = NULL, ");
                _sb.Append("FolderID = ");
                // All versions get the same folder, so the chain stays together after recovery.
                _sb.Append(p_RootFolderID);
                _sb.Append(" WHERE ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(";");

                SQL = _sb.ToString();

                Connection = _vdb.GetConnection();

                Connection.Open();

                Transaction = Connection.BeginTransaction();

                Command.Connection = Connection;

                Command.CommandText = SQL;

                // Prepare should only improve performance when using parmeters. Go ahead and always
                // use it because we may add some parameters in the future.
                Command.Prepare();

                int rowCnt = 0;

                rowCnt = Command.ExecuteNonQuery();

                if (rowCnt > 0)
                {
                    Transaction.Commit();
                    ar = new ActionReturn(true);
                }
                else
                {
                    Transaction.Rollback();
                    ar = new ActionReturn(false);
                }


            }
            catch (Exception ex)
            {
                if (Transaction != null)
                    Transaction.Rollback();

                ar = new ActionReturn(false, ex);
            }
            finally
            {

                if (Command != null)
                {
                    if (Command.Connection != null)
                    {
                        if (Command.Connection.State == ConnectionState.Open)
                        {
                            Command.Connection.Close();
                        }
                    }
                    Command.Dispose();
                    Command = null;
                }

                // Commit or Rollback has run by this point on every path that began the
                // transaction, so it is disposed before the connection is.
                if (Transaction != null)
                {
                    Transaction.Dispose();
                    Transaction = null;
                }

                if (Connection != null)
                {
                    if (Connection.State != ConnectionState.Closed)
                        Connection.Close();
                    Connection.Dispose();
                    Connection = null;
                }
            }

            return ar;
        }

         /// <summary>
         /// Sums FileSz over every row whose CreateWho is the given user GUID, in any team,
         /// counting every version and rows flagged as deleted, since no other filter applies. The
         /// result is one row with column TotalFileSizeUsed. When the user has no rows, SQL SUM
         /// yields NULL, so the caller reads DBNull rather than 0.
         /// </summary>
         public ActionReturn TotalFileSizeUsed(string p_UserGuid, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                ClearSb();

                _sb.Append("SELECT ");
                _sb.Append("SUM(FileInfo.FileSz) as TotalFileSizeUsed ");
                _sb.Append("FROM FileInfo ");
                _sb.Append("WHERE ");
                _sb.Append("CreateWho = ");
                // Compared against CreateWho, which holds the GUID written from _UserGuid at
                // insert time.
                _sb.Append(SqlPrep.Str(p_UserGuid));
                _sb.Append(";");

                ar = _vdb.DatasetSelect(_sb.ToString(), "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns every row of one team with all its columns, ordered by FileNm, including older
        /// versions and rows flagged as deleted.
        /// </summary>
        public ActionReturn GetByAllByTeamID(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                string strSQL = "SELECT * FROM FileInfo WHERE TeamID = " + p_TeamID + " ORDER BY FileNm;";

                ar = _vdb.DatasetSelect(strSQL, "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
        /// Returns the current, non-deleted row of one file in a team. While InsertUpload maintains
        /// the chain this is normally one row, and it is empty once the file has been marked for
        /// deletion.
        /// </summary>
        public ActionReturn GetLatestVersion(int p_TeamID, int p_MasterFileInfoID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                string strSQL = "SELECT * FROM FileInfo WHERE TeamID = " + p_TeamID + " AND MasterFileInfoID = " + p_MasterFileInfoID + " AND LatestVersion = true AND DeleteFlag = false;";

                ar = _vdb.DatasetSelect(strSQL, "FileInfo", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FileInfo"];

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
