using System;
using System.Data;
using System.Text;
using VistaDB;
using VistaDB.Provider;
using System.Data.Common;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Data access methods for the Downloads table.
	/// </summary>
	public class DownloadDAM
	{
		private VistaDBCommand _cmd = new VistaDBCommand();
		private StringBuilder _sb = new StringBuilder();

		/// <summary>
		/// This is the constructor for the Download Data Access Method class.
		/// </summary>
		/// 
        #region Constructor

        public DownloadDAM()
		{
			VistaDBConnection c = new VistaDBConnection(DbConn.DownloadDbConnectionString);

			this._cmd.Connection = c;
			this._cmd.CommandType = CommandType.Text;
		}
		#endregion

		/// <summary>
		/// This will dispose of the local class command object.
		/// </summary>
		public void Dispose()
		{
			if (this._cmd != null)
			{
				_cmd.Dispose();
				this._cmd = null;
			}

			this._sb = null;
		}

		/// <summary>
		/// This will clear the local command Text stringBuilder object.
		/// </summary>
		private void ClearSb()
		{
			if (this._sb.Length > 0 )
			{
				this._sb.Remove(0, this._sb.Length);
			}	
		}

		#region SELECT Methods

		/// <summary>
		/// This will retrieve all downloads for the FileInfoID and UserID.
		/// </summary>
		/// <param name="p_FileInfoID">the FileInfoID</param>
		/// <param name="p_UserID">the UserID</param>
		/// <returns>the matching rows, or null if there are none or an error occurred</returns>
		public DataTable GetByFileInfoID(int p_FileInfoID, int p_UserID)
		{
			DataTable dt = new DataTable();

			try
			{
				DataSet ds = new DataSet();
				// The SQL is built by concatenating the two int values, so only integers ever
				// reach this query text.
				VistaDBDataAdapter adapter = new VistaDBDataAdapter("SELECT * FROM Downloads WHERE FileInfoID = " + p_FileInfoID +
					" AND UserID = " + p_UserID + ";", DbConn.DownloadDbConnectionString);

				adapter.Fill(ds, "Downloads");
				adapter.Dispose();
				adapter = null;

				dt = ds.Tables["Downloads"];
				if (dt.Rows.Count > 0)
				{
					return (dt);
				}
				else
				{
					return (null);
				}
			}
			catch (Exception ex)
			{
				EventLogging.Write("Error in DownloadDAM.GetByFileInfoID. Error Msg[" + ex.Message + "].", EventLoggingType.Critical);
				dt = null;
			}

			return (dt);
		}
		#endregion

		#region UPDATE Methods

		/// <summary>
		/// This will update the status for the download DownloadID record.
		/// </summary>
		/// <param name="p_DownloadID">the DownLoadID</param>
		/// <param name="p_Status">the new status for the record</param>
		public void UpdateStatus(long p_DownloadID, int p_Status)
		{
			VistaDBConnection c = new VistaDBConnection(DbConn.DownloadDbConnectionString);
			VistaDBCommand cmd = new VistaDBCommand();

			try
			{
				// _sb is shared by the whole instance, so it is cleared before building and two
				// calls must not overlap on one DownloadDAM.
				this.ClearSb();
				this._sb.Append("Update Downloads SET Status = ");
				this._sb.Append(p_Status);
				this._sb.Append(" WHERE DownloadID = ");
				this._sb.Append(p_DownloadID);
				this._sb.Append(";");

				// This method opens its own connection instead of using _cmd, so it does not
				// depend on the constructor's connection.
				c.Open();
				cmd.Connection = c;
				cmd.CommandType = CommandType.Text;

				cmd.Connection = c;
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();

				int i = 0;
				// The affected row count is not checked, so an unknown DownloadID is silently
				// ignored.
				i = cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				// Failures are logged and swallowed, and the caller gets no indication that the
				// status was not changed.
				EventLogging.Write("Error in DownloadDAM.UpdateStatus. Error Msg[" + ex.Message + "].", EventLoggingType.Critical);
			}
			finally
			{
				// Both cleanup blocks check the state before closing, so running Close on c twice
				// is avoided when cmd has already closed it.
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

				if (c != null)
				{
					if (c.State != ConnectionState.Closed)
					{
						c.Close();
					}

					c.Dispose();
					c = null;
				}
			}
		}
		#endregion

	}
}
