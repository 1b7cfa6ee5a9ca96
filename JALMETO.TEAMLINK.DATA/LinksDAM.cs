/*
 * Reads, inserts and deactivates rows of the Links table in the database named by
 * DbConn.LinksDbConnectionString. GetLink fills a DataSet through its own data adapter, while
 * SetLink and UpdateLink share the one command and connection built in the constructor, opening
 * the connection for each call and closing it in their finally blocks. Errors are written to
 * EventLogging instead of being thrown: GetLink signals them by returning null, and the other two
 * methods return nothing. Dispose closes and releases the shared command and connection, so
 * SetLink and UpdateLink need to be called before it.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;

using VistaDB;
using VistaDB.Provider;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	public class LinksDAM
	{

		#region Private Variables
		/// <summary>
		/// Shared by SetLink and UpdateLink; its connection is assigned in the constructor and
		/// assigned again before each execution.
		/// </summary>
		private VistaDBCommand _cmd = new VistaDBCommand();

		private VistaDBConnection _conn = null;

		/// <summary>
		/// False = Not disposed; True = Disposed
		/// </summary>
		private bool disposed;
		#endregion
	
		#region Real-time calls

		#region Constructors/Destructors
		/// <summary>
		/// Constructor
		/// </summary>
		public LinksDAM()
		{
			disposed = false;

			// Created but not opened here; each write method opens it and its finally block closes
			// it, so it sits closed between calls and a later call can open it again.
			_conn = new VistaDBConnection(DbConn.LinksDbConnectionString);

			_cmd.Connection = _conn;

			_cmd.CommandType = CommandType.Text;
		}//LinksDAM() constructor

		/// <summary>
		/// Destructor call
		/// </summary>
		~LinksDAM()
		{
			Dispose(false);
		}//destructor
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Standard Dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}//Dispose()

		/// <summary>
		/// Dispose class
		/// </summary>
		/// <param name="disposing">True = dispose all managed resources</param>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{

					if (_cmd != null)
					{
						// Closes through the command's connection first; the _conn check below
						// then finds the same connection already closed and only disposes it.
						if(_cmd.Connection.State == ConnectionState.Open)
						{
							_cmd.Connection.Close();
						}
						_cmd.Dispose();
						_cmd = null;
					}
					if (_conn != null)
					{
						if(!(_conn.State == ConnectionState.Closed))
						{
							_conn.Close();
						}
						_conn.Dispose();
						_conn = null;
					}

				}
			}
			// Set whether or not managed resources were released, so any later Dispose call does
			// nothing.
			this.disposed = true;
		}//Dispose(bool)
		#endregion

		#region CRUD Functions

		/// <summary>
		/// Default operator for Links class
		/// </summary>
		/// <param name="p_LinkGuid">Guid PK</param>
		/// <returns>DataTable Row 0 - found, empty - not found, null - error</returns>
		public DataTable GetLink(string p_LinkGuid)
		{
			DataTable _dt = new DataTable();
			DataSet _ds = new DataSet();
			try
			{
				// Given a connection string rather than _conn, the adapter uses its own
				// connection, so GetLink does not depend on the state of the shared connection.
				VistaDBDataAdapter _vdda = new VistaDBDataAdapter(
					"SELECT * FROM Links WHERE " +
					"LinkGuid=" + SqlPrep.Str(p_LinkGuid) + ";",
					DbConn.LinksDbConnectionString);

				_vdda.Fill(_ds, "Links");
				_vdda.Dispose();
				_vdda = null;

				// A guid with no match gives a table with zero rows; null comes only from the
				// catch block.
				_dt = _ds.Tables["Links"];
			}
			catch (Exception _x)
			{
				EventLogging.Write((
					"Error in LinksDAM.GetLink. Error Msg[" +
					_x.Message +
					"]."), EventLoggingType.Error);
				return null;
			}
			return _dt;
		}//GetLink

		/// <summary>
		/// Inserts a new active link
		/// </summary>
		/// <param name="p_LinkGuid">Guid PK</param>
		/// <param name="p_UserNm">User name</param>
		/// <param name="p_UserGuid">User Guid</param>
		/// <param name="p_TeamID">Team ID</param>
		/// <param name="p_PostUrl">Post URL</param>
		/// <param name="p_PostUrlParameters">Post URL parameters</param>
		/// <param name="p_ValidUntil">Expiry date/time</param>
#pragma warning disable
		public void SetLink(
			string p_LinkGuid, 
			string p_UserNm, 
			string p_UserGuid, 
			int p_TeamID,
			string p_PostUrl,
			string p_PostUrlParameters,
			DateTime p_ValidUntil)
		{
			DataTable _dt = new DataTable();
			DataSet _ds = new DataSet();
			try
			{
				StringBuilder _sb = new StringBuilder();

				_sb.Append("INSERT INTO LINKS (");
				_sb.Append("LinkGuid, ");
				_sb.Append("UserNm, ");
				_sb.Append("UserGuid, ");
				_sb.Append("TeamID, ");
				_sb.Append("PostUrl, ");
				_sb.Append("PostUrlParameters, ");
				_sb.Append("ValidUntil, ");
				_sb.Append("ActiveFlag");
				_sb.Append(")VALUES(");
				_sb.Append(SqlPrep.Str(p_LinkGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_UserNm));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_UserGuid));
				_sb.Append(", ");
				_sb.Append(p_TeamID);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_PostUrl));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_PostUrlParameters));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(p_ValidUntil));
				// Every new link is stored with ActiveFlag true; UpdateLink is the method that
				// sets it to false.
				_sb.Append(", true);");

				// Opened only for this statement; the finally block closes it whether the insert
				// succeeds or throws.
				_conn.Open();
				_cmd.Connection = _conn;
				_cmd.CommandText = _sb.ToString();
				_cmd.Prepare();
				int _rows = 0;
				// The affected row count is not checked, so an insert that changes nothing goes
				// unreported.
				_rows = _cmd.ExecuteNonQuery();
			}
			catch (Exception _x)
			{
				EventLogging.Write((
					"Error in LinksDAM.SetLink. Error Msg[" +
					_x.Message +
					"]."), EventLoggingType.Error);
			}
			finally
			{
				if (!(_cmd.Connection.State == ConnectionState.Closed))
				{
					_cmd.Connection.Close();
				}
			}
		}//SetLink

		/// <summary>
		/// Updates the requesting IP field and link
		/// active/inactive status.
		/// </summary>
		/// <param name="p_LinkGuid">LinkGuid</param>
		/// <param name="p_RequestingIP">IP of requestor</param>
		public void UpdateLink(string p_LinkGuid, string p_RequestingIP)
		{
			DataTable _dt = new DataTable();
			DataSet _ds = new DataSet();
			try
			{
				StringBuilder _sb = new StringBuilder();

				_sb.Append("UPDATE Links SET ");
				_sb.Append("RequestingIP = ");
				_sb.Append(SqlPrep.Str(p_RequestingIP));
				// The requester's IP and the cleared ActiveFlag are written in one statement, so
				// both change together for the matching LinkGuid.
				_sb.Append(", ActiveFlag = false ");
				_sb.Append("WHERE LinkGuid = ");
				_sb.Append(SqlPrep.Str(p_LinkGuid));
				_sb.Append(";");
				

				_conn.Open();
				_cmd.Connection = _conn;
				_cmd.CommandText = _sb.ToString();
				_cmd.Prepare();
				int _rows = 0;
				_rows = _cmd.ExecuteNonQuery();
			}
			catch (Exception _x)
			{
				EventLogging.Write((
					"Error in LinksDAM.UpdateLink. Error Msg[" +
					_x.Message +
					"]."), EventLoggingType.Error);
			}
			finally
			{
				// Closing here on every path keeps the shared connection closed, which the next
				// SetLink or UpdateLink needs when it opens it.
				if (!(_cmd.Connection.State == ConnectionState.Closed))
				{
					_cmd.Connection.Close();
				}
			}
		}//UpdateLink
#pragma warning restore

		#endregion

		#endregion

	}
}
