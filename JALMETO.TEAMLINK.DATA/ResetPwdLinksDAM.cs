/*
 * Stores, consumes and looks up single-use password-reset links in the links database, and writes
 * a new password for a user in the master database. Each public method opens its own connection
 * and command, builds its SQL text in the shared StringBuilder, and releases both in a finally
 * block. Failures are logged and reported as false or an empty table rather than thrown. Because
 * the builder is shared, calls on one instance must not overlap.
 */
using System;
using System.Text;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA {
    /// <summary>
    /// Data access methods for Reset Password Links
    /// </summary>
    public class ResetPwdLinksDAM {       
		
		#region Construct/Dispose

		private bool disposed = false; // to detect redundant disposal calls
		/// <summary>
		/// Only the constructor and Dispose touch this command; the data methods build and dispose
		/// their own commands.
		/// </summary>
		private VistaDBCommand _cmd = new VistaDBCommand();

		/// <summary>
		/// Reused SQL buffer. Every method empties it with ClearSb before building text.
		/// </summary>
		private StringBuilder _sb = new StringBuilder();

		/// <summary>
		/// Constructor for the Reset Password Links Data Access Methods class
		/// </summary>
		public ResetPwdLinksDAM() {
			disposed = false;
			VistaDBConnection conn = new VistaDBConnection(DbConn.LinksDbConnectionString);
			_cmd.Connection = conn;
			_cmd.CommandType = CommandType.Text;
			if (conn != null) {
	            if (!(conn.State == ConnectionState.Closed)) {
	               conn.Close();
	            }            
	            conn.Dispose();
	            conn = null;
	        }  
		}
		/// <summary>
		/// Destructor
		/// </summary>
		~ResetPwdLinksDAM() {
			// A finalizer run passes false, so only the disposed flag is set and no managed
			// objects are touched.
			Dispose(false);
		}

		/// <summary>
		/// Public Dispose
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Private Dispose
		/// </summary>
		private void Dispose(bool disposing) {
			try {
			   if (!disposed) {
			      // Managed members are released only on an explicit Dispose call. The disposed
			      // check means a second call does nothing.
			      if (disposing) {
			         //Dispose of all necessary items.
			         if (_cmd != null) {
			            if (_cmd.Connection.State == ConnectionState.Open) {
			               _cmd.Connection.Close();
			            }
			            _cmd.Dispose();
			            _cmd = null;
			         }
			          _sb = null;
			      }
			    }
			    // After this point _sb is null. A later data call then fails inside its try block,
			    // is logged, and returns false.
			    disposed = true;
			} finally { }
		}

		#endregion
		
		private void ClearSb() {
			if (_sb.Length > 0) {
				_sb.Remove(0, _sb.Length);
			}
		}

		/// <summary>
		/// Maps a null string to DBNull.Value so the parameter reaches the database as SQL NULL
		/// instead of a missing value.
		/// </summary>
		private static object DbValue(String p_Value) {
			if (p_Value == null) return DBNull.Value;
			return p_Value;
		}

        /// <summary>
        /// Insert a Link 
        /// </summary>
		public bool Insert(String p_LinkGuid, String p_UserGuid, DateTime p_ValidUntil) {
			VistaDBConnection _connection = new VistaDBConnection(DbConn.LinksDbConnectionString);
			VistaDBCommand _command = new VistaDBCommand();
			bool _returnCode = false;

			try
			{
				ClearSb();
				_sb.Append("INSERT INTO ResetPwdLinks (");
				_sb.Append("LinkGuid, ");
				_sb.Append("UserGuid, ");    
				_sb.Append("ValidUntil, ");  
                _sb.Append("ActiveFlag"); 
				_sb.Append(") VALUES (");
				_sb.Append("@LinkGuid");
				_sb.Append(", ");
				_sb.Append("@UserGuid");
				_sb.Append(", ");      
				// Only ValidUntil is written straight into the SQL text through SqlPrep.DateTime;
				// the two GUIDs travel as parameters.
				_sb.Append(SqlPrep.DateTime(p_ValidUntil));
                // Every new link starts active. Update later flips this flag to consume the link.
                _sb.Append(", true"); 
				_sb.Append(");");

				_connection.Open();
				_command.Connection = _connection;
				_command.CommandType = CommandType.Text;
				_command.CommandText = _sb.ToString();
				_command.Parameters.AddWithValue("@LinkGuid", DbValue(p_LinkGuid));
				_command.Parameters.AddWithValue("@UserGuid", DbValue(p_UserGuid));
				_command.Prepare();

				Int32 id = 0;
				id = _command.ExecuteNonQuery();

				// ExecuteNonQuery returns the affected row count, so true means at least one row
				// was inserted.
				if (id >= 1) {
					_returnCode = true;
				}              
			}
			catch (Exception ex) {
				// Any exception, including a failed Open, leaves _returnCode false. The caller
				// only sees false; the message goes to the event log.
				EventLogging.Write("Error in ResetPwdLinksDAM.Insert. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
			}
			finally {
				if (_command != null) {
					if (_command.Connection != null) {
						if (_command.Connection.State == ConnectionState.Open) {
							_command.Connection.Close();
						}
					}
					_command.Dispose();
					_command = null;
				}
				if (_connection != null) {
				    if (!(_connection.State == ConnectionState.Closed)) {
				        _connection.Close();
				    }            
				    _connection.Dispose();
				    _connection = null;
				}       
			}

			return _returnCode;
		}

        /// <summary>
        /// Updates an existing link to mark it as already used
        /// </summary>
		public bool Update(String p_LinkGuid, String p_RequestingIP) {
			VistaDBConnection _connection = new VistaDBConnection(DbConn.LinksDbConnectionString);
			VistaDBCommand _command = new VistaDBCommand();
			bool _returnCode = false;

			try
			{
				ClearSb();
				_sb.Append("UPDATE ResetPwdLinks SET ");
                _sb.Append("RequestingIP = ");
                _sb.Append("@RequestingIP");
                _sb.Append(", ");
                _sb.Append("ActiveFlag = false ");
				_sb.Append("WHERE ");
                _sb.Append("LinkGuid = ");
                _sb.Append("@LinkGuid");
                // Only a still-active link matches. The first call for a GUID updates one row and
                // returns true. A second call for the same GUID matches zero rows and returns
                // false, which makes each link usable once.
                _sb.Append(" AND ActiveFlag = True ");
				_sb.Append(";");

				_connection.Open();
				_command.Connection = _connection;
				_command.CommandType = CommandType.Text;
				_command.CommandText = _sb.ToString();
				// RequestingIP is stored with the consumed link. A null IP is written as NULL.
				_command.Parameters.AddWithValue("@RequestingIP", DbValue(p_RequestingIP));
				_command.Parameters.AddWithValue("@LinkGuid", DbValue(p_LinkGuid));
				_command.Prepare();

				Int32 id = 0;
				id = _command.ExecuteNonQuery();

				if (id >= 1) {
					_returnCode = true;
				}              
			}
			catch (Exception ex) {
				EventLogging.Write("Error in ResetPwdLinksDAM.Update. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
			}
			finally {
				if (_command != null) {
					if (_command.Connection != null) {
						if (_command.Connection.State == ConnectionState.Open) {
							_command.Connection.Close();
						}
					}
					_command.Dispose();
					_command = null;
				}
				if (_connection != null) {
				    if (!(_connection.State == ConnectionState.Closed)) {
				        _connection.Close();
				    }            
				    _connection.Dispose();
				    _connection = null;
				}       
			}

			return _returnCode;
		}

        /// <summary>
        /// Gets Reset Link Details based on Link Guid
        /// </summary>
		public DataTable GetByLinkGuid(String p_LinkGuid) {
			DataTable _dt = new DataTable();
	        DataSet _dsPlaylist = new DataSet();
	        
	        try {
				// The GUID is passed as a parameter, so its value is never spliced into the SELECT
				// text.
				VistaDBDataAdapter _da = new VistaDBDataAdapter("SELECT * FROM ResetPwdLinks WHERE LinkGuid = @LinkGuid;", DbConn.LinksDbConnectionString);  
				_da.SelectCommand.Parameters.AddWithValue("@LinkGuid", DbValue(p_LinkGuid));
				_da.Fill(_dsPlaylist, "ResetPwdLinks");   
				_da.Dispose();
				_da = null;    

				_dt = _dsPlaylist.Tables["ResetPwdLinks"];        	
				// There are three outcomes. Matching rows return the filled table, no match
				// returns null, and an exception falls through to return the empty table created
				// at the top.
				if (_dt.Rows.Count > 0) return _dt;
				return null;
			}
			catch(Exception ex) {
				EventLogging.Write("Error in ResetPwdLinksDAM.GetByLinkGuid. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
			}
			finally{
				_dsPlaylist.Dispose();
		    	_dsPlaylist = null;
			}
			return _dt;
		}

        /// <summary>
        /// Updates User's password
        /// </summary>
		public bool UpdatePwd(String p_LoginID, String p_UserGuid, String p_Pwd) {
			VistaDBConnection _connection = new VistaDBConnection(DbConn.MasterDbConnectionString);
			VistaDBCommand _command = new VistaDBCommand();
			VistaDBDataReader _dr = null;
			bool _returnCode = false;
			// Zero doubles as "no active user found". An active user whose stored ConcurrencyID is
			// 0 is therefore never updated.
			int _prevConcurrencyId = 0;

			try
			{
				// Get previous concurrency id ...
				ClearSb();
				_sb.Append("SELECT ConcurrencyID FROM Users WHERE ActiveFlag = True AND UserGuid = ");
				_sb.Append("@UserGuid");
				_sb.Append(";");

				_connection.Open();
				_command.Connection = _connection;
				_command.CommandType = CommandType.Text;
				_command.CommandText = _sb.ToString();
				_command.Parameters.AddWithValue("@UserGuid", DbValue(p_UserGuid));
				_command.Prepare();

				// The reader must be closed before the same command and connection run the UPDATE,
				// which is why it is closed right after the read.
				_dr = _command.ExecuteReader();
             
	            if (_dr.HasRows) {
	                _dr.Read();
	                _prevConcurrencyId = _dr.GetInt32(0);
	            }
	            if (!_dr.IsClosed) { _dr.Close(); }

				// This is optimistic concurrency. Suppose the stored ID is 7. The UPDATE sets it
				// to 8 but only where it is still 7. If another writer has already moved it to 8,
				// zero rows change and the method returns false.
				if (_prevConcurrencyId != 0) {
					// Update password and other details ...
					ClearSb();
					_sb.Append("UPDATE Users SET Pwd = ");
					_sb.Append("@Pwd");     
					_sb.Append(", Attempts = ");             
					// A successful reset also clears the failed-attempt count, unlocks the account
					// and stamps PwdChgDt and LastChangedWhen in UTC.
					_sb.Append(0);   
					_sb.Append(", PwdChgDt = ");             
					_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));   
					_sb.Append(", Locked = false, ");      
		            _sb.Append("LastChangedWho = ");
		            // The user being reset is recorded as the one who made the change.
		            _sb.Append("@UserGuid");
		            _sb.Append(", LastChangedWhen = "); 
		            _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));                                
		            _sb.Append(", ConcurrencyID = "); 
		            _sb.Append(_prevConcurrencyId + 1);                           
					_sb.Append(" WHERE ");
		            _sb.Append("UserGuid = ");
			         _sb.Append("@UserGuid");
					// Both UserGuid and LoginID must match, so a LoginID that belongs to a
					// different user leaves the password unchanged.
					_sb.Append(" AND LoginID = ");
			         _sb.Append("@LoginID");
		            _sb.Append(" AND ConcurrencyID = ");
			         _sb.Append(_prevConcurrencyId);	    
					_sb.Append(" AND ActiveFlag = True");   
					_sb.Append(";");

					_command.CommandText = _sb.ToString();
					// The command already holds @UserGuid from the SELECT. Clearing first avoids
					// adding that parameter twice before the three new ones.
					_command.Parameters.Clear();
					_command.Parameters.AddWithValue("@Pwd", DbValue(p_Pwd));
					_command.Parameters.AddWithValue("@UserGuid", DbValue(p_UserGuid));
					_command.Parameters.AddWithValue("@LoginID", DbValue(p_LoginID));
					_command.Prepare();

					Int32 id = 0;
					id = _command.ExecuteNonQuery();

					if (id >= 1) {
						_returnCode = true;
					}  
				}
			}
			catch (Exception ex) {
				EventLogging.Write("Error in ResetPwdLinksDAM.UpdatePwd. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
			}
			finally {
				// The reader is disposed before the command and connection, because it may still
				// be open if the read or the UPDATE threw.
				if (_dr != null) {
					if (!_dr.IsClosed) { _dr.Close(); }
					_dr.Dispose();
					_dr = null;
				}
				if (_command != null) {
					if (_command.Connection != null) {
						if (_command.Connection.State == ConnectionState.Open) {
							_command.Connection.Close();
						}
					}
					_command.Dispose();
					_command = null;
				}
				if (_connection != null) {
				    if (!(_connection.State == ConnectionState.Closed)) {
				        _connection.Close();
				    }            
				    _connection.Dispose();
				    _connection = null;
				}       
			}

			return _returnCode;
		}
    }
}
