/*
 * Checks a forgotten-password request: VerifyForgotRequest returns true, with the user's guid, ID,
 * first and last name, only when an active user matches the given email address, password hint and
 * hint answer. The SQL text is built in the instance's StringBuilder, while each call opens and
 * closes its own connection and command, so no connection stays open between calls. Dispose
 * releases _cmd and drops the builder, after which VerifyForgotRequest throws at ClearSb, logs the
 * error and returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VistaDB;
using VistaDB.Provider;
using System.Data;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class ForgotPwdDAM
    {
        //internal variables
        private Boolean disposed = false;
        private VistaDBCommand _cmd = new VistaDBCommand();
        private StringBuilder _sb = new StringBuilder();

        //default constructor
        public ForgotPwdDAM()
        {
            VistaDBConnection conn = new VistaDBConnection(DbConn.MasterDbConnectionString);
            _cmd.Connection = conn;
            _cmd.CommandType = CommandType.Text;
            conn.Dispose();
            conn = null;
        }
        //destructor
        ~ForgotPwdDAM()
        {
            Dispose(false);
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Does its work once, guarded by the disposed flag. Only the explicit path (disposing
        /// true) touches _cmd and _sb, because from the finalizer those managed objects may already
        /// be finalized; the finalizer path just sets the flag.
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
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }
        private void ClearSb()
        {
            // Empties the shared builder so each query starts from blank text; the length check
            // skips the call when it is already empty.
            if (_sb.Length > 0) { _sb.Remove(0, _sb.Length); }
        }
        
        /// <summary>
        /// Returns false when no row matches, with the out values left at their defaults (empty
        /// strings and 0). Any exception is logged through EventLogging and also yields false, so a
        /// caller cannot tell a failed query from a non-matching request.
        /// </summary>
        public Boolean VerifyForgotRequest(string p_EmailAddress, string p_PasswordHintQuestion, 
            string p_PasswordHintAnswer, out string p_UserGuid, out int p_UserID, 
            out string p_FirstNm, out string p_LastNm)
        {
            VistaDBDataReader r = null;
            VistaDBConnection c = new VistaDBConnection(DbConn.MasterDbConnectionString);
            VistaDBCommand m_cmd = new VistaDBCommand();
            Boolean m_ReturnStatus = false;

            // Out values are set before the try so every return path, the catch included, hands
            // back defined defaults.
            p_UserGuid = String.Empty;
            p_UserID = 0;
            p_FirstNm = string.Empty; p_LastNm = string.Empty;

            try
            {
                ClearSb();
                _sb.Append("SELECT Users.UserGuid, Users.UserID, UserDetails.FirstNm, UserDetails.LastNm  FROM Users ");
                _sb.Append("INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid ");
                _sb.Append("WHERE UserDetails.EmailAddress = @EmailAddress");
                _sb.Append(" AND Users.ActiveFlag = True AND ");
                _sb.Append("Users.PasswordHint = @PasswordHint");
                _sb.Append(" AND Users.PasswordHintAnswer = @PasswordHintAnswer");
                _sb.Append(";");

                c.Open();
                m_cmd.Connection = c;
                m_cmd.CommandType = CommandType.Text;
                m_cmd.CommandText = _sb.ToString();
                // Values are bound as parameters instead of being placed in the SQL text; a null
                // argument is sent as DBNull.
                m_cmd.Parameters.AddWithValue("@EmailAddress", (object)p_EmailAddress ?? DBNull.Value);
                m_cmd.Parameters.AddWithValue("@PasswordHint", (object)p_PasswordHintQuestion ?? DBNull.Value);
                m_cmd.Parameters.AddWithValue("@PasswordHintAnswer", (object)p_PasswordHintAnswer ?? DBNull.Value);
                m_cmd.Prepare();
                r = m_cmd.ExecuteReader();

                // Only the first row is read, so if several users match the email, hint and
                // answer, the first one the reader returns wins.
                if (r.HasRows)
                {
                    r.Read();
                    Guid userGuage = r.GetGuid(0);
                    p_UserGuid = userGuage.ToString();
                    p_UserID = r.GetInt32(1);
                    p_FirstNm = r.GetString(2);
                    p_LastNm = r.GetString(3);
                    m_ReturnStatus = true;
                }
                if (!r.IsClosed) { r.Close(); }
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in ForgotPwdDAM.VerifyForgotRequest. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
            }
            finally
            {
                // Runs whether or not the query threw: the reader first, then the command's
                // connection (the same object as c), then c itself, each close guarded by a state
                // check so an already closed object is not closed again.
                if (r != null)
                {
                    if (!r.IsClosed) { r.Close(); }
                    r.Dispose();
                    r = null;
                }
                if (m_cmd != null)
                {
                    if (m_cmd.Connection != null)
                    {
                        if (m_cmd.Connection.State == ConnectionState.Open) { m_cmd.Connection.Close(); }
                    }
                    m_cmd.Dispose();
                    m_cmd = null;
                }
                if (c != null)
                {
                    if (c.State != ConnectionState.Closed) { c.Close(); }
                    c.Dispose();
                    c = null;
                }
            }
            return m_ReturnStatus;
        }
    }
}
