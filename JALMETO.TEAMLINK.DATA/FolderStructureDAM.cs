/*
 * Reads and writes rows of the FolderStructure table, where each folder belongs to a team and
 * points to its parent through ParentFolderID, with 0 used for the top level. Besides the same
 * CRUD set as ApplicationStateDAM, it serves a tree view. GetFolderRoot returns a team's top level
 * and GetFolderChildren returns one level below a given folder, so a caller walks the tree by
 * passing returned FolderIDs back in. SQL is built as text and run through the inherited _vdb
 * helper, with every outcome reported as an ActionReturn. Insert and Update stamp the inherited
 * _UserGuid and the UTC time, and Update checks ConcurrencyID as an optimistic lock.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Data Access Methods for the  FolderStructure Table in the VistaDB Database.
    /// </summary>
    public class FolderStructureDAM : baseDAM
    {
        // track whether Dispose has been called
        private bool disposed;  

		#region "Constructor, finalize, dispose"

        /// <summary>
        /// Constructor for class.
        /// </summary>
        public FolderStructureDAM()
		{
            // disposed starts false so the first Dispose performs its cleanup. The inherited
            // initDAM runs before any CRUD method can use the shared members.
            this.disposed = false;
            this.initDAM();
		}

        /// <summary>
        /// Destructor for class.
        /// </summary>
        ~FolderStructureDAM()
		{
            // On the finalizer path false is passed, so managed fields are left alone and only the
            // flag is set.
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
            // A second Dispose call finds disposed true and skips the cleanup.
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
                // The cleanup runs at most once per instance.
                if (!this.disposed)
                {
                    // If disposing equals true, dispose all managed 
                    // and unmanaged resources.
                    if (disposing)
                    {
                        // Dispose managed resources.
                        if (_vdb != null)
                        {
                            // The null check lets the rest of the cleanup proceed even if _vdb was
                            // never assigned.
                            _vdb.Dispose();
                            _vdb = null;
                        }
                        _UserGuid = string.Empty;
                        _ue = null;
                        // With these cleared, a CRUD call made after Dispose meets a null _vdb
                        // inside its try block and returns a failed ActionReturn.
                        _sb = null;
                    }
                }
                // The flag is set even on the finalizer path, where nothing was released.
                disposed = true;
            }
            finally
            {
            }
        }

		#endregion

        #region "CRUD methods..."

        /// <summary>
        /// Delete a record from the FolderStructure table.
        /// </summary>
        /// <param name="p_FolderID"></param>
        /// <returns></returns>
        public ActionReturn Delete(int p_FolderID)
        {
            ActionReturn ar;
            try
            {
                // The statement is built in the shared _sb builder after ClearSb.
                this.ClearSb();

                // Main Query...
                _sb.Append("DELETE FROM FolderStructure WHERE FolderID = ");
                _sb.Append(p_FolderID);

                // Perform query...
                int rows;
                // Only the row with this FolderID is deleted, and folders whose ParentFolderID
                // points to it stay in the table. Because rows is not checked, deleting an id that
                // does not exist still reports success.
                ar = this._vdb.ExecuteNonQuery(_sb.ToString(), out rows);

                if (!ar.Action)
                {
                    return ar;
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
        /// Insert a record to the FolderStructure Table.
        /// </summary>
        /// <param name="p_ParentFolderID"></param>
        /// <param name="p_TeamID"></param>
        /// <param name="p_FolderNm"></param>
        /// <returns></returns>
        public ActionReturn Insert(int p_ParentFolderID, int p_TeamID, string p_FolderNm)
        {
            ActionReturn ar = null;
            VistaDBConnection cnn = null;
            VistaDBCommand cmd = null;
            try
            {
                string qry = string.Empty;

                // Query Command...
                cmd = new VistaDBCommand();
                this.ClearSb();
                _sb.Append("INSERT INTO FolderStructure (");
                _sb.Append("ParentFolderID, ");
                _sb.Append("TeamID, ");
                _sb.Append("FolderNm, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(p_ParentFolderID); _sb.Append(", ");
                _sb.Append(p_TeamID); _sb.Append(", ");
                // FolderNm and _UserGuid pass through SqlPrep.Str and the timestamp through
                // SqlPrep.DateTime, so their literal form is decided there rather than in this
                // class.
                _sb.Append(SqlPrep.Str(p_FolderNm)); _sb.Append(", ");
                // CreateWho comes from the inherited _UserGuid, not from a parameter.
                _sb.Append(SqlPrep.Str(_UserGuid)); _sb.Append(", ");
                // The creation time is stored in UTC, not local time.
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(", ");
                // New folders start at ConcurrencyID 1, the value Update must first be given.
                _sb.Append("1);");

                qry = _sb.ToString();

                // This call opens its own connection from _vdb instead of using the helper's
                // ExecuteNonQuery.
                cnn = this._vdb.GetConnection();
                cnn.Open();

                cmd.Connection = cnn;
                cmd.CommandText = qry;

                cmd.Prepare();

                int rows = 0;
                rows = cmd.ExecuteNonQuery();

                // Exactly one inserted row means success. Any other count is a failure returned
                // without an exception.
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
                ar = new ActionReturn(false, e);
            }

            // The cleanup sits after the catch rather than in a finally. Because the catch takes
            // every Exception and the try has no return, both paths still reach it; a return added
            // inside the try would skip it. The command is disposed before its connection is
            // closed and disposed.
            if (cmd != null) cmd.Dispose();
            if (cnn != null) { if (cnn.State != ConnectionState.Closed) cnn.Close(); cnn.Dispose(); }

            return ar;
        }


        /// <summary>
        /// Update a record in the FolderStructure table.
        /// </summary>
        /// <param name="p_FolderID"></param>
        /// <param name="p_ParentFolderID"></param>
        /// <param name="p_TeamID"></param>
        /// <param name="p_FolderNm"></param>
        /// <param name="p_ConcurrencyID"></param>
        /// <returns></returns>
        public ActionReturn Update(int p_FolderID, int p_ParentFolderID, int p_TeamID, string p_FolderNm, int p_ConcurrencyID)
        {
            ActionReturn ar;
            try
            {
                // Every update also rewrites LastChangedWho and LastChangedWhen. The version test
                // in the WHERE clause acts as an optimistic lock.
                this.ClearSb();

                // Main Query...
                _sb.Append("UPDATE FolderStructure SET ");

                _sb.Append("ParentFolderID = ");
                _sb.Append(p_ParentFolderID);
                _sb.Append(", ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append("FolderNm = ");
                _sb.Append(SqlPrep.Str(p_FolderNm));

                _sb.Append(", LastChangedWho = ");
                // LastChangedWho comes from the inherited _UserGuid, and LastChangedWhen is the
                // current UTC time.
                _sb.Append(SqlPrep.Str(_UserGuid));
 
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                
                _sb.Append(", ConcurrencyID = ");
                // For example, passing 5 writes 6 and matches only a row whose ConcurrencyID is
                // still 5.
                _sb.Append(p_ConcurrencyID+1);
                _sb.Append(" WHERE ");
                _sb.Append("FolderID");
                _sb.Append(" = ");
                _sb.Append(p_FolderID);

                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);

                // Perform query...
                int rows = 0;
                ar = this._vdb.ExecuteNonQuery(_sb.ToString(), out rows);

                // A failure from the helper is returned before rows is looked at.
                if (!ar.Action)
                {
                    return ar;
                }

                // Zero rows means the FolderID is absent or ConcurrencyID has moved on since the
                // caller read it. The caller gets a failed result without an exception and should
                // reload before retrying.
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
        /// Select all records from the FolderStructure table.
        /// </summary>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // Returns folders of every team. There is no ORDER BY, so row order is left to the
                // database.
                string qry = "SELECT * FROM FolderStructure;";

                ar = this._vdb.DatasetSelect(qry, "FolderStructure", ref ds);
                if (!ar.Action)
                {
                    // On failure the out table is empty rather than unassigned.
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FolderStructure"];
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
        /// Select all records from the FolderStructure table by ID.
        /// </summary>
        /// <param name="p_FolderID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetByID(int p_FolderID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // FolderID is an int, so concatenation adds digits only. This method does not
                // treat a missing id as a failure.
                string qry = "SELECT * FROM FolderStructure WHERE FolderID = " + p_FolderID + ";";

                ar = this._vdb.DatasetSelect(qry, "FolderStructure", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FolderStructure"];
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
        /// Determine if the FolderStructure ID (textbox string input) exists in the database.
        /// </summary>
        /// <param name="p_FolderID"></param>
        /// <param name="p_Status"></param>
        /// <returns></returns>
        public ActionReturn ValidateByID(string p_FolderID, ref bool p_Status)
        {
            int intvalue;
            try
            {
                // A null string becomes 0. Text such as 12abc, or a number outside the int range,
                // throws and is reported below.
                intvalue = Convert.ToInt32(p_FolderID);
            }
            catch (Exception e2)
            {
                // p_Status is not changed on this path.
                return new ActionReturn(false, "Non-Numeric FolderID", e2);
            }

            return ValidateByID(intvalue, ref p_Status);
        }

        /// <summary>
        /// Determine if the FolderStructure ID (int value input) exists in the database.
        /// </summary>
        /// <param name="p_FolderID"></param>
        /// <param name="p_Status"></param>
        /// <returns></returns>
        public ActionReturn ValidateByID(int p_FolderID, ref bool p_Status)
        {
            ActionReturn ar;
            VistaDBDataReader dr = null;
            try
            {
                // count(*) yields one row whose Num column holds the number of matches.
                string qry =
                    "SELECT count(*) as Num FROM FolderStructure WHERE FolderID = " +
                    p_FolderID.ToString() + ";";

                ar = this._vdb.SelectDataReader(qry, out dr);
                if (!ar.Action)
                {
                    return ar;
                }

                // p_Status is reset only once the reader exists, so a failed SelectDataReader
                // leaves the caller's value as it was.
                p_Status = false;
                while (dr.Read())
                {
                    if (Convert.ToInt32(dr["Num"].ToString()) > 0) p_Status = true;
                }
                // The reader is closed here on success. The finally block checks IsClosed before
                // closing again and disposes the reader on every path.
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

        /// <summary>
        /// TeamLink uses a treeview to select a dept folder.
        /// This method retrieves the root node.
        /// </summary>
        /// <param name="p_TeamID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetFolderRoot(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // ParentFolderID 0 picks the team's top-level folders. Only FolderID,
                // ParentFolderID and FolderNm are returned, sorted by name.
                string qry = "SELECT FolderID, ParentFolderID, FolderNm FROM FolderStructure WHERE TeamID = "
                    + p_TeamID + " AND ParentFolderID = 0 ORDER BY FolderNm;";

                // The rows come back in the FolderStructure table of ds, the same name read below.
                ar = this._vdb.DatasetSelect(qry, "FolderStructure", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FolderStructure"];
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
        /// TeamLink uses a treeview to select a dept folder.
        /// This method retrieves the children under the parent folderid.
        /// </summary>
        /// <param name="p_TeamID"></param>
        /// <param name="p_ParentID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetFolderChildren(int p_TeamID, int p_ParentID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // Returns one level only: the direct children of p_ParentID within the team,
                // sorted by name. Deeper levels need another call for each child FolderID. Because
                // TeamID is matched too, a parent id belonging to another team yields no rows.
                string qry = "SELECT FolderID, ParentFolderID, FolderNm FROM FolderStructure WHERE TeamID = "
                    + p_TeamID + " AND ParentFolderID = " + p_ParentID
                    + " ORDER BY FolderNm;";

                ar = this._vdb.DatasetSelect(qry, "FolderStructure", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FolderStructure"];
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
        /// Fetch all folders under the specified team.
        /// </summary>
        /// <param name="p_TeamID"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetAllByTeam(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                this.ClearSb();
                // Returns every folder of the team at all levels as one flat list, ordered by
                // FolderNm rather than by hierarchy. The ParentFolderID in each row is what links
                // the rows into a tree.
                _sb.Append("SELECT * FROM FolderStructure ");
                _sb.Append("WHERE ");
                _sb.Append("TeamID = "); _sb.Append(p_TeamID);
                _sb.Append(" ORDER BY FolderNm;");

                ar = this._vdb.DatasetSelect(_sb.ToString(), "FolderStructure", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["FolderStructure"];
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
        /// see if the folder exists using the name, team.
        /// </summary>
        /// <param name="p_TeamID"></param>
        /// <param name="p_FolderNm"></param>
        /// <param name="p_dt"></param>
        /// <returns></returns>
        public ActionReturn GetByFolderNm(int p_TeamID, string p_FolderNm, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                this.ClearSb();

                _sb.Append("SELECT * FROM FolderStructure ");
                _sb.Append("WHERE TeamID = "); _sb.Append(p_TeamID);
                // Matching is by FolderNm equality within one team and ignores the parent, so
                // same-named folders under different parents in that team all come back.
                _sb.Append(" AND FolderNm = "); _sb.Append(SqlPrep.Str(p_FolderNm));
                _sb.Append(";");

                ar = this._vdb.DatasetSelect(_sb.ToString(), "FolderStructure", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                // The method reports success whether or not a row matched, so the caller checks
                // the row count to learn whether the folder exists.
                p_dt = ds.Tables["FolderStructure"];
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
        /// When deleting a team, remove all folders.
        /// </summary>
        /// <param name="p_TeamID"></param>
        /// <returns></returns>
        public ActionReturn DeleteByTeamID(int p_TeamID)
        {
            ActionReturn ar;
            try
            {
                this.ClearSb();

                // Removes every folder of the team, at all levels, in one statement.
                _sb.Append("DELETE FROM FolderStructure WHERE TeamID = "); _sb.Append(p_TeamID);

                // Perform query...
                int rows;
                // The helper's ActionReturn is returned as it stands and rows is ignored, so a
                // team with no folders still counts as success when the statement runs.
                ar = this._vdb.ExecuteNonQuery(_sb.ToString(), out rows);

            }
            catch (Exception e)
            {
                ar = new ActionReturn(false, e);
            }

            return ar;
        }

    }
}
