/*
 * Tests database reachability by opening a VistaDB connection with the master connection string
 * and reading the Message column of the Testing table. It returns true only when the row read
 * holds "Successful Read". Any exception yields false, and the finally block releases the reader,
 * command and connection on every path.
 */
using VistaDB.Provider;
using System.Configuration;
using System.Data;
using System;
using System.Web;
namespace JALMETO.TEAMLINK.DATA {
	public class Test
	{
		
		
		#region Define the Ping() function
		/// <summary>
		/// Performs a TEST read on the database.
		/// If successful, it will return true.
		/// </summary>
		/// <returns>Returns true if the read test was successful.</returns>
		public static bool Ping()
		{
			bool _blnReturnValue = false;
			VistaDBConnection oConnection = null;
			VistaDBCommand oCommand = null;
			VistaDBDataReader oDataReader = null;
			
			try
			{
				// Outside a web request, or with no vdbPath entry in application state, this
				// throws and the method returns false.
				string _vdbPath = HttpContext.Current.Application["vdbPath"].ToString();
				string _vdbMasterDb = System.Configuration.ConfigurationManager.AppSettings["vdbMasterDb"];
				 
					oConnection = new VistaDBConnection(DbConn.MasterDbConnectionString);
					oConnection.Open();
					
					oCommand = new VistaDBCommand();
					oCommand.Connection = oConnection;
					oCommand.CommandType = CommandType.Text;
					
					oCommand.CommandText = "SELECT Message FROM Testing";
					oCommand.Prepare();
					// SingleRow lets the loop check the first row only.
					oDataReader = oCommand.ExecuteReader(CommandBehavior.SingleRow);
					while (oDataReader.Read())
					{
						// The comparison is exact and case-sensitive.
						if (oDataReader["Message"].ToString() == "Successful Read")
						{
							_blnReturnValue = true;
						}
						
					}
					if (!oDataReader.IsClosed)
					{
						oDataReader.Close();
					}
					
					oConnection.Close();
				
				
			}
			
			catch (Exception eX)
			{
				_blnReturnValue = false;
				eX.Message.ToString();
			}
			
			finally
			{
				// Each object is null-checked because an exception can occur before it is created.
				if (!(oDataReader == null))
				{
					if (!oDataReader.IsClosed)
					{
						oDataReader.Close();
					}
					oDataReader.Dispose();
				}
				if (!(oCommand == null)) oCommand.Dispose();
				if (!(oConnection == null))
				{
					if (oConnection.State == ConnectionState.Open) oConnection.Close();
					oConnection.Dispose();
				}
			}
			
			return _blnReturnValue;
		}
		#endregion
		
	}
}
