/*
 * Records and lists user logins. Add writes one row stamped with the current UTC time through a
 * connection it opens and closes itself from _vdb. Get fills a table of member names and login
 * times for a team straight from the master connection string. Both report through ActionReturn
 * instead of throwing, and once Dispose has run, Add comes back as false.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Login history (table LoginTimes of the master database); times are stored in UTC.
    /// </summary>
    public class LoginTimesDAM : baseDAM
    {
        private Boolean disposed = false;

        public LoginTimesDAM()
        {
            initDAM();
        }
        ~LoginTimesDAM()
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
            // Only an explicit Dispose releases _vdb; from the finalizer the flag is just set, and
            // repeated calls do nothing.
            if (!this.disposed && disposing && _vdb != null)
            {
                _vdb.Dispose();
                _vdb = null;
            }
            disposed = true;
        }

        public ActionReturn Add(int p_UserID)
        {
            ActionReturn m_ret;
            VistaDBConnection m_conn = null;
            VistaDBCommand m_cmd = new VistaDBCommand();
            try
            {
                m_conn = _vdb.GetConnection();
                m_conn.Open();
                m_cmd.Connection = m_conn;
                m_cmd.CommandText = "INSERT INTO LoginTimes (UserID, CreateWhen) VALUES (@UserID, @CreateWhen);";
                m_cmd.Parameters.AddWithValue("@UserID", p_UserID);
                m_cmd.Parameters.AddWithValue("@CreateWhen", DateTime.UtcNow);
                // Success means exactly one row was inserted; any other count returns false
                // without an exception.
                m_ret = new ActionReturn(m_cmd.ExecuteNonQuery() == 1);
            }
            catch (Exception ex)
            {
                m_ret = new ActionReturn(false, ex);
            }
            // Cleanup sits after the try because the catch swallows every exception, so it runs on
            // both paths; the connection is closed only if it was opened.
            m_cmd.Dispose();
            if (m_conn != null)
            {
                if (m_conn.State != ConnectionState.Closed) m_conn.Close();
                m_conn.Dispose();
            }
            return m_ret;
        }

        /// <summary>
        /// The logins of the team's members, newest first: columns Name and CreateWhen (UTC).
        /// </summary>
        public ActionReturn Get(int p_TeamID, out DataTable p_dt)
        {
            DataSet m_ds = new DataSet();
            try
            {
                // Name joins FirstNm and LastNm with one space. Filtering on TeamsXUsers.TeamID
                // keeps only logins of users who belong to the team.
                VistaDBDataAdapter m_da = new VistaDBDataAdapter(
                    "SELECT UserDetails.FirstNm + ' ' + UserDetails.LastNm AS Name, LoginTimes.CreateWhen FROM LoginTimes " +
                    "INNER JOIN TeamsXUsers ON LoginTimes.UserID = TeamsXUsers.UserID " +
                    "INNER JOIN Users ON LoginTimes.UserID = Users.UserID " +
                    "INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid " +
                    "WHERE TeamsXUsers.TeamID = @TeamID ORDER BY LoginTimes.CreateWhen DESC;", DbConn.MasterDbConnectionString);
                m_da.SelectCommand.Parameters.AddWithValue("@TeamID", p_TeamID);
                m_da.Fill(m_ds, "LoginTimes");
                m_da.Dispose();
                p_dt = m_ds.Tables["LoginTimes"];
                return new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // On failure the caller still gets an empty table, never null.
                p_dt = new DataTable();
                return new ActionReturn(false, ex);
            }
        }
    }
}
