/*
 * Reads and writes rows of the Users table in a VistaDB database by building SQL text, and reports
 * each outcome as an ActionReturn instead of throwing. Selects fill a DataTable through
 * _vdb.DatasetSelect. Most updates go through _vdb.ExecuteNonQuery with an optimistic check: they
 * write ConcurrencyID + 1 only where the row still holds the ConcurrencyID the caller read, so
 * zero affected rows means failure. DeleteUser opens its own connection and transaction so it can
 * reassign tasks, remove event links and deactivate the user as one unit. Every statement is
 * assembled in the shared _sb buffer after ClearSb, so calls on one instance share that buffer.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Data Access Methods for the Users MetaData Class (Primary Key = UserID)
	/// </summary>
	public class UsersDAM: baseDAM
	{
		#region Private Methods
		/// <summary>
		/// Set once the Dispose(bool) body has run, so later Dispose calls do no further work.
		/// </summary>
		private bool disposed = false;
		#endregion Private Methods
		
		#region Public Methods
		#region SELECTS
		#region External User Accessesible methods
		/// <summary>
		/// Methods to Support Login
		/// </summary>
		/// <param name="p_LoginID"></param>
		/// <param name="p_dt"></param>
		/// <returns></returns>
		public ActionReturn GetByLoginID(string p_LoginID, out DataTable p_dt)
		{
			ActionReturn l_ar;
			DataSet l_ds = new DataSet();

			try
			{
				// Only active rows match; the login is passed through SqlPrep.Str before being
				// concatenated into the WHERE clause.
				string l_sql = "SELECT * FROM Users " + 
					"WHERE ActiveFlag = True AND LoginID = " + SqlPrep.Str(p_LoginID) + ";";
				l_ar = _vdb.DatasetSelect(l_sql, "Users", ref l_ds);
				
				// On a failed select the caller gets an empty DataTable with the unchanged failure
				// result, so p_dt is never left null on this path.
				if(!l_ar.Action)
				{
					p_dt = new DataTable();
					return l_ar;
				}

				// DatasetSelect was given the table name "Users", which is the name looked up
				// here.
				p_dt = l_ds.Tables["Users"];
				l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				// Exceptions from building or running the query are returned inside the
				// ActionReturn, and p_dt again gets an empty table.
				p_dt = new DataTable();
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}

		/// <summary>
		/// Methods to Support Login
		/// </summary>
		/// <param name="p_UserGuid"></param>
		/// <param name="p_dt"></param>
		/// <returns></returns>
		public ActionReturn GetByGuid(string p_UserGuid, out DataTable p_dt)
		{
			ActionReturn l_ar;
			DataSet l_ds = new DataSet();

			try
			{
				// Same flow as GetByLoginID, matching UserGuid instead of LoginID among active
				// rows.
				string l_sql = "SELECT * FROM Users " + 
					"WHERE ActiveFlag = True AND UserGuid = " + SqlPrep.Str(p_UserGuid) + ";";
				l_ar = _vdb.DatasetSelect(l_sql, "Users", ref l_ds);
				
				if(!l_ar.Action)
				{
					p_dt = new DataTable();
					return l_ar;
				}

				p_dt = l_ds.Tables["Users"];
				l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				p_dt = new DataTable();
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}
		#endregion External User Accessesible methods

		#endregion SELECTS

		#region UPDATES

		#region External User Accessesible methods
		/// <summary>
		/// Update the Users table but just the Attempts field
		/// </summary>
		/// <returns></returns>
		public ActionReturn UpdateAttempts(int p_UserID, int p_Attempts, int p_ConcurrencyID)
		{
			ActionReturn l_ar;
			
			try
			{
				// ClearSb is called before each statement because every method here builds its SQL
				// in the same _sb buffer.
				ClearSb();
				_sb.Append("UPDATE Users SET Attempts = ");
				_sb.Append(p_Attempts);
				_sb.Append(", LastChangedWho = ");
				// LastChangedWho records this instance's _UserGuid, not the guid of the user being
				// updated.
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ");
				// Timestamps use UtcNow, so stored change times are UTC.
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", ConcurrencyID = ");
				// Optimistic concurrency: the row gets ConcurrencyID + 1, but only where it still
				// holds p_ConcurrencyID. For example, a caller that read 7 writes 8, and a second
				// caller still holding 7 then matches no row.
				_sb.Append(p_ConcurrencyID + 1);
				_sb.Append(" WHERE ActiveFlag = True AND UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);
				_sb.Append(";");
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				// A failure from ExecuteNonQuery is passed back unchanged.
				if(!l_ar.Action)
				{
					return l_ar;
				}

				// Zero rows means the user is inactive or missing, or its ConcurrencyID has moved
				// on. This is reported as a plain failure with no exception, so the caller has to
				// re-read the row to get the current ConcurrencyID.
				if(l_Rows == 0)
					l_ar = new ActionReturn(false);
				else
					l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}

		/// <summary>
		/// Update the Users Table but just the Locked field
		/// </summary>
		public ActionReturn UpdateLocked(int p_UserID, bool p_Locked, int p_ConcurrencyID)
		{
			ActionReturn l_ar;
			
			try
			{
				ClearSb();
				_sb.Append("UPDATE Users SET Locked = ");
				// StringBuilder.Append(bool) writes True or False into the SQL text.
				_sb.Append(p_Locked);
				_sb.Append(", LastChangedWho = ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", ConcurrencyID = ");
				// Same concurrency rule as UpdateAttempts: any nonzero row count is success.
				_sb.Append(p_ConcurrencyID + 1);
				_sb.Append(" WHERE ActiveFlag = True AND UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);
				_sb.Append(";");
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				if(l_Rows == 0)
					l_ar = new ActionReturn(false);
				else
					l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}

		/// <summary>
		/// Methods Used By The BLL Password Manager
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <param name="p_UserGuid"></param>
		/// <param name="p_Pwd"></param>
		/// <param name="p_Attempts"></param>
		/// <param name="p_Allowed"></param>
		/// <param name="p_Locked"></param>
		/// <param name="p_PwdChgDt"></param>
		/// <param name="p_PasswordHint"></param>
		/// <param name="p_PasswordHintAnswer"></param>
		/// <param name="p_ConcurrencyID"></param>
		/// <returns></returns>
		public ActionReturn Update(int p_UserID, string p_UserGuid, 
			string p_Pwd, int p_Attempts, int p_Allowed, bool p_Locked, 
			DateTime p_PwdChgDt, string p_PasswordHint, string p_PasswordHintAnswer, 
			int p_ConcurrencyID)
		{
			ActionReturn l_ar;
			
			try
			{
				ClearSb();
				// All of these password-related columns are overwritten together, so the caller
				// supplies current values for any it does not mean to change.
				_sb.Append("UPDATE Users SET ");
				_sb.Append("Pwd = ");
				_sb.Append(SqlPrep.Str(p_Pwd));
				_sb.Append(", Attempts = ");
				_sb.Append(p_Attempts);
				_sb.Append(", Allowed = ");
				_sb.Append(p_Allowed);
				_sb.Append(", Locked = ");
				_sb.Append(p_Locked);
				_sb.Append(", PwdChgDt = ");
				_sb.Append(SqlPrep.DateTime(p_PwdChgDt));
				_sb.Append(", PasswordHint = ");
				_sb.Append(SqlPrep.Str(p_PasswordHint));
				_sb.Append(", PasswordHintAnswer = ");
				_sb.Append(SqlPrep.Str(p_PasswordHintAnswer));
				_sb.Append(", LastChangedWho = ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID + 1);
				// Unlike UpdateAttempts, the row must match UserID, UserGuid and ConcurrencyID
				// together, so a mismatched guid yields zero rows and a false result.
				_sb.Append(" WHERE ActiveFlag = True AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND UserGuid = ");
				_sb.Append(SqlPrep.Str(p_UserGuid));
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				if(l_Rows == 0)
					l_ar = new ActionReturn(false);
				else
					l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}
		/// <summary>
		/// Methods Used By The BLL Password Manager
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <param name="p_UserGuid"></param>
		/// <param name="p_Attempts"></param>
		/// <param name="p_Allowed"></param>
		/// <param name="p_Locked"></param>
		/// <param name="p_PasswordHint"></param>
		/// <param name="p_PasswordHintAnswer"></param>
		/// <param name="p_ConcurrencyID"></param>
		/// <returns></returns>
		public ActionReturn Update(int p_UserID, string p_UserGuid, 
			int p_Attempts, int p_Allowed, bool p_Locked, 
			string p_PasswordHint, string p_PasswordHintAnswer, 
			int p_ConcurrencyID)
		{
			ActionReturn l_ar;
			
			try
			{
				ClearSb();
				// Same as the overload above, except that Pwd and PwdChgDt are left untouched.
				_sb.Append("UPDATE Users SET ");
				_sb.Append("Attempts = ");
				_sb.Append(p_Attempts);
				_sb.Append(", ");
				_sb.Append("Allowed = ");
				_sb.Append(p_Allowed);
				_sb.Append(", ");
				_sb.Append("Locked = ");
				_sb.Append(p_Locked);
				_sb.Append(", PasswordHint = ");
				_sb.Append(SqlPrep.Str(p_PasswordHint));
				_sb.Append(", PasswordHintAnswer = ");
				_sb.Append(SqlPrep.Str(p_PasswordHintAnswer));
				_sb.Append(", LastChangedWho = ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID + 1);
				// Matches on UserID, UserGuid and ConcurrencyID, as in the password overload.
				_sb.Append(" WHERE ActiveFlag = True AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND UserGuid = ");
				_sb.Append(SqlPrep.Str(p_UserGuid));
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				if(l_Rows == 0)
					l_ar = new ActionReturn(false);
				else
					l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}

		/// <summary>
		/// Updates every editable field of the record with the passed UserID
		/// </summary>
		/// <returns></returns>
		public ActionReturn Update(int p_UserID, string p_LoginID, string p_UserGUID, 
			string p_Pwd, int p_Attempts, int p_Allowed, bool p_Locked, 
			DateTime p_PwdChgDt, string p_PasswordHint, string p_PasswordHintAnswer, 
			double p_MaxTotalFileSizeUpload, int p_ConcurrencyID)
		{
			ActionReturn l_ar;
			
			try
			{
				ClearSb();
				// Every editable column is overwritten, including LoginID and UserGUID. The WHERE
				// clause matches only UserID and ConcurrencyID, so the stored guid can be replaced
				// here.
				_sb.Append("UPDATE Users SET ");
				_sb.Append("LoginID = ");
				_sb.Append(SqlPrep.Str(p_LoginID));
				_sb.Append(", UserGUID = ");
				_sb.Append(SqlPrep.Str(p_UserGUID));
				_sb.Append(", Pwd = ");
				_sb.Append(SqlPrep.Str(p_Pwd));
				_sb.Append(", Attempts = ");
				_sb.Append(p_Attempts);
				_sb.Append(", Allowed = ");
				_sb.Append(p_Allowed);
				_sb.Append(", Locked = ");
				_sb.Append(p_Locked);
				_sb.Append(", PwdChgDt = ");
				_sb.Append(SqlPrep.DateTime(p_PwdChgDt));
				_sb.Append(", PasswordHint = ");
				_sb.Append(SqlPrep.Str(p_PasswordHint));
				_sb.Append(", PasswordHintAnswer = ");
				_sb.Append(SqlPrep.Str(p_PasswordHintAnswer));
				_sb.Append(", MaxTotalFileSizeUpload = ");
				_sb.Append(p_MaxTotalFileSizeUpload);
				_sb.Append(", LastChangedWho = ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID + 1);
				_sb.Append(" WHERE ActiveFlag = True AND ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				if(l_Rows == 0)
					l_ar = new ActionReturn(false);
				else
					l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}

		/// <summary>
		/// Methods Used By The BLL Password Manager
		/// </summary>
		public ActionReturn UpdatePwd(int p_UserID, string p_UserGuid, string p_Pwd, int p_ConcurrencyID)
		{
			ActionReturn l_ar;

			try
			{
				ClearSb();
				// A new password also resets Attempts to 0 and stamps PwdChgDt with the current
				// UTC time, so the caller passes neither.
				_sb.Append("UPDATE Users SET Pwd = ");
				_sb.Append(SqlPrep.Str(p_Pwd));
				_sb.Append(", Attempts = ");
				_sb.Append(0);
				_sb.Append(", PwdChgDt = ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", LastChangedWho = ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", LastChangedWhen = ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID + 1);
				// Matches UserID, UserGuid and ConcurrencyID together, like the password-manager
				// Update overloads.
				_sb.Append(" WHERE ActiveFlag = True AND UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(" AND UserGuid = ");
				_sb.Append(SqlPrep.Str(p_UserGuid));
				_sb.Append(" AND ConcurrencyID = ");
				_sb.Append(p_ConcurrencyID);
				_sb.Append(";");
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				if(l_Rows == 0)
					l_ar = new ActionReturn(false);
				else
					l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}
			return l_ar;
		}
		#endregion External User Accessesible methods

		#endregion UPDATES

		#region DELETES
		
		#region External User Accessesible methods

		/// <summary>
		/// Soft-deletes a user inside one VistaDB transaction. It reassigns the user's tasks per
		/// team, removes milestone closures and some event rows, unlinks the user from events, then
		/// clears LoginID and sets ActiveFlag false. The Users row itself stays, and any exception
		/// rolls every step back.
		/// </summary>
		public ActionReturn DeleteUser(int p_UserID)
		{
			ActionReturn l_ar = null;
			//Uses ADO.NET's Transaction Model instead of VistaDBEnterpriseManager
			VistaDBTransaction l_trans = null;
			// Every statement below runs on this one connection and its transaction; the finally
			// block closes and disposes both.
			VistaDBConnection l_myConn = null;
			VistaDBCommand l_command = null;
			VistaDBDataReader l_reader = null;
			VistaDBDataReader l_reader2 = null;
			try
			{
				//Number of Affected Rows in the DB
				int l_numOfRows;
				//UserGuids are passed through the UI with quotes on them.
				string l_AssignedUserGuid = string.Empty;

				//Get a fresh instance of the command object
				l_command = new VistaDBCommand();
				//Get the AssignedTo info for the passed userid
				//UserID from the caller might not have any 
				//tasks assigned, therefore no AssignedTo value.
				ClearSb();
				// Unlike the other selects in this class, this lookup does not filter on
				// ActiveFlag.
				_sb.Append("SELECT UserGuid FROM Users WHERE ");
				_sb.Append("UserID = ");
				_sb.Append(p_UserID);
				_sb.Append(";");
				//Open Connection and Begin Transaction
				l_myConn = _vdb.GetConnection();
				l_myConn.Open();
				l_trans = l_myConn.BeginTransaction();

				l_command.Connection = l_myConn;
				l_command.CommandText = _sb.ToString();
				l_command.Prepare();

				l_reader = l_command.ExecuteReader(System.Data.CommandBehavior.SingleResult);
				if(l_reader.HasRows)
				{
					l_reader.Read();
					l_AssignedUserGuid = l_reader.GetString(0);
					// The guid is put in braced form, e.g. abc becomes {abc}, because
					// ProjectTasks.AssignedTo is matched against this braced text below.
					if(!l_AssignedUserGuid.StartsWith("{"))
						l_AssignedUserGuid = "{" + l_AssignedUserGuid + "}";
				}

				// If no Users row has p_UserID, the guid stays empty and every step below is
				// skipped. The empty transaction is still committed, so the method returns
				// success.
				if(l_AssignedUserGuid != string.Empty)
				{
					//Ok, we've got an UserGuid
					if(!l_reader.IsClosed)
					{
						// The first reader is closed before the command is reused for the next
						// query.
						l_reader.Close();
					}
					
					//Now reassign active tasks (the DB should already take care
					//of making sure closed tasks aren't touched)
					ClearSb();
					// Each team membership of the user is walked to decide where the user's tasks
					// on that team go.
					_sb.Append("SELECT TeamID, RoleID FROM TeamsXUsers WHERE ");
					_sb.Append("UserID = ");
					_sb.Append(p_UserID);
					_sb.Append(";");

					l_command.Connection = l_myConn;
					l_command.CommandText = _sb.ToString();
					l_command.Prepare();

					l_reader = l_command.ExecuteReader(System.Data.CommandBehavior.Default);
					if(l_reader.HasRows)
					{
						int l_TeamID = 0;
						int l_RoleID = 0;
						int l_newAssignedUserID = 0;
						string l_newAssignedUserGuid = string.Empty;

						while(l_reader.Read())
						{
							l_TeamID = l_reader.GetInt32(0);
							l_RoleID = l_reader.GetInt32(1);
							//Attempt to delete the super admin
							if(l_RoleID == 1)
							{
								// RoleID 1 aborts the whole delete: the transaction is rolled back
								// and a failure naming _UserID is returned, and finally still
								// disposes every resource.
								l_trans.Rollback();
								l_ar = new ActionReturn(false, 
									"Error: User [" + _UserID + "] just tried to delete the Super Admin. Delete Aborted!", true);
								return l_ar;
							}
							//Reassign the tasks on this team to a member
							//with RoleID 3 on the same team
							if(l_RoleID != 3)
							{
								// For any role other than 3, the user's tasks on this team go to a
								// RoleID 3 member of the same team; memberships with RoleID 3
								// leave their tasks as they are.
								ClearSb();
								_sb.Append("SELECT UserID FROM TeamsXUsers WHERE ");
								_sb.Append("TeamID = ");
								_sb.Append(l_TeamID);
								_sb.Append(" AND RoleID = 3");
								_sb.Append(";");

								l_command.CommandText = _sb.ToString();
								l_command.Prepare();

								// Reset for each team so an ID found for an earlier team is not
								// reused. If this team has no RoleID 3 member, its tasks stay
								// assigned to the deleted user.
								l_newAssignedUserID = 0;

								// SingleResult with one Read takes only the first RoleID 3 member
								// when the team has several.
								l_reader2 = l_command.ExecuteReader(System.Data.CommandBehavior.SingleResult);
								if(l_reader2.HasRows)
								{
									l_reader2.Read();
									l_newAssignedUserID = l_reader2.GetInt32(0);
								}
								if(!l_reader2.IsClosed)
								{
									l_reader2.Close();
								}
								if(l_newAssignedUserID != 0)
								{
									//Get a MotionMaster UserGuid
									ClearSb();
									_sb.Append("SELECT UserGuid FROM Users WHERE ");
									_sb.Append("UserID = ");
									_sb.Append(l_newAssignedUserID);
									_sb.Append(";");
			
									l_command.CommandText = _sb.ToString();
									l_command.Prepare();

									l_newAssignedUserGuid = string.Empty;

									l_reader2 = l_command.ExecuteReader(System.Data.CommandBehavior.SingleResult);
									if(l_reader2.HasRows)
									{
										l_reader2.Read();
										l_newAssignedUserGuid = l_reader2.GetString(0);
										// Braced the same way as the deleted user's guid at the
										// top.
										if(!l_newAssignedUserGuid.StartsWith("{"))
											l_newAssignedUserGuid = "{" + l_newAssignedUserGuid + "}";
									}
									if(!l_reader2.IsClosed)
									{
										l_reader2.Close();
									}		
									//Reassign all tasks on the "Deleted" team
									//to the Motionmaster that we found above
									ClearSb();
									// Only tasks on this team that are assigned to the deleted
									// user's braced guid change hands; the returned row count is
									// not used.
									_sb.Append("UPDATE ProjectTasks SET ");
									_sb.Append("AssignedTo = ");
									_sb.Append(SqlPrep.Str(l_newAssignedUserGuid));
									_sb.Append(" WHERE AssignedTo = ");
									_sb.Append(SqlPrep.Str(l_AssignedUserGuid));
									_sb.Append(" AND TeamID = ");
									_sb.Append(l_TeamID);
									_sb.Append(";");

									l_command.CommandText = _sb.ToString();
									l_command.Prepare();

									l_numOfRows = 0;
									l_numOfRows = l_command.ExecuteNonQuery();
								}
							}
						}
					}

					//Delete Closures
					ClearSb();
					// Closures are removed for the user whether or not any task was reassigned.
					_sb.Append("DELETE FROM ProjectMilestoneClosed ");
					_sb.Append(" WHERE UserID = ");
					_sb.Append(p_UserID);
					_sb.Append(";");
			
					l_command.CommandText = _sb.ToString();
					l_command.Prepare();

					l_numOfRows = 0;
					l_numOfRows = l_command.ExecuteNonQuery();

					//Delete User From System Events
					//1. Loop through system events where user exists
					ClearSb();
					// Events linked to the user are walked next, and each event's type decides
					// whether the event row itself is deleted.
					_sb.Append("SELECT EventID FROM EventsXUsers WHERE ");
					_sb.Append("UserID = ");
					_sb.Append(p_UserID);
					_sb.Append(";");

					l_command.CommandText = _sb.ToString();
					l_command.Prepare();

					l_reader = l_command.ExecuteReader(System.Data.CommandBehavior.Default);
					if(l_reader.HasRows)
					{
						int l_EvID = 0;
						int l_EvType = 0;

						while(l_reader.Read())
						{
							l_EvID = l_reader.GetInt32(0);
							
							//2. If EventType is 3 or 4
							ClearSb();
							_sb.Append("SELECT EventType FROM Events WHERE ");
							_sb.Append("EventID = ");
							_sb.Append(l_EvID);
							_sb.Append(";");
					
							l_command.CommandText = _sb.ToString();
							l_command.Prepare();

							// A second reader looks up the type while the outer reader over
							// EventsXUsers is still open.
							l_reader2 = l_command.ExecuteReader(System.Data.CommandBehavior.SingleResult);
							if(l_reader2.HasRows)
							{
								l_reader2.Read();
								l_EvType = l_reader2.GetInt32(0);
								// Only events of type 3 or 4 are removed outright; other events
								// remain and just lose this user's link in the next step.
								if(l_EvType == 3 || l_EvType == 4)
								{
									ClearSb();
									_sb.Append("DELETE FROM Events WHERE EventID = ");
									_sb.Append(l_EvID);
									_sb.Append(";");

									l_command.CommandText = _sb.ToString();
									l_command.Prepare();

									l_numOfRows = 0;
									l_numOfRows = l_command.ExecuteNonQuery();
								}
							}	//End Reader 2
							if(!l_reader2.IsClosed)
							{
								l_reader2.Close();
							}
						}	//End of the WHILE
					}	//End Reader
					if(!l_reader.IsClosed)
					{
						l_reader.Close();
					}

					//Delete User From EventsXUsers table
					ClearSb();
					// Runs after the loop has read every EventID, and removes all of the user's
					// links in one statement.
					_sb.Append("DELETE FROM EventsXUsers WHERE UserID = ");
					_sb.Append(p_UserID);
					_sb.Append(";");

					l_command.CommandText = _sb.ToString();
					l_command.Prepare();

					l_numOfRows = 0;
					l_numOfRows = l_command.ExecuteNonQuery();

					//De-activate User in Users table, remove LoginID and username
					ClearSb();
					// Soft delete: the row stays, but with ActiveFlag false, every ActiveFlag =
					// True query in this class, Delete included, no longer finds it. LoginID is
					// set to Null as well.
					_sb.Append("UPDATE Users SET ");
					_sb.Append("LoginID = Null, ActiveFlag = false ");
					_sb.Append("WHERE UserID = ");
					_sb.Append(p_UserID);
					_sb.Append(";");

					l_command.CommandText = _sb.ToString();
					l_command.Prepare();

					l_numOfRows = 0;
					l_numOfRows = l_command.ExecuteNonQuery();
				}

				// On the path where no guid was found, l_reader is still the first reader and is
				// closed here.
				if(!l_reader.IsClosed)
				{
					l_reader.Close();
				}
				if(l_reader2 != null && !l_reader2.IsClosed)
				{
					l_reader2.Close();
				}
				// Commit is reached only after every step above has completed without an
				// exception.
				l_trans.Commit();
				l_ar = new ActionReturn(true);
			}
			catch(Exception exc)
			{
				// l_trans is null only when the failure happened before BeginTransaction, in which
				// case there is nothing to roll back.
				if(l_trans != null)
					l_trans.Rollback();
				l_ar = new ActionReturn(false, exc);
			}
			finally
			{
				// Runs on every path, including the RoleID 1 early return. It closes the readers
				// before disposing the command, transaction and connection.
				if(l_reader != null)
				{
					if(!l_reader.IsClosed)
					{
						l_reader.Close();
					}
					l_reader.Dispose();
					l_reader = null;
				}
				if(l_reader2 != null)
				{
					if(!l_reader2.IsClosed)
					{
						l_reader2.Close();
					}
					l_reader2.Dispose();
					l_reader2 = null;
				}
				if(l_command != null)
				{
					if(l_command.Connection != null)
					{
						if(l_command.Connection.State == ConnectionState.Open)
						{
							l_command.Connection.Close();
						}
					}
					l_command.Dispose();
					l_command = null;
				}
				if(l_trans != null)
				{
					l_trans.Dispose();
					l_trans = null;
				}
				if(l_myConn != null)
				{
					if(l_myConn.State != ConnectionState.Closed)
					{
						l_myConn.Close();
					}
					l_myConn.Dispose();
					l_myConn = null;
				}
			}
			return l_ar;
		}

		/// <summary>
		/// Deletes the record with the passed UserID
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <returns></returns>
		public ActionReturn Delete(int p_UserID)
		{
			ActionReturn l_ar;
			
			try
			{
				// Hard delete of the Users row. Because of the ActiveFlag = True condition, it
				// cannot remove a user that DeleteUser has already deactivated.
				ClearSb();
				_sb.Append("DELETE FROM Users WHERE ActiveFlag = True AND UserID = ");
				_sb.Append(p_UserID);
				int l_Rows = 0;

				l_ar = _vdb.ExecuteNonQuery(_sb.ToString(), out l_Rows);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				// The affected row count is ignored, so deleting a nonexistent UserID still
				// returns success.
				l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}
		#endregion External User Accessesible methods

		#endregion DELETES

		#region INSERTS
		
		#region External User Accessesible methods
		/// <summary>
		/// Inserts a row into the "Users" table and assigns the ID and GUID passed
		/// </summary>
		/// <returns></returns>
		public ActionReturn Insert(string p_LoginID, string p_UserGUID, 
			string p_Pwd, int p_Attempts, int p_Allowed, bool p_Locked, 
			DateTime p_PwdChgDt, string p_PasswordHint, string p_PasswordHintAnswer, 
			double p_MaxTotalFileSizeUpload)
		{
			ActionReturn l_ar = null;
			VistaDBConnection l_myConn = null;
			VistaDBCommand l_command = null;

			try
			{
				string l_sql = string.Empty;
				//Get a fresh instance of the command object
				l_command = new VistaDBCommand();
				// The new row starts active with ConcurrencyID 1, which is the value the first
				// optimistic update must pass.
				ClearSb(); 
				_sb.Append("INSERT INTO Users (");
				_sb.Append("LoginID, ");
				_sb.Append("UserGUID, ");
				_sb.Append("ActiveFlag, ");
				_sb.Append("Pwd, ");
				_sb.Append("Attempts, ");
				_sb.Append("Allowed, ");
				_sb.Append("Locked, ");
				_sb.Append("PwdChgDt, ");
				_sb.Append("PasswordHint, ");
				_sb.Append("PasswordHintAnswer, ");
				_sb.Append("MaxTotalFileSizeUpload, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen, ");
				_sb.Append("ConcurrencyID");
				_sb.Append(")VALUES(");
				_sb.Append(SqlPrep.Str(p_LoginID));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_UserGUID));
				_sb.Append(", ");
				_sb.Append("True, ");
				_sb.Append(SqlPrep.Str(p_Pwd));
				_sb.Append(", ");
				_sb.Append(p_Attempts);
				_sb.Append(", ");
				_sb.Append(p_Allowed);
				_sb.Append(", ");
				_sb.Append(p_Locked);
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(p_PwdChgDt));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_PasswordHint));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_PasswordHintAnswer));
				_sb.Append(", ");
				_sb.Append(p_MaxTotalFileSizeUpload);
				_sb.Append(", ");
				// CreateWho records this instance's _UserGuid, and CreateWhen the current UTC
				// time.
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
				_sb.Append(", 1);");
				l_sql = _sb.ToString();

				//Get DB Connection with open connection
				l_myConn = _vdb.GetConnection();
				l_myConn.Open();
				l_command.Connection = l_myConn;
				l_command.CommandText = l_sql;
				l_command.Prepare();

				// add it to the database
				int l_Result = 0;
				l_Result = l_command.ExecuteNonQuery();
				// Exactly one inserted row counts as success; any other count gives a failure with
				// no exception.
				if(l_Result == 1)
				{
					l_ar = new ActionReturn(true);
				}
				else
				{
					l_ar = new ActionReturn(false);
				}
			}
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}
			// This cleanup sits after a catch that handles every exception, so it runs on both the
			// success and the failure path.
			if(l_command != null)
				l_command.Dispose();
			if(l_myConn != null)
			{
				if(l_myConn.State != ConnectionState.Closed)
					l_myConn.Close();
				l_myConn.Dispose();
			}

			return l_ar;
		}
		#endregion External User Accessesible methods

		#endregion INSERTS

		#region Full DATASET CALLS
		#region External User Accessesible methods
		/// <summary>
		/// Returns the full "Users" table, every single record
		/// </summary>
		/// <param name="p_dt"></param>
		/// <returns></returns>
		public ActionReturn GetAll(out DataTable p_dt)
		{
			ActionReturn l_ar;
			DataSet l_ds = new DataSet();

			try
			{
				// Returns all active users; rows deactivated by DeleteUser are excluded.
				string l_sql = "SELECT * FROM Users WHERE ActiveFlag = True;";
				l_ar = _vdb.DatasetSelect(l_sql, "Users", ref l_ds);
				
				if(!l_ar.Action)
				{
					p_dt = new DataTable();
					return l_ar;
				}

				p_dt = l_ds.Tables["Users"];
				l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				p_dt = new DataTable();
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}

		/// <summary>
		/// This method returns a datatable (via out p_dt) containing the
		/// VistaDB.Users record with the passed UserID
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <param name="p_dt"></param>
		/// <returns></returns>
		public ActionReturn GetByID(int p_UserID, out DataTable p_dt)
		{
			ActionReturn l_ar;
			DataSet l_ds = new DataSet();

			try
			{
				// UserID is an int and is concatenated directly; only an active row with that ID
				// is returned.
				string l_sql = "SELECT * FROM Users WHERE ActiveFlag = True AND UserID = " 
					+ p_UserID + ";";
				l_ar = _vdb.DatasetSelect(l_sql, "Users", ref l_ds);
				
				if(!l_ar.Action)
				{
					p_dt = new DataTable();
					return l_ar;
				}

				p_dt = l_ds.Tables["Users"];
				l_ar = new ActionReturn(true);
			}
			catch (Exception exc)
			{
				p_dt = new DataTable();
				l_ar = new ActionReturn(false, exc);
			}

			return l_ar;
		}
		#endregion External User Accessesible methods
		#endregion Full DATASET CALLS

		#region Convenience Methods
		#region External User Accessesible methods
		/// <summary>
		/// Returns true/false if UserID exists
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <param name="p_Status"></param>
		/// <returns></returns>
		public ActionReturn ValidateByID(string p_UserID, ref bool p_Status)
		{
			int l_temp;
			
			try
			{
				// Convert.ToInt32 throws for text such as "12a" or for values beyond the Int32
				// range, which gives a failed result. A null string converts to 0 and is then
				// looked up as UserID 0.
				l_temp = System.Convert.ToInt32(p_UserID);
			}

			catch(Exception exc)
			{
				return new ActionReturn(false, "Non-Numeric UserID", exc);
			}
			// A parsed value, e.g. "12" becoming 12, is checked by the int overload.
			return ValidateByID(l_temp, ref p_Status);
		}

		/// <summary>
		/// Returns true/false if UserID exists
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <param name="p_Status"></param>
		/// <returns></returns>
		public ActionReturn ValidateByID(int p_UserID, ref bool p_Status)
		{
			ActionReturn l_ar;
			
			VistaDBDataReader l_reader = null;
			try
			{
				// count(*) yields a single row, read below through the alias Num.
				string l_sql = "SELECT count(*) as Num FROM Users WHERE ActiveFlag = True AND UserID = " 
					+ p_UserID + ";";
				l_ar = _vdb.SelectDataReader(l_sql, out l_reader);
				
				if(!l_ar.Action)
				{
					return l_ar;
				}

				// p_Status is reset only after the query succeeds; on failure the caller's value
				// is left as it was.
				p_Status = false;
				while(l_reader.Read())
				{
					if(System.Convert.ToInt32(l_reader["Num"].ToString()) > 0)
						p_Status = true;
				}
				l_reader.Close();

				l_ar = new ActionReturn(true);
			}			
			catch (Exception exc)
			{
				l_ar = new ActionReturn(false, exc);
			}

			finally
			{
				// Closes and disposes the reader on every path, including the early return when
				// the select fails.
				if(l_reader != null)
				{
					if(!l_reader.IsClosed)
					{
						l_reader.Close();
					}
					l_reader.Dispose();
					l_reader = null;
				}
			}

			return l_ar;
		}
		#endregion External User Accessesible methods
		#endregion Convenience Methods
		#endregion Public Methods

		#region Constructor/Destructor
		#region Constructor/Destructor
		public UsersDAM() : base()
		{
			initDAM();
		}
		/// <summary>
		/// The finalizer calls Dispose(false), which touches no other objects and only sets
		/// disposed.
		/// </summary>
		~UsersDAM()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}

		/// <summary>
		/// Declared with new, so it hides the base Dispose. It runs only when called through a
		/// UsersDAM reference; a call through a baseDAM reference reaches the base method instead.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
			// Use SupressFinalize in case a subclass
			// of this type implements a finalizer.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing true, _vdb is disposed and set to null, and the shared fields are
		/// cleared. The disposed flag turns any second call into a no-op.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if(!this.disposed)
				{
					if(disposing)
					{
						// Dispose managed resources.
						if (_vdb != null)
						{
							_vdb.Dispose();
							_vdb = null;
						}
						this._UserGuid = string.Empty;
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
		#endregion Constructor/Destructor
	}
}
