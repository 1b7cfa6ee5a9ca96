/*
 * Reads and writes rows of the ProjectMilestoneClosed table. Each row is keyed by project, task
 * and team and tagged with the current user's ID. Every method builds its SQL as text, mostly in
 * the shared builder _sb, and runs it through _vdb or through a connection that _vdb hands out.
 * Each public method catches exceptions and reports the outcome as an ActionReturn instead of
 * throwing. Delete and GetAllByProjectID touch only the current user's rows, while DeleteByTeamID
 * removes every user's rows for a team.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Data Access for ProjectMilestoneClosed
    /// </summary>
    public class ProjectMilestoneClosedDAM : baseDAM
    {
        /// <summary>
        /// Guards the dispose body so it runs at most once, whether it is reached from Dispose or
        /// from the finalizer.
        /// </summary>
        private bool disposed;

        #region "Disposable"

        /// <summary>
        /// Destructor
        /// </summary>
        ~ProjectMilestoneClosedDAM()
        {
            // Passes false so the finalizer leaves managed members such as _vdb alone, since they
            // may already have been finalized.
            Dispose(false);
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public ProjectMilestoneClosedDAM()
        {
            disposed = false;

            initDAM();
        }

        #region "Dispose"
        /// <summary>
        /// Implement IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of resouces
        /// </summary>
        /// <param name="disposing">Boolean to specify release of managed resources</param>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!(this.disposed))
                {
                    if (disposing)
                    {
                        // After this, _vdb is null, so any later query call fails inside its try
                        // and returns a failed ActionReturn.
                        if (!(this._vdb == null))
                        {
                            this._vdb.Dispose();
                            this._vdb = null;
                        }

                        _UserGuid = string.Empty;
                        this._ue = null;
                        this._sb = null;
                    }
                }
                // Set on both paths, so a finalizer run that follows an explicit Dispose does no
                // further work.
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion
        
        #endregion

        #region "Delete"
        /// <summary>
        /// Deletes the row matching passed Primary Keys
        /// </summary>
        /// <param name="p_ProjectID">ProjectID</param>
        /// <param name="p_TaskID">TaskID</param>
        /// <param name="p_TeamID">TeamID</param>
        /// <returns>An ActionReturn indicating success of the Delete query</returns>
        public ActionReturn Delete(int p_ProjectID, int p_TaskID, int p_TeamID)
        {
            ActionReturn ar;
            try
            {
                // Setup the sql
                ClearSb();

                // The filter also matches _UserID, so only the current user's row is removed. For
                // example, ProjectID 3, TaskID 7, TeamID 2 and user 5 give "DELETE FROM
                // ProjectMilestoneClosed WHERE ProjectID = 3 AND TaskID = 7 AND TeamID = 2 AND
                // UserID = 5".
                _sb.Append("DELETE FROM ProjectMilestoneClosed WHERE ProjectID = ");
                _sb.Append(p_ProjectID);
                _sb.Append(" AND ");
                _sb.Append("TaskID = ");
                _sb.Append(p_TaskID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("UserID = ");
                _sb.Append(_UserID);

                int count;
                // The affected-row count is ignored, so deleting zero rows still reports success.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out count);
                if (!ar.Action)
                {
                    return ar;
                }
                // Replaces the ActionReturn from ExecuteNonQuery with a plain success once the
                // call has not failed.
                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        #endregion

        #region "Insert"
        /// <summary>
        /// Inserts a record
        /// </summary>
        /// <param name="p_ProjectID">p_ProjectID</param>
        /// <param name="p_TaskID">p_TaskID</param>
        /// <param name="p_TeamID">p_TeamID</param>
        /// <returns>An ActionReturn indicating any error that might have happened or success</returns>
        public ActionReturn Insert(int p_ProjectID, int p_TaskID, int p_TeamID)
        {
            ActionReturn ar = null;
            VistaDBConnection conVistaDB = null;
            VistaDBCommand cmdInsert = null;

            try
            {
                string strInsert = string.Empty;

                // Perform database write
                cmdInsert = new VistaDBCommand();

                // Setup the sql
                ClearSb();

                // CreateWho gets _UserGuid quoted through SqlPrep.Str, and CreateWhen gets the
                // current UTC time. The ID values are ints appended as they are.
                _sb.Append("INSERT INTO ProjectMilestoneClosed (");
                _sb.Append("ProjectID, ");
                _sb.Append("TaskID, ");
                _sb.Append("TeamID, ");
                _sb.Append("UserID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen");
                _sb.Append(")VALUES(");
                _sb.Append(p_ProjectID);
                _sb.Append(", ");
                _sb.Append(p_TaskID);
                _sb.Append(", ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(_UserID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");

                strInsert = _sb.ToString();

                // This method opens its own connection rather than calling _vdb.ExecuteNonQuery,
                // so the finally block must close and dispose it.
                conVistaDB = _vdb.GetConnection();
                conVistaDB.Open();
                cmdInsert.Connection = conVistaDB;

                cmdInsert.CommandText = strInsert;
                cmdInsert.Prepare();

                int count = 0;

                count = cmdInsert.ExecuteNonQuery();
                // Only exactly one affected row counts as success. Any other count gives a failed
                // ActionReturn that carries no exception.
                if (count == 1)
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
                ar = new ActionReturn(false, e);
            }
            finally
            {
                // The command's connection is the same object as conVistaDB. The state checks keep
                // the second block from closing it twice, and that block then only disposes it.
                if (cmdInsert != null)
                {
                    if (cmdInsert.Connection != null)
                    {
                        if (cmdInsert.Connection.State == ConnectionState.Open)
                        {
                            cmdInsert.Connection.Close();
                        }
                    }
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }

                if (conVistaDB != null)
                {
                    if (!(conVistaDB.State == ConnectionState.Closed))
                    {
                        conVistaDB.Close();
                    }
                    conVistaDB.Dispose();
                    conVistaDB = null;
                }
            }

            return ar;
        }
        #endregion

        #region "Selects"
        /// <summary>
        /// Retrieves all rows by the ProjectID specified for the current user
        /// </summary>
        /// <param name="p_ProjectID">ProjectID</param>
        /// <param name="p_dt">DataTable the project's ProjectMilestoneClosed records will be returned in</param>
        /// <returns>A ActionReturn containing the result of the query</returns>
        public ActionReturn GetAllByProjectID(int p_ProjectID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();
            try
            {
                // The rows are filtered by both the project and the current user.
                string strSQL = "SELECT * FROM ProjectMilestoneClosed WHERE ProjectID = " + p_ProjectID + 
                    " And UserID = " + _UserID + ";";

                // Retrieve the ProjectMilestoneClosed and populate DataTable
                ar = _vdb.DatasetSelect(strSQL, "ProjectMilestoneClosed", ref ds);
                if (!ar.Action)
                {
                    // On a failed select, p_dt is set to a new empty table rather than left
                    // unassigned, which the out parameter requires.
                    p_dt = new DataTable();
                    return ar;
                }
                // The table is looked up by the same name that was passed to DatasetSelect.
                p_dt = ds.Tables["ProjectMilestoneClosed"];

                ar = new ActionReturn(true);
            }
            catch (Exception e)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        #endregion

        #region "Deleting By Foreign Keys"
        /// <summary>
        /// Deletes all records with the passed TeamID
        /// </summary>
        /// <param name="p_TeamID">Team's ID</param>
        /// <returns>An ActionReturn indicating success of the query</returns>
        public ActionReturn DeleteByTeamID(int p_TeamID)
        {
            ActionReturn ar;

            try
            {
                // Setup the sql
                ClearSb();

                // There is no UserID condition here, so this removes the rows of every user for
                // the team.
                _sb.Append("DELETE FROM ProjectMilestoneClosed WHERE TeamID = ");
                _sb.Append(p_TeamID);

                int count;
                // The ActionReturn from ExecuteNonQuery is passed back unchanged, and the count is
                // discarded.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out count);
            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }
            return ar;
        }
        #endregion
    }
}
