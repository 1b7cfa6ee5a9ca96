/*
 * Runs the data-access operations for the Projects table in a VistaDB database: deletes, inserts,
 * an optimistic-concurrency update, reads into DataTables, an existence check, and a transactional
 * insert that also creates a root row in ProjectTasks. Each method clears the instance's shared
 * _sb builder with ClearSb, builds its SQL text there, and runs it either through the inherited
 * _vdb helper or on its own VistaDBConnection and command. Results come back as ActionReturn
 * objects whose Action flag reports success, and exceptions are caught and wrapped rather than
 * thrown. _UserGuid fills the CreateWho and LastChangedWho columns. After Dispose, _vdb and _sb
 * are null, so later calls end in their catch blocks and return a failed ActionReturn.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using JALMETO.TEAMLINK.COMMON;
using VistaDB;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
	public class ProjectsDAM : baseDAM
	{
		/// <summary>
		/// Set once Dispose has run, so a second Dispose call, or the finalizer after an explicit
		/// Dispose, releases nothing again.
		/// </summary>
		private bool disposed;

		#region Constructor & Destructor
		public ProjectsDAM()
		{
			disposed = false; 
			initDAM();
		}
		/// <summary>
		/// The finalizer passes false, so it skips the managed members and only marks the instance
		/// disposed.
		/// </summary>
		~ProjectsDAM()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
			// The managed members are already released, so the finalizer no longer needs to run.
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			try
			{
				if(!disposed)
				{
					if(disposing)
					{
						if(_vdb != null)
						{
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
			finally
			{
			}
		}
		#endregion
		#region Public methods

		#region Delete
		public ActionReturn Delete(int p_ProjectID)
		{
			ActionReturn ar;

			try
			{
				ClearSb();
				_sb.Append("DELETE FROM Projects WHERE ProjectID = ");
				_sb.Append(p_ProjectID);

				int iRows;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRows);
				// The row count is not checked, so deleting an ID that matches no row still
				// returns success.
				if(! ar.Action) { return ar; }

				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion	
		#region Insert
		public ActionReturn Insert(int p_TeamID
			,string p_ProjectNm)
			
		{
			ActionReturn ar = null;
			VistaDBConnection cn = null;
			VistaDBCommand cmd = null;

			try
			{
				String strSQL = string.Empty;
				cmd = new VistaDBCommand();

				ClearSb();
				_sb.Append("INSERT INTO Projects (");
				_sb.Append("TeamID, ");
				_sb.Append("ProjectNm, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen, ");
				_sb.Append("ConcurrencyID");
				_sb.Append(")VALUES(");
				_sb.Append(p_TeamID).Append(", ");
				_sb.Append(SqlPrep.Str(p_ProjectNm)).Append(", ");
				_sb.Append(SqlPrep.Str(_UserGuid)).Append(", ");
				_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
				// Every new row starts with ConcurrencyID 1, the value a later Update call must
				// pass to match it.
				_sb.Append(", 1);");

				strSQL = _sb.ToString();

				// This method opens its own connection from _vdb instead of using
				// _vdb.ExecuteNonQuery, and releases that connection in the finally block.
				cn = _vdb.GetConnection();
				cn.Open();

				cmd.Connection = cn;
				cmd.CommandText = strSQL;
				cmd.Prepare();

				//The Query
				int iRows = 0; 
				iRows = cmd.ExecuteNonQuery();
				// Success requires exactly one affected row. Any other count returns failure
				// without an exception.
				if(iRows == 1)
				{
					ar = new ActionReturn(true);
				}
				else
				{
					ar = new ActionReturn(false);
				}
			}
			catch (Exception ex)
			{
				ar = new ActionReturn(false, ex );
			}
			finally
			{
				if (cmd != null) {cmd.Dispose();}
				if (cn != null) 
				{
					if (cn.State != ConnectionState.Closed) { cn.Close();}
					cn.Dispose();
				}
			}
			return ar;
		}
		#endregion
		#region Update
		public ActionReturn Update(int p_ProjectID
			,int p_TeamID
			,string p_ProjectNm
			,int p_ConcurrencyID)
		{
			ActionReturn ar;

			try
			{
				ClearSb();
				_sb.Append("UPDATE Projects SET ");
				_sb.Append("TeamID = ").Append(p_TeamID).Append(", ");
				_sb.Append("ProjectNm = ").Append(SqlPrep.Str(p_ProjectNm));
				_sb.Append(", LastChangedWho = ").Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ").Append(SqlPrep.DateTime(DateTime.UtcNow));
				// Optimistic concurrency: the row is changed only if its ConcurrencyID still
				// equals the value the caller read. For example, a caller that read 3 writes 4. If
				// another update has already made the row 4, the WHERE clause matches nothing.
				_sb.Append(", ConcurrencyID = ").Append(p_ConcurrencyID + 1);
				_sb.Append(" WHERE ");
				_sb.Append("ProjectID");
				_sb.Append(" = ");
				_sb.Append(p_ProjectID);
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);

				int iRows = 0;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRows);
				if(! ar.Action) { return ar; }
				// No matching row means a wrong ID or a concurrency conflict. The method reports
				// plain failure with no exception, so callers cannot tell the two apart.
				if(iRows == 0) { return new ActionReturn(false); }

				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion
		#region GetAll
		public ActionReturn GetAll(out DataTable p_dt)
		{
			ActionReturn ar;
			DataSet ds = new DataSet();

			try
			{
				String strSQL = "SELECT * FROM Projects;";
					
				ar = _vdb.DatasetSelect(strSQL, "Projects", ref ds);
				// On failure p_dt is an empty DataTable, so the out value is never left
				// unassigned.
				if(! ar.Action) { p_dt = new DataTable(); return ar; }
				p_dt = ds.Tables["Projects"];

				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				p_dt = new DataTable();
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion
		#region GetByID
		public ActionReturn GetByID(int p_ProjectID, out DataTable p_dt)
		{
			ActionReturn ar;
			DataSet ds = new DataSet();

			try
			{
				String strSQL = "SELECT * FROM Projects WHERE ProjectID = " + p_ProjectID + ";";
					
				ar = _vdb.DatasetSelect(strSQL, "Projects", ref ds);
				if(! ar.Action) { p_dt = new DataTable(); return ar; }
				// If no row has the ID, this is the Projects table with zero rows, and the method
				// still returns success.
				p_dt = ds.Tables["Projects"];

				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				p_dt = new DataTable();
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion
		#region ValidateByID
		public ActionReturn ValidateByID(string p_ProjectID, ref bool p_Status)
		{
			int intProjectID;
			try
			{
				// A non-numeric or out-of-range string throws and is reported as "Non-Numeric
				// ProjectID". A null string converts to 0 and is checked as ID 0.
				intProjectID = Convert.ToInt32(p_ProjectID);
			}
			catch (Exception ex)
			{
				return new ActionReturn(false, "Non-Numeric ProjectID", ex);
			}
			return ValidateByID(intProjectID, ref p_Status);
		}
		public ActionReturn ValidateByID(int p_ProjectID, ref bool p_Status)
		{
			ActionReturn ar;
			VistaDBDataReader dr = null;

			try
			{
				String strSQL = "SELECT count(*) as Num FROM Projects WHERE ProjectID = " + p_ProjectID + ";";
					
				ar = _vdb.SelectDataReader(strSQL, out dr);
				// If the query fails, p_Status keeps whatever value the caller passed in, because
				// it is reset to false only after this check.
				if(! ar.Action) { return ar; }

				p_Status = false;
				while (dr.Read())
				{
					// COUNT(*) gives one row. Any count above zero sets p_Status to true.
					if ( Convert.ToInt32(dr["Num"].ToString()) > 0)
						p_Status = true;
				}
				dr.Close();

				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			finally
			{
				// The reader is released here as well, so it is closed even when Read or the
				// conversion throws.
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
		#endregion
		#region Insert2
		public ActionReturn Insert2(
			int p_TeamID
			,string p_ProjectNm
			, out string p_Msg)
		{
			p_Msg = string.Empty;

			ActionReturn ar = null;
			VistaDBTransaction tx = null;
			VistaDBConnection cn = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader dr = null;

			try
			{
				cmd = new VistaDBCommand();

				//Validate If Project Name Exists
				ClearSb();
				_sb.Append("SELECT ProjectNm FROM Projects WHERE ");
				_sb.Append("TeamID = ").Append(p_TeamID).Append(" AND ");
				_sb.Append("ProjectNm = ").Append(SqlPrep.Str(p_ProjectNm)).Append(";");

				cn = _vdb.GetConnection();
				cn.Open();
				// The duplicate check, both inserts and the identity lookup all run on one
				// connection that has a transaction open, and only the commit at the end keeps the
				// rows.
				tx = cn.BeginTransaction();
				cmd = new VistaDBCommand();
				cmd.Connection = cn;
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				dr = cmd.ExecuteReader(CommandBehavior.SingleResult);

				int iRows;
				String strTest = string.Empty;
				if (dr.Read())
				{
					// Any row that reads back as a non-empty name counts as a duplicate within the
					// same team, which leads to the "already exists" branch.
					strTest = ConvertNull.ToString(dr.GetString(0));
				}
				dr.Close();
				
				if (strTest == string.Empty)
				{
					ClearSb();
					_sb.Append("INSERT INTO Projects (");
					_sb.Append("TeamID, ");
					_sb.Append("ProjectNm, ");
					_sb.Append("CreateWho, ");
					_sb.Append("CreateWhen, ");
					_sb.Append("ConcurrencyID");
					_sb.Append(")VALUES(");
					_sb.Append(p_TeamID).Append(", ");
					_sb.Append(SqlPrep.Str(p_ProjectNm)).Append(", ");
					_sb.Append(SqlPrep.Str(_UserGuid)).Append(", ");
					_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
					_sb.Append(", 1);");

					cmd.CommandText = _sb.ToString();
					cmd.Prepare();

					//Insert into Projects table
					iRows = 0;
					iRows = cmd.ExecuteNonQuery();
					if(iRows >= 1)
					{
						// @@Identity reads the key generated by the Projects insert just above,
						// and the ProjectTasks row needs that key.
						cmd.CommandText = "SELECT @@Identity FROM Projects";
						cmd.Prepare();
						dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
						dr.Read();
						int ProjectID = dr.GetInt32(0);
						if (! dr.IsClosed)
						{
							dr.Close();
						}

						//Insert into ProjectTasks table
						ClearSb();
						_sb.Append("INSERT INTO ProjectTasks (");
						_sb.Append("ProjectID, ");
						_sb.Append("TeamID, ");
						_sb.Append("ParentTaskID, ");
						_sb.Append("SortIdx, ");
						_sb.Append("TaskDesc, ");
						_sb.Append("Notes, ");
						_sb.Append("TaskType, ");
						_sb.Append("CreateWho, ");
						_sb.Append("CreateWhen, ");
						_sb.Append("ConcurrencyID");
						_sb.Append(")VALUES(");
						// The root task has ParentTaskID 0, SortIdx 0, TaskType 1 and the fixed
						// description 'Project Root'.
						_sb.Append(ProjectID).Append(", ");
						_sb.Append(p_TeamID).Append(", ");
						_sb.Append(0).Append(", ");
						_sb.Append(0).Append(", ");
						_sb.Append("'Project Root', ");
						_sb.Append("null, ");
						_sb.Append(1).Append(", ");
						_sb.Append(SqlPrep.Str(_UserGuid)).Append(", ");
						_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
						_sb.Append(", 1);");

						cmd.CommandText = _sb.ToString();
						cmd.Prepare();
						iRows = 0;
						iRows = cmd.ExecuteNonQuery();
						// Commit happens only when both the project insert and the root-task
						// insert affected rows. Every other path rolls back.
						if(iRows >= 1)
						{
							tx.Commit();
							ar = new ActionReturn(true);
						}		
						else
						{
							tx.Rollback();
							ar = new ActionReturn(false);
						}
					}
					else
					{
						tx.Rollback();
						ar = new ActionReturn(false);
					}
				}
				else
				{
					p_Msg = "Project Name already exists.";
					tx.Rollback();
					ar = new ActionReturn(false);
				}
			}
			catch (Exception ex)
			{
				// tx is null if the failure happened before BeginTransaction, for example while
				// opening the connection.
				if (tx != null) 
					tx.Rollback();
				ar = new ActionReturn(false, ex);
			}
			finally 
			{
				// Cleanup order is reader, then command (closing its connection if still open),
				// then transaction, then connection. Each step checks for null, so a failure at
				// any point still leaves nothing open.
				if (dr != null)
				{
					if (!dr.IsClosed)
					{
						dr.Close();
					}
					dr.Dispose();
					dr = null;
				}
				if (cmd != null)
				{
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
				if (tx != null)
				{
					tx.Dispose();
					tx = null;
				}
				if (cn != null)
				{
					if (cn.State != ConnectionState.Closed) { cn.Close();}
					cn.Dispose();
					cn = null;
				}
			}

			return ar;
		}
		#endregion

		#region GetAllByTeamID
		public ActionReturn GetAllByTeamID(int p_TeamID, out DataTable p_dt)
		{
			ActionReturn ar;
			DataSet ds = new DataSet();

			try
			{
				ClearSb();
				_sb.Append("SELECT * FROM Projects WHERE TeamID = ");
				_sb.Append(p_TeamID);
				// Rows are sorted by ProjectNm, unlike GetAll, which has no ORDER BY.
				_sb.Append(" ORDER BY ProjectNm;");

				ar = _vdb.DatasetSelect(_sb.ToString(), "Projects", ref ds);
				if(! ar.Action) { p_dt = new DataTable(); return ar; }
				p_dt = ds.Tables["Projects"];

				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				p_dt = new DataTable();
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion
		#region DeleteByTeamID
		public ActionReturn DeleteByTeamID(int p_TeamID)
		{
			ActionReturn ar;

			try
			{
				ClearSb();
				_sb.Append("DELETE FROM Projects WHERE TeamID = ");
				_sb.Append(p_TeamID);

				int iRows;
				// The result from _vdb is returned as is, and the deleted-row count is ignored, so
				// a team with no projects also yields success.
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRows);
			}
			catch (Exception ex)
			{
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}
		#endregion

		#endregion
	}
}
