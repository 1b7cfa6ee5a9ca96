/*
 * Reads and writes rows of the ProjectTasks table. Those rows form a tree: each row points to its
 * parent through ParentTaskID, is ordered among its siblings by SortIdx, and is scoped by TeamID
 * and ProjectID. Each method builds its SQL text in the inherited _sb builder, passing text and
 * date values through SqlPrep and appending integers as they are. Outcomes are reported as an
 * ActionReturn, with exceptions caught into it. Simple reads and writes go through _vdb helpers,
 * while Insert, InsertTask, InsertMilestone and DeleteTaskTree open their own connection from
 * _vdb, the last three inside one transaction. Updates use ConcurrencyID as a version check, and
 * DeleteTaskTree walks a subtree depth first through RecursiveTaskDelete, also removing the
 * Projects row once a project has no tasks left.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Summary description for ProjectTasksDAM.
    /// </summary>
    public class ProjectTasksDAM : baseDAM
    {

        /// <summary>
        /// Set once cleanup has run, so a second Dispose call finds it true and skips the release
        /// of members.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Runs the base class's initDAM at construction, before any method below uses the
        /// inherited _sb and _vdb members.
        /// </summary>
        public ProjectTasksDAM()
        {
            initDAM();
        }

        /// <summary>
        /// Public Destructor that calls Dispose.
        /// </summary>
        ~ProjectTasksDAM()
        {
            // Passes false so the finalizer does not touch _vdb or the other managed members,
            // which may already have been finalized themselves; only the disposed flag gets set.
            Dispose(false);
        }

        /// <summary>
        /// Cleanup of resources.
        /// </summary>
        public void Dispose()
        {
            // Releases managed members first, then tells the garbage collector to skip the
            // finalizer, because the cleanup it would do has already run.
            try
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            finally
            {}
        }

        /// <summary>
        /// Shared by Dispose and the finalizer. With disposing true it disposes _vdb and clears the
        /// user id, _ue and the builder. With false it only marks the object disposed. After the
        /// first call the flag turns every later call into a no-op.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        // With _vdb and _sb null, the query methods below can no longer build or
                        // run statements on this instance after Dispose.
                        if (this._vdb != null)
                        {
                            this._vdb.Dispose();
                            this._vdb = null;
                        }
                        // _UserGuid feeds CreateWho and LastChangedWho in the statements below; it
                        // is blanked here along with the other members.
                        this._UserGuid = string.Empty;
                        this._ue = null;
                        this._sb = null;
                    }
                }
                // Set on every call, including a finalizer call where nothing was released, so
                // later calls skip the block above.
                this.disposed = true;
            }
            finally
            { }
        }

        /// <summary>
        /// Deletes row from ProjectTasks based on PrimaryKey(s).
        /// </summary>
        /// <param name="p_TaskID">System.Int32</param>
        public ActionReturn Delete(int p_TaskID)
        {
            // Deletes by TaskID alone, with no team or project filter and no removal of child
            // tasks or related rows; DeleteTaskTree is the method that walks children.
            ActionReturn ar_ret;
            try
            {
                // build sql statement
                ClearSb();
                _sb.Append(@"DELETE FROM ProjectTasks WHERE TaskID = "); _sb.Append(p_TaskID);
                int i_rowsaffected;
                // The affected-row count is not checked, so a TaskID that matches no row still
                // returns success as long as _vdb reports the statement ran.
                ar_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out i_rowsaffected);

                // A failure reported by _vdb is returned unchanged, so its own detail reaches the
                // caller.
                if (!ar_ret.Action)
                {
                    return ar_ret;
                }
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc) // other exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Inserts row into ProjectTasks table.
        /// </summary>
        /// <param name="p_ProjectID">System.Int32</param>
        /// <param name="p_TeamID">System.Int32</param>
        /// <param name="p_ParentTaskID">System.Int32</param>
        /// <param name="p_SortIdx">System.Int32</param>
        /// <param name="p_TaskDesc">System.String</param>
        /// <param name="p_Notes">System.String</param>
        /// <param name="p_TaskType">System.Int32</param>
        /// <param name="p_StartDt">System.DateTime</param>
        /// <param name="p_EndDt">System.DateTime</param>
        /// <param name="p_CompletionPct">System.Int32</param>
        public ActionReturn Insert(int p_ProjectID, int p_TeamID, int p_ParentTaskID, int p_SortIdx, string p_TaskDesc, string p_Notes, int p_TaskType, DateTime p_StartDt, DateTime p_EndDt, int p_CompletionPct, int p_TaskPriority, string p_AssignedTo)
        {
            // Inserts one task with a caller-chosen SortIdx on a dedicated connection from _vdb,
            // without a transaction. CreateWho comes from _UserGuid, CreateWhen is the current UTC
            // time, and ConcurrencyID starts at 1, the value the update methods then expect to
            // match.
            ActionReturn ar_ret = null;

            VistaDBConnection vconn = null;
            VistaDBCommand v_cmd = null;
            try
            {
                string s_sql = string.Empty;
                v_cmd = new VistaDBCommand();

                int i_rowsaffected = 0;
                // Construct sql statement.
                ClearSb();
                // The column list and the VALUES list must stay in the same order; each has
                // fifteen entries, twelve from the parameters and three filled in here.
                _sb.Append(@"INSERT INTO ProjectTasks (");
                _sb.Append(@"ProjectID, ");
                _sb.Append(@"TeamID, ");
                _sb.Append(@"ParentTaskID, ");
                _sb.Append(@"SortIdx, ");
                _sb.Append(@"TaskDesc, ");
                _sb.Append(@"Notes, ");
                _sb.Append(@"TaskType, ");
                _sb.Append(@"StartDt, ");
                _sb.Append(@"EndDt, ");
                _sb.Append(@"CompletionPct, ");
                _sb.Append(@"TaskPriority, ");
                _sb.Append(@"AssignedTo, ");
                _sb.Append(@"CreateWho, ");
                _sb.Append(@"CreateWhen, ");
                _sb.Append(@"ConcurrencyID");
                _sb.Append(@")VALUES(");
                _sb.Append(p_ProjectID); _sb.Append(@", ");
                _sb.Append(p_TeamID); _sb.Append(@", ");
                _sb.Append(p_ParentTaskID); _sb.Append(@", ");
                _sb.Append(p_SortIdx); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_TaskDesc)); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_Notes)); _sb.Append(@", ");
                _sb.Append(p_TaskType); _sb.Append(@", ");
                _sb.Append(SqlPrep.DateTime(p_StartDt)); _sb.Append(@", ");
                _sb.Append(SqlPrep.DateTime(p_EndDt)); _sb.Append(@", ");
                _sb.Append(p_CompletionPct); _sb.Append(@", ");
                _sb.Append(p_TaskPriority); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_AssignedTo)); _sb.Append(@", ");
                // CreateWho is the current user id held in _UserGuid, passed through SqlPrep.Str
                // like the other text values.
                _sb.Append(SqlPrep.Str(this._UserGuid)); _sb.Append(@", ");
                // The literal 1 closes the values list as the starting ConcurrencyID, so the first
                // update of this row must pass 1.
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(@", 1);");

                s_sql = this._sb.ToString();
                // The connection comes from _vdb but this method owns it: the finally block closes
                // and disposes it on every path.
                vconn = this._vdb.GetConnection();
                vconn.Open();

                v_cmd.Connection = vconn;
                v_cmd.CommandText = s_sql;
                // The values are already inlined in the text, so Prepare runs on a statement with
                // no parameters bound.
                v_cmd.Prepare();
                i_rowsaffected = v_cmd.ExecuteNonQuery();

                // Exactly one affected row counts as success; any other count gives a failure with
                // no exception attached.
                if (i_rowsaffected == 1)
                {
                    ar_ret = new ActionReturn(true);
                }
                else
                {
                    ar_ret = new ActionReturn(false);
                }
            }
            catch (Exception exc) // standard exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            finally
            {
                // Once v_cmd.Connection is assigned it is the same object as vconn, so this block
                // closes it and the next block only disposes it. If an exception came before the
                // assignment, only the next block closes vconn.
                if (v_cmd != null)
                {
                    if (v_cmd.Connection != null)
                    {
                        if (v_cmd.Connection.State == ConnectionState.Open)
                        {
                            v_cmd.Connection.Close();
                        }
                    }
                    v_cmd.Dispose();
                    v_cmd = null;
                }
                if (vconn != null)
                {
                    if (vconn.State != ConnectionState.Closed)
                    {
                        vconn.Close();
                    }
                    vconn.Dispose();
                    vconn = null;
                }
            }

            return ar_ret;
        }

        /// <summary>
        /// Updates row in ProjectTasks.
        /// </summary>
        /// <param name="p_TaskID">System.Int32</param>
        /// <param name="p_ProjectID">System.Int32</param>
        /// <param name="p_TeamID">System.Int32</param>
        /// <param name="p_ParentTaskID">System.Int32</param>
        /// <param name="p_SortIdx">System.Int32</param>
        /// <param name="p_TaskDesc">System.String</param>
        /// <param name="p_Notes">System.String</param>
        /// <param name="p_TaskType">System.Int32</param>
        /// <param name="p_StartDt">System.DateTime</param>
        /// <param name="p_EndDt">System.DateTime</param>
        /// <param name="p_CompletionPct">System.Int32</param>
        /// <param name="p_ConcurrencyID">System.Int32</param>
        public ActionReturn Update(int p_TaskID, int p_ProjectID, int p_TeamID, int p_ParentTaskID, int p_SortIdx, string p_TaskDesc, string p_Notes, int p_TaskType, DateTime p_StartDt, DateTime p_EndDt, int p_CompletionPct, int p_TaskPriority, string p_AssignedTo, int p_ConcurrencyID)
        {
            // Rewrites every editable column of one task with an optimistic check: the row matches
            // only while its ConcurrencyID still equals the value the caller read, and the
            // statement raises it by one. Example: a caller holding ConcurrencyID 4 writes 5; a
            // second caller also holding 4 then matches no row and gets a failure.
            ActionReturn ar_ret;

            try
            {
                // build sql statement
                ClearSb();
                _sb.Append(@"UPDATE ProjectTasks SET ");
                _sb.Append(@"ProjectID = "); _sb.Append(p_ProjectID); _sb.Append(@", ");
                _sb.Append(@"TeamID = "); _sb.Append(p_TeamID); _sb.Append(@", ");
                _sb.Append(@"ParentTaskID = "); _sb.Append(p_ParentTaskID); _sb.Append(@", ");
                // SortIdx and ParentTaskID are written as given, so this can move a row within or
                // between parents; the siblings left behind keep their own SortIdx values.
                _sb.Append(@"SortIdx = "); _sb.Append(p_SortIdx); _sb.Append(@", ");
                _sb.Append(@"TaskDesc = "); _sb.Append(SqlPrep.Str(p_TaskDesc)); _sb.Append(@", ");
                _sb.Append(@"Notes = "); _sb.Append(SqlPrep.Str(p_Notes)); _sb.Append(@", ");
                _sb.Append(@"TaskType = "); _sb.Append(p_TaskType); _sb.Append(@", ");
                _sb.Append(@"StartDt = "); _sb.Append(SqlPrep.DateTime(p_StartDt)); _sb.Append(@", ");
                _sb.Append(@"EndDt = "); _sb.Append(SqlPrep.DateTime(p_EndDt)); _sb.Append(@", ");
                _sb.Append(@"CompletionPct = "); _sb.Append(p_CompletionPct); _sb.Append(@", ");
                _sb.Append(@"TaskPriority = "); _sb.Append(p_TaskPriority); _sb.Append(@", ");
                _sb.Append(@"AssignedTo = "); _sb.Append(SqlPrep.Str(p_AssignedTo)); _sb.Append(@", ");
                // LastChangedWho and LastChangedWhen record the current user id and UTC time; the
                // Create columns keep what the insert wrote.
                _sb.Append(@"LastChangedWho = "); _sb.Append(SqlPrep.Str(this._UserGuid)); _sb.Append(@", ");
                _sb.Append(@"LastChangedWhen = "); _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(@", ");
                _sb.Append(@"ConcurrencyID = "); _sb.Append(p_ConcurrencyID + 1); _sb.Append(@"");
                _sb.Append(@" WHERE ");
                _sb.Append(@"TaskID"); _sb.Append(@" = "); _sb.Append(p_TaskID);
                _sb.Append(@" AND ConcurrencyID = "); _sb.Append(p_ConcurrencyID);
                int i_rowsaffected = 0;
                ar_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out i_rowsaffected);
                if (!ar_ret.Action)
                {
                    return ar_ret;
                }
                // Zero rows means the task is gone or another update moved its ConcurrencyID
                // first. Both cases return a plain failure with no exception, so this result does
                // not tell them apart.
                if (i_rowsaffected == 0)
                {
                    return new ActionReturn(false);
                }
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc) // other exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Gets all rows from ProjectTasks.
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            // The result table is named ProjectTasks inside the DataSet, and the same name picks
            // it out after a successful select.
            ActionReturn ar_ret;
            DataSet ds = new DataSet();
            try
            {
                //build sql statement
                string s_sql = "SELECT * FROM ProjectTasks;";

                // DatasetSelect fills ds by reference and reports through its ActionReturn; the
                // table is read only after a success.
                ar_ret = _vdb.DatasetSelect(s_sql, "ProjectTasks", ref ds);

                if (!ar_ret.Action)
                {
                    // An out parameter must be assigned on every return path, so failures hand
                    // back a new empty table instead of leaving p_dt unset.
                    p_dt = new DataTable();
                    return ar_ret;
                }
                p_dt = ds.Tables["ProjectTasks"];
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc)
            {
                p_dt = new DataTable();
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Gets all rows from ProjectTasks based on PrimaryKey(s).
        /// </summary>
        /// <param name="p_TaskID">System.Int32</param>
        /// <param name="p_dt">Datatable</param>
        public ActionReturn GetByID(int p_TaskID, out DataTable p_dt)
        {
            // Returns a table rather than a single row, and reports success whether or not a row
            // matched; callers look at the row count to see if the task exists.
            ActionReturn ar_ret;
            DataSet ds = new DataSet();
            try
            {
                //build sql statement
                string s_sql = @"SELECT * FROM ProjectTasks WHERE TaskID = " + p_TaskID + @";";

                ar_ret = _vdb.DatasetSelect(s_sql, "ProjectTasks", ref ds);

                if (!ar_ret.Action)
                {
                    p_dt = new DataTable();
                    return ar_ret;
                }
                p_dt = ds.Tables["ProjectTasks"];
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc)
            {
                p_dt = new DataTable();
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        #region Validations
        /// <summary>
        /// Determines if the ProjectTasks record exists by PK.
        /// </summary>
        /// <param name="p_TaskID">System.Int32</param>
        /// <param name="p_Status">Returns true if record exists.</param>
        public ActionReturn ValidateByID(string p_TaskID, ref bool p_Status)
        {
            // Accepts the id as text and forwards it to the int overload. Convert.ToInt32 returns
            // 0 for a null string, so null checks TaskID 0. Text that is not a whole number, or
            // that does not fit an int, throws and comes back as a failure with the Non-Numeric
            // message, leaving p_Status untouched.
            int i_TaskID;
            try
            {
                i_TaskID = System.Convert.ToInt32(p_TaskID);
            }
            catch (Exception exc)
            {
                return new ActionReturn(false, @"Non-Numeric TaskID", exc);
            }
            return this.ValidateByID(i_TaskID, ref p_Status);
        }

        /// <summary>
        /// Determines if the ProjectTasks record exists by PK.
        /// </summary>
        /// <param name="p_TaskID">System.Int32</param>
        /// <param name="p_Status">Returns true if record exists.</param>
        public ActionReturn ValidateByID(int p_TaskID, ref bool p_Status)
        {
            // Counts the rows with this TaskID and sets p_Status to whether that count is above
            // zero. If _vdb cannot run the query, p_Status keeps the value the caller passed in,
            // so the ActionReturn has to be checked before p_Status is trusted.
            ActionReturn ar_ret;
            VistaDBDataReader v_reader = null;

            try
            {
                // build query
                String s_sql = @"SELECT count(*) as Num FROM ProjectTasks WHERE TaskID = " + p_TaskID + @";";
                // execute query
                ar_ret = _vdb.SelectDataReader(s_sql, out v_reader);
                if (!ar_ret.Action)
                {
                    return ar_ret;
                }

                //a one will be returned if the record exists 
                p_Status = false;
                // A COUNT without GROUP BY yields one row, so this loop runs once; p_Status was
                // reset to false just before, so it ends true only when Num is positive.
                while (v_reader.Read())
                {
                    // Num is read as text and converted, so the count is accepted in whatever
                    // numeric type the reader returns it.
                    if ((System.Convert.ToInt32(v_reader[@"Num"].ToString())) > 0) p_Status = true;
                }

                // Closed here on success; the finally block checks IsClosed so it never closes
                // twice, and it also disposes the reader on the early-return and exception paths.
                v_reader.Close();
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc) // other exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            finally
            {
                if (v_reader != null)
                {
                    if (!v_reader.IsClosed)
                    {
                        v_reader.Close();
                    }
                    v_reader.Dispose();
                    v_reader = null;
                }
            }
            return ar_ret;
        }
        #endregion

        /// <summary>
        /// Lists the TaskType 1 rows of one team's project, returning only TaskID, TaskDesc and
        /// Notes, ordered by description; failures return an empty table as in the other readers.
        /// </summary>
        public ActionReturn GetMilestones(int p_TeamID, int p_ProjectID, out DataTable p_dt)
        {
            ActionReturn ar_ret;
            DataSet ds = new DataSet();
            try
            {
                //build sql statement
                ClearSb();
                _sb.Append("SELECT TaskID, TaskDesc, Notes FROM ProjectTasks WHERE ");
                _sb.Append("TaskType = 1"); //Milestones Only
                _sb.Append(" AND ");
                _sb.Append("ProjectID = ");
                _sb.Append(p_ProjectID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" ORDER BY TaskDesc");
                _sb.Append(";");

                ar_ret = _vdb.DatasetSelect(_sb.ToString(), "ProjectTasks", ref ds);

                if (!ar_ret.Action)
                {
                    p_dt = new DataTable();
                    return ar_ret;
                }
                p_dt = ds.Tables["ProjectTasks"];
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc)
            {
                p_dt = new DataTable();
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Inserts row into ProjectTasks table.
        /// </summary>
        /// <param name="p_ProjectID">System.Int32</param>
        /// <param name="p_TeamID">System.Int32</param>
        /// <param name="p_ParentTaskID">System.Int32</param>
        /// <param name="p_TaskDesc">System.String</param>
        /// <param name="p_Notes">System.String</param>
        /// <param name="p_TaskType">System.Int32</param>
        /// <param name="p_StartDt">System.DateTime</param>
        /// <param name="p_EndDt">System.DateTime</param>
        /// <param name="p_CompletionPct">System.Int32</param>
        public ActionReturn InsertTask(int p_ProjectID, int p_TeamID, int p_ParentTaskID, string p_TaskDesc, string p_Notes, int p_TaskType, DateTime p_StartDt, DateTime p_EndDt, int p_CompletionPct, int p_TaskPriority, string p_AssignedTo)
        {
            // Appends a new task as the last child of its parent. Inside one transaction it reads
            // the largest SortIdx among siblings with the same team, project and parent, then
            // inserts that value plus one. Example: siblings with SortIdx 1, 2 and 5 give 6; a
            // parent with no children gives 1. CreateWho, CreateWhen and ConcurrencyID 1 are set
            // as in Insert.
            ActionReturn ar_ret = null;
            VistaDBTransaction v_tx = null;
            VistaDBConnection vconn = null;
            VistaDBCommand v_cmd = null;
            VistaDBDataReader v_reader = null;

            try
            {
                v_cmd = new VistaDBCommand();

                // Construct query.
                ClearSb();
                // The filter selects the sibling set of the new row: same team, same project and
                // same parent id.
                _sb.Append("SELECT Max(SortIdx) as MaxSortIdx FROM ProjectTasks WHERE ");
                _sb.Append("TeamID = "); _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("ProjectID = "); _sb.Append(p_ProjectID);
                _sb.Append(" AND "); _sb.Append(" ParentTaskID = "); _sb.Append(p_ParentTaskID);

                vconn = this._vdb.GetConnection();
                vconn.Open();
                // The max read and the insert run on one connection under one transaction, so the
                // insert commits or rolls back together with the read that chose its SortIdx.
                v_tx = vconn.BeginTransaction();
                v_cmd = new VistaDBCommand();

                v_cmd.Connection = vconn;
                ////get the max(SortIdx) as MaxSortIdx FROM Tasks
                v_cmd.CommandText = _sb.ToString();
                v_cmd.Prepare();
                // MAX without GROUP BY yields one row even when no sibling matches, so the single
                // Read always lands on a row.
                v_reader = v_cmd.ExecuteReader(CommandBehavior.SingleResult);
                v_reader.Read();
                // Column 0 is MaxSortIdx from the query above; it is NULL for a parent's first child.
                int SortIdx = ((v_reader.IsDBNull(0) ? 0 : v_reader.GetInt32(0)) + 1);
                // The reader must be closed before the same command runs the insert below on the
                // same connection.
                v_reader.Close();

                // Construct sql statement.
                ClearSb();
                _sb.Append(@"INSERT INTO ProjectTasks (");
                _sb.Append(@"ProjectID, ");
                _sb.Append(@"TeamID, ");
                _sb.Append(@"ParentTaskID, ");
                _sb.Append(@"SortIdx, ");
                _sb.Append(@"TaskDesc, ");
                _sb.Append(@"Notes, ");
                _sb.Append(@"TaskType, ");
                _sb.Append(@"StartDt, ");
                _sb.Append(@"EndDt, ");
                _sb.Append(@"CompletionPct, ");
                _sb.Append(@"TaskPriority, ");
                _sb.Append(@"AssignedTo, ");
                _sb.Append(@"CreateWho, ");
                _sb.Append(@"CreateWhen, ");
                _sb.Append(@"ConcurrencyID");
                _sb.Append(@")VALUES(");
                _sb.Append(p_ProjectID); _sb.Append(@", ");
                _sb.Append(p_TeamID); _sb.Append(@", ");
                _sb.Append(p_ParentTaskID); _sb.Append(@", ");
                _sb.Append(SortIdx); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_TaskDesc)); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_Notes)); _sb.Append(@", ");
                _sb.Append(p_TaskType); _sb.Append(@", ");
                _sb.Append(SqlPrep.DateTime(p_StartDt)); _sb.Append(@", ");
                _sb.Append(SqlPrep.DateTime(p_EndDt)); _sb.Append(@", ");
                _sb.Append(p_CompletionPct); _sb.Append(@", ");
                _sb.Append(p_TaskPriority); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_AssignedTo)); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(this._UserGuid)); _sb.Append(@", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(@", 1);");
                // Reuses the command and its connection; only the text changes from the max query
                // to the insert.
                v_cmd.CommandText = _sb.ToString();
                v_cmd.Prepare();

                int i_rowsaffected = 0;
                i_rowsaffected = v_cmd.ExecuteNonQuery();

                // Fewer than one affected row rolls back and returns failure without an exception;
                // one or more commits.
                if (i_rowsaffected < 1)
                {
                    v_tx.Rollback();
                    ar_ret = new ActionReturn(false);
                }
                else
                {
                    v_tx.Commit();
                    ar_ret = new ActionReturn(true);
                }
            }
            catch (Exception exc)
            {
                // Rolls back only if the transaction was begun; an exception before
                // BeginTransaction leaves v_tx null.
                if (v_tx != null) v_tx.Rollback();
                ar_ret = new ActionReturn(false, exc);
            }
            finally
            {
                // Cleanup runs in order: the reader, then the command and the connection it holds,
                // then the transaction, then the connection itself, whose second close is skipped
                // once its state is Closed.
                if (v_reader != null)
                {
                    if (!v_reader.IsClosed)
                    {
                        v_reader.Close();
                    }
                    v_reader.Dispose();
                    v_reader = null;
                }
                if (v_cmd != null)
                {
                    if (v_cmd.Connection != null)
                    {
                        if (v_cmd.Connection.State == ConnectionState.Open)
                        {
                            v_cmd.Connection.Close();
                        }
                    }
                    v_cmd.Dispose();
                    v_cmd = null;
                }
                if (v_tx != null) { v_tx.Dispose(); v_tx = null; }
                if (vconn != null)
                {
                    if (vconn.State != ConnectionState.Closed)
                    {
                        vconn.Close();
                    }
                    vconn.Dispose();
                    vconn = null;
                }
            }
            return ar_ret;
        }

        /// <summary>
        /// Inserts row into ProjectTasks table.
        /// </summary>
        /// <param name="p_ProjectID">System.Int32</param>
        /// <param name="p_TeamID">System.Int32</param>
        /// <param name="p_ParentTaskID">System.Int32</param>
        /// <param name="p_TaskDesc">System.String</param>
        /// <param name="p_Notes">System.String</param>
        /// <param name="p_TaskType">System.Int32</param>
        public ActionReturn InsertMilestone(int p_ProjectID, int p_TeamID, int p_ParentTaskID, string p_TaskDesc, string p_Notes, int p_TaskType)
        {
            // Same flow as InsertTask, placing the new row last among its siblings. It writes only
            // ten columns: StartDt, EndDt, CompletionPct, TaskPriority and AssignedTo are left out
            // and take whatever the table gives them. TaskType comes from the caller, and nothing
            // here forces it to 1.
            ActionReturn ar_ret = null;
            VistaDBTransaction v_tx = null;
            VistaDBConnection vconn = null;
            VistaDBCommand v_cmd = null;
            VistaDBDataReader v_reader = null;

            try
            {
                v_cmd = new VistaDBCommand();

                // Construct query.
                ClearSb();
                // Siblings are found exactly as in InsertTask, so tasks and milestones under one
                // parent share a single SortIdx sequence.
                _sb.Append("SELECT Max(SortIdx) as MaxSortIdx FROM ProjectTasks WHERE ");
                _sb.Append("TeamID = "); _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("ProjectID = "); _sb.Append(p_ProjectID);
                _sb.Append(" AND "); _sb.Append(" ParentTaskID = "); _sb.Append(p_ParentTaskID);

                vconn = this._vdb.GetConnection();
                vconn.Open();
                v_tx = vconn.BeginTransaction();
                v_cmd = new VistaDBCommand();

                v_cmd.Connection = vconn;
                ////get the max(SortIdx) as MaxSortIdx FROM Tasks
                v_cmd.CommandText = _sb.ToString();
                v_cmd.Prepare();
                v_reader = v_cmd.ExecuteReader(CommandBehavior.SingleResult);
                v_reader.Read();
                // MaxSortIdx is NULL for a parent's first child.
                int SortIdx = ((v_reader.IsDBNull(0) ? 0 : v_reader.GetInt32(0)) + 1);
                // Closed before the command is reused for the insert; the finally block repeats
                // the check for the exception paths.
                if (!v_reader.IsClosed)
                {
                    v_reader.Close();
                }
                // Construct sql statement.
                ClearSb();
                // Ten columns and ten values, in matching order; the values are three ids, the
                // computed SortIdx, two texts, the type, the user id, the UTC time and
                // ConcurrencyID 1.
                _sb.Append(@"INSERT INTO ProjectTasks (");
                _sb.Append(@"ProjectID, ");
                _sb.Append(@"TeamID, ");
                _sb.Append(@"ParentTaskID, ");
                _sb.Append(@"SortIdx, ");
                _sb.Append(@"TaskDesc, ");
                _sb.Append(@"Notes, ");
                _sb.Append(@"TaskType, ");
                _sb.Append(@"CreateWho, ");
                _sb.Append(@"CreateWhen, ");
                _sb.Append(@"ConcurrencyID");
                _sb.Append(@")VALUES(");
                _sb.Append(p_ProjectID); _sb.Append(@", ");
                _sb.Append(p_TeamID); _sb.Append(@", ");
                _sb.Append(p_ParentTaskID); _sb.Append(@", ");
                _sb.Append(SortIdx); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_TaskDesc)); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(p_Notes)); _sb.Append(@", ");
                _sb.Append(p_TaskType); _sb.Append(@", ");
                _sb.Append(SqlPrep.Str(this._UserGuid)); _sb.Append(@", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(@", 1);");
                v_cmd.CommandText = _sb.ToString();
                v_cmd.Prepare();

                int i_rowsaffected = 0;
                i_rowsaffected = v_cmd.ExecuteNonQuery();

                if (i_rowsaffected < 1)
                {
                    v_tx.Rollback();
                    ar_ret = new ActionReturn(false);
                }
                else
                {
                    v_tx.Commit();
                    ar_ret = new ActionReturn(true);
                }
            }
            catch (Exception exc)
            {
                if (v_tx != null) v_tx.Rollback();
                ar_ret = new ActionReturn(false, exc);
            }
            finally
            {
                if (v_reader != null)
                {
                    if (!v_reader.IsClosed)
                    {
                        v_reader.Close();
                    }
                    v_reader.Dispose();
                    v_reader = null;
                }
                if (v_cmd != null)
                {
                    if (v_cmd.Connection != null)
                    {
                        if (v_cmd.Connection.State == ConnectionState.Open)
                        {
                            v_cmd.Connection.Close();
                        }
                    }
                    v_cmd.Dispose();
                    v_cmd = null;
                }
                if (v_tx != null) { v_tx.Dispose(); v_tx = null; }
                if (vconn != null)
                {
                    if (vconn.State != ConnectionState.Closed)
                    {
                        vconn.Close();
                    }
                    vconn.Dispose();
                    vconn = null;
                }
            }
            return ar_ret;
        }

        /// <summary>
        /// Updates row in ProjectTasks.
        /// </summary>
        /// <param name="p_ProjectID">System.Int32</param>
        /// <param name="p_TaskID">System.Int32</param>
        /// <param name="p_TaskDesc">System.String</param>
        /// <param name="p_Notes">System.String</param>
        /// <param name="p_StartDt">System.DateTime</param>
        /// <param name="p_EndDt">System.DateTime</param>
        /// <param name="p_CompletionPct">System.Int32</param>
        /// <param name="p_ConcurrencyID">System.Int32</param>
        public ActionReturn UpdateTask(int p_ProjectID, int p_TaskID, string p_TaskDesc, string p_Notes, DateTime p_StartDt, DateTime p_EndDt, int p_CompletionPct, int p_TaskPriority, string p_AssignedTo, int p_ConcurrencyID)
        {
            // Updates description, notes, dates, completion, priority and assignee, plus the audit
            // columns; ProjectID, TeamID, ParentTaskID, SortIdx and TaskType are not touched. The
            // same ConcurrencyID check as Update applies. The WHERE clause also requires the
            // ProjectID, so a TaskID from another project matches no row.
            ActionReturn ar_ret;

            try
            {
                // build sql statement
                ClearSb();
                _sb.Append(@"UPDATE ProjectTasks SET ");
                _sb.Append(@"TaskDesc = "); _sb.Append(SqlPrep.Str(p_TaskDesc)); _sb.Append(@", ");
                _sb.Append(@"Notes = "); _sb.Append(SqlPrep.Str(p_Notes)); _sb.Append(@", ");
                _sb.Append(@"StartDt = "); _sb.Append(SqlPrep.DateTime(p_StartDt)); _sb.Append(@", ");
                _sb.Append(@"EndDt = "); _sb.Append(SqlPrep.DateTime(p_EndDt)); _sb.Append(@", ");
                _sb.Append(@"CompletionPct = "); _sb.Append(p_CompletionPct); _sb.Append(@", ");
                _sb.Append(@"TaskPriority = "); _sb.Append(p_TaskPriority); _sb.Append(@", ");
                _sb.Append(@"AssignedTo = "); _sb.Append(SqlPrep.Str(p_AssignedTo)); 
                _sb.Append(@" , LastChangedWho = "); _sb.Append(SqlPrep.Str(this._UserGuid)); _sb.Append(@", ");
                _sb.Append(@"LastChangedWhen = "); _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(@", ");
                _sb.Append(@"ConcurrencyID = "); _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(@" WHERE ");
                // ProjectID narrows the match together with TaskID and ConcurrencyID; TeamID is
                // not part of it.
                _sb.Append(@"ProjectID"); _sb.Append(@" = "); _sb.Append(p_ProjectID); _sb.Append(" AND ");
                _sb.Append(@"TaskID"); _sb.Append(@" = "); _sb.Append(p_TaskID);
                _sb.Append(" AND ConcurrencyID = "); _sb.Append(p_ConcurrencyID);

                int i_rowsaffected = 0;
                ar_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out i_rowsaffected);
                if (!ar_ret.Action)
                {
                    return ar_ret;
                }
                // Zero rows means the task is not in that project, was deleted, or its
                // ConcurrencyID has moved on; each returns a plain failure.
                if (i_rowsaffected == 0)
                {
                    return new ActionReturn(false);
                }
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc) // other exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Updates row in ProjectTasks.
        /// </summary>
        /// <param name="p_ProjectID">System.Int32</param>
        /// <param name="p_TaskID">System.Int32</param>
        /// <param name="p_TaskDesc">System.String</param>
        /// <param name="p_Notes">System.String</param>
        /// <param name="p_ConcurrencyID">System.Int32</param>
        public ActionReturn UpdateMilestone(int p_ProjectID, int p_TaskID, string p_TaskDesc, string p_Notes, int p_ConcurrencyID)
        {
            // Changes only TaskDesc and Notes plus the audit columns, with the same ProjectID,
            // TaskID and ConcurrencyID match as UpdateTask; success needs at least one matched
            // row.
            ActionReturn ar_ret = null;

            try
            {
                // build sql statement
                ClearSb();
                _sb.Append(@"UPDATE ProjectTasks SET ");
                _sb.Append(@"TaskDesc = "); _sb.Append(SqlPrep.Str(p_TaskDesc)); _sb.Append(@", ");
                _sb.Append(@"Notes = "); _sb.Append(SqlPrep.Str(p_Notes)); _sb.Append(@", ");
                _sb.Append(@"LastChangedWho = "); _sb.Append(SqlPrep.Str(this._UserGuid)); _sb.Append(@", ");
                _sb.Append(@"LastChangedWhen = "); _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(@", ");
                _sb.Append(@"ConcurrencyID = "); _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(@" WHERE ");
                _sb.Append(@"ProjectID"); _sb.Append(@" = "); _sb.Append(p_ProjectID); _sb.Append(" AND ");
                _sb.Append(@"TaskID"); _sb.Append(@" = "); _sb.Append(p_TaskID);
                _sb.Append(" AND ConcurrencyID = "); _sb.Append(p_ConcurrencyID);

                int i_rowsaffected = 0;
                ar_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out i_rowsaffected);
                if (!ar_ret.Action)
                {
                    return ar_ret;
                }
                if (i_rowsaffected == 0)
                {
                    return new ActionReturn(false);
                }
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc) // other exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Gets all rows from ProjectTasks based on Fk.
        /// </summary>
        public ActionReturn GetTasks(int p_ProjectID, int p_TeamID, int p_ParentTaskID, out DataTable p_dt)
        {
            // Returns all columns of the direct children of one parent within a team's project, in
            // SortIdx order. InsertTask and InsertMilestone extend that order by appending at max
            // plus one. Grandchildren are not included.
            ActionReturn ar_ret;
            DataSet ds = new DataSet();
            try
            {
                //build sql statement
                ClearSb();
                _sb.Append("SELECT * FROM ProjectTasks WHERE ");
                _sb.Append("ProjectID = ");
                _sb.Append(p_ProjectID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("ParentTaskID = ");
                _sb.Append(p_ParentTaskID);
                _sb.Append(" ORDER BY SortIdx");
                _sb.Append(";");

                ar_ret = _vdb.DatasetSelect(_sb.ToString(), "ProjectTasks", ref ds);

                if (!ar_ret.Action)
                {
                    p_dt = new DataTable();
                    return ar_ret;
                }
                p_dt = ds.Tables["ProjectTasks"];
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc)
            {
                p_dt = new DataTable();
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }

        /// <summary>
        /// Returns every task of a project across all teams and parents, grouped by ParentTaskID,
        /// then higher TaskType first within a parent, then SortIdx, with TaskID breaking ties.
        /// Example: under one parent, a TaskType 1 row with SortIdx 3 comes before a TaskType 0 row
        /// with SortIdx 1.
        /// </summary>
        public ActionReturn GetAllByProjectID(int p_ProjectID, out DataTable p_dt)
        {
            ActionReturn ar_ret;
            DataSet ds = new DataSet();
            try
            {
                //build sql statement
                string s_sql = @"SELECT * FROM ProjectTasks WHERE ProjectID = " + p_ProjectID + @" ORDER BY ParentTaskID, TaskType Desc, SortIdx, TaskID;";

                ar_ret = _vdb.DatasetSelect(s_sql, "ProjectTasks", ref ds);

                if (!ar_ret.Action)
                {
                    p_dt = new DataTable();
                    return ar_ret;
                }
                p_dt = ds.Tables["ProjectTasks"];
                ar_ret = new ActionReturn(true); // everthing went a-ok
            }
            catch (Exception exc)
            {
                p_dt = new DataTable();
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }


        /// <summary>
        /// Deletes row from ProjectTasks based on PrimaryKey(s).
        /// </summary>
        /// <param name="p_TaskID">System.Int32</param>
        public ActionReturn DeleteTaskTree(int p_ProjectID, int p_TeamID, int p_TaskID)
        {
            // Removes a task, its subtree and, when it was the project's last task, the Projects
            // row, all within one transaction on a dedicated connection. Any step that matches no
            // row rolls back everything done so far and returns a failure with a fixed message. An
            // exception rolls back and is returned in the ActionReturn.
            ActionReturn ar_ret = null;
            VistaDBTransaction v_tx = null;
            VistaDBConnection vconn = null;
            VistaDBCommand v_cmd = null;
            VistaDBDataReader v_reader = null;

            try
            {
                v_cmd = new VistaDBCommand();

                // build sql statement
                ClearSb();
                // The top task is deleted first by team, project and TaskID; its children are
                // still found afterwards because they are looked up by ParentTaskID, not through
                // this row.
                _sb.Append("DELETE FROM ProjectTasks WHERE ");

                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);

                _sb.Append(" AND ");
                _sb.Append("ProjectID = ");
                _sb.Append(p_ProjectID);

                _sb.Append(" AND ");
                _sb.Append(" TaskID = ");
                _sb.Append(p_TaskID);

                vconn = this._vdb.GetConnection();
                vconn.Open();
                // The transaction spans the top delete, every recursive delete and the Projects
                // delete, so a failure at any depth undoes them all.
                v_tx = vconn.BeginTransaction();
                v_cmd = new VistaDBCommand();
                v_cmd.Connection = vconn;

                //remove the base line item here
                v_cmd.CommandText = _sb.ToString();
                v_cmd.Prepare();
                int i_rowsaffected = 0;
                i_rowsaffected = v_cmd.ExecuteNonQuery();

                // Zero rows means the task is not in that team's project, so nothing further is
                // attempted.
                if (i_rowsaffected < 1)
                {
                    v_tx.Rollback();
                    ar_ret = new ActionReturn(false, @"An error occurred in ProjectTasksDAM2.DeleteTaskTree.");
                }
                else
                {


                    //get values to recursively remove sub nodes

                    ClearSb();
                    _sb.Append("SELECT TaskID, TaskType FROM ProjectTasks WHERE ");

                    _sb.Append("TeamID = ");
                    _sb.Append(p_TeamID);

                    _sb.Append(" AND ");
                    _sb.Append("ProjectID = ");
                    _sb.Append(p_ProjectID);

                    _sb.Append(" AND ");
                    _sb.Append(" ParentTaskID = ");
                    _sb.Append(p_TaskID);

                    v_cmd.CommandText = _sb.ToString();
                    v_cmd.Prepare();
                    // Each child found here goes to RecursiveTaskDelete with its own TaskType, and
                    // that type decides whether the child's subtree is walked.
                    v_reader = v_cmd.ExecuteReader();
                    bool OK = true;
                    // Statements run while a reader is open on v_cmd (each child's delete, the
                    // project's delete) go through a second command on this connection, so the
                    // reader's command is not changed under it.
                    VistaDBCommand v_cmd2 = new VistaDBCommand();
                    v_cmd2.Connection = vconn;
                    if (v_reader.HasRows)
                    {
                        // Read runs before OK is tested, so after a child fails the loop reads one
                        // more row and stops without deleting it; the transaction is rolled back
                        // below in that case.
                        while (v_reader.Read() && OK)
                        {
                            OK = this.RecursiveTaskDelete(ref v_cmd2, p_ProjectID, p_TeamID, v_reader.GetInt32(0), v_reader.GetInt32(1));
                        }
                    }
                    // The reader is closed before v_cmd gets new text for the remaining-tasks
                    // check.
                    if (v_reader != null)
                    {
                        if (!v_reader.IsClosed)
                        {
                            v_reader.Close();
                        }
                    }

                    // OK is false only when some task row in the subtree matched nothing on its
                    // delete.
                    if (OK)
                    {


                        ClearSb();
                        // Checks whether the team's project still holds any task rows; only
                        // HasRows is consulted, so no row is read.
                        _sb.Append("SELECT TaskID FROM ProjectTasks WHERE ");

                        _sb.Append("TeamID = ");
                        _sb.Append(p_TeamID);

                        _sb.Append(" AND ");
                        _sb.Append("ProjectID = ");
                        _sb.Append(p_ProjectID);

                        v_cmd.CommandText = _sb.ToString();
                        v_cmd.Prepare();
                        v_reader = v_cmd.ExecuteReader();
                        // Example: deleting the only task of project 7 for team 3 leaves no rows
                        // here, so the Projects row for team 3 and project 7 is deleted in the
                        // same transaction; if that row is missing, everything rolls back.
                        if (!v_reader.HasRows)
                        {
                            //since there are no more tasks, the project needs to be removed
                            ClearSb();
                            _sb.Append("DELETE FROM Projects WHERE ");

                            _sb.Append("TeamID = ");
                            _sb.Append(p_TeamID);

                            _sb.Append(" AND ");
                            _sb.Append("ProjectID = ");
                            _sb.Append(p_ProjectID);

                            v_cmd2.CommandText = _sb.ToString();
                            v_cmd2.Prepare();
                            i_rowsaffected = 0;
                            i_rowsaffected = v_cmd2.ExecuteNonQuery();
                            if (i_rowsaffected < 1)
                            {
                                v_tx.Rollback();
                                ar_ret = new ActionReturn(false, @"An error occurred in ProjectTasksDAM2.DeleteTaskTree.");
                            }
                            else
                            {
                                v_tx.Commit();
                                ar_ret = new ActionReturn(true);
                            }
                        }
                        else
                        {
                            v_tx.Commit();
                            ar_ret = new ActionReturn(true);
                        }
                        // The remaining-tasks reader is closed after the commit or rollback, and
                        // the finally block disposes it.
                        if (v_reader != null)
                        {
                            if (!v_reader.IsClosed)
                            {
                                v_reader.Close();
                            }
                        }
                    }
                    else
                    {
                        v_tx.Rollback();
                        ar_ret = new ActionReturn(false, @"An error occurred in ProjectTasksDAM2.DeleteTaskTree.");
                    }
                }
            }
            catch (Exception exc)
            {
                if (v_tx != null) v_tx.Rollback();
                ar_ret = new ActionReturn(false, exc);
            }
            finally
            {
                // Same cleanup order as InsertTask: reader, command with its connection,
                // transaction, then the connection itself.
                if (v_reader != null)
                {
                    if (!v_reader.IsClosed)
                    {
                        v_reader.Close();
                    }
                    v_reader.Dispose();
                    v_reader = null;
                }
                if (v_cmd != null)
                {
                    if (v_cmd.Connection != null)
                    {
                        if (v_cmd.Connection.State == ConnectionState.Open)
                        {
                            v_cmd.Connection.Close();
                        }
                    }
                    v_cmd.Dispose();
                    v_cmd = null;
                }
                if (v_tx != null) { v_tx.Dispose(); v_tx = null; }
                if (vconn != null)
                {
                    if (vconn.State != ConnectionState.Closed)
                    {
                        vconn.Close();
                    }
                    vconn.Dispose();
                    vconn = null;
                }
            }
            return ar_ret;
        }

        private bool RecursiveTaskDelete(ref VistaDBCommand p_cmd, int p_ProjectID, int p_TeamID, int p_TaskID, int p_TaskType)
        {
            // Deletes one task and, for a branch type, everything under it, depth first. It runs
            // on the given command, and each child on a new command on the same connection, so
            // every statement stays in the caller's transaction and no reader's command is
            // changed under it. It returns false only when the task row itself matched nothing.
            // Counts from the dependent-row deletes are not checked, so a task with no notes or
            // files still succeeds. Example: milestone 10 holding task 11 runs the XFiles delete
            // and the task delete for 11, then the ProjectMilestoneClosed delete and the task
            // delete for 10.
            VistaDBDataReader v_reader = null;
            int i_rowsaffected = 0;

            // Any positive TaskType, such as the milestone type 1, counts as a branch: its
            // children are deleted first and its ProjectMilestoneClosed rows removed. Type 0 or
            // below is a leaf whose ProjectTasksXFiles rows are removed instead.
            if (p_TaskType > 0)
            {
                ClearSb();
                //select the tasks that are children the task and call the recursive delete on them
                // but only for the milestone tasks
                _sb.Append("SELECT TaskID, TaskType FROM ProjectTasks WHERE ");

                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);

                _sb.Append(" AND ");
                _sb.Append("ProjectID = ");
                _sb.Append(p_ProjectID);

                _sb.Append(" AND ");
                _sb.Append(" ParentTaskID = ");
                _sb.Append(p_TaskID);

                // The builder _sb is shared by every level of the recursion, so the text is copied
                // into CommandText here before the calls below clear and refill it.
                p_cmd.CommandText = _sb.ToString();
                p_cmd.Prepare();

                // Children are deleted before this task's own rows, so the depth of the recursion
                // follows the depth of the tree.
                v_reader = p_cmd.ExecuteReader();
                bool OK = true;
                VistaDBCommand v_childcmd = new VistaDBCommand();
                v_childcmd.Connection = p_cmd.Connection;

                if (v_reader.HasRows)
                {
                    while (v_reader.Read() && OK)
                    {
                        OK = this.RecursiveTaskDelete(ref v_childcmd, p_ProjectID, p_TeamID, v_reader.GetInt32(0), v_reader.GetInt32(1));
                    }
                }

                if (v_reader != null)
                {
                    if (!v_reader.IsClosed)
                    {
                        v_reader.Close();
                    }
                    v_reader.Dispose();
                    v_reader = null;
                }
                // A failed child ends this level at once, leaving this task's dependent rows and
                // its own row for the caller's rollback.
                if (!OK)
                {
                    return OK;
                }

                ClearSb();
                //remove the child milestone notes first
                _sb.Append("Delete FROM ProjectMilestoneClosed WHERE ");

                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);

                _sb.Append(" AND ");
                _sb.Append("ProjectID = ");
                _sb.Append(p_ProjectID);

                _sb.Append(" AND ");
                _sb.Append(" TaskID = ");
                _sb.Append(p_TaskID);

                // Runs on p_cmd only after the child reader above has been closed and disposed, so
                // the command is free again.
                p_cmd.CommandText = _sb.ToString();
                p_cmd.Prepare();
                i_rowsaffected = p_cmd.ExecuteNonQuery();




            }
            else
            {
                //remove the child assigned file list
                ClearSb();
                _sb.Append("Delete FROM ProjectTasksXFiles WHERE ");

                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);

                _sb.Append(" AND ");
                _sb.Append("ProjectID = ");
                _sb.Append(p_ProjectID);

                _sb.Append(" AND ");
                _sb.Append(" TaskID = ");
                _sb.Append(p_TaskID);

                // A task with no attached files deletes nothing here and still goes on to remove
                // the task row.
                p_cmd.CommandText = _sb.ToString();
                p_cmd.Prepare();
                i_rowsaffected = p_cmd.ExecuteNonQuery();

            }


            //remove the task
            ClearSb();
            // Reached for both branch and leaf tasks once their dependent rows are gone; the
            // filter includes team and project as well as TaskID.
            _sb.Append("DELETE FROM ProjectTasks WHERE ");

            _sb.Append("TeamID = ");
            _sb.Append(p_TeamID);

            _sb.Append(" AND ");
            _sb.Append("ProjectID = ");
            _sb.Append(p_ProjectID);

            _sb.Append(" AND ");
            _sb.Append(" TaskID = ");
            _sb.Append(p_TaskID);

            p_cmd.CommandText = _sb.ToString();
            p_cmd.Prepare();
            i_rowsaffected = 0;
            i_rowsaffected = p_cmd.ExecuteNonQuery();

            // Only this count decides the result passed back up the recursion and into
            // DeleteTaskTree's OK flag.
            if (i_rowsaffected < 1)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Deletes rows from ProjectTasks based on TeamID.
        /// </summary>
        /// <param name="p_TeamID">System.Int32</param>
        public ActionReturn DeleteByTeamID(int p_TeamID)
        {
            // Removes every task of a team across all its projects in one statement and returns
            // _vdb's ActionReturn as is, without using the row count. Rows in ProjectTasksXFiles,
            // ProjectMilestoneClosed and Projects are not touched here.
            ActionReturn ar_ret;
            try
            {
                // build sql statement
                ClearSb();
                _sb.Append(@"DELETE FROM ProjectTasks WHERE TeamID = "); _sb.Append(p_TeamID);
                int i_rowsaffected;
                ar_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out i_rowsaffected);
            }
            catch (Exception exc) // other exception
            {
                ar_ret = new ActionReturn(false, exc);
            }
            return ar_ret;
        }



    }
}
