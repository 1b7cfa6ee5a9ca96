/*
 * Reads and writes the ForumsXUsers link table, which pairs users with forums (and in some methods
 * also with teams), over a VistaDB database. Each query method clears the shared _sb builder,
 * appends its SQL text, runs it through _vdb and reports the outcome as an ActionReturn; caught
 * exceptions come back as a failed ActionReturn carrying the exception. Because one builder serves
 * the whole instance, statements are built and run one at a time per object. Insert2 is the one
 * method that opens its own connection and runs a delete and then an insert under a transaction.
 * Dispose releases _vdb and clears the user and builder state.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	public class ForumsXUsersDAM : baseDAM
	{
		/// <summary>
		/// Once set, Dispose does nothing more, so a second call or the finalizer does not release
		/// resources twice.
		/// </summary>
		private bool disposed;

		public ForumsXUsersDAM()
		{
			disposed = false;
			initDAM();
		}

		~ForumsXUsersDAM()
		{
			// The finalizer passes false so that only the flag is set; _vdb and other managed
			// objects are left alone because they may already have been finalized.
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Managed cleanup has already run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			try
			{
				if(!this.disposed)
				{
					if(disposing)
					{
						// Dispose managed resources.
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
				// Set on the finalizer path too, so a later Dispose() call has no effect.
				disposed = true;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Returns the full Users rows linked to the forum. If the select fails, p_dt is replaced
		/// with an empty table; if an exception is thrown, p_dt keeps whatever the caller passed
		/// in.
		/// </summary>
		public ActionReturn GetUsersByForumID(int p_ForumID, ref DataTable p_dt)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("SELECT Users.* FROM ForumsXUsers INNER JOIN ");
				_sb.Append("Users ON ForumsXUsers.UserID = Users.UserID ");
				_sb.Append("WHERE ForumsXUsers.ForumID = ");
				_sb.Append(p_ForumID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "Users", ref ds);
				if(ar.Action == false)
				{
					p_dt = new DataTable();
					return ar;
				}
				// The name must match the table name given to DatasetSelect above, or the lookup
				// finds nothing.
				p_dt = ds.Tables["Users"];
				ar = new ActionReturn(true);
			}
			catch(Exception e )
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}

		/// <summary>
		/// Mirror of GetUsersByForumID with the join reversed: returns the Forums rows linked to
		/// the user.
		/// </summary>
		public ActionReturn GetForumsByUserID(int p_UserID, ref DataTable p_dt)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("SELECT Forums.* FROM ForumsXUsers INNER JOIN ");
				_sb.Append("Forums ON ForumsXUsers.ForumID = Forums.ForumID ");
				_sb.Append("WHERE ForumsXUsers.UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "Forums", ref ds);
				if(ar.Action == false)
				{
					p_dt = new DataTable();
					return ar;
				}
				p_dt = ds.Tables["Forums"];
				ar = new ActionReturn(true);
			}
			catch(Exception e )
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}

		/// <summary>
		/// Adds one link stamped with _UserGuid as the creator and the current UTC time; no TeamID
		/// is written here.
		/// </summary>
		public ActionReturn Insert(int p_UserID, int p_ForumID, ref int p_NumRecAffected)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("INSERT INTO ForumsXUsers (");
				_sb.Append("UserID, ");
				_sb.Append("ForumID, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen ");
				_sb.Append(")Values(");
				_sb.Append(p_UserID);
				_sb.Append(", ");
				_sb.Append(p_ForumID);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(");");
				// As an out argument, p_NumRecAffected is set whenever this call returns normally,
				// even when the result reports failure.
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
				if(ar.Action == false)
				{
					return ar;
				}
				// Exactly one row must be affected; a count of 0 gives a failed ActionReturn
				// without an exception.
				if(p_NumRecAffected == 1)
				{
					ar = new ActionReturn(true);
				}
				else
				{
					ar = new ActionReturn(false);
				}
			}
			catch(Exception e)
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}

		/// <summary>
		/// Has no TeamID filter, so rows for every team with this user and forum are removed.
		/// p_NumRecAffected is written only on success, and zero matched rows still counts as
		/// success.
		/// </summary>
		public ActionReturn Delete(int p_UserID, int p_ForumID, ref int p_NumRecAffected)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ForumID = ");
				_sb.Append(p_ForumID);
				int rec;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rec);
				if(ar.Action == false)
				{
					return ar;
				}
				p_NumRecAffected = rec;
				ar = new ActionReturn(true);
			}
			catch(Exception e)
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}

		/// <summary>
		/// Removes every link for the forum, whatever the user or team.
		/// </summary>
		public ActionReturn DeleteAllByForumID(int p_ForumID, ref int p_NumRecAffected)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("ForumID = ");
				_sb.Append(p_ForumID);
				int rec;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rec);
				if(ar.Action == false)
				{
					return ar;
				}
				p_NumRecAffected = rec;
				ar = new ActionReturn(true);
			}
			catch(Exception e)
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}

		/// <summary>
		/// Removes every link for the user, whatever the forum or team.
		/// </summary>
		public ActionReturn DeleteAllByUserID(int p_UserID, ref int p_NumRecAffected)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				int rec;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rec);
				if(ar.Action == false)
				{
					return ar;
				}
				p_NumRecAffected = rec;
				ar = new ActionReturn(true);
			}
			catch(Exception e)
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}
		/// <summary>
		/// Replaces one user, forum and team link by deleting any matching row and inserting a
		/// fresh one on a single dedicated connection.
		/// </summary>
		public ActionReturn Insert2(int p_UserID, int p_ForumID, int p_TeamID)
		{
			ActionReturn ar = null;
			VistaDBTransaction vt = null;
			VistaDBConnection vc = null;
			VistaDBCommand vi = null;
			string sqlString1 = string.Empty;
			string sqlString2 = string.Empty;

			try
			{
				vi = new VistaDBCommand();
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ");
				_sb.Append(" ForumID = ");
				_sb.Append(p_ForumID);
				_sb.Append(" AND ");
				_sb.Append(" TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(";");
				// Captured now because ClearSb below resets the shared builder for the insert
				// text.
				sqlString1 = _sb.ToString();
				ClearSb();
				_sb.Append("INSERT INTO ForumsXUsers (");
				_sb.Append("UserID, ");
				_sb.Append("ForumID, ");
				_sb.Append("TeamID, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen ");
				_sb.Append(")Values(");
				_sb.Append(p_UserID);
				_sb.Append(", ");
				_sb.Append(p_ForumID);
				_sb.Append(", ");
				_sb.Append(p_TeamID);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(");");
				sqlString2 = _sb.ToString();
				vc = _vdb.GetConnection();
				vc.Open();
				vt = vc.BeginTransaction();
				vi.Connection = vc;
				vi.CommandText = sqlString1;
				vi.Prepare();
				int rec = 0;
				// The delete count is discarded; finding no existing row is normal here.
				rec = vi.ExecuteNonQuery();

				// do the next command
				vi.CommandText = sqlString2;
				vi.Prepare();
				rec = 0;
				rec = vi.ExecuteNonQuery();
				// Only the insert count decides the outcome: Commit runs when it is above zero,
				// and Rollback runs otherwise.
				if(rec > 0)
				{
					vt.Commit();
					ar = new ActionReturn(true);
				}
				else
				{
					vt.Rollback();
					ar = new ActionReturn(false);
				}
			}
			catch(Exception e)
			{
				// vt is still null when the failure happens before BeginTransaction, so there is
				// then nothing to roll back.
				if(vt != null)
				{
					vt.Rollback();
				}
				ar = new ActionReturn(false, e);
			}
			finally
			{
				// vi.Connection refers to vc, so the connection may already be closed here; the
				// state checks below keep Close from running on a closed connection, whether or
				// not the method succeeded.
				if(vi != null)
				{
					if (vi.Connection != null)
					{
						if (vi.Connection.State == ConnectionState.Open)
						{
							vi.Connection.Close();
						}
					}
					vi.Dispose();
					vi = null;
				}
				if(vt != null)
				{
					vt.Dispose();
					vt = null;
				}
				if(vc != null)
				{
					if (vc.State != ConnectionState.Closed)
					{
						vc.Close();
					}
					vc.Dispose();
					vc = null;
				}
			}
			return ar;
		}

		/// <summary>
		/// Same as Delete but limited to one TeamID, so links for other teams with this user and
		/// forum are kept.
		/// </summary>
		public ActionReturn Delete2(int p_UserID, int p_ForumID, int p_TeamID, ref int p_NumRecAffected)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ForumID = ");
				_sb.Append(p_ForumID);
				_sb.Append(" AND TeamID = ");
				_sb.Append(p_TeamID);
				int rec;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rec);
				if(ar.Action == false)
				{
					return ar;
				}
				p_NumRecAffected = rec;
				ar = new ActionReturn(true);
			}
			catch(Exception e)
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}

		/// <summary>
		/// Removes all links for the team. The helper's ActionReturn is passed back as it is, and
		/// the row count is discarded.
		/// </summary>
		public ActionReturn DeleteByTeamID(int p_TeamID)
		{
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				int rec;
				ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rec);
			}
			catch(Exception e)
			{
				ar = new ActionReturn(false, e);
			}
			return ar;
		}
	}
}
