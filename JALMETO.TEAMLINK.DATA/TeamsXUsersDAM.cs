/*
 * Reads and changes the TeamsXUsers table, which links users to teams and gives each link a role.
 * Each method clears the inherited builder _sb, appends one SQL statement into it, and runs it
 * through _vdb. Integer IDs are appended as they are, and strings and times go through SqlPrep.
 * Failures come back as an ActionReturn with Action false, and caught exceptions are wrapped in
 * one, so callers check the result instead of catching. SmartUpdate and RemoveTeamFromUser open
 * their own connection, begin a transaction on it, run several statements in a row, and call
 * Commit on success or Rollback on failure.
 */
using System;
using System.Data;
using System.Collections.Generic;
using JALMETO.TEAMLINK.COMMON;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Gets _vdb, _sb, _UserGuid, _ue, ClearSb and initDAM from baseDAM; none of them is declared
	/// here, and every query method depends on _vdb and _sb.
	/// </summary>
	public class TeamsXUsersDAM : baseDAM
	{
		#region declarations
		/// <summary>
		/// Set true on the first call of Dispose(bool), after which that method releases nothing
		/// again.
		/// </summary>
		private bool disposed;
		#endregion

		#region constructor/destructor
		public TeamsXUsersDAM()
		{
			disposed = false;
			// initDAM runs once, in the constructor, before any method of the instance can use
			// _vdb or _sb.
			initDAM();
		}

		~TeamsXUsersDAM()
		{
			// Passing false skips the managed cleanup block, so the finalizer only marks the
			// instance as disposed.
			Dispose (false);
		}
		#endregion

		#region public methods
		public void Dispose()
		{
			// Take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region private methods
		/// <summary>
		/// With disposing true and no earlier call, disposes _vdb and sets it to null, clears
		/// _UserGuid, and drops _ue and _sb. With disposing false, or on a second call, it only
		/// sets the flag.
		/// </summary>
		private void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			try
			{
				if(!disposed)
				{
					// If disposing equals true, dispose all managed
					// and unmanaged resources.
					if(disposing)
					{
						// Dispose managed resources.
						// free other state (managed objects)
						if(_vdb != null)
						{
							_vdb.Dispose();
							_vdb = null;
						}
						_UserGuid = String.Empty;
						_ue = null;
						_sb = null;
					}
				}
				// Set outside the disposing test, so both the Dispose path and the finalizer path
				// mark the instance.
				disposed = true;
			}
			finally
			{
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Get the users associated with a team and their defined roles.
		/// </summary>
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetUsersByTeamID(int p_TeamID, ref DataTable p_dt)
		{
			// Returns one row per TeamsXUsers link of the team, holding all Users columns plus
			// that link's RoleID. A user with two roles in the team appears twice.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("SELECT Users.*, TeamsXUsers.RoleID FROM TeamsXUsers INNER JOIN ");
				_sb.Append("Users ON TeamsXUsers.UserID = Users.UserID ");
				_sb.Append("WHERE TeamsXUsers.TeamID = ");
				// The team ID is an int, so it is appended as a plain number with no quoting.
				_sb.Append(p_TeamID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				// The result table is named "Users", and that is the name looked up in ds below.
				result = _vdb.DatasetSelect(_sb.ToString(), "Users", ref ds);
				if(!result.Action)
				{
					// On failure the caller gets an empty DataTable rather than null, along with
					// the failing result.
					p_dt = new DataTable();
					return result;
				}
				p_dt = ds.Tables["Users"];
				// Success does not depend on the row count; a team with no members gives an empty
				// table and Action true.
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}
		
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn Insert(int p_UserID, int p_TeamID, ref int p_NumRecAffected)
		{
			// Adds a link without a role. RoleID is not in the column list, so the row gets
			// whatever the table supplies for that column.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("INSERT INTO TeamsXUsers (");
				_sb.Append("UserID, ");
				_sb.Append("TeamID, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen ");
				_sb.Append(")Values(");
				_sb.Append(p_UserID);
				_sb.Append(", ");
				_sb.Append(p_TeamID);
				_sb.Append(", ");
				// CreateWho is stamped with the current user's GUID from _UserGuid, and CreateWhen
				// with the current UTC time.
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
				_sb.Append(");");
				result = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
				if(!result.Action)
				{
					return result;
				}
				// The statement can run and still affect zero rows; that case is reported as
				// failure, with no exception attached.
				if(p_NumRecAffected >= 1)
				{
					result = new ActionReturn(true);
				}
				else
				{
					result = new ActionReturn(false);
				}
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}
		
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn Delete(int p_UserID, int p_TeamID, ref int p_NumRecAffected)
		{
			// Removes every link between this user and this team, whatever its role.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM TeamsXUsers WHERE ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND TeamID = ");
				_sb.Append(p_TeamID);
				// The count goes into a local and is copied out only after success, so on failure
				// the caller's p_NumRecAffected keeps its old value.
				int prp_NumRecAffected;
				result = _vdb.ExecuteNonQuery(_sb.ToString(), out prp_NumRecAffected);
				if(!result.Action)
				{
					return result;
				}
				p_NumRecAffected = prp_NumRecAffected;
				// Unlike Insert, zero deleted rows still counts as success.
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}
		
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn DeleteAllByTeamID(int p_TeamID, ref int p_NumRecAffected)
		{
			// Removes the links of every user and role for the given team.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("DELETE FROM TeamsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				// Same pattern as Delete: the caller's count is only written once the statement
				// succeeded.
				int prp_NumRecAffected = 0;
				result = _vdb.ExecuteNonQuery(_sb.ToString(), out prp_NumRecAffected);
				if(!result.Action)
				{
					return result;
				}
				p_NumRecAffected = prp_NumRecAffected;
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}
		
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetUserByUserIDTeamID(int p_UserID, int p_TeamID, ref DataTable p_dt)
		{
			// Same query as GetUsersByTeamID narrowed to one user. It can still return several
			// rows, one per role the user holds in the team.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("SELECT Users.*, TeamsXUsers.RoleID FROM TeamsXUsers INNER JOIN ");
				_sb.Append("Users ON TeamsXUsers.UserID = Users.UserID ");
				_sb.Append("WHERE TeamsXUsers.TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND TeamsXUsers.UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				result = _vdb.DatasetSelect(_sb.ToString(), "Users", ref ds);
				if(!result.Action)
				{
					p_dt = new DataTable();
					return result;
				}
				p_dt = ds.Tables["Users"];
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}
		
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetRoleIDByUserIDTeamID(int p_UserID, int p_TeamID, ref int p_RoleID)
		{
			// When no link exists, p_RoleID keeps the value the caller passed in and the result is
			// still success. It is set to 0 only when the query itself fails.
			ActionReturn result = null;
			try
			{
				ClearSb();
				// Top 1 with no ORDER BY means that, when the user has several roles in the team,
				// the database picks which RoleID comes back.
				_sb.Append("SELECT Top 1 RoleID FROM TeamsXUsers ");
				_sb.Append("WHERE TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				result = _vdb.DatasetSelect(_sb.ToString(), "TeamsXUsers", ref ds);
				if(!result.Action)
				{
					p_RoleID = 0;
					return result;
				}
				// The nested checks let the read run only when the named table exists and has at
				// least one row.
				if(ds != null)
				{
					if(ds.Tables.Count > 0)
					{
						if(ds.Tables["TeamsXUsers"].Rows.Count > 0)
						{
							p_RoleID = Db.getInt32(ds.Tables["TeamsXUsers"], 0, "RoleID");
						}
					}
				}
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}
		
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetRolesByUserIDTeamID(int p_UserID, int p_TeamID, ref DataTable p_dt)
		{
			// Joins the link to Roles and returns at most one Roles row, because of Top 1, in a
			// table named "Roles".
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("SELECT Top 1 Roles.* FROM TeamsXUsers INNER JOIN ");
				_sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
				_sb.Append("WHERE TeamsXUsers.TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND TeamsXUsers.UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				result = _vdb.DatasetSelect(_sb.ToString(), "Roles", ref ds);
				if(!result.Action)
				{
					p_dt = new DataTable();
					return result;
				}
				p_dt = ds.Tables["Roles"];
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}

		/// <summary>
		/// Add a new user as a team participant and set their role.
		/// </summary>
		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn Insert(int p_UserID, int p_TeamID, int p_RoleID, ref int p_NumRecAffected)
		{
			// Same as the other Insert overload, but also writes RoleID, and reports zero affected
			// rows as failure in the same way.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("INSERT INTO TeamsXUsers (");
				_sb.Append("UserID, ");
				_sb.Append("TeamID, ");
				_sb.Append("RoleID, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen ");
				_sb.Append(")Values(");
				_sb.Append(p_UserID);
				_sb.Append(", ");
				_sb.Append(p_TeamID);
				_sb.Append(", ");
				_sb.Append(p_RoleID);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
				_sb.Append(");");
				result = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
				if(!result.Action)
				{
					return result;
				}
				if(p_NumRecAffected >= 1)
				{
					result = new ActionReturn(true);
				}
				else
				{
					result = new ActionReturn(false);
				}
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}

		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetAnyTeamIDByUserID(int p_UserID, ref DataTable p_dt)
		{
			// Returns every TeamsXUsers row of the user, all columns, one per team and role. The
			// table is named "Users" even though it holds link columns.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("SELECT * FROM TeamsXUsers ");
				_sb.Append("WHERE TeamsXUsers.UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");
				DataSet ds = new DataSet();
				result = _vdb.DatasetSelect(_sb.ToString(), "Users", ref ds);
				if(!result.Action)
				{
					p_dt = new DataTable();
					return result;
				}
				p_dt = ds.Tables["Users"];
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}

		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetUserIDByTeamIDRoleNm(int p_TeamID, string p_RoleNm, ref DataTable p_dt)
		{
			// Matches the role by its name through a join to Roles and returns the matching link
			// rows of the team. The name is quoted by SqlPrep.Str before it is appended.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("SELECT TeamsXUsers.* FROM TeamsXUsers INNER JOIN ");
				_sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
				_sb.Append("WHERE TeamsXUsers.TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND Roles.RoleNm = ");
				_sb.Append(SqlPrep.Str(p_RoleNm));
				_sb.Append(";");
				DataSet ds = new DataSet();
				result = _vdb.DatasetSelect(_sb.ToString(), "Roles", ref ds);
				if(!result.Action)
				{
					p_dt = new DataTable();
					return result;
				}
				p_dt = ds.Tables["Roles"];
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}

		/// <returns>ActionReturn indicating success or failure and any other details if available.</returns>
		public ActionReturn GetAllTeamIDRoles(ref DataTable p_dt)
		{
			// Lists every link with its role name. Because of the inner join, a link whose RoleID
			// has no Roles row is left out.
			ActionReturn result = null;
			try
			{
				ClearSb();
				_sb.Append("SELECT TeamsXUsers.TeamID, ");
				_sb.Append("TeamsXUsers.RoleID, ");
				_sb.Append("TeamsXUsers.UserID, ");
				_sb.Append("Roles.RoleNm ");
				_sb.Append("FROM TeamsXUsers INNER JOIN ");
				_sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
				// Sorted by team and then role, so all rows of one team arrive together. The columns are
				// named with their table: SQLite finds a bare RoleID in both tables.
				_sb.Append("ORDER BY TeamsXUsers.TeamID, TeamsXUsers.RoleID ");
				_sb.Append(";");
				DataSet ds = new DataSet();
				result = _vdb.DatasetSelect(_sb.ToString(), "Roles", ref ds);
				if(!result.Action)
				{
					p_dt = new DataTable();
					return result;
				}
				p_dt = ds.Tables["Roles"];
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				result = new ActionReturn(false, ex);
			}
			return result;
		}

		/// <summary>
		/// Makes the user hold exactly p_RoleID in the team. Example: user 7 holds roles 2 and 4 in
		/// team 3, and SmartUpdate(3, 7, 5) is called. The first count is 0 and the second is 2, so
		/// both rows are deleted and (3, 7, 5) is inserted. If (3, 7, 5) already existed, it would
		/// commit with no change.
		/// </summary>
		public ActionReturn SmartUpdate(int p_TeamID, int p_UserID, int p_RoleID)
		{
			ActionReturn result = null;
			VistaDBTransaction trans = null;
			VistaDB.Provider.VistaDBConnection c = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader dR = null;
			try
			{
				// One command object is reused for every statement below. Each step therefore
				// closes its reader before the next CommandText is run.
				cmd = new VistaDBCommand();
				ClearSb();
				_sb.Append("SELECT COUNT(*) as ctr FROM TeamsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ");
				_sb.Append(" RoleID = ");
				_sb.Append(p_RoleID);
				c = _vdb.GetConnection();
				c.Open();
				// The transaction is begun on c right after opening. Every branch below ends by
				// calling Commit or Rollback on it.
				trans = c.BeginTransaction();
				cmd.Connection = c;
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				dR = cmd.ExecuteReader(CommandBehavior.SingleResult);
				// COUNT(*) always yields one row, so Read is not tested before GetInt64.
				dR.Read();
				long numUtssFnd = dR.GetInt64(0);
				if(!dR.IsClosed)
				{
					dR.Close();
				}
				if(numUtssFnd == 0)
				{
					// User:Team:Role does not exist.
					ClearSb();
					_sb.Append("SELECT COUNT(*) as ctr FROM TeamsXUsers WHERE ");
					_sb.Append("TeamID = ");
					_sb.Append(p_TeamID);
					_sb.Append(" AND ");
					_sb.Append("UserID = ");
					_sb.Append(p_UserID);
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					// Second count: links of this user and team with any role. Zero means the user
					// is not in the team at all.
					dR = cmd.ExecuteReader(CommandBehavior.SingleResult);
					dR.Read();
					numUtssFnd = dR.GetInt64(0);
					if(!dR.IsClosed)
					{
						dR.Close();
					}
					if(numUtssFnd == 0)
					{
						// User:Team=missing or zero role(s).
						ClearSb();
						// Finds events with EventType 1 or 2 that already have an EventsXUsers row
						// for this team, so the new member can be linked to them too.
						_sb.Append("SELECT Events.EventID FROM Events WHERE ");
						_sb.Append("(Events.EventType = 1 OR Events.EventType = 2) AND ");
						_sb.Append("Events.EventID IN (");
						_sb.Append("SELECT DISTINCT EventsXUsers.EventID FROM EventsXUsers ");
						_sb.Append("WHERE TeamID = ");
						_sb.Append(p_TeamID);
						_sb.Append(")");
						cmd.CommandText = _sb.ToString();
						cmd.Prepare();
						dR = cmd.ExecuteReader(CommandBehavior.Default);
						// The IDs are collected first, and the reader is closed before any insert,
						// because the inserts run on the same command and connection.
						List<int> eventIDs = new List<int>();
						while(dR.Read())
						{
							eventIDs.Add(dR.GetInt32(0));
						}
						if(!dR.IsClosed)
						{
							dR.Close();
						}
						if(eventIDs.Count > 0)
						{
							foreach(int eventID in eventIDs)
							{
								ClearSb();
								_sb.Append("INSERT INTO EventsXUsers (");
								_sb.Append("UserID, ");
								_sb.Append("TeamID, ");
								_sb.Append("EventID, ");
								_sb.Append("CreateWho, ");
								_sb.Append("CreateWhen ");
								_sb.Append(") VALUES (");
								_sb.Append(p_UserID);
								_sb.Append(", ");
								_sb.Append(p_TeamID);
								_sb.Append(", ");
								// Uses the EventID read from the event query, so the new member is tied to
								// the same events as the rest of the team.
								_sb.Append(eventID);
								_sb.Append(", ");
								_sb.Append(SqlPrep.Str(_UserGuid));
								_sb.Append(", ");
								_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
								_sb.Append(");");
								cmd.CommandText = _sb.ToString();
								cmd.Prepare();
								int NumEUAffected = 0;
								// The count from each event-link insert is not checked; only the
								// membership insert below decides between Commit and Rollback.
								NumEUAffected = cmd.ExecuteNonQuery();
							}
						}
						// The reader was closed right after the loop, so this test finds it
						// closed.
						if(!dR.IsClosed)
						{
							dR.Close();
						}
						ClearSb();
						_sb.Append("INSERT INTO TeamsXUsers (");
						_sb.Append("TeamID, ");
						_sb.Append("UserID, ");
						_sb.Append("RoleID, ");
						_sb.Append("CreateWho, ");
						_sb.Append("CreateWhen ");
						_sb.Append(") VALUES (");
						_sb.Append(p_TeamID);
						_sb.Append(", ");
						_sb.Append(p_UserID);
						_sb.Append(", ");
						_sb.Append(p_RoleID);
						_sb.Append(", ");
						_sb.Append(SqlPrep.Str(_UserGuid));
						_sb.Append(", ");
						_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
						_sb.Append(");");
						cmd.CommandText = _sb.ToString();
						cmd.Prepare();
						int NumRecsAffected = 0;
						NumRecsAffected = cmd.ExecuteNonQuery();
						// Commit happens only when the membership row was written. Otherwise
						// Rollback is called and the fixed message is returned.
						if(NumRecsAffected >= 1)
						{
							trans.Commit();
							result = new ActionReturn(true);
						}
						else
						{
							trans.Rollback();
							result = new ActionReturn(false, "An error occurred in TeamsXUsersDAM2.SmartUpdate.");
						}
					}
					else
					{
						// Reached when the user already has one or more links in this team, each
						// with a role other than p_RoleID.
						if(numUtssFnd >= 1)
						{
							// User:Team exists with at least 1 role >= 1.
							// Delete all rolls and add new role.
							ClearSb();
							_sb.Append("DELETE FROM TeamsXUsers WHERE ");
							_sb.Append("TeamID = ");
							_sb.Append(p_TeamID);
							_sb.Append(" AND ");
							_sb.Append("UserID = ");
							_sb.Append(p_UserID);
							cmd.CommandText = _sb.ToString();
							cmd.Prepare();
							int NumRecsAffected = 0;
							// The delete is expected to remove the rows just counted; zero removed
							// rows leads to Rollback, and the insert is skipped.
							NumRecsAffected = cmd.ExecuteNonQuery();
							if(NumRecsAffected >= 1)
							{
								ClearSb();
								_sb.Append("INSERT INTO TeamsXUsers (");
								_sb.Append("TeamID, ");
								_sb.Append("UserID, ");
								_sb.Append("RoleID, ");
								_sb.Append("CreateWho, ");
								_sb.Append("CreateWhen ");
								_sb.Append(") VALUES (");
								_sb.Append(p_TeamID);
								_sb.Append(", ");
								_sb.Append(p_UserID);
								_sb.Append(", ");
								_sb.Append(p_RoleID);
								_sb.Append(", ");
								_sb.Append(SqlPrep.Str(_UserGuid));
								_sb.Append(", ");
								_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
								_sb.Append(");");
								cmd.CommandText = _sb.ToString();
								cmd.Prepare();
								NumRecsAffected = 0;
								// After the old links are removed, exactly one link with the new
								// role is written, and Commit depends on it.
								NumRecsAffected = cmd.ExecuteNonQuery();
								if(NumRecsAffected >= 1)
								{
									trans.Commit();
									result = new ActionReturn(true);
								}
								else
								{
									trans.Rollback();
									result = new ActionReturn(false, "An error occurred in TeamsXUsersDAM2.SmartUpdate.");
								}
							}
							else
							{
								trans.Rollback();
								result = new ActionReturn(false, "An error occurred in TeamsXUsersDAM2.SmartUpdate.");
							}
						}
						else
						{
							trans.Rollback();
							result = new ActionReturn(false, "An error occurred in TeamsXUsersDAM2.SmartUpdate.");
						}
					}
				}
				else
				{
					// The exact row is already stored, so there is nothing to change.
					trans.Commit();
					result = new ActionReturn(true);
				}
			}
			catch(Exception ex)
			{
				// trans is still null if the exception came before BeginTransaction, so Rollback
				// is only attempted once a transaction exists.
				if(trans != null) trans.Rollback();
				result = new ActionReturn(false, ex);
			}
			finally
			{
				// Cleanup order is reader, then the command's connection, the command, the
				// transaction, and finally c. c is the same connection as cmd.Connection, so its
				// Close is skipped when it is already closed.
				if(dR != null)
				{
					if(!dR.IsClosed)
					{
						dR.Close();
					}
					dR.Dispose();
					dR = null;
				}
				if(cmd != null)
				{
					if(cmd.Connection != null)
					{
						if(cmd.Connection.State == System.Data.ConnectionState.Open)
						{
							cmd.Connection.Close();
						}
					}
					cmd.Dispose();
					cmd = null;
				}
				if(trans != null)
				{
					trans.Dispose();
					trans = null;
				}
				if(c != null)
				{
					if(c.State != System.Data.ConnectionState.Closed)
					{
						c.Close();
					}
					c.Dispose();
					c = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Takes a user out of a team in fixed steps: find the team's RoleID 3 member, delete the
		/// user's forum and milestone rows, hand their tasks to that member, delete their event
		/// links, and finally delete the membership. Row counts are not checked; only an exception
		/// leads to Rollback.
		/// </summary>
		public ActionReturn RemoveTeamFromUser(int p_TeamID, int p_UserID)
		{
			ActionReturn result = null;
			VistaDBTransaction trans = null;
			VistaDB.Provider.VistaDBConnection c = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader dR = null;
			try
			{
				int ProjectMgrID = 0;
				string ProjectOwner = string.Empty;
				cmd = new VistaDBCommand();
				ClearSb();
				_sb.Append("SELECT UserID FROM TeamsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND ");
				_sb.Append("RoleID = 3"); // Project Manager
				c = _vdb.GetConnection();
				c.Open();
				trans = c.BeginTransaction();
				cmd.Connection = c;
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				dR = cmd.ExecuteReader(CommandBehavior.SingleResult);
				// Only the first row is read. If the team has no RoleID 3 link, HasRows is false
				// and ProjectMgrID stays 0.
				dR.Read();
				if(dR.HasRows)
				{
					ProjectMgrID = dR.GetInt32(0);
				}
				if(!dR.IsClosed)
				{
					dR.Close();
				}
				if(ProjectMgrID != 0)
				{
					ClearSb();
					// The GUID is taken only if that user's ActiveFlag is True. Otherwise
					// ProjectOwner stays empty and the task transfer below is skipped.
					_sb.Append("SELECT UserGuid FROM Users WHERE ActiveFlag = True AND ");
					_sb.Append("UserID = ");
					_sb.Append(ProjectMgrID);
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					dR = cmd.ExecuteReader(CommandBehavior.SingleResult);
					dR.Read();
					if(dR.HasRows)
					{
						ProjectOwner = ConvertNull.ToGuidString(dR.GetGuid(0).ToString());
					}
					if(!dR.IsClosed)
					{
						dR.Close();
					}
				}
				// Every statement's count is written into this variable and then never read.
				int NumRecsAffected = 0;
				// Remove from forum user's table.
				ClearSb();
				_sb.Append("DELETE FROM ForumsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				NumRecsAffected = 0;
				NumRecsAffected = cmd.ExecuteNonQuery();
				// Remove from milestone closed status table.
				ClearSb();
				_sb.Append("DELETE FROM ProjectMilestoneClosed WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				NumRecsAffected = 0;
				NumRecsAffected = cmd.ExecuteNonQuery();
				// Transfer tasks that are being assigned to user being removed to project manager.
				string RemovedUserGuid = string.Empty;
				// Runs only when an active RoleID 3 member was found. Example: if the removed user
				// is that member, both GUIDs are the same, so the update rewrites their own tasks
				// with the same AssignedTo and only bumps the change fields.
				if(ProjectMgrID != 0 && ProjectOwner != string.Empty)
				{
					ClearSb();
					_sb.Append("SELECT UserGuid FROM Users WHERE ");
					_sb.Append("UserID = ");
					_sb.Append(p_UserID);
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					dR = cmd.ExecuteReader(CommandBehavior.SingleResult);
					dR.Read();
					RemovedUserGuid = string.Empty;
					if(dR.HasRows)
					{
						RemovedUserGuid = ConvertNull.ToGuidString(dR.GetGuid(0).ToString());
					}
					if(!dR.IsClosed)
					{
						dR.Close();
					}
					ClearSb();
					_sb.Append("UPDATE ProjectTasks SET ");
					_sb.Append("AssignedTo = ");
					_sb.Append(SqlPrep.Str(ProjectOwner));
					_sb.Append(", ");
					// ConcurrencyID goes up by one on each reassigned task, together with
					// LastChangedWho and LastChangedWhen.
					_sb.Append("ConcurrencyID = ConcurrencyID + 1, ");
					_sb.Append("LastChangedWho = ");
					_sb.Append(SqlPrep.Str(_UserGuid));
					_sb.Append(", ");
					_sb.Append("LastChangedWhen = ");
					_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
					_sb.Append(" WHERE AssignedTo = ");
					_sb.Append(SqlPrep.Str(RemovedUserGuid));
					// The TeamID filter limits the transfer to this team's tasks; tasks the user
					// holds in other teams keep their assignee.
					_sb.Append(" AND TeamID = ");
					_sb.Append(p_TeamID);
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					NumRecsAffected = 0;
					NumRecsAffected = cmd.ExecuteNonQuery();
				}
				// Remove from events users table - team.
				ClearSb();
				_sb.Append("DELETE FROM EventsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				NumRecsAffected = 0;
				NumRecsAffected = cmd.ExecuteNonQuery();
				// Remove from team users table.
				ClearSb();
				// The membership row is deleted last, after every dependent row of this user and
				// team.
				_sb.Append("DELETE FROM TeamsXUsers WHERE ");
				_sb.Append("TeamID = ");
				_sb.Append(p_TeamID);
				_sb.Append(" AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();
				NumRecsAffected = 0;
				NumRecsAffected = cmd.ExecuteNonQuery();
				// Commit comes only after all five steps ran without an exception.
				trans.Commit();
				result = new ActionReturn(true);
			}
			catch(Exception ex)
			{
				// As in SmartUpdate, Rollback runs only once BeginTransaction has returned.
				if(trans != null) trans.Rollback();
				result = new ActionReturn(false, ex);
			}
			finally
			{
				// The same release order as SmartUpdate, so the connection is closed and disposed
				// whether the method committed, rolled back or threw.
				if(dR != null)
				{
					if(!dR.IsClosed)
					{
						dR.Close();
					}
					dR.Dispose();
					dR = null;
				}
				if(cmd != null)
				{
					if(cmd.Connection != null)
					{
						if(cmd.Connection.State == System.Data.ConnectionState.Open)
						{
							cmd.Connection.Close();
						}
					}
					cmd.Dispose();
					cmd = null;
				}
				if(trans != null)
				{
					trans.Dispose();
					trans = null;
				}
				if(c != null)
				{
					if(c.State != System.Data.ConnectionState.Closed)
					{
						c.Close();
					}
					c.Dispose();
					c = null;
				}
			}
			return result;
		}
		#endregion
	}
}
