/*
 * Reads and writes rows of the Forums table through VistaDB, and for marking, restoring and
 * purging a forum it also changes that forum's rows in ForumThreads and ForumPosts. Every method
 * builds a SQL string, mostly in the inherited builder _sb, and runs it either through the
 * inherited _vdb helper or through its own VistaDB connection and command. Each method reports its
 * outcome as an ActionReturn instead of throwing, and selects hand their rows back through an out
 * DataTable. Deletion works in stages: MarkWholeForumDelete sets DeleteFlag on a forum and its
 * threads and posts, RecoverMarkedForumFromDelete clears it again, and DeleteAll removes only rows
 * that are already flagged. Update and Update2 use the ConcurrencyID column, which Insert starts
 * at 1, to reject edits based on a stale read.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA {
    /// <summary>
    /// Forum data-access methods; _vdb, _sb, _UserGuid, _ue, ClearSb and initDAM come from baseDAM.
    /// _sb is a single field per instance and nearly every method rebuilds its SQL in it, so calls
    /// on one instance must not overlap.
    /// </summary>
    public class ForumsDAM : baseDAM {
        /// <summary>
        /// Set once Dispose(bool) has run, so a second Dispose, or the finalizer after an explicit
        /// Dispose, does no further work.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Fetches the forums of one team whose name equals p_ForumNm and whose DeleteFlag matches.
        /// On any failure p_dt is a new empty table rather than null, so callers must test
        /// ar.Action, not the row count, to tell a failure from no match.
        /// </summary>
        public ActionReturn GetByName(int p_TeamID, string p_ForumNm, bool p_DeleteFlag, out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                string sqlcmd;
                // A bool concatenated into a string gives True or False, so team 4 with flag false
                // yields ... AND TeamID = 4 AND DeleteFlag = False; which is the same literal form
                // that the delete methods write by hand.
                sqlcmd = "SELECT * FROM Forums WHERE ForumNm = " + SqlPrep.Str(p_ForumNm) + " AND TeamID = " + p_TeamID + " AND DeleteFlag = " + p_DeleteFlag + ";";
                ar = _vdb.DatasetSelect(sqlcmd, "Forums", ref ds);
                // A failed select returns the helper's own ActionReturn unchanged, keeping its
                // error details.
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                // The name read back must equal the one passed to DatasetSelect;
                // DataTableCollection returns null for an unknown name, so p_dt would be null if
                // the two drifted apart.
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                // Any exception, including the one raised once Dispose has set _vdb to null,
                // becomes a failed ActionReturn that carries it; the out parameter still has to be
                // assigned on this path.
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Lists the forums that a user has a ForumsXUsers row for within one team, sorted by
        /// ForumNm. The join returns the columns of both tables. The team is matched on
        /// ForumsXUsers.TeamID while the flag is tested on Forums, so a link row whose forum has
        /// the other flag value is dropped.
        /// </summary>
        public ActionReturn GetSubscribedByTeamID(int p_TeamID, int p_UserID, bool p_DeleteFlag, out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                // The call starts from ClearSb because _sb is shared by every method of the
                // instance; each builder-based method below does the same before appending.
                ClearSb();
                _sb.Append("SELECT * FROM ");
                _sb.Append("ForumsXUsers INNER JOIN Forums ON ForumsXUsers.ForumID = Forums.ForumID ");
                _sb.Append("WHERE ForumsXUsers.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("ForumsXUsers.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND ");
                _sb.Append("Forums.DeleteFlag = ");
                // Appending a bool writes True or False; with team 3, user 12 and flag false, the
                // clause ends ForumsXUsers.TeamID = 3 AND ForumsXUsers.UserID = 12 AND
                // Forums.DeleteFlag = False ORDER BY Forums.ForumNm;
                _sb.Append(p_DeleteFlag);
                _sb.Append(" ORDER BY Forums.ForumNm");
                _sb.Append(";");
                // The table is named Forums even though it holds joined columns, and the lookup
                // below depends on that same name.
                ar = _vdb.DatasetSelect(_sb.ToString(), "Forums", ref ds);
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Returns the team's forums with the given DeleteFlag for which the user has no
        /// ForumsXUsers row in that team, sorted by name. A forum that has such a link row is left
        /// out here, while GetSubscribedByTeamID returns it.
        /// </summary>
        public ActionReturn GetAvailableByTeamID(int p_TeamID, int p_UserID, bool p_DeleteFlag, out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                ClearSb();
                _sb.Append("SELECT * FROM Forums ");
                _sb.Append("WHERE Forums.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("Forums.DeleteFlag = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(" AND ");
                // The subquery collects the user's linked ForumIDs within the team, so p_TeamID is
                // appended twice: once for the forum and once for the link rows. Example: team 3
                // and user 12 give NOT IN (SELECT ForumsXUsers.ForumID FROM ForumsXUsers WHERE
                // ForumsXUsers.UserID = 12 AND ForumsXUsers.TeamID = 3).
                _sb.Append("Forums.ForumID NOT IN (SELECT ForumsXUsers.ForumID FROM ForumsXUsers WHERE ForumsXUsers.UserID = ");
                _sb.Append(p_UserID);
                _sb.Append(" AND ");
                _sb.Append("ForumsXUsers.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(")");
                _sb.Append(" ORDER BY Forums.ForumNm");
                _sb.Append(";");
                ar = _vdb.DatasetSelect(_sb.ToString(), "Forums", ref ds);
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Returns all forums of one team with the given DeleteFlag, sorted by ForumNm. Passing
        /// true lists the flagged forums, which are the rows DeleteAll and
        /// RecoverMarkedForumFromDelete act on.
        /// </summary>
        public ActionReturn GetByTeamID(int p_TeamID, bool p_DeleteFlag, out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                ClearSb();
                _sb.Append("SELECT * FROM Forums ");
                _sb.Append("WHERE Forums.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("Forums.DeleteFlag = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(" ORDER BY Forums.ForumNm");
                _sb.Append(";");
                ar = _vdb.DatasetSelect(_sb.ToString(), "Forums", ref ds);
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Looks up one forum by ForumID but returns no row unless TeamID and DeleteFlag also
        /// match, unlike GetByID. An empty p_dt with ar.Action true therefore means the forum is
        /// absent, belongs to another team, or has the other flag value.
        /// </summary>
        public ActionReturn GetByForumID(int p_ForumID, int p_TeamID, bool p_DeleteFlag, out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                ClearSb();
                _sb.Append("SELECT * FROM Forums ");
                _sb.Append("WHERE Forums.ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("Forums.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("Forums.DeleteFlag = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(";");
                ar = _vdb.DatasetSelect(_sb.ToString(), "Forums", ref ds);
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Changes only the name and description, stamps LastChangedWho with _UserGuid and
        /// LastChangedWhen with the current UTC time, and advances ConcurrencyID. The write is
        /// guarded by ForumID, TeamID, DeleteFlag and the caller's ConcurrencyID.
        /// </summary>
        public ActionReturn Update2(int p_ForumID, int p_TeamID, bool p_DeleteFlag, string p_ForumNm, string p_ForumDesc, int p_ConcurrencyID) {
            ActionReturn ar;
            try {
                ClearSb();
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("ForumNm = ");
                _sb.Append(SqlPrep.Str(p_ForumNm));
                _sb.Append(", ");
                _sb.Append("ForumDesc = ");
                _sb.Append(SqlPrep.Str(p_ForumDesc));
                _sb.Append(", ");
                _sb.Append("LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                // Optimistic concurrency: the row is written with the caller's value plus one, but
                // only where it still holds the caller's value. Example: a caller that read 7
                // sends SET ConcurrencyID = 8 ... WHERE ... AND ConcurrencyID = 7; if another
                // writer already moved the row to 8, nothing matches.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("ForumID");
                _sb.Append(" = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID");
                _sb.Append(" = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag");
                _sb.Append(" = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);
                int ir = 0;
                // ir receives the affected-row count, which is tested below.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out ir);
                if (!ar.Action) {
                    return ar;
                }
                // Zero rows means either a stale ConcurrencyID or a ForumID, TeamID or DeleteFlag
                // that does not match. All of these give the same failure text, so the caller has
                // to reread the row to learn which one happened.
                if (ir < 1) {
                    return new ActionReturn(false, "Error in Update2");
                }
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Flags a forum, and every thread and post carrying its ForumID, as deleted, recording
        /// _UserGuid and the UTC time on one connection with a transaction. No TeamID or DeleteFlag
        /// filter is applied, so marking an already marked forum succeeds again and overwrites
        /// MarkedForDeleteWho and MarkedForDeleteWhen.
        /// </summary>
        public ActionReturn MarkWholeForumDelete(int p_ForumID) {
            ActionReturn ar = null;
            VistaDBTransaction trans = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmnd = null;
            try {
                cmnd = new VistaDBCommand();
                ClearSb();
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("DeleteFlag = True, ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                // DateTime.UtcNow is read separately for each of the three statements, so the
                // times recorded on the forum, its threads and its posts can differ slightly.
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(";");
                // Each statement is copied out of _sb before ClearSb reuses the builder for the
                // next one.
                string forumStr = _sb.ToString();
                ClearSb();
                _sb.Append("UPDATE ForumThreads SET ");
                _sb.Append("DeleteFlag = True, ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(";");
                string threadStr = _sb.ToString();
                ClearSb();
                _sb.Append("UPDATE ForumPosts SET ");
                _sb.Append("DeleteFlag = True, ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(";");
                string postStr = _sb.ToString();
                // Unlike the single-statement methods, this method opens its own connection from
                // _vdb, so the three statements run on one connection between BeginTransaction and
                // Commit or Rollback.
                conn = _vdb.GetConnection();
                conn.Open();
                trans = conn.BeginTransaction();
                cmnd.Connection = conn;
                cmnd.CommandText = forumStr;
                cmnd.Prepare();
                int num = 0;
                num = cmnd.ExecuteNonQuery();
                // Only the forum statement's row count decides success. Zero rows, meaning no
                // forum has this ForumID, rolls back and fails. Zero thread or post rows is
                // accepted, since a forum may have no threads or posts.
                if (num >= 1) {
                    cmnd.CommandText = threadStr;
                    cmnd.Prepare();
                    num = 0;
                    num = cmnd.ExecuteNonQuery();
                    cmnd.CommandText = postStr;
                    cmnd.Prepare();
                    num = 0;
                    num = cmnd.ExecuteNonQuery();
                    // Commit is reached only after both dependent statements ran without throwing;
                    // an exception from either of them goes to the catch, which rolls back.
                    trans.Commit();
                    ar = new ActionReturn(true);
                }
                else {
                    trans.Rollback();
                    ar = new ActionReturn(false, "Error in MarkWholeForumDelete");
                }
            }
            catch (Exception ue) {
                // trans is still null when the failure came before BeginTransaction, for example
                // while opening the connection, so there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();
                ar = new ActionReturn(false, ue);
            }
            finally {
                // The cleanup runs on every path. The command's connection, which is conn, is
                // closed if it is open; then the command, transaction and connection are disposed.
                // The State checks keep conn from being closed twice.
                if (cmnd != null) {
                    if (cmnd.Connection != null) {
                        if (cmnd.Connection.State == ConnectionState.Open) {
                            cmnd.Connection.Close();
                        }
                    }
                    cmnd.Dispose();
                    cmnd = null;
                }
                if (trans != null) {
                    trans.Dispose();
                    trans = null;
                }
                if (conn != null) {
                    if (conn.State != ConnectionState.Closed) {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }
        /// <summary>
        /// Permanently removes a forum with its threads and posts, but only rows of this team whose
        /// DeleteFlag is already True, so a forum must first pass through MarkWholeForumDelete.
        /// Threads or posts of the forum that are not flagged stay in place.
        /// </summary>
        public ActionReturn DeleteAll(int p_TeamID, int p_ForumID) {
            ActionReturn ar = null;
            VistaDBTransaction trans = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmnd = null;
            try {
                cmnd = new VistaDBCommand();
                ClearSb();
                _sb.Append("DELETE FROM Forums WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                // The same ForumID, TeamID and DeleteFlag filter is repeated for ForumThreads and
                // ForumPosts, so those tables need TeamID columns for the statements to run.
                // Example: ForumID 9 and TeamID 2 give DELETE FROM Forums WHERE ForumID = 9 AND
                // TeamID = 2 AND DeleteFlag = True.
                _sb.Append("DeleteFlag = True");
                string forumStr = _sb.ToString();
                ClearSb();
                _sb.Append("DELETE FROM ForumThreads WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True");
                string threadStr = _sb.ToString();
                ClearSb();
                _sb.Append("DELETE FROM ForumPosts WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True");
                string postStr = _sb.ToString();
                conn = _vdb.GetConnection();
                conn.Open();
                trans = conn.BeginTransaction();
                cmnd.Connection = conn;
                cmnd.CommandText = forumStr;
                cmnd.Prepare();
                int num = 0;
                num = cmnd.ExecuteNonQuery();
                // If the forum row is not flagged, belongs to another team or does not exist, the
                // forum delete touches zero rows and the transaction rolls back before the thread
                // and post statements run.
                if (num >= 1) {
                    cmnd.CommandText = threadStr;
                    cmnd.Prepare();
                    num = 0;
                    num = cmnd.ExecuteNonQuery();
                    cmnd.CommandText = postStr;
                    cmnd.Prepare();
                    num = 0;
                    num = cmnd.ExecuteNonQuery();
                    // Zero deleted threads or posts still commits; only the forum row count is
                    // checked.
                    trans.Commit();
                    ar = new ActionReturn(true);
                }
                else {
                    trans.Rollback();
                    ar = new ActionReturn(false, "Error in DeleteAll");
                }
            }
            catch (Exception ue) {
                // trans is null when the connection failed to open or the transaction failed to
                // begin.
                if (trans != null)
                    trans.Rollback();
                ar = new ActionReturn(false, ue);
            }
            finally {
                // Same cleanup as in MarkWholeForumDelete: close if open, then dispose the
                // command, transaction and connection on every path.
                if (cmnd != null) {
                    if (cmnd.Connection != null) {
                        if (cmnd.Connection.State == ConnectionState.Open) {
                            cmnd.Connection.Close();
                        }
                    }
                    cmnd.Dispose();
                    cmnd = null;
                }
                if (trans != null) {
                    trans.Dispose();
                    trans = null;
                }
                if (conn != null) {
                    if (conn.State != ConnectionState.Closed) {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }
        /// <summary>
        /// Undoes the mark stage: it sets DeleteFlag back to False and clears MarkedForDeleteWho
        /// and MarkedForDeleteWhen on the forum and its threads and posts, touching only rows of
        /// this team that are currently flagged.
        /// </summary>
        public ActionReturn RecoverMarkedForumFromDelete(int p_TeamID, int p_ForumID) {
            ActionReturn ar = null;
            VistaDBTransaction trans = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmnd = null;
            try {
                cmnd = new VistaDBCommand();
                ClearSb();
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("DeleteFlag = False, ");
                _sb.Append("MarkedForDeleteWho = Null, ");
                _sb.Append("MarkedForDeleteWhen = Null ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                // The forum row must still be flagged, so recovering a forum that is not marked
                // matches zero rows and fails through the rollback below.
                _sb.Append("DeleteFlag = True");
                _sb.Append(";");
                string forumStr = _sb.ToString();
                ClearSb();
                _sb.Append("UPDATE ForumThreads SET ");
                _sb.Append("DeleteFlag = False, ");
                _sb.Append("MarkedForDeleteWho = Null, ");
                _sb.Append("MarkedForDeleteWhen = Null ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True");
                _sb.Append(";");
                string threadStr = _sb.ToString();
                ClearSb();
                _sb.Append("UPDATE ForumPosts SET ");
                _sb.Append("DeleteFlag = False, ");
                _sb.Append("MarkedForDeleteWho = Null, ");
                _sb.Append("MarkedForDeleteWhen = Null ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                // Every flagged thread and post of the forum is restored, including any flagged
                // before the forum itself was marked, since the filter does not look at
                // MarkedForDeleteWhen.
                _sb.Append("DeleteFlag = True");
                _sb.Append(";");
                string postStr = _sb.ToString();
                conn = _vdb.GetConnection();
                conn.Open();
                trans = conn.BeginTransaction();
                cmnd.Connection = conn;
                cmnd.CommandText = forumStr;
                cmnd.Prepare();
                int num = 0;
                num = cmnd.ExecuteNonQuery();
                // As in the other two transactional methods, only the forum statement's count is
                // tested; restoring zero threads or posts still commits.
                if (num >= 1) {
                    cmnd.CommandText = threadStr;
                    cmnd.Prepare();
                    num = 0;
                    num = cmnd.ExecuteNonQuery();
                    cmnd.CommandText = postStr;
                    cmnd.Prepare();
                    num = 0;
                    num = cmnd.ExecuteNonQuery();
                    trans.Commit();
                    ar = new ActionReturn(true);
                }
                else {
                    trans.Rollback();
                    ar = new ActionReturn(false, "Error in RecoverMarkedForumFromDelete");
                }
            }
            catch (Exception ue) {
                // Rolls back only when a transaction was actually begun.
                if (trans != null)
                    trans.Rollback();
                ar = new ActionReturn(false, ue);
            }
            finally {
                if (cmnd != null) {
                    if (cmnd.Connection != null) {
                        if (cmnd.Connection.State == ConnectionState.Open) {
                            cmnd.Connection.Close();
                        }
                    }
                    cmnd.Dispose();
                    cmnd = null;
                }
                if (trans != null) {
                    trans.Dispose();
                    trans = null;
                }
                if (conn != null) {
                    if (conn.State != ConnectionState.Closed) {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }
        /// <summary>
        /// Deletes every Forums row of the team, whatever its DeleteFlag, in one statement without
        /// a transaction; ForumThreads, ForumPosts and ForumsXUsers rows are not touched here. The
        /// helper's ActionReturn is returned as is and ir is ignored, so a team with no forums
        /// still succeeds.
        /// </summary>
        public ActionReturn DeleteByTeamID(int p_TeamID) {
            ActionReturn ar;
            try {
                ClearSb();
                _sb.Append("DELETE FROM Forums WHERE TeamID = ");
                _sb.Append(p_TeamID);
                int ir;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out ir);
            }
            catch (Exception ue) {
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// disposed starts false so that the first Dispose releases resources; the inherited
        /// initDAM runs before any query method can be called.
        /// </summary>
        public ForumsDAM() {
            this.disposed = false;
            this.initDAM();
        }
        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// Dispose(false) then releases nothing and only sets disposed.
        /// </summary>
        ~ForumsDAM() {
            Dispose(false);
        }
        /// <summary>
        /// Declared new, so it hides the baseDAM member: it runs only when called through a
        /// ForumsDAM-typed reference, while a call through a baseDAM reference reaches the base
        /// member instead.
        /// </summary>
        public new void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// With disposing true, the first call disposes _vdb and clears _UserGuid, _ue and _sb; any
        /// later call, and any call from the finalizer, only sets disposed. Afterwards _vdb is
        /// null, so data calls end in their catch blocks and return a failed ActionReturn.
        /// </summary>
        void Dispose(bool disposing) {
            try {
                if (!this.disposed) {
                    if (disposing) {
                        if (_vdb != null) {
                            _vdb.Dispose();
                            _vdb = null;
                        }
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                disposed = true;
            }
            finally {
            }
        }
        /// <summary>
        /// Removes one Forums row by ForumID alone, with no team or flag filter and without
        /// touching its threads or posts. The row count is ignored, so deleting a ForumID that does
        /// not exist still reports success.
        /// </summary>
        public ActionReturn Delete(int p_ForumID) {
            ActionReturn ar;
            try {
                ClearSb();
                _sb.Append("DELETE FROM Forums WHERE ForumID = ");
                _sb.Append(p_ForumID);
                int ir;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out ir);
                if (!ar.Action) {
                    return ar;
                }
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Adds one forum row from the supplied values, plus CreateWho from _UserGuid, CreateWhen
        /// from the current UTC time and ConcurrencyID 1. It runs on its own connection without a
        /// transaction, and no ForumID is supplied or returned.
        /// </summary>
        public ActionReturn Insert(int p_TeamID,
                                   string p_ForumNm,
                                   string p_ForumDesc,
                                   int p_ThreadTot,
                                   int p_PostTot,
                                   string p_LastPostWhoNm,
                                   string p_LastPostWhoGuid,
                                   DateTime p_LastPostWhen,
                                   string p_LastPostThreadDesc,
                                   int p_LastThreadID,
                                   int p_LastPostID,
                                   bool p_DeleteFlag,
                                   string p_MarkedForDeleteWho,
                                   DateTime p_MarkedForDeleteWhen)
        {
            ActionReturn ar = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmnd = null;
            try {
                string cmd = string.Empty;
                cmnd = new VistaDBCommand();
                ClearSb();
                // The seventeen column names here and the seventeen values appended below are
                // paired by position, so a column that is added or moved must be changed in both
                // lists.
                _sb.Append("INSERT INTO Forums (");
                _sb.Append("TeamID, ");
                _sb.Append("ForumNm, ");
                _sb.Append("ForumDesc, ");
                _sb.Append("ThreadTot, ");
                _sb.Append("PostTot, ");
                _sb.Append("LastPostWhoNm, ");
                _sb.Append("LastPostWhoGuid, ");
                _sb.Append("LastPostWhen, ");
                _sb.Append("LastPostThreadDesc, ");
                _sb.Append("LastThreadID, ");
                _sb.Append("LastPostID, ");
                _sb.Append("DeleteFlag, ");
                _sb.Append("MarkedForDeleteWho, ");
                _sb.Append("MarkedForDeleteWhen, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_ForumNm));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_ForumDesc));
                _sb.Append(", ");
                _sb.Append(p_ThreadTot);
                _sb.Append(", ");
                _sb.Append(p_PostTot);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_LastPostWhoNm));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_LastPostWhoGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(p_LastPostWhen));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_LastPostThreadDesc));
                _sb.Append(", ");
                _sb.Append(p_LastThreadID);
                _sb.Append(", ");
                _sb.Append(p_LastPostID);
                _sb.Append(", ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_MarkedForDeleteWho));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(p_MarkedForDeleteWhen));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(DateTime.UtcNow.ToString()));
                // ConcurrencyID starts at 1, which is the value the first Update or Update2 call
                // must pass as p_ConcurrencyID; that edit then stores 2.
                _sb.Append(", 1);");
                cmd = _sb.ToString();
                // The connection from _vdb is opened here and closed in the finally on every path.
                conn = _vdb.GetConnection();
                conn.Open();
                // NOTE: VistaDB Specific item
                cmnd.Connection = conn;
                cmnd.CommandText = cmd;
                cmnd.Prepare();
                int num = 0;
                num = cmnd.ExecuteNonQuery();
                // Success requires exactly one inserted row; any other count yields a failed
                // ActionReturn with no message or exception attached.
                if (num == 1) {
                    ar = new ActionReturn(true);
                }
                else {
                    ar = new ActionReturn(false);
                }
            }
            catch (Exception ue) {
                ar = new ActionReturn(false, ue);
            }
            finally {
                // Closes and disposes the command and connection whether the insert succeeded,
                // returned a wrong count or threw.
                if (cmnd != null) {
                    if (cmnd.Connection != null) {
                        if (cmnd.Connection.State == ConnectionState.Open) {
                            cmnd.Connection.Close();
                        }
                    }
                    cmnd.Dispose();
                    cmnd = null;
                }
                if (conn != null) {
                    if (conn.State != ConnectionState.Closed) {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }
        /// <summary>
        /// Rewrites every column of a forum except CreateWho and CreateWhen, including TeamID,
        /// DeleteFlag and the mark fields, and stamps LastChangedWho and LastChangedWhen. The WHERE
        /// clause checks only ForumID and ConcurrencyID, so unlike Update2 this method can move a
        /// forum to another team or change its flag.
        /// </summary>
        public ActionReturn Update(int p_ForumID,
                                   int p_TeamID,
                                   string p_ForumNm,
                                   string p_ForumDesc,
                                   int p_ThreadTot,
                                   int p_PostTot,
                                   string p_LastPostWhoNm,
                                   string p_LastPostWhoGuid,
                                   DateTime p_LastPostWhen,
                                   string p_LastPostThreadDesc,
                                   int p_LastThreadID,
                                   int p_LastPostID,
                                   bool p_DeleteFlag,
                                   string p_MarkedForDeleteWho,
                                   DateTime p_MarkedForDeleteWhen,
                                   int p_ConcurrencyID)
        {
            ActionReturn ar;
            try {
                ClearSb();
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append("ForumNm = ");
                _sb.Append(SqlPrep.Str(p_ForumNm));
                _sb.Append(", ");
                _sb.Append("ForumDesc = ");
                _sb.Append(SqlPrep.Str(p_ForumDesc));
                _sb.Append(", ");
                _sb.Append("ThreadTot = ");
                _sb.Append(p_ThreadTot);
                _sb.Append(", ");
                _sb.Append("PostTot = ");
                _sb.Append(p_PostTot);
                _sb.Append(", ");
                _sb.Append("LastPostWhoNm = ");
                _sb.Append(SqlPrep.Str(p_LastPostWhoNm));
                _sb.Append(", ");
                _sb.Append("LastPostWhoGuid = ");
                _sb.Append(SqlPrep.Str(p_LastPostWhoGuid));
                _sb.Append(", ");
                _sb.Append("LastPostWhen = ");
                _sb.Append(SqlPrep.DateTime(p_LastPostWhen));
                _sb.Append(", ");
                _sb.Append("LastPostThreadDesc = ");
                _sb.Append(SqlPrep.Str(p_LastPostThreadDesc));
                _sb.Append(", ");
                _sb.Append("LastThreadID = ");
                _sb.Append(p_LastThreadID);
                _sb.Append(", ");
                _sb.Append("LastPostID = ");
                _sb.Append(p_LastPostID);
                _sb.Append(", ");
                _sb.Append("DeleteFlag = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(p_MarkedForDeleteWho));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(p_MarkedForDeleteWhen));
                _sb.Append(" ");
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                // Same optimistic check as in Update2: with p_ConcurrencyID 3, the statement sets
                // ConcurrencyID = 4 WHERE ForumID = ... AND ConcurrencyID = 3.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("ForumID");
                _sb.Append(" = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);
                int ir = 0;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out ir);
                if (!ar.Action) {
                    return ar;
                }
                // Zero affected rows means the ForumID is absent or its ConcurrencyID has moved on
                // since the caller read it.
                if (ir < 1) {
                    return new ActionReturn(false, "Error in Update");
                }
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Returns every Forums row of all teams, flagged or not, with no ordering clause.
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                string sqlCmd = "SELECT * FROM Forums;";
                ar = _vdb.DatasetSelect(sqlCmd, "Forums", ref ds);
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Looks up a forum by ForumID only; team and DeleteFlag are not checked, so a flagged
        /// forum or one from another team is returned too.
        /// </summary>
        public ActionReturn GetByID(int p_ForumID, out DataTable p_dt) {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try {
                string sqlCmd = "SELECT * FROM Forums WHERE ForumID = " + p_ForumID + ";";
                ar = _vdb.DatasetSelect(sqlCmd, "Forums", ref ds);
                if (!ar.Action) {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Forums"];
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ue);
            }
            return ar;
        }
        /// <summary>
        /// Parses the text and passes the number to the int overload; if parsing fails, p_Status
        /// keeps the value the caller passed in.
        /// </summary>
        public ActionReturn ValidateByID(string p_ForumID, ref bool p_Status) {
            int iForumID = 0;
            try {
                // Convert.ToInt32 throws FormatException for text such as abc and
                // OverflowException for 99999999999; both land in the catch and report Non-Numeric
                // ForumID. A null string converts to 0 and is then checked as ForumID 0.
                iForumID = Convert.ToInt32(p_ForumID);
            }
            catch (Exception ue) {
                return new ActionReturn(false, "Non-Numeric ForumID", ue);
            }
            return ValidateByID(iForumID, ref p_Status);
        }
        /// <summary>
        /// Sets p_Status to true when at least one Forums row has this ForumID, ignoring team and
        /// flag. p_Status is reset to false only after the reader was obtained, so on a failed
        /// select it keeps the caller's value.
        /// </summary>
        public ActionReturn ValidateByID(int p_ForumID, ref bool p_Status) {
            ActionReturn ar;
            VistaDBDataReader dr = null;
            try {
                string sqlCmd = "SELECT count(*) as Num FROM Forums WHERE ForumID = " + p_ForumID + ";";
                ar = _vdb.SelectDataReader(sqlCmd, out dr);
                if (!ar.Action) {
                    return ar;
                }
                p_Status = false;
                // count(*) yields a single row, and Num is read through its text form, so a count
                // of 0 leaves p_Status false while 1 sets it true.
                while (dr.Read()) {
                    if (Convert.ToInt32(dr["Num"].ToString()) > 0)
                        p_Status = true;
                }
                // Closed here on success; the finally closes the reader on the exception path,
                // skipping Close when IsClosed is already true, and disposes it in both cases.
                dr.Close();
                ar = new ActionReturn(true);
            }
            catch (Exception ue) {
                ar = new ActionReturn(false, ue);
            }
            finally {
                if (dr != null) {
                    if (!(dr.IsClosed)) {
                        dr.Close();
                    }
                    dr.Dispose();
                    dr = null;
                }
            }
            return ar;
        }
    }
}
