/*
 * Data access on the master VistaDB database for invited users and related lookups. It reads
 * invitation rows by guid, DataEntry option lists and texts, and active users by login ID or
 * email. UserInsert turns one invitation row into a full account inside a single transaction. Each
 * read method fills a DataSet through its own VistaDBDataAdapter on
 * DbConn.MasterDbConnectionString, and on an exception it logs and returns null, an empty value or
 * false. UserInsert and CheckUniqueEmail build SQL in the shared _sb builder, so calls on one
 * instance must not overlap. Construction reads "appState" from HttpContext.Current, so it needs a
 * live request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class InvitedUserDAM
    {
        /// <summary>
        /// Command whose connection is set in the constructor. Dispose closes that connection if it
        /// is open, then disposes the command.
        /// </summary>
        private VistaDBCommand _cmd = new VistaDBCommand();
        /// <summary>
        /// Application-wide settings. UserInsert takes MaxAllowedUserLoginAttempts and
        /// MaxDefaultMemberUploadFileSize from here for each new Users row.
        /// </summary>
        private AppStateDTO _appState;
        /// <summary>
        /// Shared builder for SQL text, reused statement by statement. ClearSb must empty it first,
        /// or the earlier text stays at the front of the next statement.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();
        /// <summary>
        /// Set once Dispose(bool) has run, so the managed cleanup happens only once.
        /// </summary>
        private bool disposed;

        #region Public Method(s)

        // Default constructor
        public InvitedUserDAM()
        {
            this.disposed = false;

            // Binds _cmd to a connection on the master connection string and sets it to plain-text
            // SQL.
            VistaDBConnection conn = new VistaDBConnection(DbConn.MasterDbConnectionString);
            _cmd.Connection = conn;
            _cmd.CommandType = CommandType.Text;

            if (conn != null)
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
                conn = null;
            }

            // If the "appState" entry is missing, _appState is null. UserInsert then throws inside
            // its try block, logs the error, rolls back and returns false. If there is no current
            // HttpContext, the constructor itself throws.
            _appState = (AppStateDTO)HttpContext.Current.Application["appState"];
        }

        // Use C# destructor syntax for finalization code.
        ~InvitedUserDAM()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true from Dispose() and false from the finalizer. Only the true path
        /// touches _cmd, _sb and _appState, because during finalization those objects may already
        /// be gone. disposed becomes true on both paths.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        // Get rid of managed resources
                        if (_cmd != null)
                        {
                            if (_cmd.Connection.State == ConnectionState.Open)
                            {
                                _cmd.Connection.Close();
                            }
                            _cmd.Dispose();
                            _cmd = null;
                        }

                        _sb = null;
                        _appState = null;
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion 

        #region Private Method(s)

        /// <summary>
        /// Empties _sb in place with Remove rather than allocating a new builder. An already empty
        /// builder is left untouched.
        /// </summary>
        private void ClearSb()
        {
            if (_sb.Length > 0)
            {
                _sb.Remove(0, _sb.Length);
            }
        }
        #endregion 

        #region Public Members(s)

        /// <summary>
        /// Returns every UsersInvited row whose UserGuid equals p_LinkID after it passes through
        /// SqlPrep.Str. No match gives a table with zero rows. An exception is logged and gives
        /// null, so callers must check for null as well as for Rows.Count.
        /// </summary>
        public DataTable GetLinkID(string p_LinkID)
        {
            DataTable dt = new DataTable();
            DataSet retDs = new DataSet();
            try
            {
                string tempSelect = "SELECT * FROM UsersInvited WHERE UserGuid = " + SqlPrep.Str(p_LinkID) +
                ";";
                // Built from a connection string, the adapter uses its own connection, which Fill
                // opens and closes. Nothing here depends on _cmd or on the connection UserInsert
                // uses.
                VistaDBDataAdapter dat = new VistaDBDataAdapter(tempSelect, DbConn.MasterDbConnectionString);
                dat.Fill(retDs, "UsersInvited");
                dat.Dispose();
                dat = null;
                dt = retDs.Tables["UsersInvited"];
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.GetLinkID. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                return null;
            }
            return dt;
        }

        /// <summary>
        /// Returns the DataEntry rows of one OptionType sorted by SeqNum. It returns null after a
        /// logged exception, the same as GetLinkID.
        /// </summary>
        public DataTable DataEntryGetByType(string p_OptionType)
        {
            DataTable dt = new DataTable();
            DataSet retDs = new DataSet();
            try
            {
                string tempSelect = "SELECT * FROM DataEntry WHERE OptionType = " + SqlPrep.Str(p_OptionType) + " ORDER BY SeqNum;";
                VistaDBDataAdapter dat = new VistaDBDataAdapter(tempSelect, DbConn.MasterDbConnectionString);
                dat.Fill(retDs, "DataEntry");
                dat.Dispose();
                dat = null;
                dt = retDs.Tables["DataEntry"];
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.DataEntryGetByType. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                return null;
            }
            return dt;
        }

        /// <summary>
        /// Looks up the OptionText for an OptionType and OptionValue pair. Both "no such pair" and
        /// "query failed" return string.Empty, so callers cannot tell them apart from the result
        /// alone.
        /// </summary>
        public string DataEntryGetText(string p_OptionType, string p_OptionValue)
        {
            DataTable dt = new DataTable();
            DataSet retDs = new DataSet();
            try
            {
                string tempSelect = "SELECT OptionText FROM DataEntry WHERE OptionType = " + SqlPrep.Str(p_OptionType) + " " +
                "AND OptionValue = " + SqlPrep.Str(p_OptionValue) + ";";
                VistaDBDataAdapter dat = new VistaDBDataAdapter(tempSelect, DbConn.MasterDbConnectionString);
                dat.Fill(retDs, "DataEntry");
                dat.Dispose();
                dat = null;
                dt = retDs.Tables["DataEntry"];
                // When more than one row matches, the text from row 0 is returned. For example,
                // two rows for the same pair give the text of whichever row the query returned
                // first.
                if (dt.Rows.Count >= 1)
                    return Db.getString(dt, 0, "OptionText");
                else
                    return string.Empty;
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.DataEntryGetText. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true when at least one DataEntry row matches the pair. No match and a logged
        /// exception both return false.
        /// </summary>
        public bool DataEntryIsValid(string p_OptionType, string p_OptionValue)
        {
            DataTable dt = new DataTable();
            DataSet retDs = new DataSet();
            try
            {
                string tempSelect = "SELECT * FROM DataEntry WHERE OptionType = " + SqlPrep.Str(p_OptionType) + " " +
                "AND OptionValue = " + SqlPrep.Str(p_OptionValue) + ";";
                VistaDBDataAdapter dat = new VistaDBDataAdapter(tempSelect, DbConn.MasterDbConnectionString);
                dat.Fill(retDs, "DataEntry");
                dat.Dispose();
                dat = null;
                dt = retDs.Tables["DataEntry"];
                if (dt.Rows.Count >= 1)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.DataEntryIsValid. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                return false;
            }
        }

        /// <summary>
        /// Only users with ActiveFlag = True are returned, so an inactive account with this LoginID
        /// gives zero rows. Unlike GetLinkID, an exception returns the empty table created above,
        /// not null.
        /// </summary>
        public DataTable GetUserByLoginID(string p_LoginID)
        {
            DataTable dt = new DataTable();
            DataSet retDs = new DataSet();
            try
            {
                string tempSelect = "SELECT * FROM Users WHERE ActiveFlag = True AND LoginID = " + SqlPrep.Str(p_LoginID) + ";";
                VistaDBDataAdapter dat = new VistaDBDataAdapter(tempSelect, DbConn.MasterDbConnectionString);
                dat.Fill(retDs, "Users");
                dat.Dispose();
                dat = null;
                dt = retDs.Tables["Users"];
                return dt;
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.GetUserByLoginID. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                return dt;
            }
        }

        /// <summary>
        /// Turns the invitation p_UserInvitedGuid into an account on its own connection. It reads
        /// the invitation, inserts Users, reads the new identity, and inserts UserDetails and
        /// TeamsXUsers. It then deletes the invitation, links the user to the team's events and
        /// commits. It returns true only when Commit is reached. A step that affects too few rows
        /// rolls back and returns false. An exception is logged, rolled back and returns false.
        /// </summary>
        public bool UserInsert(
                    string p_UserInvitedGuid,
                    int p_RoleID,
                    string p_Salutation,
                    string p_FirstNm,
                    string p_MiddleNm,
                    string p_LastNm,
                    int p_TimeZoneNum,
                    string p_MaidenNm,
                    string p_NickNm,
                    string p_EmailAddress,

                    string p_LoginID,
                    string p_Pwd,
                    string p_PasswordHintQuestion,
                    string p_PasswordHintAnswer,

                    bool p_ViewResidence,
                    string p_Address1,
                    string p_Address2,
                    string p_City,
                    string p_State,
                    string p_Zip,
                    string p_Country,
                    string p_Phone1,
                    string p_Phone2,
                    string p_Phone3,
                    string p_PhoneExt1,
                    string p_PhoneExt2,
                    string p_PhoneExt3,
                    string p_Fax,
                    string p_CellPhone,
                    string p_IM_MSN,
                    string p_IM_AOL,
                    string p_IM_Yahoo,
                    string p_IM_Other,

                    string p_Title,
                    string p_CompanyNm,
                    string p_CompanyAddress1,
                    string p_CompanyAddress2,
                    string p_CompanyCity,
                    string p_CompanyState,
                    string p_CompanyZip,
                    string p_CompanyCountry,
                    string p_CompanyPhone1,
                    string p_CompanyPhone2,
                    string p_CompanyPhone3,
                    string p_CompanyPhoneExt1,
                    string p_CompanyPhoneExt2,
                    string p_CompanyPhoneExt3,
                    string p_CompanyFax,
                    string p_CompanyCellPhone,
                    string p_CompanyPagerNum,
                    string p_CompanyPagerPin)
        {
            // Declared outside the try block so the finally block can close and dispose whichever
            // of them were created.
            VistaDBTransaction vTran = null;
            VistaDBConnection insConn = null;
            VistaDBCommand dbCmd = null;
            VistaDBDataReader dbRdr = null;
            bool retBool = false;

            try
            {
                dbCmd = new VistaDBCommand();
                // Clears text left in the shared builder by an earlier call before the first
                // statement is appended.
                this.ClearSb();

                insConn = new VistaDBConnection(DbConn.MasterDbConnectionString);
                insConn.Open();
                // A transaction is begun on insConn. Each branch below ends it with Commit or
                // Rollback. The two early returns after the invitation read leave it to the
                // finally block, which disposes it.
                vTran = insConn.BeginTransaction();

                dbCmd.Connection = insConn;

                int currentRowIndex;
                VistaDBDataAdapter selectAdapter = new VistaDBDataAdapter();
                DataSet selectDS = new DataSet();
                string tempUpdateSql;
                // The invitation is read through dbCmd on insConn, so it is the same connection
                // the inserts use.
                dbCmd.CommandText = "SELECT * FROM UsersInvited WHERE UserGuid = " + SqlPrep.Str(p_UserInvitedGuid) + ";";
                selectAdapter.SelectCommand = dbCmd;
                selectAdapter.Fill(selectDS, "UsersInvited");
                selectAdapter.Dispose();
                selectAdapter = null;
                DataTable u = selectDS.Tables["UsersInvited"];

                // A missing table, no matching invitation, or more than one row with this guid
                // each stop the method before any insert.
                if (u == null)
                {
                    return false;
                }
                if (u.Rows.Count != 1)
                {
                    return false;
                }

                //---- insert Users ------------------------------------------------

                this._sb.Append("INSERT INTO Users (");
                // LoginID, UserGUID and CreateWho are taken from the invitation row. Attempts
                // starts at 0 and Allowed at the application maximum. Locked is false, PwdChgDt
                // and CreateWhen are the current UTC time, and ConcurrencyID is 1.
                this._sb.Append("LoginID, ");
                this._sb.Append("UserGUID, ");
                this._sb.Append("ActiveFlag, ");
                this._sb.Append("Pwd, ");
                this._sb.Append("Attempts, ");
                this._sb.Append("Allowed, ");
                this._sb.Append("Locked, ");
                this._sb.Append("PwdChgDt, ");
                this._sb.Append("PasswordHint, ");
                this._sb.Append("PasswordHintAnswer, ");
                this._sb.Append("MaxTotalFileSizeUpload, ");
                this._sb.Append("CreateWho, ");
                this._sb.Append("CreateWhen, ");
                this._sb.Append("ConcurrencyID");
                this._sb.Append(")VALUES(");

                // Values must stay in the same order as the column list above. Adding or moving a
                // column means changing both lists together.
                this._sb.Append(SqlPrep.Str(Db.getString(u, 0, "LoginID")));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(ConvertNull.ToGuidString(Db.getString(u, 0, "UserGuid"))));
                this._sb.Append(", ");
                this._sb.Append("true, ");
                this._sb.Append(SqlPrep.Str(p_Pwd));
                this._sb.Append(", ");
                this._sb.Append(0);
                this._sb.Append(", ");
                // Appended without quoting, so the setting's numeric text goes straight into the
                // statement.
                this._sb.Append(_appState.MaxAllowedUserLoginAttempts);
                this._sb.Append(", ");
                // StringBuilder.Append(bool) writes "False". The ActiveFlag value a few lines
                // above is the literal lowercase "true".
                this._sb.Append(false);
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_PasswordHintQuestion));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_PasswordHintAnswer));
                this._sb.Append(", ");
                this._sb.Append(_appState.MaxDefaultMemberUploadFileSize);
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(ConvertNull.ToGuidString(Db.getString(u, 0, "CreateWho"))));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                this._sb.Append(", 1);");

                string sqlInsertUsersTable = this._sb.ToString();

                //---- insert UserDetails ------------------------------------------------

                this.ClearSb();
                // The UserDetails row is tied to the Users row by the same UserGuid from the
                // invitation. Every profile field comes from the caller's parameters.
                this._sb.Append("INSERT INTO UserDetails (");
                this._sb.Append("UserGUID, ");
                this._sb.Append("Salutation, ");
                this._sb.Append("FirstNm, ");
                this._sb.Append("MiddleNm, ");
                this._sb.Append("LastNm, ");
                this._sb.Append("TimeZoneNum, ");
                this._sb.Append("MaidenNm, ");
                this._sb.Append("NickNm, ");
                this._sb.Append("EmailAddress, ");

                this._sb.Append("ViewResidence, ");
                this._sb.Append("Address1, ");
                this._sb.Append("Address2, ");
                this._sb.Append("City, ");
                this._sb.Append("State, ");
                this._sb.Append("Zip, ");
                this._sb.Append("Country, ");
                this._sb.Append("Phone1, ");
                this._sb.Append("Phone2, ");
                this._sb.Append("Phone3, ");
                this._sb.Append("PhoneExt1, ");
                this._sb.Append("PhoneExt2, ");
                this._sb.Append("PhoneExt3, ");
                this._sb.Append("Fax, ");
                this._sb.Append("CellPhone, ");
                this._sb.Append("IM_MSN, ");
                this._sb.Append("IM_AOL, ");
                this._sb.Append("IM_Yahoo, ");
                this._sb.Append("IM_Other, ");

                this._sb.Append("Title, ");
                this._sb.Append("CompanyNm, ");
                this._sb.Append("CompanyAddress1, ");
                this._sb.Append("CompanyAddress2, ");
                this._sb.Append("CompanyCity, ");
                this._sb.Append("CompanyState, ");
                this._sb.Append("CompanyZip, ");
                this._sb.Append("CompanyCountry, ");
                this._sb.Append("CompanyPhone1, ");
                this._sb.Append("CompanyPhone2, ");
                this._sb.Append("CompanyPhone3, ");
                this._sb.Append("CompanyPhoneExt1, ");
                this._sb.Append("CompanyPhoneExt2, ");
                this._sb.Append("CompanyPhoneExt3, ");
                this._sb.Append("CompanyFax, ");
                this._sb.Append("CompanyCellPhone, ");
                this._sb.Append("CompanyPagerNum, ");
                this._sb.Append("CompanyPagerPin, ");
                this._sb.Append("CreateWho, ");
                this._sb.Append("CreateWhen, ");
                this._sb.Append("ConcurrencyID");
                this._sb.Append(")VALUES(");

                // Values follow the column order above one for one. The CreateWho value near the
                // end comes from the invitation row, as it does in the Users insert.
                this._sb.Append(SqlPrep.Str(ConvertNull.ToGuidString(Db.getString(u, 0, "UserGuid"))));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Salutation));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_FirstNm));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_MiddleNm));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_LastNm));
                this._sb.Append(", ");
                // Numeric and bool parameters (here and at p_ViewResidence) are appended unquoted.
                // Every string parameter goes through SqlPrep.Str.
                this._sb.Append(p_TimeZoneNum);
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_MaidenNm));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_NickNm));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_EmailAddress));
                this._sb.Append(", ");

                this._sb.Append(p_ViewResidence);
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Address1));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Address2));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_City));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_State));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Zip));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Country));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Phone1));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Phone2));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Phone3));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_PhoneExt1));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_PhoneExt2));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_PhoneExt3));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_Fax));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CellPhone));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_IM_MSN));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_IM_AOL));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_IM_Yahoo));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_IM_Other));
                this._sb.Append(", ");

                this._sb.Append(SqlPrep.Str(p_Title));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyNm));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyAddress1));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyAddress2));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyCity));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyState));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyZip));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyCountry));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPhone1));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPhone2));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPhone3));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPhoneExt1));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPhoneExt2));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPhoneExt3));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyFax));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyCellPhone));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPagerNum));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(p_CompanyPagerPin));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.Str(ConvertNull.ToGuidString(Db.getString(u, 0, "CreateWho"))));
                this._sb.Append(", ");
                this._sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                this._sb.Append(", 1);");

                // Both INSERT statements are built completely before anything runs, so an error
                // while building them happens before any write.
                string sqlInsertUserDetailsTable = this._sb.ToString();

                int lastID = 0;
                dbCmd.CommandText = sqlInsertUsersTable;
                dbCmd.Prepare();
                currentRowIndex = 0;
                currentRowIndex = dbCmd.ExecuteNonQuery();
                // Continues only when the Users insert reports at least one affected row.
                // Otherwise it rolls back.
                if (currentRowIndex >= 1)
                {
                    // @@Identity returns the latest identity value generated on this connection.
                    // It is read right after the Users insert and before any later insert, so
                    // lastID is the new user's ID for TeamsXUsers and EventsXUsers.
                    string sqlDa = "SELECT @@Identity FROM Users";
                    dbCmd.CommandText = sqlDa;
                    dbCmd.Prepare();
                    // Only the first row is read. The reader is closed before dbCmd gets its next
                    // CommandText.
                    dbRdr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
                    dbRdr.Read();
                    lastID = dbRdr.GetInt32(0);
                    if (!dbRdr.IsClosed)
                    {
                        dbRdr.Close();
                    }

                    dbCmd.CommandText = sqlInsertUserDetailsTable;
                    dbCmd.Prepare();
                    currentRowIndex = 0;
                    currentRowIndex = dbCmd.ExecuteNonQuery();
                    // Requires exactly one UserDetails row and a positive lastID. For example, a
                    // row count of 1 with lastID 0 still rolls back.
                    if (currentRowIndex == 1 && lastID > 0)
                    {
                        // insert Users x Teams
                        this.ClearSb();
                        // The team membership takes TeamID from the invitation row and RoleID from
                        // the caller.
                        this._sb.Append("INSERT INTO TeamsXUsers (");
                        this._sb.Append("UserID, ");
                        this._sb.Append("TeamID, ");
                        this._sb.Append("RoleID, ");
                        this._sb.Append("CreateWho, ");
                        this._sb.Append("CreateWhen ");
                        this._sb.Append(")Values(");
                        this._sb.Append(lastID);
                        this._sb.Append(", ");
                        this._sb.Append(Db.getInt32(u, 0, "TeamID"));
                        this._sb.Append(", ");
                        this._sb.Append(p_RoleID);
                        this._sb.Append(", ");
                        this._sb.Append(SqlPrep.Str(ConvertNull.ToGuidString(Db.getString(u, 0, "CreateWho"))));
                        this._sb.Append(", ");
                        this._sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                        this._sb.Append(");");

                        string sqlInsertTeamsXUsersTable = this._sb.ToString();
                        dbCmd.CommandText = sqlInsertTeamsXUsersTable;
                        dbCmd.Prepare();
                        currentRowIndex = 0;
                        currentRowIndex = dbCmd.ExecuteNonQuery();
                        if (currentRowIndex >= 1)
                        {
                            // delete current row UserInvited
                            tempUpdateSql = "DELETE FROM UsersInvited WHERE UserGuid = " + SqlPrep.Str(p_UserInvitedGuid) + ";";
                            // Deleting the invitation row uses it up, so the same guid cannot
                            // create a second account. Zero deleted rows rolls back everything
                            // inserted so far.
                            dbCmd.CommandText = tempUpdateSql;
                            dbCmd.Prepare();
                            currentRowIndex = 0;
                            currentRowIndex = dbCmd.ExecuteNonQuery();

                            if (currentRowIndex >= 1)
                            {
                                // insert Users x EventsXUsers for events type Team and Default of the new team member.
                                this.ClearSb();
                                // Selects events of type 1 or 2 that already appear in
                                // EventsXUsers for this team. The IN subquery means each such
                                // event is returned once.
                                this._sb.Append("SELECT Events.EventID FROM Events WHERE ");
                                this._sb.Append("(Events.EventType = 1 OR Events.EventType = 2) AND ");
                                this._sb.Append("Events.EventID IN (");
                                this._sb.Append("SELECT DISTINCT EventsXUsers.EventID FROM EventsXUsers ");
                                this._sb.Append("WHERE TeamID = ");
                                this._sb.Append(Db.getInt32(u, 0, "TeamID"));
                                this._sb.Append(")");

                                dbCmd.CommandText = this._sb.ToString();
                                dbCmd.Prepare();
                                dbRdr = dbCmd.ExecuteReader(CommandBehavior.Default);
                                // IDs are collected and the reader is closed before the inserts,
                                // because the loop reuses dbCmd for each INSERT.
                                List<int> eventIDs = new List<int>();
                                while (dbRdr.Read())
                                {
                                    eventIDs.Add(dbRdr.GetInt32(0));
                                }
                                if (!dbRdr.IsClosed)
                                {
                                    dbRdr.Close();
                                }

                                if (eventIDs.Count > 0)
                                {
                                    // One EventsXUsers row per collected event, with no check on
                                    // each row count. Here CreateWho is the invitation's UserGuid,
                                    // not its CreateWho. With no matching events the loop is
                                    // skipped and the commit still happens.
                                    foreach (int eventID in eventIDs)
                                    {
                                        this.ClearSb();
                                        this._sb.Append("INSERT INTO EventsXUsers (");
                                        this._sb.Append("UserID, ");
                                        this._sb.Append("TeamID, ");
                                        this._sb.Append("EventID, ");
                                        this._sb.Append("CreateWho, ");
                                        this._sb.Append("CreateWhen ");
                                        this._sb.Append(") VALUES (");
                                        this._sb.Append(lastID);
                                        this._sb.Append(", ");
                                        this._sb.Append(Db.getInt32(u, 0, "TeamID"));
                                        this._sb.Append(", ");
                                        this._sb.Append(eventID);
                                        this._sb.Append(", ");
                                        this._sb.Append(SqlPrep.Str(ConvertNull.ToGuidString(Db.getString(u, 0, "UserGuid"))));
                                        this._sb.Append(", ");
                                        this._sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                                        this._sb.Append(");");
                                        dbCmd.CommandText = this._sb.ToString();
                                        dbCmd.Prepare();
                                        currentRowIndex = 0;
                                        currentRowIndex = dbCmd.ExecuteNonQuery();
                                    }
                                }

                                if (!dbRdr.IsClosed)
                                {
                                    dbRdr.Close();
                                }

                                //--- commit trans ---
                                vTran.Commit();
                                // The only place retBool becomes true, after every step above has
                                // succeeded.
                                retBool = true;
                            }
                            else
                            {
                                vTran.Rollback();
                                retBool = false;
                            }
                        }
                        else
                        {
                            vTran.Rollback();
                            retBool = false;
                        }
                    }
                    else
                    {
                        vTran.Rollback();
                        retBool = false;
                    }
                }
                else
                {
                    vTran.Rollback();
                    retBool = false;
                }
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.UserInsert. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                // vTran is still null when the failure happens before BeginTransaction, for
                // example when Open throws. In that case there is nothing to roll back.
                if (vTran != null)
                    vTran.Rollback();
                retBool = false;
            }
            finally
            {
                // Resource Clean up
                if (dbRdr != null)
                {
                    // The finally block runs on every path, including the early returns after the
                    // invitation check. It releases the reader, the command's connection, the
                    // transaction and insConn in turn, skipping any that were never created.
                    if (!dbRdr.IsClosed)
                    {
                        dbRdr.Close();
                    }
                    dbRdr.Dispose();
                    dbRdr = null;
                }
                if (dbCmd != null)
                {
                    if (dbCmd.Connection != null)
                    {
                        if (dbCmd.Connection.State == ConnectionState.Open)
                        {
                            dbCmd.Connection.Close();
                        }
                    }
                    dbCmd.Dispose();
                    dbCmd = null;
                }
                if (vTran != null)
                {
                    vTran.Dispose();
                    vTran = null;
                }
                if (insConn != null)
                {
                    if (insConn.State != ConnectionState.Closed)
                    {
                        insConn.Close();
                    }
                    insConn.Dispose();
                    insConn = null;
                }
            }
            return retBool;
        }

        /// <summary>
        /// Returns true whenever the query runs, whether or not the email is in use. Callers read
        /// p_dt.Rows.Count, where 0 means no active user has that email address. A logged exception
        /// returns false.
        /// </summary>
        public bool CheckUniqueEmail(string p_EmailAddress, out DataTable p_dt)
        {
            DataTable dt = new DataTable();
            // An out parameter must be set on every path. Assigning the empty table here means the
            // catch branch also leaves p_dt as an empty table, not null.
            p_dt = dt;
            DataSet retDs = new DataSet();
            try
            {
                // Clears any SQL left in the shared builder by an earlier call before this query
                // is built.
                ClearSb();
                _sb.Append("SELECT Users.UserID FROM Users INNER JOIN ");
                _sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid ");
                _sb.Append("WHERE Users.ActiveFlag = True AND ");
                _sb.Append("UserDetails.EmailAddress = ");
                _sb.Append(SqlPrep.Str(p_EmailAddress));
                _sb.Append(";");
                VistaDBDataAdapter dat = new VistaDBDataAdapter(_sb.ToString(), DbConn.MasterDbConnectionString);
                dat.Fill(retDs, "Users");
                dat.Dispose();
                dat = null;
                dt = retDs.Tables["Users"];
                p_dt = dt;
                return true;
            }
            catch (Exception e)
            {
                EventLogging.Write("Error in InvitedUserDAM.CheckUniqueEmail. Error Msg[" + e.Message + "].", EventLoggingType.Error);
                return false;
            }
        }
        #endregion 

        #region Public Properties

        #endregion
    }
}
