/*
 * Reads and records a user's acceptance rows in the Usa table. Get queries through a data adapter
 * on DbConn.MasterDbConnectionString, while Set inserts through a connection taken from _vdb. Both
 * catch exceptions: Get logs the error and returns null, and Set returns false.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Records that a user accepted the Use of Services Agreement (table Usa of the master database).
    /// </summary>
    public class UsaDAM : baseDAM
    {
        private Boolean disposed = false;

        public UsaDAM()
        {
            initDAM();
        }
        ~UsaDAM()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            if (!this.disposed && disposing && _vdb != null)
            {
                _vdb.Dispose();
                _vdb = null;
            }
            disposed = true;
        }

        /// <summary>
        /// The acceptance rows of the user; null when the lookup fails.
        /// </summary>
        public DataTable Get(string p_UserGuid)
        {
            DataSet m_ds = new DataSet();
            try
            {
                // The adapter opens and closes its own connection during Fill.
                VistaDBDataAdapter m_da = new VistaDBDataAdapter("SELECT * FROM Usa WHERE UserGuid = @UserGuid;", DbConn.MasterDbConnectionString);
                m_da.SelectCommand.Parameters.AddWithValue("@UserGuid", p_UserGuid);
                m_da.Fill(m_ds, "Usa");
                m_da.Dispose();
                // An empty table means the user has no acceptance row; null comes only from an
                // exception.
                return m_ds.Tables["Usa"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in UsaDAM.Get. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
            }
            return null;
        }

        /// <summary>
        /// Records the acceptance with the address it came from.
        /// </summary>
        public bool Set(string p_UserGuid, string p_IP)
        {
            VistaDBConnection m_conn = null;
            VistaDBCommand m_cmd = new VistaDBCommand();
            bool m_ok = false;
            try
            {
                m_conn = _vdb.GetConnection();
                m_conn.Open();
                m_cmd.Connection = m_conn;
                m_cmd.CommandText = "INSERT INTO Usa (UserGuid, RequestingIP, CreateWhen) VALUES (@UserGuid, @IP, @CreateWhen);";
                m_cmd.Parameters.AddWithValue("@UserGuid", p_UserGuid);
                // A null address is stored as DBNull.
                m_cmd.Parameters.AddWithValue("@IP", (object)p_IP ?? DBNull.Value);
                m_cmd.Parameters.AddWithValue("@CreateWhen", DateTime.UtcNow);
                // True only when exactly one row is inserted; an exception leaves m_ok false.
                m_ok = m_cmd.ExecuteNonQuery() == 1;
            }
            catch (Exception ex)
            {
                new ActionReturn(false, ex);
            }
            // Runs after both success and exception, so the command and connection are always
            // released.
            m_cmd.Dispose();
            if (m_conn != null)
            {
                if (m_conn.State != ConnectionState.Closed) m_conn.Close();
                m_conn.Dispose();
            }
            return m_ok;
        }
    }
}
