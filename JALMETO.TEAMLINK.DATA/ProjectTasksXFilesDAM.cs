/*
 * Reads and changes rows of the ProjectTasksXFiles table, which links a MasterFileInfoID to a
 * TaskID and, in the newer methods, also to a ProjectID and TeamID. Each method builds a SQL
 * statement as text, either in a local string or in the shared _sb field. It runs the statement
 * through _vdb with DatasetSelect or ExecuteNonQuery and reports the outcome as an ActionReturn
 * instead of throwing, since exceptions are caught and wrapped into a failed result. Selects hand
 * their rows back through an out or ref DataTable, and writes hand back their affected row count
 * through a ref int. Dispose nulls _vdb and _sb, so the query methods need to run before it.
 */
using System;
using VistaDB;
using System.Data;
using JALMETO.TEAMLINK.COMMON;

//------------------------------------------------------------
namespace JALMETO.TEAMLINK.DATA
{
    public class ProjectTasksXFilesDAM : baseDAM
    {
        /// <summary>
        /// Set by Dispose(bool) on its first run, whether from Dispose or the finalizer; once true,
        /// later calls release nothing again.
        /// </summary>
        private bool disposed;

        #region METHODS

        #region NEW METHODS

        /// <summary>
        /// Returns every link row for one project. When the select fails or throws, p_dt is a new
        /// empty DataTable rather than left unassigned.
        /// </summary>
        public ActionReturn GetAllByProjectID(int p_ProjectID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                // The int is concatenated directly into the text, e.g. ProjectID 5 gives SELECT *
                // FROM ProjectTasksXFiles WHERE ProjectID = 5;
                string str = "SELECT * FROM ProjectTasksXFiles WHERE ProjectID = " + p_ProjectID + ";";
                // The same table name is used below to read the result back from ds.Tables, so
                // changing one means changing the other.
                ar = _vdb.DatasetSelect(str, "ProjectTasksXFiles", ref ds);
                // A failed select is passed on as _vdb returned it, keeping whatever detail it
                // carries.
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["ProjectTasksXFiles"];
                // A fresh success result replaces the one from _vdb, so callers see a plain true.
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
        /// Same flow as GetAllByProjectID, narrowed so both IDs must match, e.g. project 5 and task
        /// 9 gives WHERE ProjectID = 5 AND TaskID = 9.
        /// </summary>
        public ActionReturn GetAllByProjectIDTaskID(int p_ProjectID, int p_TaskID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                string str = "SELECT * FROM ProjectTasksXFiles WHERE ProjectID = " + p_ProjectID
                    + " AND TaskID = " + p_TaskID + ";";
                ar = _vdb.DatasetSelect(str, "ProjectTasksXFiles", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["ProjectTasksXFiles"];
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
        /// Creates a link row carrying all four keys plus audit columns, CreateWho from _UserGuid
        /// and CreateWhen from the current UTC time. Success needs at least one affected row; a
        /// count of zero gives ActionReturn(false) without an exception.
        /// </summary>
        public ActionReturn Insert2(int p_MasterFileInfoID, int p_TaskID, int p_ProjectID, int p_TeamID, ref int p_NumRecAffected)
        {
            ActionReturn ar;

            try
            {
                // _sb is a field shared by every statement builder here; each of them calls
                // ClearSb before its first Append.
                ClearSb();
                _sb.Append("INSERT INTO ProjectTasksXFiles (");
                _sb.Append("MasterFileInfoID, ");
                _sb.Append("TaskID, ");
                _sb.Append("ProjectID, ");
                _sb.Append("TeamID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                // Values follow the same order as the column list; with IDs 7, 3, 2 and 1 the list
                // reads 7, 3, 2, 1, then the user and the time.
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(", ");
                _sb.Append(p_TaskID);
                _sb.Append(", ");
                _sb.Append(p_ProjectID);
                _sb.Append(", ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                // UtcNow, not local time, is what CreateWhen stores.
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");

                // p_NumRecAffected receives the count from ExecuteNonQuery even when the result is
                // then judged a failure.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
                if (!ar.Action)
                { return ar; }
                if (p_NumRecAffected < 1)
                { ar = new ActionReturn(false); }
                else
                { ar = new ActionReturn(true); }
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Removes only rows whose four keys all match. Zero affected rows still counts as success,
        /// so a caller that needs to know a row existed must check p_NumRecAffected.
        /// </summary>
        public ActionReturn Delete2(int p_MasterFileInfoID, int p_TaskID, int p_ProjectID, int p_TeamID, ref int p_NumRecAffected)
        {
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("DELETE FROM ProjectTasksXFiles WHERE ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" AND TaskID = ");
                _sb.Append(p_TaskID);
                _sb.Append(" AND ProjectID = ");
                _sb.Append(p_ProjectID);
                _sb.Append(" AND TeamID = ");
                _sb.Append(p_TeamID);

                // The count goes through a local and is copied to p_NumRecAffected only after a
                // successful call, so on failure the caller's value stays as it was.
                int numRec;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRec);
                if (!ar.Action)
                { return ar; }
                p_NumRecAffected = numRec;
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Removes every link for a team. The ActionReturn from ExecuteNonQuery is returned as is,
        /// and the affected count is not passed back to the caller.
        /// </summary>
        public ActionReturn DeleteByTeamID(int p_TeamID)
        {
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("DELETE FROM ProjectTasksXFiles WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);

                int numRec;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRec);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        #endregion NEW METHODS

        #region STANDARD METHODS

        //-----------------------------------------------------------------------------------
        // Constructor(s)
        //-----------------------------------------------------------------------------------
        public ProjectTasksXFilesDAM()
        {
            // Starts false so the first Dispose call does its cleanup.
            disposed = false;

            initDAM();      //Must be implemented by all DAMs
        }

        //-----------------------------------------------------------------------------------
        // Destructor
        //-----------------------------------------------------------------------------------
        ~ProjectTasksXFilesDAM()
        {
            // Runs only when Dispose was never called, since Dispose suppresses finalization;
            // passing false keeps this path from touching _vdb or the other fields.
            Dispose(false);
        }


        //-----------------------------------------------------------------------------------
        // Dispose
        // Public implementation of Dispose pattern callable by consumers. 
        //-----------------------------------------------------------------------------------
        public void Dispose()
        {
            // Cleanup runs first, then GC.SuppressFinalize stops the finalizer from running later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //-----------------------------------------------------------------------------------
        // Dispose(bool disposing)
        // Protected implementation of Dispose pattern.
        //-----------------------------------------------------------------------------------
        private void Dispose(bool disposing)
        {
            try
            {
                // A second Dispose finds disposed already true and does nothing.
                if (!this.disposed)
                {
                    // Fields are released only on the explicit Dispose path, not from the
                    // finalizer.
                    if (disposing)
                    {
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            // After this a query method meets a null _vdb; GetAllByProjectID, for
                            // example, then catches the NullReferenceException and returns
                            // ActionReturn(false, ex).
                            _vdb = null;
                        }

                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                // Set outside the disposing check, so a finalizer run also marks the object
                // disposed.
                disposed = true;
            }
            finally
            {
            }
        }//* Dispose *//

        #endregion STANDARD METHODS

        /// <summary>
        /// Gets all the files associated with a task
        /// </summary>
        /// <param name="p_TaskID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetFileInfoByTaskID(int p_TaskID, ref DataTable p_dt)
        {
            // Returns FileInfo rows, not link rows, joined on MasterFileInfoID for one task; a
            // file linked twice to the task appears twice. p_dt is ref: it becomes an empty table
            // when the select fails, but keeps the caller's value if an exception is thrown.
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("SELECT FileInfo.* FROM ProjectTasksXFiles INNER JOIN ");
                _sb.Append("FileInfo ON ProjectTasksXFiles.MasterFileInfoID = FileInfo.MasterFileInfoID ");
                _sb.Append("WHERE ProjectTasksXFiles.TaskID = ");
                _sb.Append(p_TaskID);
                _sb.Append(";");

                DataSet ds = new DataSet();
                // The result table is named FileInfo here and read back from ds.Tables under that
                // name.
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
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Gets all the tasks associated with a master file info ID
        /// </summary>
        /// <param name="p_MasterFileInfoID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetProjectTasksByMasterFileInfoID(int p_MasterFileInfoID, ref DataTable p_dt)
        {
            // Mirror of GetFileInfoByTaskID joined on TaskID, returning the ProjectTasks rows
            // linked to one file. The same rule holds for p_dt: emptied on a failed select, left
            // as passed on an exception.
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("SELECT ProjectTasks.* FROM ProjectTasksXFiles INNER JOIN ");
                _sb.Append("ProjectTasks ON ProjectTasksXFiles.TaskID = ProjectTasks.TaskID ");
                _sb.Append("WHERE ProjectTasksXFiles.MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(";");

                DataSet ds = new DataSet();
                // The result table is named ProjectTasks here and read back under that name.
                ar = _vdb.DatasetSelect(_sb.ToString(), "ProjectTasks", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["ProjectTasks"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Links a task to a master file info ID
        /// </summary>
        /// <param name="p_MasterFileInfoID"></param>
        /// <param name="p_TaskID"></param>
        /// <param name="p_NumRecAffected"></param>
        /// <returns></returns>
        public ActionReturn Insert(int p_MasterFileInfoID, int p_TaskID, ref int p_NumRecAffected)
        {
            // Two-key form of Insert2 that writes only MasterFileInfoID, TaskID and the audit
            // columns, leaving ProjectID and TeamID out of the statement.
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("INSERT INTO ProjectTasksXFiles (");
                _sb.Append("MasterFileInfoID, ");
                _sb.Append("TaskID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(", ");
                _sb.Append(p_TaskID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");

                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
                if (!ar.Action)
                { return ar; }
                // Exactly one row counts as success, unlike Insert2's at least one; a count of 0
                // or 2 both give ActionReturn(false).
                if (p_NumRecAffected == 1)
                { ar = new ActionReturn(true); }
                else
                { ar = new ActionReturn(false); }
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Removes the link between a task and a master file info ID
        /// </summary>
        /// <param name="p_MasterFileInfoID"></param>
        /// <param name="p_TaskID"></param>
        /// <param name="p_NumRecAffected"></param>
        /// <returns></returns>
        public ActionReturn Delete(int p_MasterFileInfoID, int p_TaskID, ref int p_NumRecAffected)
        {
            // Matches on both IDs but not on ProjectID or TeamID, so every row sharing the pair is
            // removed; zero rows is still success.
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("DELETE FROM ProjectTasksXFiles WHERE ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);
                _sb.Append(" AND TaskID = ");
                _sb.Append(p_TaskID);

                int numRec;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRec);
                if (!ar.Action)
                { return ar; }
                // As in Delete2, the caller's count changes only after a successful call.
                p_NumRecAffected = numRec;
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Removes all file links of a task ID
        /// </summary>
        /// <param name="p_TaskID"></param>
        /// <param name="p_NumRecAffected"></param>
        /// <returns></returns>
        public ActionReturn DeleteAllByTaskID(int p_TaskID, ref int p_NumRecAffected)
        {
            // Clears every file link of one task. Succeeds with a count of zero when nothing was
            // linked.
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("DELETE FROM ProjectTasksXFiles WHERE ");
                _sb.Append("TaskID = ");
                _sb.Append(p_TaskID);

                int numRec;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRec);
                if (!ar.Action)
                { return ar; }
                p_NumRecAffected = numRec;
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        /// <summary>
        /// Removes all task links of a master file info ID
        /// </summary>
        /// <param name="p_MasterFileInfoID"></param>
        /// <param name="p_NumRecAffected"></param>
        /// <returns></returns>
        public ActionReturn DeleteAllByMasterFileInfoID(int p_MasterFileInfoID, ref int p_NumRecAffected)
        {
            // Counterpart to DeleteAllByTaskID keyed on the file, with the same count and success
            // rules.
            ActionReturn ar;

            try
            {
                ClearSb();
                _sb.Append("DELETE FROM ProjectTasksXFiles WHERE ");
                _sb.Append("MasterFileInfoID = ");
                _sb.Append(p_MasterFileInfoID);

                int numRec;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRec);
                if (!ar.Action)
                { return ar; }
                p_NumRecAffected = numRec;
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;
        }

        #endregion METHODS
    }
}
