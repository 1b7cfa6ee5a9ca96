/*
 * Reads and maintains the NewsXTeams link table, which pairs news items with teams, in a VistaDB
 * database. Each public method clears the shared builder with ClearSb, appends SQL text with the
 * ids written straight in, and runs it through _vdb. The two-argument Insert instead runs it on a
 * connection taken from _vdb. Every method reports its outcome as an ActionReturn and wraps any
 * exception in a failed one rather than throwing. The builder is instance state reused by every
 * method, so calls on one instance must not overlap.
 */
using System;
using System.Data;
using System.Data.Common;
using VistaDB.Provider;
using VistaDB;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Data access for the news-to-team link rows; the read methods join to Teams or News, and the
    /// write methods touch only NewsXTeams.
    /// </summary>
    public class NewsXTeamsDAM : baseDAM
    {
        #region Constructor/Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NewsXTeamsDAM()
        {
            disposed = false;
            // The base class's initDAM runs here, before any method can use _vdb or the builder.
            initDAM();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~NewsXTeamsDAM()
        {
            // Passes false so that finalization does not touch _vdb or other managed members,
            // which may already have been finalized by then.
            Dispose(false);
        }
        #endregion Constructor/Destructor

        #region Dispose methods

        private bool disposed;

        /// <summary>
        /// Public dispose method
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implementation of Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            try
            {
                // Guards against repeated calls, so a second Dispose releases nothing again.
                if (!this.disposed)
                {
                    // Managed members are released only on the explicit Dispose path, never from
                    // the finalizer.
                    if (disposing)
                    {
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                // Set on both paths, so a later call does no more work.
                disposed = true;
            }
            finally
            {
            }
        }

        #endregion Dispose methods
        #region Public Methods

        /// <summary>
        /// Returns the Teams rows linked to one news item, for example NewsID 7 builds "SELECT
        /// Teams.* FROM NewsXTeams INNER JOIN Teams ON NewsXTeams.TeamID = Teams.TeamID WHERE
        /// NewsXTeams.NewsID = 7;".
        /// </summary>
        public ActionReturn GetTeamsByNewsID(Int32 p_NewsID, ref DataTable p_dt)
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("SELECT Teams.* FROM NewsXTeams INNER JOIN ");
                _sb.Append("Teams ON NewsXTeams.TeamID = Teams.TeamID ");
                _sb.Append("WHERE NewsXTeams.NewsID = ");
                _sb.Append(p_NewsID);
                _sb.Append(";");
                DataSet ds = new DataSet();
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                // On failure the caller gets an empty table instead of a stale or null reference,
                // along with the failing ActionReturn.
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                // Read by the same name, "Teams", that was passed to DatasetSelect.
                p_dt = ds.Tables["Teams"];
                // Replaces the select's ActionReturn with a plain success.
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;

        } // GetTeamsByNewsID

        /// <summary>
        /// Mirror of GetTeamsByNewsID: the News rows linked to one team, with the failure path also
        /// leaving an empty table.
        /// </summary>
        public ActionReturn GetNewsByTeamID(Int32 p_TeamID, ref DataTable p_dt)
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("SELECT News.* FROM NewsXTeams INNER JOIN ");
                _sb.Append("News ON NewsXTeams.NewsID = News.NewsID ");
                _sb.Append("WHERE NewsXTeams.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(";");
                DataSet ds = new DataSet();
                ar = _vdb.DatasetSelect(_sb.ToString(), "News", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["News"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;

        } // GetNewsByTeamID

        /// <summary>
        /// Adds one pairing. CreateWho is the current _UserGuid, quoted by SqlPrep.Str, and
        /// CreateWhen is the current UTC time. There is no duplicate check here, unlike the
        /// two-argument overload.
        /// </summary>
        public ActionReturn Insert(Int32 p_TeamID,
                                   Int32 p_NewsID,
                                   ref Int32 p_NumRecAffected)
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("INSERT INTO NewsXTeams (");
                _sb.Append("TeamID, ");
                _sb.Append("NewsID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(p_NewsID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");
                // p_NumRecAffected receives the count even when the result is later judged a
                // failure.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
                if (!ar.Action)
                    return ar;
                // Success needs exactly one inserted row. A count of 0 or 2 returns a failure with
                // no exception attached.
                if (p_NumRecAffected == 1)
                    ar = new ActionReturn(true);
                else
                    ar = new ActionReturn(false);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        } // Insert


        /// <summary>
        /// Removes one team/news pairing. Success does not depend on the count, so deleting a pair
        /// that does not exist still succeeds with 0 rows.
        /// </summary>
        public ActionReturn Delete( Int32 p_TeamID,
                                    Int32 p_NewsID,
                                    ref Int32 p_NumRecAffected )
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append( "DELETE FROM NewsXTeams WHERE " );
                _sb.Append( "TeamID = " );
                _sb.Append( p_TeamID );
                _sb.Append( " AND NewsID = " );
                _sb.Append( p_NewsID );
                Int32 returnRowCnt;
                ar = _vdb.ExecuteNonQuery( _sb.ToString(), out returnRowCnt );
                if ( !ar.Action )
                    return ar;
                // Written only after a successful execute, so on failure the caller's variable
                // keeps whatever value it had.
                p_NumRecAffected = returnRowCnt;
                ar = new ActionReturn( true );
            }
            catch ( Exception ex )
            {
                ar = new ActionReturn( false, ex );
            }
            return ar;
        } // Delete

        /// <summary>
        /// Removes every team link for one news item; zero matching rows is still a success.
        /// </summary>
        public ActionReturn DeleteAllByNewsID(  Int32 p_NewsID,
                                                ref Int32 p_NumRecAffected)
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("DELETE FROM NewsXTeams WHERE ");
                _sb.Append("NewsID = ");
                _sb.Append(p_NewsID);
                Int32 returnRowCnt;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out returnRowCnt);
                if (!ar.Action)
                    return ar;
                p_NumRecAffected = returnRowCnt;
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        } // DeleteAllByNewsID

        /// <summary>
        /// Removes every news link for one team; zero matching rows is still a success.
        /// </summary>
        public ActionReturn DeleteAllByTeamID(  Int32 p_TeamID,
                                                ref Int32 p_NumRecAffected)
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("DELETE FROM NewsXTeams WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                Int32 returnRowCnt;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out returnRowCnt);
                if (!ar.Action)
                    return ar;
                p_NumRecAffected = returnRowCnt;
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        } // DeleteAllByTeamID


        /// <summary>
        /// Same join as GetTeamsByNewsID, with rows ordered by TeamNm.
        /// </summary>
        public ActionReturn GetTeamsByNewsIDSorted( Int32 p_NewsID, 
                                                    ref DataTable p_dt )
        {
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("SELECT Teams.* FROM NewsXTeams INNER JOIN ");
                _sb.Append("Teams ON NewsXTeams.TeamID = Teams.TeamID ");
                _sb.Append("WHERE NewsXTeams.NewsID = ");
                _sb.Append(p_NewsID);
                _sb.Append(" Order By TeamNm");
                _sb.Append(";");
                DataSet ds = new DataSet();
                ar = _vdb.DatasetSelect(_sb.ToString(), "Teams", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Teams"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;

        } // GetTeamsByNewsIDSorted

        /// <summary>
        /// Inserts a pairing only if it is not already present. The existence check and the insert
        /// share one connection and transaction, and an existing pair counts as success.
        /// </summary>
        public ActionReturn Insert( Int32 p_TeamID, 
                                    Int32 p_NewsID)
        {
            ActionReturn ar = null;
            VistaDBTransaction tran = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader rdr = null;
            try
            {
                cmd = new VistaDBCommand();
                ClearSb();
                _sb.Append("SELECT * FROM NewsXTeams WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("NewsID = ");
                _sb.Append(p_NewsID);
                _sb.Append(";");
                
                Int32 rowAffected;
                // Captured as a string before ClearSb, because the builder is then reused for the
                // insert text.
                String selectSql = _sb.ToString();

                ClearSb();
                _sb.Append("INSERT INTO NewsXTeams (");
                _sb.Append("TeamID, ");
                _sb.Append("NewsID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(p_NewsID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");
                String insertSql = _sb.ToString();

                // A dedicated connection is opened here rather than going through _vdb's execute
                // helpers, so the select and insert can run under one transaction.
                conn = _vdb.GetConnection();
                conn.Open();
                tran = conn.BeginTransaction();
                cmd.Connection = conn;

                Boolean testRows = false;

                cmd.CommandText = selectSql;
                cmd.Prepare();
                // SingleRow is enough, since only the presence of a row matters.
                rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                // HasRows, checked next, decides the outcome; the value from Read is not used.
                rdr.Read();
                if (rdr.HasRows)
                    testRows = true;
                // The reader must be closed before the same command runs the insert.
                if (!rdr.IsClosed)
                {
                    rdr.Close();
                }

                // For example, TeamID 3 and NewsID 9 with no existing row run the insert; an
                // existing row skips straight to the rollback.
                if (!testRows)
                {
                    cmd.CommandText = insertSql;
                    cmd.Prepare();

                    rowAffected = 0;
                    rowAffected = cmd.ExecuteNonQuery();

                    // Commits only if the insert reported at least one row; otherwise the
                    // transaction is rolled back with a text error.
                    if (rowAffected >= 1)
                {
                    tran.Commit();
                    ar = new ActionReturn(true);
                }
                else
                {
                    tran.Rollback();
                        ar = new ActionReturn(false, "Error in NewsXTeamsDAM2.Insert");
                }
                }
                else
                {
                    // Nothing was written, so the transaction is rolled back, and the call still
                    // reports success because the pair already exists.
                    tran.Rollback();
                    ar = new ActionReturn(true); // already exists
                }
            }
            catch (Exception ex)
            {
                // tran is null if the failure came before BeginTransaction, for example while
                // opening the connection.
                if (tran != null)
                    tran.Rollback();
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // Cleanup runs on every path: the reader, the command and its connection, the
                // transaction, and then the connection itself, each checked for null because a
                // failure can stop setup partway.
                if (rdr != null)
                {
                    if (!rdr.IsClosed)
                {
                    rdr.Close();
                }
                    rdr.Dispose();
                    rdr = null;
                }
                if (cmd != null)
                {
                    // The command holds the same connection as conn, so it is closed here first;
                    // the later State check on conn then avoids a second Close.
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
                if (tran != null)
                {
                    tran.Dispose();
                    tran = null;
                }
                // Disposed last, after the command and transaction that depend on it.
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                {
                        conn.Close();
                }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;

        } // Insert

        #endregion Public Methods
    } // NewsXTeamsDAM
} // JALMETO.TEAMLINK.DATA
