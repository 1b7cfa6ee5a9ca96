/*
 * Reads a whole text file into a string without throwing. A missing file or a read error is
 * written to the event log as info, and the caller gets an empty string.
 */
namespace JALMETO.TEAMLINK.BUS 
{
	using System;
	using System.IO;
	using System.Text;
	using System.Web;

	public class FileUtilBus
	{
		#region Constructors, Destructors and Dispose
		private bool disposed;
				
		public FileUtilBus()
		{
			this.disposed = false;
		}

		~FileUtilBus()
		{
			Dispose (false);
		}
		
		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposed)
				{
					if (disposing)
					{
					}
				}
				this.disposed = true;		
			}
			finally
			{
			}
		}
		#endregion

		#region Class Member Functions

		/// <summary>
		/// An empty return can mean an empty file, a missing file or a failure; only the event log
		/// tells them apart.
		/// </summary>
		public static string GetFileContents(string p_FileNmWithPath)
		{
			StreamReader __streamReader = null;

			string __rtn = String.Empty;

			try
			{
				if (File.Exists(p_FileNmWithPath))
				{
					__streamReader = File.OpenText(p_FileNmWithPath);
					__rtn = __streamReader.ReadToEnd();
					__streamReader.Close();
				}
				else
				{
					StringBuilder __sb = new StringBuilder();

					__sb.Append("Attempted to read File but it does not exist. File Name with Path=[");
					__sb.Append(p_FileNmWithPath);
					__sb.Append("].");

					EventLogger __logInfo = new EventLogger();

					__logInfo.WriteInfo(__sb.ToString());

					if (__logInfo != null)
					{	
						__logInfo.Dispose();
						__logInfo = null;
					}
				}
			}
			catch (Exception exError)
			{
				StringBuilder __sb = new StringBuilder();

				__sb.Append("Attempted to read file but an error occurred. File Name with Path=[");
				__sb.Append(p_FileNmWithPath);
				__sb.Append("]. Error: [");
				__sb.Append(exError.Message);
				__sb.Append("]");

				EventLogger __logInfo = new EventLogger();

				__logInfo.WriteInfo(__sb.ToString());

				if (__logInfo != null)
				{	
					__logInfo.Dispose();
					__logInfo = null;
				}
			}

			// Closes the reader when an exception struck after OpenText, since the Close inside
			// the try was then skipped; on the success path it was already closed.
			if (__streamReader != null)
			{
				__streamReader.Close();
				__streamReader.Dispose();
				__streamReader = null;
			}

			return __rtn;

		}
		#endregion
	}
}
