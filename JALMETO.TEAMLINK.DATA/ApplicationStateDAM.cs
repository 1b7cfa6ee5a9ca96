/*
 * Reads and writes rows of the ApplicationState table, which holds login-logging switches, member,
 * team and upload limits, and outgoing mail and firewall settings. Each operation builds its SQL
 * as text, mostly in the inherited _sb builder after ClearSb. It runs that SQL through the
 * inherited _vdb helper, or through a connection obtained from it in the case of Insert. Every
 * outcome comes back as an ActionReturn rather than a thrown exception. Update uses the
 * ConcurrencyID column as an optimistic lock, and Insert seeds that column at 1. The instance owns
 * _vdb, so callers call Dispose when finished, after which the CRUD methods fail through their
 * catch blocks.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Data Access Methods for the  ApplicationState Table in the VistaDB Database.
    /// </summary>
    public class ApplicationStateDAM : baseDAM
    {
        // track whether Dispose has been called
        private bool disposed;  

		#region "Constructor, finalize, dispose"

        /// <summary>
        /// Constructor for class.
        /// </summary>
        public ApplicationStateDAM()
		{
            // disposed starts false so the first Dispose call performs its cleanup. The inherited
            // initDAM then runs once per instance, before any CRUD method can use the shared
            // members.
            this.disposed = false;
            this.initDAM();
		}

        /// <summary>
        /// Destructor for class.
        /// </summary>
        ~ApplicationStateDAM()
		{
            // The finalizer passes false so no managed field is touched, since those objects may
            // already have been finalized. On this path only the disposed flag is set.
            Dispose(false);
		}

        /// <summary>
        /// Public dispose method.
        /// </summary>
        public void Dispose()
		{
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            // A later Dispose call finds disposed already true and skips the cleanup, so calling
            // Dispose more than once does no further work.
            GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Private dispose method.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
		{
			/*
             * Clean up managed objects
             */

            try
            {
                // The flag limits the cleanup to at most one run per instance, whichever of
                // Dispose or the finalizer arrives first.
                if (!this.disposed)
                {
                    // If disposing equals true, dispose all managed 
                    // and unmanaged resources.
                    if (disposing)
                    {
                        // Dispose managed resources.
                        _vdb.Dispose();
                        // With the references cleared, a CRUD call made after Dispose dereferences
                        // a null _vdb inside its try block and returns a failed ActionReturn.
                        _vdb = null;
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                // The flag is set whether or not anything was released, including on the finalizer
                // path, so a later explicit Dispose will not run the managed cleanup either.
                disposed = true;
            }
            finally
            {
            }
        }

		#endregion

        /// <summary>
        /// Escape single quotes for use inside a quoted SQL text literal.
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        private static string SqlText(string p_Value)
        {
            // Null becomes an empty string, so a null argument is stored as empty text. Each
            // single quote is doubled so it stays inside the quoted literal; for example a'b
            // becomes a''b.
            return p_Value == null ? string.Empty : p_Value.Replace("'", "''");
        }

        #region "CRUD methods..."

        /// <summary>
        /// Delete a record from the ApplicationState table.
        /// </summary>
        /// <param name="p_ApplicationStateID"></param>
        /// <returns></returns>
        public ActionReturn Delete(int p_ApplicationStateID)
        {
            ActionReturn ar;
            try
            {
                // The DELETE text is assembled in the inherited _sb builder, which Insert and
                // Update also use, so ClearSb is called before anything is appended.
                this.ClearSb();

                // Main Query...
                _sb.Append("DELETE FROM ApplicationState WHERE ApplicationStateID = ");
                // The id is an int and is appended as digits, so it needs no quoting.
                _sb.Append(p_ApplicationStateID);

                // Perform query...
                int rows;
                // The statement runs through the _vdb helper, which supplies its own connection.
                // The affected-row count lands in rows but is never examined.
                ar = this._vdb.ExecuteNonQuery(_sb.ToString(), out rows);

                // A failed result from the helper is passed back unchanged, so its details reach
                // the caller.
                if (!ar.Action)
                {
                    return ar;
                }

                // Success is reported even when no row had this id, because rows is not compared.
                // Call ValidateByID first if that difference matters to the caller.
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }

            return ar;
        }


        /// <summary>
        /// Insert a record to the ApplicationState Table.
        /// </summary>
        /// <param name="p_LogSuccessfulUserLogin"></param>
        /// <param name="p_LogUnsuccessfulUserLogin"></param>
        /// <param name="p_TotalUsersOnline"></param>
        /// <param name="p_MaxAllowedUserLoginAttempts"></param>
        /// <param name="p_MaxFileSizeMemory"></param>
        /// <param name="p_MaxMembersAllowedApp"></param>
        /// <param name="p_MaxMembersAllowedTeam"></param>
        /// <param name="p_MaxTeamsAllowedApp"></param>
        /// <param name="p_MaxDefaultMemberUploadFileSize"></param>
        /// <param name="p_MaxDefaultMemberFilesUploadedDay"></param>
        /// <param name="p_EmailSMTPServer"></param>
        /// <param name="p_EmailSMTPServerPort"></param>
        /// <param name="p_EmailSMTPServerUserName"></param>
        /// <param name="p_EmailSMTPServerUserPassword"></param>
        /// <param name="p_EmailFirewallUserName"></param>
        /// <param name="p_EmailFirewallUserPassword"></param>
        /// <param name="p_EmailFirewallType"></param>
        /// <param name="p_EmailFirewallHost"></param>
        /// <returns></returns>
        public ActionReturn Insert(bool p_LogSuccessfulUserLogin, bool p_LogUnsuccessfulUserLogin, int p_TotalUsersOnline, int p_MaxAllowedUserLoginAttempts, int p_MaxFileSizeMemory, int p_MaxMembersAllowedApp, int p_MaxMembersAllowedTeam, int p_MaxTeamsAllowedApp, int p_MaxDefaultMemberUploadFileSize, int p_MaxDefaultMemberFilesUploadedDay, string p_EmailSMTPServer, int p_EmailSMTPServerPort, string p_EmailSMTPServerUserName, string p_EmailSMTPServerUserPassword, string p_EmailFirewallUserName, string p_EmailFirewallUserPassword, string p_EmailFirewallType, string p_EmailFirewallHost)
        {
            // Insert handles its own connection and command instead of going through
            // _vdb.ExecuteNonQuery. All three locals therefore start null, and the finally block
            // releases whatever was actually created.
            ActionReturn ar = null;
            VistaDBConnection cnn = null;
            VistaDBCommand cmd = null;
            try
            {
                string qry = string.Empty;

                // Query Command...
                cmd = new VistaDBCommand();
                this.ClearSb();
                _sb.Append("INSERT INTO ApplicationState (");
                _sb.Append("LogSuccessfulUserLogin, ");
                _sb.Append("LogUnsuccessfulUserLogin, ");
                _sb.Append("TotalUsersOnline, ");
                _sb.Append("MaxAllowedUserLoginAttempts, ");
                _sb.Append("MaxFileSizeMemory, ");
                _sb.Append("MaxMembersAllowedApp, ");
                _sb.Append("MaxMembersAllowedTeam, ");
                _sb.Append("MaxTeamsAllowedApp, ");
                _sb.Append("MaxDefaultMemberUploadFileSize, ");
                _sb.Append("MaxDefaultMemberFilesUploadedDay, ");
                _sb.Append("EmailSMTPServer, ");
                _sb.Append("EmailSMTPServerPort, ");
                _sb.Append("EmailSMTPServerUserName, ");
                _sb.Append("EmailSMTPServerUserPassword, ");
                _sb.Append("EmailFirewallUserName, ");
                _sb.Append("EmailFirewallUserPassword, ");
                _sb.Append("EmailFirewallType, ");
                _sb.Append("EmailFirewallHost, ");
                // ConcurrencyID is not taken from the caller. The VALUES list ends with 1, so
                // every new row starts at version 1, the value that Update must first be given.
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                // StringBuilder.Append(bool) writes True or False, so the two flags enter the
                // statement as those words.
                _sb.Append(p_LogSuccessfulUserLogin); _sb.Append(", ");
                _sb.Append(p_LogUnsuccessfulUserLogin); _sb.Append(", ");
                _sb.Append(p_TotalUsersOnline); _sb.Append(", ");
                _sb.Append(p_MaxAllowedUserLoginAttempts); _sb.Append(", ");
                _sb.Append(p_MaxFileSizeMemory); _sb.Append(", ");
                _sb.Append(p_MaxMembersAllowedApp); _sb.Append(", ");
                _sb.Append(p_MaxMembersAllowedTeam); _sb.Append(", ");
                _sb.Append(p_MaxTeamsAllowedApp); _sb.Append(", ");
                _sb.Append(p_MaxDefaultMemberUploadFileSize); _sb.Append(", ");
                _sb.Append(p_MaxDefaultMemberFilesUploadedDay); _sb.Append(", ");
                // Text values are wrapped in single quotes around the SqlText output. The order
                // here must match the column list above one for one: 18 values plus the closing 1
                // for ConcurrencyID.
                _sb.Append("'"); _sb.Append(SqlText(p_EmailSMTPServer)); _sb.Append("', ");
                _sb.Append(p_EmailSMTPServerPort); _sb.Append(", ");
                _sb.Append("'"); _sb.Append(SqlText(p_EmailSMTPServerUserName)); _sb.Append("', ");
                _sb.Append("'"); _sb.Append(SqlText(p_EmailSMTPServerUserPassword)); _sb.Append("', ");
                _sb.Append("'"); _sb.Append(SqlText(p_EmailFirewallUserName)); _sb.Append("', ");
                _sb.Append("'"); _sb.Append(SqlText(p_EmailFirewallUserPassword)); _sb.Append("', ");
                _sb.Append("'"); _sb.Append(SqlText(p_EmailFirewallType)); _sb.Append("', ");
                _sb.Append("'"); _sb.Append(SqlText(p_EmailFirewallHost)); _sb.Append("', ");
                _sb.Append("1);");

                qry = _sb.ToString();

                // The connection is obtained from _vdb and opened here. It belongs to this call
                // alone and is closed and disposed in finally.
                cnn = this._vdb.GetConnection();
                cnn.Open();

                cmd.Connection = cnn;
                cmd.CommandText = qry;

                cmd.Prepare();

                int rows = 0;
                rows = cmd.ExecuteNonQuery();

                // Exactly one inserted row counts as success. Any other count yields a failed
                // ActionReturn without an exception.
                if (rows == 1)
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
                // Any exception, whether from opening the connection, preparing the command or
                // running it, becomes a failed result that carries the exception.
                ar = new ActionReturn(false, e);
            }
            finally
            {
                if (cmd != null)
                {
                    // Once assigned, cmd.Connection is the same object as cnn, so closing it here
                    // leaves the cnn block below to find it closed and only dispose it. If the
                    // failure came before the assignment, the cnn block does the closing.
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open) { cmd.Connection.Close(); }
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                if (cnn != null)
                {
                    if (cnn.State != ConnectionState.Closed)
                    {
                        cnn.Close();
                    }
                    cnn.Dispose();
                    cnn = null;
                }
            }

            return ar;
        }


        /// <summary>
        /// Update a record in the ApplicationState table.
        /// </summary>
        /// <param name="p_ApplicationStateID"></param>
        /// <param name="p_LogSuccessfulUserLogin"></param>
        /// <param name="p_LogUnsuccessfulUserLogin"></param>
        /// <param name="p_TotalUsersOnline"></param>
        /// <param name="p_MaxAllowedUserLoginAttempts"></param>
        /// <param name="p_MaxFileSizeMemory"></param>
        /// <param name="p_MaxMembersAllowedApp"></param>
        /// <param name="p_MaxMembersAllowedTeam"></param>
        /// <param name="p_MaxTeamsAllowedApp"></param>
        /// <param name="p_MaxDefaultMemberUploadFileSize"></param>
        /// <param name="p_MaxDefaultMemberFilesUploadedDay"></param>
        /// <param name="p_EmailSMTPServer"></param>
        /// <param name="p_EmailSMTPServerPort"></param>
        /// <param name="p_EmailSMTPServerUserName"></param>
        /// <param name="p_EmailSMTPServerUserPassword"></param>
        /// <param name="p_EmailFirewallUserName"></param>
        /// <param name="p_EmailFirewallUserPassword"></param>
        /// <param name="p_EmailFirewallType"></param>
        /// <param name="p_EmailFirewallHost"></param>
        /// <param name="p_ConcurrencyID"></param>
        /// <returns></returns>
        public ActionReturn Update(int p_ApplicationStateID, bool p_LogSuccessfulUserLogin, bool p_LogUnsuccessfulUserLogin, int p_TotalUsersOnline, int p_MaxAllowedUserLoginAttempts, int p_MaxFileSizeMemory, int p_MaxMembersAllowedApp, int p_MaxMembersAllowedTeam, int p_MaxTeamsAllowedApp, int p_MaxDefaultMemberUploadFileSize, int p_MaxDefaultMemberFilesUploadedDay, string p_EmailSMTPServer, int p_EmailSMTPServerPort, string p_EmailSMTPServerUserName, string p_EmailSMTPServerUserPassword, string p_EmailFirewallUserName, string p_EmailFirewallUserPassword, string p_EmailFirewallType, string p_EmailFirewallHost, int p_ConcurrencyID)
        {
            ActionReturn ar;
            try
            {
                // The whole row is rewritten in one statement. ConcurrencyID works as an
                // optimistic lock: the row matches only if its stored value still equals
                // p_ConcurrencyID.
                this.ClearSb();

                // Main Query...
                _sb.Append("UPDATE ApplicationState SET ");

                _sb.Append("LogSuccessfulUserLogin = ");
                // Appended as True or False, the same way Insert appends the flags.
                _sb.Append(p_LogSuccessfulUserLogin);
                _sb.Append(", ");
                _sb.Append("LogUnsuccessfulUserLogin = ");
                _sb.Append(p_LogUnsuccessfulUserLogin);
                _sb.Append(", ");
                _sb.Append("TotalUsersOnline = ");
                _sb.Append(p_TotalUsersOnline);
                _sb.Append(", ");
                _sb.Append("MaxAllowedUserLoginAttempts = ");
                _sb.Append(p_MaxAllowedUserLoginAttempts);
                _sb.Append(", ");
                _sb.Append("MaxFileSizeMemory = ");
                _sb.Append(p_MaxFileSizeMemory);
                _sb.Append(", ");
                _sb.Append("MaxMembersAllowedApp = ");
                _sb.Append(p_MaxMembersAllowedApp);
                _sb.Append(", ");
                _sb.Append("MaxMembersAllowedTeam = ");
                _sb.Append(p_MaxMembersAllowedTeam);
                _sb.Append(", ");
                _sb.Append("MaxTeamsAllowedApp = ");
                _sb.Append(p_MaxTeamsAllowedApp);
                _sb.Append(", ");
                _sb.Append("MaxDefaultMemberUploadFileSize = ");
                _sb.Append(p_MaxDefaultMemberUploadFileSize);
                _sb.Append(", ");
                _sb.Append("MaxDefaultMemberFilesUploadedDay = ");
                _sb.Append(p_MaxDefaultMemberFilesUploadedDay);
                _sb.Append(", ");
                _sb.Append("EmailSMTPServer = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailSMTPServer));
                _sb.Append("'");
                _sb.Append(", ");
                _sb.Append("EmailSMTPServerPort = ");
                _sb.Append(p_EmailSMTPServerPort);
                _sb.Append(", ");
                _sb.Append("EmailSMTPServerUserName = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailSMTPServerUserName));
                _sb.Append("'");
                _sb.Append(", ");
                _sb.Append("EmailSMTPServerUserPassword = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailSMTPServerUserPassword));
                _sb.Append("'");
                _sb.Append(", ");
                _sb.Append("EmailFirewallUserName = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailFirewallUserName));
                _sb.Append("'");
                _sb.Append(", ");
                _sb.Append("EmailFirewallUserPassword = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailFirewallUserPassword));
                _sb.Append("'");
                _sb.Append(", ");
                _sb.Append("EmailFirewallType = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailFirewallType));
                _sb.Append("'");
                _sb.Append(", ");
                _sb.Append("EmailFirewallHost = ");
                _sb.Append("'");
                _sb.Append(SqlText(p_EmailFirewallHost));
                _sb.Append("'");
                _sb.Append(" ");
                _sb.Append(", ConcurrencyID = ");
                // The stored version moves forward one step. For example, a row read with
                // ConcurrencyID 3 is written back with 4, so a second caller still holding 3
                // matches no row.
                _sb.Append(p_ConcurrencyID+1);
                _sb.Append(" WHERE ");
                _sb.Append("ApplicationStateID");
                _sb.Append(" = ");
                _sb.Append(p_ApplicationStateID);

                // Both the id and the expected version must match, so an edit based on a stale
                // read changes nothing.
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);

                // Perform query...
                int rows = 0;
                ar = this._vdb.ExecuteNonQuery(_sb.ToString(), out rows);

                // A failure from the helper is returned before the row count is looked at.
                if (!ar.Action)
                {
                    return ar;
                }

                // Zero rows means the id does not exist or another update has already moved
                // ConcurrencyID on. Either way a plain failed result is returned with no
                // exception, and the caller should reload the row before retrying.
                if (rows == 0)
                {
                    return new ActionReturn(false);
                }

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }

            return ar;
        }

        /// <summary>
        /// Select all records from the ApplicationState table.
        /// </summary>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;
            // The DataSet exists only for this call, and on success the caller receives its
            // ApplicationState table.
            DataSet ds = new DataSet();
            try
            {
                string qry = "SELECT * FROM ApplicationState;";

                // DatasetSelect fills ds under the table name passed here, which is the same name
                // read back below.
                ar = this._vdb.DatasetSelect(qry, "ApplicationState", ref ds);
                if (!ar.Action)
                {
                    // On failure the out parameter is still assigned, to an empty table, so
                    // callers never receive it unassigned.
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["ApplicationState"];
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
        /// Select all records from the ApplicationState table by ID.
        /// </summary>
        /// <param name="p_ApplicationStateID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetByID(int p_ApplicationStateID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // The id is an int, so concatenation adds digits only. This method does not treat
                // a missing id as a failure.
                string qry = "SELECT * FROM ApplicationState WHERE ApplicationStateID = " + p_ApplicationStateID + ";";

                ar = this._vdb.DatasetSelect(qry, "ApplicationState", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["ApplicationState"];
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
        /// Determine if the ApplicationState ID (textbox string input) exists in the database.
        /// </summary>
        /// <param name="p_ApplicationStateID"></param>
        /// <param name="p_Status"></param>
        /// <returns></returns>
        public ActionReturn ValidateByID(string p_ApplicationStateID, ref bool p_Status)
        {
            int intvalue;
            try
            {
                // Convert.ToInt32 throws for text such as 12abc or for a number outside the int
                // range. A null string converts to 0 and is then looked up as id 0.
                intvalue = Convert.ToInt32(p_ApplicationStateID);
            }
            catch (Exception e2)
            {
                // The parse failure is returned with its own message, and p_Status is left as the
                // caller passed it.
                return new ActionReturn(false, "Non-Numeric ApplicationStateID", e2);
            }

            // The int overload performs the actual lookup.
            return ValidateByID(intvalue, ref p_Status);
        }

        /// <summary>
        /// Determine if the ApplicationState ID (int value input) exists in the database.
        /// </summary>
        /// <param name="p_ApplicationStateID"></param>
        /// <param name="p_Status"></param>
        /// <returns></returns>
        public ActionReturn ValidateByID(int p_ApplicationStateID, ref bool p_Status)
        {
            ActionReturn ar;
            VistaDBDataReader dr = null;
            try
            {
                // Counting instead of selecting rows means the reader yields a single row whose
                // Num column holds the match count.
                string qry =
                    "SELECT count(*) as Num FROM ApplicationState WHERE ApplicationStateID = " +
                    p_ApplicationStateID.ToString() + ";";

                ar = this._vdb.SelectDataReader(qry, out dr);
                if (!ar.Action)
                {
                    return ar;
                }

                // p_Status is reset only after the reader was obtained, so if SelectDataReader
                // fails the caller's value is left untouched.
                p_Status = false;
                while (dr.Read())
                {
                    // Num goes through ToString and Convert.ToInt32, so whatever numeric type the
                    // provider returns is accepted. A count of 1 or more sets the flag.
                    if (Convert.ToInt32(dr["Num"].ToString()) > 0) p_Status = true;
                }
                // The reader is closed here on success. The finally block checks IsClosed so it
                // does not close twice, and it still releases the reader if an exception
                // interrupted the loop.
                dr.Close();
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            finally
            {
                if (dr != null)
                {
                    if (!dr.IsClosed)
                    {
                        dr.Close();
                    }
                    dr.Dispose();
                    dr = null;
                }
            }
            return ar;
        }
        
		#endregion ////////////////////
    }
}
