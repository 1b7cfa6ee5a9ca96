/*
 * Writes a forum thread and its first post across the ForumThreads, ForumPosts and Forums tables
 * inside one database transaction. Each public method passes its statements to Run as a Work
 * delegate. Run opens a connection from _vdb, begins a transaction and hands the delegate a
 * command on that connection. It commits only when the delegate returns true and rolls back
 * otherwise. Exec and Identity reuse that one command and clear its parameters on each call.
 * Dispose releases _vdb once; the finalizer passes false and leaves _vdb alone.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Writes that span several tables in one transaction: a forum thread with its first post.
    /// </summary>
    public class TransactionDAM : baseDAM
    {
        /// <summary>
        /// Set by the first Dispose call, so later calls do nothing to _vdb.
        /// </summary>
        private Boolean disposed = false;

        public TransactionDAM()
        {
            initDAM();
        }
        ~TransactionDAM()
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
            // Only an explicit Dispose (disposing true) releases _vdb; the finalizer path skips
            // it.
            if (!this.disposed && disposing && _vdb != null)
            {
                _vdb.Dispose();
                _vdb = null;
            }
            disposed = true;
        }

        /// <summary>
        /// Creates the thread and its first post and counts both in the forum; all or nothing.
        /// </summary>
        public ActionReturn ForumThreadInsert(int p_TeamID, int p_ForumID, string p_ShortDesc, string p_FullDescHTML, string p_FullDescText,
            out int p_ThreadID, out int p_PostID)
        {
            // The delegate captures these, so identities read inside Run reach the out parameters
            // after Run returns.
            int m_ThreadID = 0, m_PostID = 0;
            // The name is read before the transaction, through a separate UserDetailsDAM; it is an
            // empty string when the user is not found.
            string m_UserName = GetUserName();
            // One timestamp, so the thread, post and forum rows all carry the same time.
            DateTime m_Now = DateTime.UtcNow;
            ActionReturn m_ret = Run(delegate(VistaDBCommand cmd)
            {
                // Exactly one row is expected; any other count returns false and Run rolls back. A
                // new thread starts with zero replies and views, LastPostID 0 until the post
                // exists, and ConcurrencyID 1.
                if (Exec(cmd, "INSERT INTO ForumThreads (TeamID, ForumID, SortIdx, ThreadDesc, CreateNm, ReplyTot, ViewTot, LastPostWhoNm, LastPostWhoGuid, LastPostWhen, LastPostID, DeleteFlag, CreateWho, CreateWhen, ConcurrencyID) " +
                    "VALUES (@TeamID, @ForumID, 0, @ThreadDesc, @UserNm, 0, 0, @UserNm, @UserGuid, @Now, 0, @DeleteFlag, @UserGuid, @Now, 1);",
                    "@TeamID", p_TeamID, "@ForumID", p_ForumID, "@ThreadDesc", p_ShortDesc, "@UserNm", m_UserName, "@UserGuid", _UserGuid, "@Now", m_Now, "@DeleteFlag", false) != 1)
                    return false;
                // ThreadID must be read before the post insert, which stores it.
                m_ThreadID = Identity(cmd, "ForumThreads");
                if (Exec(cmd, "INSERT INTO ForumPosts (TeamID, ForumID, ThreadID, SortIdx, DeleteFlag, MsgHTML, MsgText, CreateNm, CreateWho, CreateWhen, ConcurrencyID) " +
                    "VALUES (@TeamID, @ForumID, @ThreadID, 0, @DeleteFlag, @MsgHTML, @MsgText, @UserNm, @UserGuid, @Now, 1);",
                    "@TeamID", p_TeamID, "@ForumID", p_ForumID, "@ThreadID", m_ThreadID, "@DeleteFlag", false, "@MsgHTML", _ue.GetBytes(p_FullDescHTML ?? String.Empty),
                    "@MsgText", p_FullDescText, "@UserNm", m_UserName, "@UserGuid", _UserGuid, "@Now", m_Now) != 1)
                    return false;
                m_PostID = Identity(cmd, "ForumPosts");
                // Replaces the LastPostID of 0 written by the thread insert; its row count is not
                // checked, so this step alone never causes a rollback.
                Exec(cmd, "UPDATE ForumThreads SET LastPostID = @PostID WHERE ThreadID = @ThreadID;", "@PostID", m_PostID, "@ThreadID", m_ThreadID);
                // The forum is matched on both ForumID and TeamID; when the forum is not in that
                // team, no row matches and the whole insert is rolled back.
                if (Exec(cmd, "UPDATE Forums SET ThreadTot = ThreadTot + 1, LastThreadID = @ThreadID, LastPostID = @PostID, LastPostWhoNm = @UserNm, " +
                    "LastPostWhoGuid = @UserGuid, LastPostWhen = @Now, LastPostThreadDesc = @ThreadDesc WHERE ForumID = @ForumID AND TeamID = @TeamID;",
                    "@ThreadID", m_ThreadID, "@PostID", m_PostID, "@UserNm", m_UserName, "@UserGuid", _UserGuid, "@Now", m_Now, "@ThreadDesc", p_ShortDesc,
                    "@ForumID", p_ForumID, "@TeamID", p_TeamID) != 1)
                    return false;
                return true;
            });
            // On failure both out values are 0, even when identities were read before the
            // rollback.
            p_ThreadID = m_ret.Action ? m_ThreadID : 0;
            p_PostID = m_ret.Action ? m_PostID : 0;
            return m_ret;
        }

        /// <summary>
        /// Changes the thread's description and its first post; fails when either row was changed since it was read.
        /// </summary>
        public ActionReturn ForumThreadUpdate(int p_TeamID, int p_ForumID, int p_ThreadID, string p_ShortDesc, string p_FullDescHTML, string p_FullDescText,
            int p_ForumThreadsConcurrencyID, int p_ForumPostsConcurrencyID)
        {
            DateTime m_Now = DateTime.UtcNow;
            return Run(delegate(VistaDBCommand cmd)
            {
                // Optimistic concurrency: the row matches only while ConcurrencyID still equals
                // the value the caller read, and the update increments it. For example, a caller
                // that read 3 leaves 4, so a second update sent with 3 matches no row.
                if (Exec(cmd, "UPDATE ForumThreads SET ThreadDesc = @ThreadDesc, LastChangedWho = @UserGuid, LastChangedWhen = @Now, ConcurrencyID = ConcurrencyID + 1 " +
                    "WHERE ThreadID = @ThreadID AND ForumID = @ForumID AND TeamID = @TeamID AND ConcurrencyID = @ConcurrencyID;",
                    "@ThreadDesc", p_ShortDesc, "@UserGuid", _UserGuid, "@Now", m_Now, "@ThreadID", p_ThreadID, "@ForumID", p_ForumID, "@TeamID", p_TeamID,
                    "@ConcurrencyID", p_ForumThreadsConcurrencyID) != 1)
                    return false;
                // The first post is the smallest PostID in the thread; anything other than one
                // updated row returns false and also rolls back the thread change.
                return Exec(cmd, "UPDATE ForumPosts SET MsgHTML = @MsgHTML, MsgText = @MsgText, LastChangedWho = @UserGuid, LastChangedWhen = @Now, ConcurrencyID = ConcurrencyID + 1 " +
                    "WHERE PostID = (SELECT MIN(PostID) FROM ForumPosts WHERE ThreadID = @ThreadID) AND ConcurrencyID = @ConcurrencyID;",
                    "@MsgHTML", _ue.GetBytes(p_FullDescHTML ?? String.Empty), "@MsgText", p_FullDescText, "@UserGuid", _UserGuid, "@Now", m_Now,
                    "@ThreadID", p_ThreadID, "@ConcurrencyID", p_ForumPostsConcurrencyID) == 1;
            });
        }

        /// <summary>
        /// Returning true asks Run to commit; false asks it to roll back.
        /// </summary>
        private delegate bool Work(VistaDBCommand cmd);

        /// <summary>
        /// Runs the work in one transaction: commits when it returns true, rolls back otherwise.
        /// </summary>
        private ActionReturn Run(Work p_Work)
        {
            ActionReturn m_ret;
            VistaDBConnection m_conn = null;
            VistaDBTransaction m_tran = null;
            VistaDBCommand m_cmd = new VistaDBCommand();
            try
            {
                m_conn = _vdb.GetConnection();
                m_conn.Open();
                m_tran = m_conn.BeginTransaction();
                m_cmd.Connection = m_conn;
                // An exception thrown by the work goes to the catch, which rolls back.
                if (p_Work(m_cmd))
                {
                    m_tran.Commit();
                    m_ret = new ActionReturn(true);
                }
                else
                {
                    m_tran.Rollback();
                    m_ret = new ActionReturn(false, "Error in TransactionDAM: a row was not written or was changed by someone else.");
                }
            }
            catch (Exception ex)
            {
                // m_tran is still null when the failure came before BeginTransaction, so there is
                // nothing to roll back.
                if (m_tran != null) m_tran.Rollback();
                m_ret = new ActionReturn(false, ex);
            }
            // Cleanup follows the try/catch, so it runs on success, rollback and exception alike.
            m_cmd.Dispose();
            if (m_conn != null)
            {
                if (m_conn.State != ConnectionState.Closed) m_conn.Close();
                m_conn.Dispose();
            }
            return m_ret;
        }

        private static int Exec(VistaDBCommand p_cmd, string p_sql, params object[] p_NamesAndValues)
        {
            p_cmd.Parameters.Clear();
            p_cmd.CommandText = p_sql;
            for (int i = 0; i < p_NamesAndValues.Length; i += 2)
                p_cmd.Parameters.AddWithValue((string)p_NamesAndValues[i], p_NamesAndValues[i + 1] ?? DBNull.Value);
            return p_cmd.ExecuteNonQuery();
        }

        private static int Identity(VistaDBCommand p_cmd, string p_Table)
        {
            p_cmd.Parameters.Clear();
            p_cmd.CommandText = "SELECT @@Identity FROM " + p_Table;
            VistaDBDataReader m_dr = p_cmd.ExecuteReader(CommandBehavior.SingleResult);
            // The result of Read is not checked; the value comes from the first column of the
            // first row.
            m_dr.Read();
            int m_id = m_dr.GetInt32(0);
            m_dr.Close();
            return m_id;
        }

        private string GetUserName()
        {
            DataTable m_dt;
            UserDetailsDAM m_dam = new UserDetailsDAM();
            m_dam.GetByGuid(_UserGuid, out m_dt);
            m_dam.Dispose();
            // Gives "First Last" joined by a space, or an empty string when the lookup gives no
            // table or no rows.
            return m_dt != null && m_dt.Rows.Count > 0 ? Db.getString(m_dt, 0, "FirstNm") + " " + Db.getString(m_dt, 0, "LastNm") : String.Empty;
        }
    }
}
