/*
 * Probes whether the process can create and delete a test file in each of four configured folders,
 * and separately runs an AppCheckStateMachine and records when it reaches its end state. CheckPerm
 * reports its results through eight out flags, one write flag and one delete flag per folder. It
 * does not throw from the file work, because each folder's probe has its own catch.
 * CheckStateMachine attaches ReachedEndStateEvent before starting the machine, and only that
 * handler sets _StateMachineCheck, so the flag reads false until the end state has been raised.
 */
namespace JALMETO.TEAMLINK.BUS 
{
	using System;
	using System.IO;

	using Desaware.StateCoder;

	using JALMETO.TEAMLINK.COMMON;
	using JALMETO.TEAMLINK.DATA;

	public class AppCheckBus
	{
		#region Class Member Variables
		/// <summary>
		/// Done or not
		/// </summary>
		public bool _StateMachineCheck;
		#endregion
		
		#region Constructors, Destructors and Dispose

		/// <summary>
		/// Dispose(bool) sets this on every call, whether the call comes from the finalizer or from
		/// an explicit Dispose.
		/// </summary>
		private bool disposed;
				
		public AppCheckBus()
		{
			this.disposed = false;
			this._StateMachineCheck = false;
		}

		~AppCheckBus()
		{
			Dispose (false);
		}
		
		public void Dispose()
		{
			Dispose (true);
			// An explicit Dispose has already done the cleanup, so the finalizer is skipped.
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
		public void CheckPerm(out bool p_LibWrite, out bool p_LibDelete, 
							  out bool p_UnzipWrite, out bool p_UnzipDelete, 
							  out bool p_UploadWrite, out bool p_UploadDelete,
							  out bool p_MemberImagesWrite, out bool p_MemberImagesDelete)
		{

			// All returns are fals in order to prevent the
			// "Use of unassigned out parameter" error.
			p_LibWrite = false;
			p_LibDelete = false;
			p_UnzipWrite = false;
			p_UnzipDelete = false;
			p_UploadWrite = false;
			p_UploadDelete = false;
			p_MemberImagesWrite = false;
			p_MemberImagesDelete = false;

			// GetPath's result is joined to the file name with no separator added, so each
			// configured path needs a trailing separator for Test.txt to land inside that folder.
			string __libWritePathAndFileNm = ConvertPaths.GetPath("libraryPath") + "Test.txt";
			string __unzipWritePathAndFileNm = ConvertPaths.GetPath("unzippedPath") + "Test.txt";
			string __uploadWritePathAndFileNm = ConvertPaths.GetPath("uploadPath") + "Test.txt";
			string __memberImagesWritePathAndFileNm = ConvertPaths.GetPath("memberImagesPath") + "Test.txt";

			StreamWriter __streamWriter;

			// Check Library
			try
			{
				// A leftover Test.txt is removed first. If that removal succeeds, it already
				// counts as delete permission, even if the write below then fails.
				if (File.Exists(__libWritePathAndFileNm))
				{	// First, try to delete the file.
					File.Delete(__libWritePathAndFileNm);
					if (!File.Exists(__libWritePathAndFileNm))
					{
						p_LibDelete = true;
					}
				}

				// AppendText creates the file when it is absent. Disposing the writer closes the
				// handle, so the Delete that follows is not blocked by this process's own open
				// file.
				using (__streamWriter = File.AppendText(__libWritePathAndFileNm))
				{
					__streamWriter.WriteLine(String.Format("Testing done:{0}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff tt")));
					__streamWriter.Flush();
				}

				// Write permission is inferred from the file existing after the append. The delete
				// that follows sets the delete flag only if the file is then gone.
				if (File.Exists(__libWritePathAndFileNm))
				{
					p_LibWrite = true;

					File.Delete(__libWritePathAndFileNm);
					if (!File.Exists(__libWritePathAndFileNm))
					{
						p_LibDelete = true;
					}
				}

			}
			catch 
			{
			}

			// Check Unzip
			try
			{
				// This follows the same sequence as the library probe. An exception there ended
				// only that try block, so this probe still runs, and any library flags already set
				// keep their values.
				if (File.Exists(__unzipWritePathAndFileNm))
				{	// First, try to delete the file.
					File.Delete(__unzipWritePathAndFileNm);
					if (!File.Exists(__unzipWritePathAndFileNm))
					{
						p_UnzipDelete = true;
					}
				}

				using (__streamWriter = File.AppendText(__unzipWritePathAndFileNm))
				{
					__streamWriter.WriteLine(String.Format("Testing done:{0}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff tt")));
					__streamWriter.Flush();
				}

				if (File.Exists(__unzipWritePathAndFileNm))
				{
					p_UnzipWrite = true;

					File.Delete(__unzipWritePathAndFileNm);
					if (!File.Exists(__unzipWritePathAndFileNm))
					{
						p_UnzipDelete = true;
					}
				}
			}
			catch 
			{
			}

			// Check Upload
			try
			{
				// Any exception here skips the rest of this block only. Flags set before the
				// exception stay true, and the remaining flags stay false.
				if (File.Exists(__uploadWritePathAndFileNm))
				{	// First, try to delete the file.
					File.Delete(__uploadWritePathAndFileNm);
					if (!File.Exists(__uploadWritePathAndFileNm))
					{
						p_UploadDelete = true;
					}
				}
				
				using (__streamWriter = File.AppendText(__uploadWritePathAndFileNm))
				{
					__streamWriter.WriteLine(String.Format("Testing done:{0}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff tt")));
					__streamWriter.Flush();
				}

				if (File.Exists(__uploadWritePathAndFileNm))
				{
					p_UploadWrite = true;

					File.Delete(__uploadWritePathAndFileNm);
					if (!File.Exists(__uploadWritePathAndFileNm))
					{
						p_UploadDelete = true;
					}
				}
			}
			catch 
			{
			}

			// Check Member Images
			try
			{
				// Example: if the write works but deletion is denied, File.Delete throws. That
				// leaves p_MemberImagesWrite true and p_MemberImagesDelete false, unless a
				// leftover file was removed at the start.
				if (File.Exists(__memberImagesWritePathAndFileNm))
				{	// First, try to delete the file.
					File.Delete(__memberImagesWritePathAndFileNm);
					if (!File.Exists(__memberImagesWritePathAndFileNm))
					{
						p_MemberImagesDelete = true;
					}
				}
				
				using (__streamWriter = File.AppendText(__memberImagesWritePathAndFileNm))
				{
					__streamWriter.WriteLine(String.Format("Testing done:{0}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff tt")));
					__streamWriter.Flush();    
				}

				if (File.Exists(__memberImagesWritePathAndFileNm))
				{
					p_MemberImagesWrite = true;

					File.Delete(__memberImagesWritePathAndFileNm);
					if (!File.Exists(__memberImagesWritePathAndFileNm))
					{
						p_MemberImagesDelete = true;
					}
				}
			}
			catch 
			{
			}
		}
		
		public bool CheckStateMachine()
		{

			AppCheckStateMachine __appCheckStateMachine = new AppCheckStateMachine();

			// The handler is attached before Start, so an end state raised during Start is not
			// missed.
			__appCheckStateMachine.ReachedEndState  += new StateMachineBase.ReachedEndStateEventHandler(ReachedEndStateEvent);

			__appCheckStateMachine.Start();

			// Returns true whether or not the end state has been reached; callers read
			// _StateMachineCheck for the outcome.
			return true;
		}

		private void ReachedEndStateEvent(object sender)
		{
			AppCheckStateMachine __appCheckStateMachine = (AppCheckStateMachine)sender;

			// Removing a newly built delegate works because delegate equality compares target and
			// method, so this detaches the handler added in CheckStateMachine.
			__appCheckStateMachine.ReachedEndState  -= new StateMachineBase.ReachedEndStateEventHandler(ReachedEndStateEvent);

			this._StateMachineCheck = true;

			((StateMachineBase)__appCheckStateMachine).Dispose();
			__appCheckStateMachine = null;

			return;
		}

		#endregion
	}
}
