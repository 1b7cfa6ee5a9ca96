/*
 * Business logic for a team's file library. It records uploaded files and their versions, and
 * packs each upload into a password-protected zip in the library folder, which it unpacks to
 * memory on download. It builds the display tables for the file grids and manages the team's
 * folder tree, moving files, delete marks, recovery and permanent deletion. Each instance reads
 * the application state and the session's user state when built, and most methods scope their
 * queries by that state's TeamID and, for several, its FolderID, so FolderChanged changes what
 * later calls on the same instance see. Data access goes through three DAM objects that Dispose
 * releases, and failure paths usually build an ActionReturn with a message and return false, null
 * or an empty string.
 */
#region Using Directives
using System;
using System.Data;
using System.Text;
using System.Web;

using nsoftware.IPWorks;
using nsoftware.IPWorksZip;

using Desaware.StateCoder;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
#endregion

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// This class is used for common 
	/// business logic (acl)
	/// </summary>

	public class FilesBus : BaseStd
	{
		#region Private Members
		/// <summary>
		/// Application-wide settings read from Application["appState"]; only MaxFileSizeMemory is
		/// read here, to choose between the View.aspx and UnzipFile.aspx links.
		/// </summary>
		private AppStateDTO _appState;
		/// <summary>
		/// The signed-in user's state from Session["userState"]; it supplies TeamID, FolderID,
		/// UserGuid, UserID, time zone, quota and the permission flags, and FolderChanged writes
		/// its FolderID.
		/// </summary>
		private UserStateDTO _userState;
		/// <summary>
		/// File record access; every version of a file is a row tied to the others by
		/// MasterFileInfoID.
		/// </summary>
		private FileInfoDAM _fileInfo;
		/// <summary>
		/// Folder tree access; the root folder is the row whose ParentFolderID is 0.
		/// </summary>
		private FolderStructureDAM _damFolderStructure;
		/// <summary>
		/// Used here only to look up, by GUID, the user who marked a file for deletion.
		/// </summary>
		private UserDetailsDAM _damUserDetails;
		/// <summary>
		/// Set once Dispose has run, so a second call, or the finalizer after an explicit Dispose,
		/// releases nothing twice.
		/// </summary>
		private bool disposed;
		#endregion

		#region Public Methods
		/// <summary>
		/// Constructor
		/// </summary>
		public FilesBus()
		{
			disposed = false;

			// Requires a current HTTP context whose session holds "userState"; with no user state
			// the TeamID read below throws a NullReferenceException.
			_appState = (AppStateDTO)HttpContext.Current.Application["appState"];
			_userState = (UserStateDTO)HttpContext.Current.Session["userState"];

			// Each instance owns its own DAM objects, and Dispose(true) disposes them.
			_fileInfo = new FileInfoDAM();
			_damFolderStructure = new FolderStructureDAM();
			_damUserDetails = new UserDetailsDAM();

			// Team state is stored per team under "Team" plus the TeamID, e.g. TeamID 7 gives the
			// key "Team7"; FileToLibrary and GetFile read the same key to derive the archive
			// password.
			TeamStateDTO ts = (TeamStateDTO)HttpContext.Current.Application["Team" + _userState.TeamID];
			ActionReturn ret;
			// The ActionReturn below is built only when the team state exists and its
			// FunctionFiles is false; a missing team state skips the check entirely.
			if (ts != null && !ts.FunctionFiles)
			{
				if (ts != null) {ts = null;}
				ret = new ActionReturn(false,"User attempted to use the Files Functionality but this Teams Files are disabled. Possible QueryString Tampering. [FileBus]", true);
			}
			if (ts != null) {ts = null;}
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~FilesBus(){Dispose(false);}

		/// <summary>
		/// Runs the managed cleanup, then removes the object from the finalizer queue because the
		/// finalizer would have nothing left to do.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Overloaded Dispose
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				// The disposed flag makes repeated calls harmless: the DAM objects are released at
				// most once.
				if(!disposed) 
				{
					// The DAM objects are disposed only on the explicit Dispose path; from the
					// finalizer (disposing false) only the flag is set, because other managed
					// objects may already have been finalized.
					if(disposing) 
					{
						if(_appState != null) {_appState = null;}
						if(_userState != null) {_userState = null;}
						if(_fileInfo != null) {_fileInfo.Dispose(); _fileInfo = null;}
						if(_damFolderStructure != null) {_damFolderStructure.Dispose(); _damFolderStructure = null;}
						if(_damUserDetails != null) {_damUserDetails.Dispose(); _damUserDetails = null;}
					} 
				} 
				disposed = true;
			}
			finally {}
		}

		/// <summary>
		/// Create the File Info Entry
		/// </summary>
		/// <returns></returns>
		public string CreateFileEntry(int p_MasterFileInfoID, string p_FileName, long p_FileSize, string p_FileExt, string p_FileMimeType, string p_FileHash, string p_FileDesc)
		{
			ActionReturn ret;

			// Either upload permission is enough here, so a user allowed only to upload revisions
			// can still create a first version, and the other way round.
			if (!(this.VerifyFileUploadNewFilePermissions || this.VerifyFileUploadRevisedFilePermissions))
			{ret = new ActionReturn(false,"User attempted to Upload a File but doesn't have permissions. Possible QueryString Tampering. [FileBus.CreateFileEntry]", true); return string.Empty;}

			// Each field is checked against DataValidation.ValidationString() with its own numeric
			// bounds: description 0 and 2000, name 1 and 2000, extension 1 and 10, MIME type 1 and
			// 30, hash 1 and 50. The first failing field returns an empty string and nothing is
			// inserted.
			if (!DataValidation.Validate(p_FileDesc, DataValidation.ValidationString(), 0, 2000))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileDesc]."); return string.Empty;}
			if (!DataValidation.Validate(p_FileName, DataValidation.ValidationString(), 1, 2000))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileName]."); return string.Empty;}
			if (!DataValidation.Validate(p_FileExt, DataValidation.ValidationString(), 1, 10))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileExt]."); return string.Empty;}
			if (!DataValidation.Validate(p_FileMimeType, DataValidation.ValidationString(), 1, 30))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileMimeType]."); return string.Empty;}
			if (!DataValidation.Validate(p_FileHash, DataValidation.ValidationString(), 1, 50))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileHash]."); return string.Empty;}

			//if there's no MasterFileInfoID then it's the first version of a file
			if (p_MasterFileInfoID == 0) {return CreateFileEntry2(p_MasterFileInfoID, 1, true, p_FileName, p_FileSize, p_FileExt, p_FileMimeType, p_FileHash, p_FileDesc);}

			// For a revision, the row for p_MasterFileInfoID is read, and the new entry takes that
			// row's MasterFileInfoID and its VersionNum plus one, e.g. VersionNum 2 gives version
			// 3. A failed lookup or a missing row returns an empty string. A zero id instead
			// inserts version 1 with MasterFileInfoID 0.
			DataTable dt = new DataTable();
			ret = _fileInfo.GetByID(p_MasterFileInfoID, out dt);
			if (ret.Action)
			{
				if (dt.Rows.Count > 0)
				{
					return this.CreateFileEntry2(Db.getInt32(dt, 0, "MasterFileInfoID"), (Db.getInt32(dt, 0, "VersionNum")+1), true, p_FileName, p_FileSize, p_FileExt, p_FileMimeType, p_FileHash, p_FileDesc);
				}
			}
			return string.Empty;
		} //CreateFileEntry

		/// <summary>
		/// Create the File Info Entry
		/// </summary>
		/// <returns></returns>
		private string CreateFileEntry2(int p_MasterFileInfoID, int p_VersionNum, bool p_LatestVersion, string p_FileName, long p_FileSize, string p_FileExt, string p_FileMimeType, string p_FileHash, string p_FileDesc)
		{
			// A new GUID string for each entry; it is passed to InsertUpload and returned on
			// success, so an empty return always means no record was written.
			string g = Guid.NewGuid().ToString();
			// Team and folder come from the session's user state at the moment of insert, so the
			// record lands in the session's current FolderID.
			UserStateDTO us = (UserStateDTO)HttpContext.Current.Session["userState"];

			//Insert Data
			ActionReturn ret = this._fileInfo.InsertUpload(p_MasterFileInfoID, p_VersionNum, p_LatestVersion, us.TeamID, us.FolderID, p_FileName, (double)p_FileSize, p_FileExt, p_FileMimeType, p_FileHash, g, p_FileDesc);
			if (us != null) {us = null;}
			if (ret.Action) {return g;}
			return string.Empty;
		} //CreateFileEntry2

		/// <summary>
		/// Zip up the uploaded file and place it in the library folder
		/// </summary>
		/// <param name="p_FileName"></param>
		/// <param name="p_ZippedFileName"></param>
		/// <returns></returns>
		public bool FileToLibrary(string p_FileName, string p_ZippedFileName)
		{
			ActionReturn ret;

			// Same either-permission rule as CreateFileEntry.
			if (!(this.VerifyFileUploadNewFilePermissions || this.VerifyFileUploadRevisedFilePermissions))
			{ret = new ActionReturn(false,"User attempted to Upload a File but doesn't have permissions. Possible QueryString Tampering. [FileBus.FileToLibrary]", true); return false;}

			try
			{
				//Get the passwprd from the Team state object
				TeamStateDTO ts = null;
				// The archive password is derived from the team's GUID, so the team state must be
				// present in application state; without it no archive is written and false is
				// returned.
				if (this._userState != null)
				{
					if (HttpContext.Current.Application["Team"+this._userState.TeamID] != null)
					{
						ts = (TeamStateDTO)HttpContext.Current.Application["Team"+this._userState.TeamID];
					}
				}
				if (ts == null)
				{ret = new ActionReturn(false, "Error Zipping File:[" + p_FileName + "]. Error getting TeamStateDTO.");return false;}
				// Braces and hyphens are removed and the result is doubled, e.g. a team GUID
				// "{ab-cd}" becomes "abcd" and then "abcdabcd"; a standard 32-hex-digit GUID gives
				// a 64-character password. GetFile derives the password the same way, so both must
				// change together or existing archives can no longer be opened.
				string g = ts.TeamGuid;
				g = g.Replace("{", string.Empty);
				g = g.Replace("}", string.Empty);
				g = g.Replace("-", string.Empty);
				string TeamGuid = g + g;
				
				// The archive is written to libraryPath plus p_ZippedFileName plus ".zip" from the
				// source uploadPath plus p_FileName. GetFile and PermanentlyDeleteFile look for
				// libraryPath plus StoredFileNm plus ".zip", so p_ZippedFileName must equal the
				// stored name on the record. Any exception from Compress is caught below and
				// returns false.
				ZipIPWorks Packer = new ZipIPWorks();
				//create a stored Zip file - p_FileName is the UploadPath\\file
				Packer.Compress(ConvertPaths.GetPath("libraryPath") + p_ZippedFileName + ".zip", false, ConvertPaths.GetPath("uploadPath") + p_FileName, TeamGuid, (nsoftware.IPWorksZip.ZipEncryptionAlgorithms)3);
				Packer = null;
				ts = null;
			}
			catch (Exception ex)
			{ret = new ActionReturn(false, "Error Zipping File:[" + p_FileName + "].", ex); return false;}
			return true;
		} //FileToLibrary

		/// <summary>
		/// Creates the file info grid
		/// </summary>
		/// <returns></returns>
		public DataTable CreateGrid()
		{
			// Returns the raw rows for the user state's current TeamID and FolderID with no
			// reshaping, or null when the query fails.
			DataTable dt = new DataTable();
			ActionReturn ret = _fileInfo.GetByFolderID(this._userState.TeamID, this._userState.FolderID, out dt);
				
			if (ret.Action) {return dt;}
			return null;
		} //CreateGrid

		/// <summary>
		/// Creates the file info grid
		/// </summary>
		/// <param name="p_TimeZoneCode"></param>
		/// <returns></returns>
		public DataTable CreateGrid(int p_FolderID, int p_TimeZoneCode)
		{
			// Unlike the parameterless overload, this one takes the folder from the caller but
			// still scopes by the user state's TeamID, and it returns a display table instead of
			// the raw rows.
			DataTable dt = new DataTable();
			ActionReturn ret = _fileInfo.GetByFolderID(this._userState.TeamID, p_FolderID, out dt);

			if (ret.Action)
			{
				// The time zone converter is shared through Application["tzs"]; it is used only
				// inside the loop, so an empty result never touches it.
				TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];
				DataTable tbl = new DataTable();
				// The grid methods build mostly the same column set so grid markup can bind any of
				// them; this method leaves FileSaveLink, FileDescText, FileEditDescLink and
				// FileDeleteLink empty.
				tbl.Columns.Add("FileInfoID", typeof(int));
				tbl.Columns.Add("MasterFileInfoID", typeof(int));
				tbl.Columns.Add("FileName", typeof(string));
				tbl.Columns.Add("FileVersion", typeof(string));
				tbl.Columns.Add("FileSizeK", typeof(string));
				tbl.Columns.Add("FileMimeType", typeof(string));
				tbl.Columns.Add("FileViewURL", typeof(string));
				tbl.Columns.Add("FileViewText", typeof(string));
				tbl.Columns.Add("FileSaveLink", typeof(string));
				tbl.Columns.Add("FileDescLink", typeof(string));
				tbl.Columns.Add("FileDescText", typeof(string));
				tbl.Columns.Add("FileEditDescLink", typeof(string));
				tbl.Columns.Add("FileDeleteLink", typeof(string));
				tbl.Columns.Add("FileCreateWho", typeof(string));
				tbl.Columns.Add("FileCreateWhen", typeof(string));
				tbl.Columns.Add("FileCreateWhenLink", typeof(string));
				tbl.Columns.Add("FileUploadText", typeof(string));
				// When no exact match exists, DataTable looks up column names without regard to
				// case, so the later write to "FileUploadLink" lands in this "FileuploadLink"
				// column; adding a second column that differs only in case would break that
				// lookup.
				tbl.Columns.Add("FileuploadLink", typeof(string));
				// FileSet starts false on every row, and nothing in this class sets it to true.
				tbl.Columns.Add("FileSet", typeof(bool));

				// Base URL for the icon images embedded in the HTML fragments built below.
				string imageURL = ConvertPaths.GetFullURLPath("imagePath");
				
				for(int i = 0; i < dt.Rows.Count; i++)
				{
					DataRow dr = tbl.NewRow();
					dr["FileInfoID"] = Db.getInt32(dt, i, "FileInfoID");
					dr["MasterFileInfoID"] = Db.getInt32(dt, i, "MasterFileInfoID");
					dr["FileName"] = GridUtility.TrimLongText(Db.getString(dt, i, "FileName"), 17, 15, "FILE NAME", "You are viewing the file name.");
					// VersionNum 1, or anything lower, shows "Orig", and later versions count
					// revisions, e.g. VersionNum 3 shows "V.2".
					if (Db.getInt32(dt, i, "VersionNum") > 1) {dr["FileVersion"] = "V." + Convert.ToString((Db.getInt32(dt, i, "VersionNum") - 1));}
					else {dr["FileVersion"] = "Orig";}

					// FileSz is read as a double and formatted by FormatText.FileSizeMB; the same
					// raw value drives the link choice below.
					dr["FileSizeK"] = FormatText.FileSizeMB(Db.getDouble(dt, i, "FileSz"));
					dr["FileMimeType"] = Db.getString(dt, i, "FileMimeType");
					dr["FileViewText"] = GridUtility.CreateFileIcon(Db.getString(dt, i, "FileMimeType"));
					// The view link is built only for users with download permission; otherwise
					// FileViewURL stays null.
					if (this._userState.PermFileDownloadFile)
					{
						// Files larger than MaxFileSizeMemory link to UnzipFile.aspx and the rest
						// to View.aspx, so a size exactly equal to the limit still goes to
						// View.aspx. The query string is "fID=" plus the id, e.g. "fID=42", passed
						// through tamperProof.HashQueryString.
						if (Db.getDouble(dt, i, "FileSz") > this._appState.MaxFileSizeMemory) 
						{dr["FileViewURL"] = "UnzipFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
						else 
						{dr["FileViewURL"] = "View.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
					}
					// The description is HTML-encoded before it goes into the popup; an empty
					// description leaves FileDescLink null.
					if (Db.getString(dt, i, "FileDesc") != string.Empty)
					{
						dr["FileDescLink"] = GridUtility.CreateOverLib(HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc")), "FILE DESCRIPTION", "You are viewing the file description.", "<img id=\"FileDesc" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
					}
					// Revision upload controls appear only with PermFileUploadRevisedFile. Here
					// the link is a plain uploadFile.aspx URL, whereas CreateDetailsGrid puts the
					// URL in the image's onclick and sets the link to "#".
					if (this._userState.PermFileUploadRevisedFile)
					{
						dr["FileUploadText"] = "<img src=\"" + imageURL + "btnUpload.gif\" border=0 alt=\"Upload a new version of this file.\">";
						dr["FileUploadLink"] = "uploadFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt,i, "FileInfoID"));
					}
					dr["FileCreateWho"] = GridUtility.TrimLongText(Db.getString(dt, i, "CreateWho"), 12, 11, "ADDED BY", "You are viewing who added this file");
					// FileCreateWhen gets the stored CreateWhen value as read, while the popup
					// text and visible date use the value converted by ConvertUtcToLocal with
					// p_TimeZoneCode.
					DateTime dtUtc = Db.getDateTime(dt, i, "CreateWhen");
					DateTime dtLocal = tzs.ConvertUtcToLocal(p_TimeZoneCode, dtUtc);
					dr["FileCreateWhen"] = Db.getDateTime(dt, i, "CreateWhen");
					// The popup body shows the full local date and time; the visible text shows
					// only month, day and four-digit year separated by slashes.
					dr["FileCreateWhenLink"] = GridUtility.CreateOverLib(dtLocal.ToString(), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", dtLocal.ToString("MM/dd/yyyy"));

					dr["FileSet"] = false;

					tbl.Rows.Add(dr);
				}
				if (tzs != null) {tzs = null;}
				return tbl;
			}
			// A failed folder query returns null rather than an empty table, so callers must check
			// for null.
			return null;
		} //CreateGrid

		/// <summary>
		/// Creates the file info grid
		/// </summary>
		/// <param name="p_TimeZoneCode"></param>
		/// <returns></returns>
		public DataTable CreateDetailsGrid(int p_MasterFileInfoID, int p_FolderID, int p_TimeZoneCode)
		{
			DataTable dt = new DataTable();
			// Reads the rows for one master file within the given folder and the user's team; the
			// rest follows the two-argument CreateGrid except for the upload control and the
			// creation time.
			ActionReturn ret = _fileInfo.GetDetailsByFolderID(p_MasterFileInfoID, this._userState.TeamID, p_FolderID, out dt);

			if (ret.Action)
			{
				TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];
				DataTable tbl = new DataTable();
				tbl.Columns.Add("FileInfoID", typeof(int));
				tbl.Columns.Add("MasterFileInfoID", typeof(int));
				tbl.Columns.Add("FileName", typeof(string));
				tbl.Columns.Add("FileVersion", typeof(string));
				tbl.Columns.Add("FileSizeK", typeof(string));
				tbl.Columns.Add("FileMimeType", typeof(string));
				tbl.Columns.Add("FileViewURL", typeof(string));
				tbl.Columns.Add("FileViewText", typeof(string));
				tbl.Columns.Add("FileSaveLink", typeof(string));
				tbl.Columns.Add("FileDescLink", typeof(string));
				tbl.Columns.Add("FileDescText", typeof(string));
				tbl.Columns.Add("FileEditDescLink", typeof(string));
				tbl.Columns.Add("FileDeleteLink", typeof(string));
				tbl.Columns.Add("FileCreateWho", typeof(string));
				tbl.Columns.Add("FileCreateWhen", typeof(string));
				tbl.Columns.Add("FileCreateWhenLink", typeof(string));
				tbl.Columns.Add("FileUploadText", typeof(string));
				tbl.Columns.Add("FileuploadLink", typeof(string));
				tbl.Columns.Add("FileSet", typeof(bool));

				string imageURL = ConvertPaths.GetFullURLPath("imagePath");
				
				for(int i = 0; i < dt.Rows.Count; i++)
				{
					DataRow dr = tbl.NewRow();
					dr["FileInfoID"] = Db.getInt32(dt, i, "FileInfoID");
					dr["MasterFileInfoID"] = Db.getInt32(dt, i, "MasterFileInfoID");
					dr["FileName"] = GridUtility.TrimLongText(Db.getString(dt, i, "FileName"), 17, 15, "FILE NAME", "You are viewing the file name.");
					if (Db.getInt32(dt, i, "VersionNum") > 1) {dr["FileVersion"] = "V." + Convert.ToString((Db.getInt32(dt, i, "VersionNum") - 1));}
					else {dr["FileVersion"] = "Orig";}

					dr["FileSizeK"] = FormatText.FileSizeMB(Db.getDouble(dt, i, "FileSz"));
					dr["FileMimeType"] = Db.getString(dt, i, "FileMimeType");
					dr["FileViewText"] = GridUtility.CreateFileIcon(Db.getString(dt, i, "FileMimeType"));
					if (this._userState.PermFileDownloadFile)
					{
						if (Db.getDouble(dt, i, "FileSz") > this._appState.MaxFileSizeMemory) 
						{dr["FileViewURL"] = "UnzipFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
						else 
						{dr["FileViewURL"] = "View.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
					}
					if (Db.getString(dt, i, "FileDesc") != string.Empty)
					{
						dr["FileDescLink"] = GridUtility.CreateOverLib(HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc")), "FILE DESCRIPTION", "You are viewing the file description.", "<img id=\"FileDesc" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
					}
					if (this._userState.PermFileUploadRevisedFile)
					{
						// The upload control is an image whose onclick opens uploadFile.aspx
						// through popupWinnomenu in a window named fldWin at 450 by 350, so the
						// link column only holds "#".
						dr["FileUploadText"] = "<img src=\"" + imageURL + "btnUpload.gif\" border=0 alt=\"Upload a new version of this file.\" onclick=\"popupWinnomenu('uploadFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt,i, "FileInfoID")) + "','fldWin',450,350);\">";
						dr["FileUploadLink"] = "#";
					}
					dr["FileCreateWho"] = GridUtility.TrimLongText(Db.getString(dt, i, "CreateWho"), 12, 11, "ADDED BY", "You are viewing who added this file");
					
					DateTime dtUtc = Db.getDateTime(dt, i, "CreateWhen");
					DateTime dtLocal = tzs.ConvertUtcToLocal(p_TimeZoneCode, dtUtc);
					// Here FileCreateWhen holds the local time from ConvertUtcToLocal, not the
					// stored value.
					dr["FileCreateWhen"] = dtLocal;
					dr["FileCreateWhenLink"] = GridUtility.CreateOverLib(dtLocal.ToString(), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", dtLocal.ToString("MM/dd/yyyy"));

					dr["FileSet"] = false;

					tbl.Rows.Add(dr);
				}
				if (tzs != null) {tzs = null;}
				return tbl;
			}
			return null;
		} //CreateDetailsGrid


		/// <summary>
		/// This will create a grid of a file to upload a revision
		/// </summary>
		/// <param name="p_FileInfoID"></param>
		/// <returns></returns>
		public DataTable CreateUploadRevisedFileGrid(int p_FileInfoID)
		{
			ActionReturn ret;

			//get the Master File Info ID
			DataTable dtLatestFileInfo = new DataTable();
			// Stays 0 when the lookup fails or finds no row, and a 0 makes the method return null.
			int MasterFileInfoID = 0;
			//get the most up to date File
			ret = _fileInfo.GetByID(p_FileInfoID, out dtLatestFileInfo);
			// p_FileInfoID may name any version; only its MasterFileInfoID is taken, so every
			// version of that file is listed.
			if (ret.Action) 
			{
				if (dtLatestFileInfo.Rows.Count > 0) 
				{MasterFileInfoID = Db.getInt32(dtLatestFileInfo, 0, "MasterFileInfoID");}
			}

			DataTable dt = new DataTable();
			if (MasterFileInfoID > 0)
			{
				//retrieve the files
				ret = _fileInfo.GetByMasterFileInfoID(MasterFileInfoID, this._userState.TeamID, this._userState.FolderID, out dt);
				// Versions are limited to the user state's current TeamID and FolderID; a file
				// outside that folder gives an empty table, while a failed query gives null.
				if (ret.Action) 
				{
					DataTable tbl = new DataTable();
					tbl.Columns.Add("FileInfoID", typeof(int));
					tbl.Columns.Add("MasterFileInfoID", typeof(int));
					tbl.Columns.Add("FileName", typeof(string));
					tbl.Columns.Add("FileVersion", typeof(string));
					tbl.Columns.Add("FileSizeK", typeof(string));
					tbl.Columns.Add("FileMimeType", typeof(string));
					tbl.Columns.Add("FileViewURL", typeof(string));
					tbl.Columns.Add("FileViewText", typeof(string));
					tbl.Columns.Add("FileSaveLink", typeof(string));
					tbl.Columns.Add("FileDescLink", typeof(string));
					tbl.Columns.Add("FileDescText", typeof(string));
					tbl.Columns.Add("FileEditDescLink", typeof(string));
					tbl.Columns.Add("FileDeleteLink", typeof(string));
					tbl.Columns.Add("FileCreateWho", typeof(string));
					tbl.Columns.Add("FileCreateWhen", typeof(string));
					tbl.Columns.Add("FileCreateWhenLink", typeof(string));
					tbl.Columns.Add("FileUploadText", typeof(string));
					tbl.Columns.Add("FileuploadLink", typeof(string));
					tbl.Columns.Add("FileSet", typeof(bool));
				
					string imageURL = ConvertPaths.GetFullURLPath("imagePath");
				
					for(int i = 0; i < dt.Rows.Count; i++)
					{
						DataRow dr = tbl.NewRow();
						dr["FileInfoID"] = Db.getInt32(dt, i, "FileInfoID");
						dr["MasterFileInfoID"] = Db.getInt32(dt, i, "MasterFileInfoID");
						dr["FileName"] = GridUtility.TrimLongText(Db.getString(dt, i, "FileName"), 17, 15, "FILE NAME", "You are viewing the file name.");
						if (Db.getInt32(dt, i, "VersionNum") > 1) {dr["FileVersion"] = "V." + Convert.ToString((Db.getInt32(dt, i, "VersionNum") - 1));}
						else {dr["FileVersion"] = "Orig";}

						dr["FileSizeK"] = FormatText.FileSizeMB(Db.getDouble(dt, i, "FileSz"));
						dr["FileMimeType"] = Db.getString(dt, i, "FileMimeType");
						dr["FileViewText"] = GridUtility.CreateFileIcon(Db.getString(dt, i, "FileMimeType"));
						// This grid has no view link and no permission-based controls: FileViewURL
						// is "#" and FileUploadText and FileUploadLink stay null.
						dr["FileViewURL"] = "#";

						if (Db.getString(dt, i, "FileDesc") != string.Empty)
						{
							dr["FileDescLink"] = GridUtility.CreateOverLib(HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc")), "FILE DESCRIPTION", "You are viewing the file description.", "<img id=\"FileDesc" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
						}
						dr["FileCreateWho"] = GridUtility.TrimLongText(Db.getString(dt, i, "CreateWho"), 12, 11, "ADDED BY", "You are viewing who added this file");
						// The creation time is not converted to a time zone here: FileCreateWhen
						// gets the stored value, and the popup shows CreateWhen read as a string.
						dr["FileCreateWhen"] = Db.getDateTime(dt, i, "CreateWhen");
						dr["FileCreateWhenLink"] = GridUtility.CreateOverLib(Db.getString(dt, i, "CreateWhen"), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", Db.getDateTime(dt, i, "CreateWhen").ToString("MM/dd/yyyy"));

						dr["FileSet"] = false;

						tbl.Rows.Add(dr);
					}
					return tbl;
				}
				return null;
			}
			return null;
		} //CreateUploadRevisedFileGrid

		/// <summary>
		/// This will create a single file datatable for a grid
		/// </summary>
		/// <param name="p_FileInfoID"></param>
		/// <returns></returns>
		public DataTable CreateSingleFileGrid(int p_FileInfoID)
		{
			ActionReturn ret;

			//retrieve the files
			DataTable dt = new DataTable();
			// Passes the user's TeamID with the id; a query that succeeds with no rows returns
			// null, unlike the folder grids, which return an empty table.
			ret = _fileInfo.GetGridByFileInfoID(this._userState.TeamID, p_FileInfoID, out dt);
			if (ret.Action) 
			{
				if (dt.Rows.Count > 0)
				{
					DataTable tbl = new DataTable();
					tbl.Columns.Add("FileInfoID", typeof(int));
					tbl.Columns.Add("MasterFileInfoID", typeof(int));
					tbl.Columns.Add("FileName", typeof(string));
					tbl.Columns.Add("FileVersion", typeof(string));
					tbl.Columns.Add("FileSizeK", typeof(string));
					tbl.Columns.Add("FileMimeType", typeof(string));
					tbl.Columns.Add("FileViewURL", typeof(string));
					tbl.Columns.Add("FileViewText", typeof(string));
					tbl.Columns.Add("FileSaveLink", typeof(string));
					tbl.Columns.Add("FileDescLink", typeof(string));
					tbl.Columns.Add("FileDescText", typeof(string));
					tbl.Columns.Add("FileEditDescLink", typeof(string));
					tbl.Columns.Add("FileDeleteLink", typeof(string));
					tbl.Columns.Add("FileCreateWho", typeof(string));
					tbl.Columns.Add("FileCreateWhen", typeof(string));
					tbl.Columns.Add("FileCreateWhenLink", typeof(string));
					tbl.Columns.Add("FileUploadText", typeof(string));
					tbl.Columns.Add("FileuploadLink", typeof(string));
					// ConcurrencyID replaces FileSet in this table and carries the row's current
					// value from the database, the same kind of value UpdateFileDesc takes.
					tbl.Columns.Add("ConcurrencyID", typeof(int));
				
					string imageURL = ConvertPaths.GetFullURLPath("imagePath");
				
					for(int i = 0; i < dt.Rows.Count; i++)
					{
						DataRow dr = tbl.NewRow();
						dr["FileInfoID"] = Db.getInt32(dt, i, "FileInfoID");
						dr["MasterFileInfoID"] = Db.getInt32(dt, i, "MasterFileInfoID");
						dr["FileName"] = GridUtility.TrimLongText(Db.getString(dt, i, "FileName"), 17, 15, "FILE NAME", "You are viewing the file name.");
						if (Db.getInt32(dt, i, "VersionNum") > 1) {dr["FileVersion"] = "V." + Convert.ToString((Db.getInt32(dt, i, "VersionNum") - 1));}
						else {dr["FileVersion"] = "Orig";}

						dr["FileSizeK"] = FormatText.FileSizeMB(Db.getDouble(dt, i, "FileSz"));
						dr["FileMimeType"] = Db.getString(dt, i, "FileMimeType");
						dr["FileViewText"] = GridUtility.CreateFileIcon(Db.getString(dt, i, "FileMimeType"));
						dr["FileViewURL"] = "#";

						if (Db.getString(dt, i, "FileDesc") != string.Empty)
						{
							dr["FileDescLink"] = GridUtility.CreateOverLib(HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc")), "FILE DESCRIPTION", "You are viewing the file description.", "<img id=\"FileDesc" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
							// FileDescText carries the encoded description on its own, apart from
							// the popup markup in FileDescLink.
							dr["FileDescText"] = HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc"));
						}
						dr["FileCreateWho"] = GridUtility.TrimLongText(Db.getString(dt, i, "CreateWho"), 12, 11, "ADDED BY", "You are viewing who added this file");
						dr["FileCreateWhen"] = Db.getDateTime(dt, i, "CreateWhen");
						dr["FileCreateWhenLink"] = GridUtility.CreateOverLib(Db.getString(dt, i, "CreateWhen"), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", Db.getDateTime(dt, i, "CreateWhen").ToString("MM/dd/yyyy"));
						dr["ConcurrencyID"] = Db.getInt32(dt, i, "ConcurrencyID");

						tbl.Rows.Add(dr);
					}
					return tbl;
				}
				return null;
			}
			return null;
		} //CreateSingleFileGrid

		/// <summary>
		/// Creates the file info grid
		/// </summary>
		/// <param name="p_TimeZoneCode"></param>
		/// <returns></returns>
		public DataTable CreateGridWithDeleteFlag(int p_TimeZoneCode)
		{
			// The converter is read before the query here, unlike the other grids, but it is used
			// only inside the loop.
			TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];
			DataTable dt = new DataTable();
			// Reads the whole team's files that carry the delete flag, regardless of folder.
			ActionReturn ret = _fileInfo.GetWithDeleteFlag(this._userState.TeamID, out dt);
				
			if (ret.Action) 
			{
				DataTable tbl = new DataTable();
				
				tbl.Columns.Add("FileInfoID", typeof(int));
				tbl.Columns.Add("MasterFileInfoID", typeof(int));
				tbl.Columns.Add("FileName", typeof(string));
				tbl.Columns.Add("FileVersion", typeof(string));
				tbl.Columns.Add("FileSizeK", typeof(string));
				tbl.Columns.Add("FileMimeType", typeof(string));
				tbl.Columns.Add("FileViewURL", typeof(string));
				tbl.Columns.Add("FileViewText", typeof(string));
				tbl.Columns.Add("FileSaveLink", typeof(string));
				tbl.Columns.Add("FileDescLink", typeof(string));
				tbl.Columns.Add("FileDescText", typeof(string));
				tbl.Columns.Add("FileEditDescLink", typeof(string));
				tbl.Columns.Add("FileDeleteLink", typeof(string));
				tbl.Columns.Add("FileCreateWho", typeof(string));
				tbl.Columns.Add("FileCreateWhen", typeof(string));
				tbl.Columns.Add("FileCreateWhenLink", typeof(string));
				// This column is named "FiledeleteWhoLink" but is written below as
				// "FileDeleteWhoLink"; the case-insensitive column lookup resolves that write to
				// this column.
				tbl.Columns.Add("FiledeleteWhoLink", typeof(string));
				tbl.Columns.Add("FileDeleteWhenLink", typeof(string));
				tbl.Columns.Add("FileSet", typeof(bool));
				
				string imageURL = ConvertPaths.GetFullURLPath("imagePath");

				for(int i = 0; i < dt.Rows.Count; i++)
				{
					// One user lookup is made for each row, by the MarkedForDeleteWho GUID after
					// ConvertNull.ToGuidString. A failed lookup leaves the whole row out of the
					// table, while a lookup that succeeds with no user still adds the row without
					// the who-link.
					DataTable dtMarked = new DataTable();
					ret = _damUserDetails.GetByGuid(ConvertNull.ToGuidString(Db.getString(dt, i, "MarkedForDeleteWho")), out dtMarked);
					if (ret.Action)
					{
						DataRow dr = tbl.NewRow();
						dr["FileInfoID"] = Db.getInt32(dt, i, "FileInfoID");
						dr["MasterFileInfoID"] = Db.getInt32(dt, i, "MasterFileInfoID");
						dr["FileName"] = GridUtility.TrimLongText(Db.getString(dt, i, "FileName"), 17, 15, "FILE NAME", "You are viewing the file name.");
						if (Db.getInt32(dt, i, "VersionNum") > 1) {dr["FileVersion"] = "V." + Convert.ToString((Db.getInt32(dt, i, "VersionNum") - 1));}
						else {dr["FileVersion"] = "Orig";}
						dr["FileSizeK"] = FormatText.FileSizeMB(Db.getDouble(dt, i, "FileSz"));
						dr["FileMimeType"] = Db.getString(dt, i, "FileMimeType");
						dr["FileViewText"] = GridUtility.CreateFileIcon(Db.getString(dt, i, "FileMimeType"));
						// View links are built for each row here without reading
						// PermFileDownloadFile; the size rule is the same as in CreateGrid.
						if (Db.getDouble(dt, i, "FileSz") > this._appState.MaxFileSizeMemory) 
						{dr["FileViewURL"] = "UnzipFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
						else 
						{dr["FileViewURL"] = "View.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
						if (Db.getString(dt, i, "FileDesc") != string.Empty)
						{
							dr["FileDescLink"] = GridUtility.CreateOverLib(HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc")), "FILE DESCRIPTION", "You are viewing the file description.", "<img id=\"FileDesc" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
						}
						if (dtMarked.Rows.Count > 0) 
						{dr["FileDeleteWhoLink"] = GridUtility.CreateOverLib(Db.getString(dtMarked, 0, "FirstNm") + " " + Db.getString(dtMarked, 0, "LastNm"), "WHO MARKED FILE FOR DELETE", "You are viewing who marked file for delete.", "<img id=\"FileDeleteWho" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_d.gif\" alt=\"\" style=\"border-width:0px;\" />");}
						// Both the mark-for-delete time and the creation time are converted with
						// p_TimeZoneCode.
						DateTime dtDel = tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "MarkedForDeleteWhen"));
						dr["FileDeleteWhenLink"] = GridUtility.CreateOverLib(dtDel.ToString(), "WHEN FILE MARKED FOR DELETE", "You are viewing when file was marked for delete.", "<img id=\"FileDeleteWhen" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_w.gif\" alt=\"\" style=\"border-width:0px;\" />");
						dr["FileCreateWho"] = GridUtility.TrimLongText(Db.getString(dt, i, "CreateWho"), 12, 11, "ADDED BY", "You are viewing who added this file");
						DateTime dtDtm = tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "CreateWhen"));
						dr["FileCreateWhen"] = dtDtm;
						dr["FileCreateWhenLink"] = GridUtility.CreateOverLib(dtDtm.ToString(), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", dtDtm.ToString("MM/dd/yyyy"));

						dr["FileSet"] = false;

						tbl.Rows.Add(dr);
					}
				}
				// Returns the table even if every row was skipped; null comes back only when the
				// first query fails.
				return tbl;
			}
			return null;
		} //CreateGridWithDeleteFlag

		/// <summary>
		/// Creates the file info details grid
		/// </summary>
		/// <param name="p_TimeZoneCode"></param>
		/// <returns></returns>
		public DataTable CreateDetailsGridWithDeleteFlag(int p_MasterFileInfoID, int p_TimeZoneCode)
		{
			TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];
			DataTable dt = new DataTable();
			// Reads the versions of one master file that carry the delete flag within the team,
			// with no folder filter.
			ActionReturn ret = _fileInfo.GetDetailsWithDeleteFlag(p_MasterFileInfoID, this._userState.TeamID, out dt);
				
			if (ret.Action) 
			{
				DataTable tbl = new DataTable();
				
				tbl.Columns.Add("FileInfoID", typeof(int));
				tbl.Columns.Add("MasterFileInfoID", typeof(int));
				tbl.Columns.Add("FileName", typeof(string));
				tbl.Columns.Add("FileVersion", typeof(string));
				tbl.Columns.Add("FileSizeK", typeof(string));
				tbl.Columns.Add("FileMimeType", typeof(string));
				tbl.Columns.Add("FileViewURL", typeof(string));
				tbl.Columns.Add("FileViewText", typeof(string));
				tbl.Columns.Add("FileSaveLink", typeof(string));
				tbl.Columns.Add("FileDescLink", typeof(string));
				tbl.Columns.Add("FileDescText", typeof(string));
				tbl.Columns.Add("FileEditDescLink", typeof(string));
				tbl.Columns.Add("FileDeleteLink", typeof(string));
				tbl.Columns.Add("FileCreateWho", typeof(string));
				tbl.Columns.Add("FileCreateWhen", typeof(string));
				tbl.Columns.Add("FileCreateWhenLink", typeof(string));
				tbl.Columns.Add("FileUploadText", typeof(string));
				tbl.Columns.Add("FileuploadLink", typeof(string));
				tbl.Columns.Add("FileSet", typeof(bool));
				
				string imageURL = ConvertPaths.GetFullURLPath("imagePath");
				
				for(int i = 0; i < dt.Rows.Count; i++)
				{
					DataRow dr = tbl.NewRow();
					dr["FileInfoID"] = Db.getInt32(dt, i, "FileInfoID");
					dr["MasterFileInfoID"] = Db.getInt32(dt, i, "MasterFileInfoID");
					dr["FileName"] = GridUtility.TrimLongText(Db.getString(dt, i, "FileName"), 17, 15, "FILE NAME", "You are viewing the file name.");
					if (Db.getInt32(dt, i, "VersionNum") > 1) {dr["FileVersion"] = "V." + Convert.ToString((Db.getInt32(dt, i, "VersionNum") - 1));}
					else {dr["FileVersion"] = "Orig";}
					dr["FileSizeK"] = FormatText.FileSizeMB(Db.getDouble(dt, i, "FileSz"));
					dr["FileMimeType"] = Db.getString(dt, i, "FileMimeType");
					dr["FileViewText"] = GridUtility.CreateFileIcon(Db.getString(dt, i, "FileMimeType"));
					if (Db.getDouble(dt, i, "FileSz") > this._appState.MaxFileSizeMemory) 
					{dr["FileViewURL"] = "UnzipFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
					else 
					{dr["FileViewURL"] = "View.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt, i, "FileInfoID"));}
					if (Db.getString(dt, i, "FileDesc") != string.Empty)
					{
						dr["FileDescLink"] = GridUtility.CreateOverLib(HttpUtility.HtmlEncode(Db.getString(dt, i, "FileDesc")), "FILE DESCRIPTION", "You are viewing the file description.", "<img id=\"FileDesc" + Db.getInt32(dt, i, "FileInfoID") + "\" src=\"" + imageURL + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
					}
					// The upload control is built for each row here regardless of
					// PermFileUploadRevisedFile, in the same popup form as CreateDetailsGrid.
					dr["FileUploadText"] = "<img src=\"" + imageURL + "btnUpload.gif\" border=0 alt=\"Upload a new version of this file.\" onclick=\"popupWinnomenu('uploadFile.aspx?" + tamperProof.HashQueryString("fID=" + Db.getInt32(dt,i, "FileInfoID")) + "','fldWin',450,350);\">";
					dr["FileUploadLink"] = "#";
					dr["FileCreateWho"] = GridUtility.TrimLongText(Db.getString(dt, i, "CreateWho"), 12, 11, "ADDED BY", "You are viewing who added this file");
					DateTime dtDtm = tzs.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dt, i, "CreateWhen"));
					dr["FileCreateWhen"] = dtDtm;
					dr["FileCreateWhenLink"] = GridUtility.CreateOverLib(dtDtm.ToString(), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", dtDtm.ToString("MM/dd/yyyy"));

					dr["FileSet"] = false;

					tbl.Rows.Add(dr);
				}
				return tbl;
			}
			return null;
		} //CreateDetailsGridWithDeleteFlag
		
		/// <summary>
		/// This will retrieve the file from the server
		/// without informing the user 
		/// </summary>
		/// <param name="p_FileInfoID"></param>
		/// <param name="p_FileData"></param>
		/// <param name="p_FileNm"></param>
		/// <param name="p_FileExt"></param>
		/// <param name="p_FileMimeType"></param>
		/// <returns></returns>
		public bool GetFile(int p_FileInfoID, out byte[] p_FileData, out string p_FileNm, out string p_FileExt, out string p_FileMimeType)
		{
			// Outputs are reset first, so a false return leaves null data and empty strings,
			// except that name, extension and MIME type stay filled when the record is found but
			// the archive is missing or yields no bytes.
			p_FileData = null;
			p_FileNm = string.Empty;
			p_FileExt = string.Empty;
			p_FileMimeType = string.Empty;

			ActionReturn ret;
			try
			{
				//Cleanup Files in Preview and upload folders
				MaintenanceBus mbus = new MaintenanceBus();
				// This runs on each call before the lookup; an exception from it is caught below
				// and the method returns false.
				mbus.Perform();
				mbus = null;

				//Get the passwprd from the Team state object
				TeamStateDTO ts = null;
				if (this._userState != null)
				{
					if (HttpContext.Current.Application["Team"+this._userState.TeamID] != null)
					{
						ts = (TeamStateDTO)HttpContext.Current.Application["Team"+this._userState.TeamID];
					}
				}
				if (ts == null)
				{ret = new ActionReturn(false, "Error UnZipping FileID:[" + p_FileInfoID + "]. Error getting TeamStateDTO.");return false;}
				// Same password derivation as FileToLibrary: strip the braces and hyphens, then
				// double the string.
				string g = ts.TeamGuid;
				ts = null;
				g = g.Replace("{", string.Empty);
				g = g.Replace("}", string.Empty);
				g = g.Replace("-", string.Empty);
				string TeamGuid = g + g;

				//get the file info
				DataTable dt = new DataTable();
				// The record supplies the user-facing name parts and StoredFileNm, which names the
				// archive in libraryPath.
				ret = _fileInfo.GetByID(p_FileInfoID, out dt);
				if (ret.Action) 
				{
					if (dt.Rows.Count > 0)
					{
						p_FileNm = Db.getString(dt, 0, "FileNm");
						p_FileExt = Db.getString(dt, 0, "FileExt");
						p_FileMimeType = Db.getString(dt, 0, "FileMimeType");
						string StoredFileNm = Db.getString(dt, 0, "StoredFileNm");

						//Get the Zip File and UnZip it to memory
						if (System.IO.File.Exists(ConvertPaths.GetPath("libraryPath") + StoredFileNm + ".zip"))
						{
							// A missing archive falls through to return false without building an
							// ActionReturn.
							ZipIPWorks UnPacker = new ZipIPWorks();
							// The entry requested inside the archive is FileNm and FileExt joined
							// with no separator, so that name must match the entry name written
							// when the archive was created.
							p_FileData = UnPacker.DecompressToMemory(ConvertPaths.GetPath("libraryPath") + StoredFileNm + ".zip", TeamGuid, p_FileNm + p_FileExt);
							// A null or zero-length result counts as failure, so an empty file is
							// never returned as a success.
							if (p_FileData != null)
							{
								if (p_FileData.Length > 0) 
								{return true;}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{ret = new ActionReturn(false, "Error UnZipping File:[" + p_FileNm + "].", ex); return false;}
			return false;
		} //GetFile

		
		/// <summary>
		/// This will return a collection of folders for the team
		/// </summary>
		/// <returns></returns>
		public DataTable GetRoot()
		{
			DataTable dt = new DataTable();
			// A team with no root folder gets one on first read: Insert with parent 0 and the name
			// "Root Folder", then a second read; any failed step returns null.
			ActionReturn ret = _damFolderStructure.GetFolderRoot(this._userState.TeamID, out dt);
			if (!ret.Action) {return null;}
			if (dt.Rows.Count == 0) //create the root
			{
				ret = _damFolderStructure.Insert(0, this._userState.TeamID, "Root Folder");
				if (!ret.Action) {return null;}
				ret = _damFolderStructure.GetFolderRoot(this._userState.TeamID, out dt);
				if (!ret.Action) {return null;}
			}
			return dt;
		}
		
		/// <summary>
		/// Returns the direct children of p_ParentID within the user's team, or null when the query
		/// fails.
		/// </summary>
		public DataTable GetChildren(int p_ParentID)
		{
			DataTable dt = new DataTable();
			ActionReturn ret = _damFolderStructure.GetFolderChildren(this._userState.TeamID, p_ParentID, out dt);
			if (!ret.Action) {return null;}
			return dt;
		}

		/// <summary>
		/// This will return true if the Folder has any files
		/// </summary>
		/// <param name="p_FolderID"></param>
		/// <returns></returns>
		public bool FolderHasFiles(int p_FolderID)
		{
			int count = 0;
			// Counts the files in one folder of the user's team; a failed count is reported as no
			// files.
			ActionReturn ret = this._fileInfo.GetFileCount(this._userState.TeamID, p_FolderID, out count);
			if (ret.Action) {if (count > 0) {return true;}}
			return false;
		}

		/// <summary>
		/// Changes FolderID on the user state this instance holds. Later calls that scope by it
		/// then use the new folder: the parameterless CreateGrid, CreateUploadRevisedFileGrid,
		/// MoveFilesToFolder, MarkFilesForDelete and FileUploadStateMachine.
		/// </summary>
		public void FolderChanged(int p_FolderID)
		{
			_userState.FolderID = p_FolderID;
		}
		
		public bool FolderAdd(string p_FolderNm, int p_ParentFolderID, out string p_Msg)
		{
			// The name is checked with the bounds -1 and 20, then checked for duplicates across
			// the whole team rather than only among the children of p_ParentFolderID; every false
			// return sets p_Msg.
			p_Msg = string.Empty;
			//validate the data
			if (!DataValidation.Validate(p_FolderNm, DataValidation.ValidationString(), -1, 20)) 
			{p_Msg = "Folder Name contains invalid data"; return false;}

			//check for similar names
			DataTable dt = new DataTable();
			ActionReturn ret = _damFolderStructure.GetByFolderNm(this._userState.TeamID, p_FolderNm, out dt);
			if (!ret.Action) {p_Msg = "Error validating folder name"; return false;}
			if (dt != null)
			{
				if (dt.Rows.Count > 0)
				{p_Msg = "Folder name already exists. Please choose a different name."; return false;}
			}

			//add the folder
			ret = _damFolderStructure.Insert(p_ParentFolderID, this._userState.TeamID, p_FolderNm);
			if (ret.Action) {return true;}
			p_Msg = "Error adding Folder.";
			return false;
		}

		/// <summary>
		/// This will verify the folder id
		/// </summary>
		/// <param name="p_FolderID"></param>
		public bool VerifyFolderID(int p_FolderID)
		{
			DataTable dt = new DataTable();
			// Returns true only when the folder exists and its TeamID equals the user's. A failed
			// query or a missing folder returns false without a record, and a folder of another
			// team builds an ActionReturn first.
			ActionReturn ret = this._damFolderStructure.GetByID(p_FolderID, out dt);
			if (!ret.Action) {return false;}
			if (dt.Rows.Count > 0)
			{
				if (Db.getInt32(dt, 0, "TeamID") == this._userState.TeamID) {return true;}
				ret = new ActionReturn(false, "Invalid FolderID submitted. Possible URL tampering by this User.");
			}
			return false;
		}

		/// <summary>
		/// This will update the Users File Desc
		/// </summary>
		/// <param name="p_FileInfoID"></param>
		/// <param name="p_FileDesc"></param>
		/// <param name="p_ConcurrencyID"></param>
		/// <returns></returns>
		public bool UpdateFileDesc(int p_FileInfoID, string p_FileDesc, int p_ConcurrencyID)
		{
			// The team id, file id, new text and concurrency id go to UpdateDesc together; a false
			// result returns false and nothing is logged.
			ActionReturn ret = _fileInfo.UpdateDesc(this._userState.TeamID, p_FileInfoID, p_FileDesc, p_ConcurrencyID);
			if (!ret.Action) {return false;}
			else
			{
				// On success, an info entry records the file id and the new description text.
				StringBuilder sb = new StringBuilder();
				EventLogger el = new EventLogger();
				sb.Append("User modified description.");
				sb.Append("FileInfoID=[");
				sb.Append(p_FileInfoID);
				sb.Append("], New FileDesc=[");
				sb.Append(p_FileDesc);
				sb.Append("].");
				el.WriteInfo(sb.ToString());
				if (el != null) {el.Dispose(); el = null;}
				return true;
			}
		}
		
		/// <summary>
		/// This will return the folder name
		/// </summary>
		/// <param name="p_FolderID"></param>
		/// <returns></returns>
		public string GetFolderName(int p_FolderID)
		{
			DataTable dt = new DataTable();
			// Same ownership rule as VerifyFolderID, but a folder of another team is written as an
			// error through EventLogger and the name comes back empty.
			ActionReturn ret = this._damFolderStructure.GetByID(p_FolderID, out dt);
			if (!ret.Action) {return string.Empty;}
			if (dt.Rows.Count > 0)
			{
				if (Db.getInt32(dt, 0, "TeamID") == this._userState.TeamID) {return Db.getString(dt, 0, "FolderNm");}
				else
				{
					EventLogger el = new EventLogger();
					el.WriteError("Invalid FolderID submitted. Possible URL tampering by this User. FolderID=[" + p_FolderID + "].");
					if (el != null) {el.Dispose(); el = null;}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// This will delete the folder
		/// </summary>
		/// <param name="p_FolderID"></param>
		public void DeleteFolder(int p_FolderID)
		{
			//Make sure we are not deleting the root folder
			if (!this.FolderIsRoot(p_FolderID))
			{
				//Make sure the folder doesn't have any subfolders
				if (!this.FolderHasChildren(p_FolderID))
				{
					//Make sure the folder id belongs to this user
					if (this.VerifyFolderID(p_FolderID))
					{
						//Log
						EventLogger el = new EventLogger();
						// Reached only for a folder that is not the root, has no subfolders and
						// belongs to the user's team; the name is read before Delete runs, while
						// the folder row still exists.
						el.WriteInfo("Deleted Folder [" + this.GetFolderName(p_FolderID) + "]");
						if (el != null) {el.Dispose(); el = null;}

						//delete the folder
						ActionReturn ret = _damFolderStructure.Delete(p_FolderID);
					}
				}
			}
		}

		/// <summary>
		/// This will indicate if the folder has children
		/// </summary>
		/// <param name="p_FolderID"></param>
		/// <returns></returns>
		public bool FolderHasChildren(int p_FolderID)
		{
			// Counts children through GetChildren, so the check is scoped to the user's team.
			DataTable dt = this.GetChildren(p_FolderID);
			if (dt.Rows.Count > 0) {return true;}
			return false;
		}

		/// <summary>
		/// This will indicate if the folder is the root of the structure
		/// </summary>
		/// <param name="p_FolderID"></param>
		/// <returns></returns>
		public bool FolderIsRoot(int p_FolderID)
		{
			DataTable dt = new DataTable();
			ActionReturn ret = this._damFolderStructure.GetByID(p_FolderID, out dt);
			if (!ret.Action) {return false;}
			// A ParentFolderID of 0 marks the root, matching the Insert(0, ...) used by GetRoot
			// and GetFolders.
			if (Db.getInt32(dt, 0, "ParentFolderID") == 0) {return true;}
			return false;
		}

		/// <summary>
		/// This will return a data set of the user's folders
		/// </summary>
		/// <returns></returns>
		public DataTable GetFolders()
		{
			DataTable dt = new DataTable();
			// Returns all of the team's folders. When there are none, a root is created as in
			// GetRoot, and the table then holds only that root, read through GetFolderRoot.
			ActionReturn ret = _damFolderStructure.GetAllByTeam(this._userState.TeamID, out dt);
			if (!ret.Action) {return null;}
			if (dt.Rows.Count == 0) //create the root
			{
				ret = _damFolderStructure.Insert(0, this._userState.TeamID, "Root Folder");
				if (!ret.Action) {return null;}
				ret = _damFolderStructure.GetFolderRoot(this._userState.TeamID, out dt);
				if (!ret.Action) {return null;}
			}
			return dt;
		}

		public int GetUserStateFolderID()
		{
			// Returns the current folder of the user state, as last set by FolderChanged.
			return this._userState.FolderID;
		}

		/// <summary>
		/// This will move a file to a new folder
		/// </summary>
		/// <param name="p_MasterFileInfoID"></param>
		/// <param name="p_ToFolderID"></param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool MoveFilesToFolder(int p_MasterFileInfoID, int p_ToFolderID, out string p_Msg)
		{
			// Checks run in this order: permission, target folder exists, target folder belongs to
			// the team, source versions exist in the user's current folder. Each failure builds an
			// ActionReturn with both ids and returns false, and p_Msg is set only when the move
			// itself fails.
			StringBuilder sb = new StringBuilder();
			p_Msg = string.Empty;
			ActionReturn ret;
			DataTable dtFolder = new DataTable();
			DataTable dtMove = new DataTable();
			EventLogger el ;

			//Validate this user has the permission
			if (!this.VerifyFileMoveToNewFolderPermissions)
			{
				sb.Append("User attempted to Move a File to a Folder but doesn't have permissions. Possible QueryString Tampering. [FileBus.MoveFilesToFolder]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("], ");
				sb.Append("p_ToFolderID=[");
				sb.Append(p_ToFolderID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}

			//Get the Folder information and validate that the folder belongs to this user
			ret = this._damFolderStructure.GetByID(p_ToFolderID, out dtFolder);
			if (!ret.Action)
			{
				sb.Append("User attempted to Move a File to a Folder but got error retrieving FolderID. Possible QueryString Tampering. [FileBus.MoveFilesToFolder]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("], ");
				sb.Append("p_ToFolderID=[");
				sb.Append(p_ToFolderID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}
			if (dtFolder.Rows.Count < 1)
			{
				sb.Append("User attempted to Move a File to a Folder but got error retrieving FolderID. Possible QueryString Tampering. [FileBus.MoveFilesToFolder]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("], ");
				sb.Append("p_ToFolderID=[");
				sb.Append(p_ToFolderID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}
			// Ownership is compared against the user state's TeamID, e.g. a folder row with TeamID
			// 5 is rejected for a user of team 7.
			if (this._userState.TeamID != Db.getInt32(dtFolder, 0, "TeamID"))
			{
				sb.Append("User attempted to Move a File to a Folder that does not belog to his Team. Possible QueryString Tampering. [FileBus.MoveFilesToFolder]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("], ");
				sb.Append("p_ToFolderID=[");
				sb.Append(p_ToFolderID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}

			//Get the Files and validate that they belong to this user's team and folder
			ret = this._fileInfo.GetByMasterFileInfoID(p_MasterFileInfoID, this._userState.TeamID, this._userState.FolderID, out dtMove);
			// The source is looked up in the user state's current FolderID, so FolderChanged must
			// have been set to the folder the file is in; every version sharing the master id
			// moves together.
			if (!ret.Action)
			{
				sb.Append("User attempted to Move a File to a Folder but got error retrieving any Files with the MasterFileInfoID. Possible QueryString Tampering. [FileBus.MoveFilesToFolder]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("], ");
				sb.Append("p_ToFolderID=[");
				sb.Append(p_ToFolderID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			} 
			// An empty result is treated like a failed query: no versions in the current folder
			// means nothing is moved.
			if (dtMove.Rows.Count < 1)
			{
				sb.Append("User attempted to Move a File to a Folder but got error retrieving any Files with the MasterFileInfoID. Possible QueryString Tampering. [FileBus.MoveFilesToFolder]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("], ");
				sb.Append("p_ToFolderID=[");
				sb.Append(p_ToFolderID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}

			//Move the files
			ret = this._fileInfo.MoveFilesToFolder(p_MasterFileInfoID, p_ToFolderID);
			if (!ret.Action) {p_Msg = "Error moving Files"; return false;}
			
			//Log the transaction
			sb.Append("User moved File(s) to a Folder. ");
			sb.Append("MasterFileInfoID=[");
			sb.Append(p_MasterFileInfoID);
			sb.Append("], ");
			sb.Append("FolderID=[");
			sb.Append(p_ToFolderID);
			sb.Append("].");
			// The move is logged only after it succeeds, with the master id and the target folder.
			el = new EventLogger();
			el.WriteInfo(sb.ToString());
			if (el != null) {el.Dispose(); el = null;}

			//return true
			return true;
		}

		/// <summary>
		/// This will mark the file for deletion
		/// </summary>
		/// <param name="p_MasterFileInfoID"></param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool MarkFilesForDelete(int p_MasterFileInfoID, out string p_Msg)
		{
			// Same source rule as MoveFilesToFolder: the versions must be in the user's team and
			// current folder, and the marking applies to the master id as a whole.
			StringBuilder sb = new StringBuilder();
			p_Msg = string.Empty;
			ActionReturn ret;
			DataTable dtMark = new DataTable();
			EventLogger el ;

			//Validate this user has the permission
			if (!this.VerifyFileDeleteMarkFilePermissions)
			{
				sb.Append("User attempted to mark files for deletion but doesn't have permissions. Possible QueryString Tampering. [FileBus.MarkFilesForDelete]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}

			//Get the Files and validate that they belong to this user's team and folder
			ret = this._fileInfo.GetByMasterFileInfoID(p_MasterFileInfoID, this._userState.TeamID, this._userState.FolderID, out dtMark);
			// A failed query and an empty result are both treated as a file of another team, and
			// false is returned.
			if (!ret.Action || dtMark.Rows.Count < 1)
			{ret = new ActionReturn(false, "User attempted to mark files for deletion that do not belong to his Team. Possible QueryString Tampering. [FileBus.MarkFilesForDelete], p_MasterFileInfoID=[" + p_MasterFileInfoID + "].", true); return false;}

			//Mark the files
			ret = this._fileInfo.MarkFilesForDelete(p_MasterFileInfoID);
			if (ret.Action) 
			{
				// The builder is cleared before the audit text. The audit lists every column of
				// every version, read through the master-id-only overload of
				// GetByMasterFileInfoID, and numbers the files from 0, e.g. "File #0 Database
				// Column [FileNm] = [...]".
				if (sb.Length > 0) {sb.Remove(0,sb.Length);}
				sb.Append("File Marked for Deletion. ");
				sb.Append("MasterFileInfoID = [" + p_MasterFileInfoID + "] - ");
				DataTable dt = new DataTable();
				ret = this._fileInfo.GetByMasterFileInfoID(p_MasterFileInfoID, out dt);
				if (ret.Action) 
				{
					if (dt.Rows.Count > 0) 
					{
						for(int i = 0; i < dt.Rows.Count; i++)
						{
							sb.Append("File #");
							sb.Append(i);
							sb.Append(" ");
							for(int j = 0; j < dt.Columns.Count; j++)
							{
								sb.Append("Database Column [");
								sb.Append(dt.Columns[j].ColumnName);
								sb.Append("] = [");
								sb.Append(dt.Rows[i].ItemArray[dt.Columns[j].Ordinal]);
								sb.Append("], ");
							}
						}
					}
				}
				// The audit entry is written even if that re-read fails, and it then holds just
				// the header.
				el = new EventLogger();
				el.WriteInfo(sb.ToString());
				if (el != null) {el.Dispose(); el = null;}
			}
			return ret.Action;
		}

		
		/// <summary>
		/// This will recover the marked files flaged for deletion
		/// </summary>
		/// <param name="p_MasterFileInfoID"></param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool RecoverMarkedFilesForDelete(int p_MasterFileInfoID, out string p_Msg)
		{
			// Recovery requires VerifyFileDeleteFilePermissions, the same flag as permanent
			// deletion, and finds flagged versions by team only, so it works from any current
			// folder.
			StringBuilder sb = new StringBuilder();
			p_Msg = string.Empty;
			ActionReturn ret;
			DataTable dtMark = new DataTable();
			int FolderID = 0;
			
			EventLogger el ;

			//Validate this user has the permission
			if (!this.VerifyFileDeleteFilePermissions)
			{
				sb.Append("User attempted to recover marked files for deletion but doesn't have permissions. Possible QueryString Tampering. [FileBus.RecoverMarkedFilesForDelete]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}

			//Get the Files and validate that they belong to this user's team
			ret = this._fileInfo.GetByMasterFileInfoIDWithDeleteFlag(p_MasterFileInfoID, this._userState.TeamID, out dtMark);
			// A failed query and an empty result both return false after building an ActionReturn
			// naming the master id.
			if (!ret.Action || dtMark.Rows.Count < 1)
			{ret = new ActionReturn(false, "User attempted to recover files that do not belong to his Team. Possible QueryString Tampering. [FileBus.RecoverMarkedFilesForDelete], p_MasterFileInfoID=[" + p_MasterFileInfoID + "].", true); return false;}

			// Recovered files always go to the team's root folder, and GetRoot creates the root if
			// it is missing. FolderID stays 0 when no root can be read; in that case nothing is
			// recovered and false is returned.
			DataTable dt = this.GetRoot();
			if (dt != null) 
			{
				if (dt.Rows.Count > 0) //just in case, theroticaly there could not be any folders 
				{
					FolderID = Db.getInt32(dt, 0, "FolderID");
				}
			}
			if (FolderID > 0)
			{
				//Recover the files marked for deletion
				ret = this._fileInfo.RecoverMarkedFilesForDelete(p_MasterFileInfoID, FolderID);
				if (ret.Action) 
				{
					// The audit text is built the same way as in MarkFilesForDelete.
					if (sb.Length > 0) {sb.Remove(0,sb.Length);}
					sb.Append("File Recovered from Deletion. ");
					sb.Append("MasterFileInfoID = [" + p_MasterFileInfoID + "] - ");
					DataTable dt2 = new DataTable();
					ret = this._fileInfo.GetByMasterFileInfoID(p_MasterFileInfoID, out dt2);
					if (ret.Action) 
					{
						if (dt2.Rows.Count > 0) 
						{
							for(int i = 0; i < dt2.Rows.Count; i++)
							{
								sb.Append("File #");
								sb.Append(i);
								sb.Append(" ");
								for(int j = 0; j < dt2.Columns.Count; j++)
								{
									sb.Append("Database Column [");
									sb.Append(dt2.Columns[j].ColumnName);
									sb.Append("] = [");
									sb.Append(dt2.Rows[i].ItemArray[dt2.Columns[j].Ordinal]);
									sb.Append("], ");
								}
							}
						}
					}
					el = new EventLogger();
					el.WriteInfo(sb.ToString());
					if (el != null) {el.Dispose(); el = null;}

				}
				return ret.Action;
			}
			return false;
		} //RecoverMarkedFilesForDelete
		
		/// <summary>
		/// This will permenantly remove the files
		/// </summary>
		/// <param name="p_MasterFileInfoID"></param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool PermanentlyDeleteFile(int p_MasterFileInfoID, out string p_Msg)
		{
			// The logger is created up front because each deleted version writes several entries
			// through it.
			StringBuilder sb = new StringBuilder();
			EventLogger el = new EventLogger();
			p_Msg = string.Empty;
			ActionReturn ret;
			DataTable dt = new DataTable();
			string zipPath = ConvertPaths.GetPath("libraryPath");

			//Validate this user has the permission
			if (!this.VerifyFileDeleteFilePermissions)
			{
				sb.Append("User attempted to permanently delete files but doesn't have permissions. Possible QueryString Tampering. [FileBus.PermanentlyDeleteFiles]");
				sb.Append(", p_MasterFileInfoID=[");
				sb.Append(p_MasterFileInfoID);
				sb.Append("].");
				ret = new ActionReturn(false,sb.ToString(), true); 
				return false;
			}

			//Get File Information
			ret = this._fileInfo.GetByMasterFileInfoIDWithDeleteFlag(p_MasterFileInfoID, this._userState.TeamID, out dt);
			// Only versions that carry the delete flag in the user's team are found, so files not
			// yet marked are not touched; a failed query returns false.
			if (!ret.Action) {return false;}
			//delete the file from the database and the hard drive
			try
			{
				// Zero matching rows means there is nothing to delete, and the method returns
				// true.
				if (dt.Rows.Count > 0) 
				{
					for(int i = 0; i < dt.Rows.Count; i++)
					{
						// For each version, all its columns are logged, then the archive
						// libraryPath plus StoredFileNm plus ".zip" is deleted if it exists (an
						// error is logged if not), then the database row is deleted. A missing
						// archive does not stop the row deletion.
						if (sb.Length > 0) {sb.Remove(0,sb.Length);}
						sb.Append("This file is about to be permanently deleted. File Information: ");
						for(int j = 0; j < dt.Columns.Count; j++)
						{
							sb.Append("Database Column [");
							sb.Append(dt.Columns[j].ColumnName);
							sb.Append("] = [");
							sb.Append(dt.Rows[i].ItemArray[dt.Columns[j].Ordinal]);
							sb.Append("], ");
						}
						el.WriteInfo(sb.ToString());
						//Remove the Physical Yile from the hard drive
						string storedFileNm = Db.getString(dt, i, "StoredFileNm");
						if (System.IO.File.Exists(zipPath + storedFileNm + ".zip"))
						{
							System.IO.File.Delete(zipPath + storedFileNm + ".zip");
						}
						else
						{
							if (sb.Length > 0) {sb.Remove(0,sb.Length);}
							sb.Append("Physical file on hard drive not found. File should have been located at [");
							sb.Append(zipPath);
							sb.Append(storedFileNm);
							sb.Append(".zip");
							sb.Append("]");
							el.WriteError(sb.ToString());
						}
						//Remove the file form the database
						ret = this._fileInfo.Delete(Db.getInt32(dt, i, "FileInfoID"));
						// The first failed row deletion stops the loop and returns false. Versions
						// handled earlier stay deleted on disk and in the database, and this
						// version's archive has already been removed.
						if (ret.Action) {el.WriteInfo("File [" + storedFileNm + "] was permanently deleted successfully.");}
						else 
						{p_Msg = "Error deleting File information from database"; el.WriteError("Error deleting File information from database");if (el != null) {el.Dispose(); el = null;}return false;}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, for example from File.Delete, ends the loop the same way, with
				// earlier versions already removed.
				el.WriteError("File permanent delete failed.");
				ret = new ActionReturn(false, "Error deleting Files. MasterFileInfoID = " + p_MasterFileInfoID, ex); 
				if (el != null) {el.Dispose(); el = null;}
				return false;
			}
			if (el != null) {el.Dispose(); el = null;}
			//return true
			return true;
		}

		/// <summary>
		/// This will return the total file size used by this Team.
		/// </summary>
		/// <returns>This will return size in bytes</returns>
		public double GetTotalFileSizeUsed()
		{
			DataTable dt = new DataTable();
			// The usage query is keyed by the user state's UserGuid.
			ActionReturn ret = this._fileInfo.TotalFileSizeUsed(this._userState.UserGuid, out dt);
			if (!ret.Action) 
			{
				// A failed query reports the full quota as used, so comparing the used amount
				// against MaxTotalFileSizeUpload leaves no room; a query with no row reports 0.
				return this._userState.MaxTotalFileSizeUpload;
			}
			if (dt.Rows.Count > 0) 
			{
				return Db.getDouble(dt, 0, "TotalFileSizeUsed");
			}
			return 0d;
		} //GetTotalFileSizeUsed

		/// <summary>
		/// This is just a wrapper 
		/// around the UserStateDTO.MaxTotalFileSizeUpload
		/// </summary>
		public double MaxTotalFileSizeUpload
		{
			get
			{
				// Returns 0 when there is no user state.
				if (this._userState == null) {return 0d;}
				return this._userState.MaxTotalFileSizeUpload;
			}
		} //MaxTotalFileSizeUpload

		/// <summary>
		/// This is just a wrapper around the uploading state machine
		/// BUT the end state sub is very important, it does clean up at the end of the upload.
		/// </summary>
		public bool FileUploadStateMachine(int p_MasterFileInfoID, string p_FileName, long p_FileSize, string p_FileExt, string p_FileMimeType, string p_FileHash, string p_FileDesc, out string p_Msg)
		{
			// Permission and validation match CreateFileEntry, but each failure also sets a
			// user-facing p_Msg.
			p_Msg = string.Empty;
			ActionReturn ret;

			if (!(this.VerifyFileUploadNewFilePermissions || this.VerifyFileUploadRevisedFilePermissions))
			{ret = new ActionReturn(false,"User attempted to Upload a File but doesn't have permissions. Possible QueryString Tampering. [FileBus.CreateFileEntry]", true); p_Msg = "Invalid permissions to upload a file"; return false;}

			if (!DataValidation.Validate(p_FileDesc, DataValidation.ValidationString(), 0, 2000))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileDesc]."); p_Msg = "Upload Failed. Invalid data in File Description."; return false;}
			if (!DataValidation.Validate(p_FileName, DataValidation.ValidationString(), 1, 2000))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileName]."); p_Msg = "Upload Failed. Invalid data in File Name."; return false;}
			if (!DataValidation.Validate(p_FileExt, DataValidation.ValidationString(), 1, 10))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileExt]."); p_Msg = "Upload Failed. Invalid data in File Extension."; return false;}
			if (!DataValidation.Validate(p_FileMimeType, DataValidation.ValidationString(), 1, 30))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileMimeType]."); p_Msg = "Upload Failed. Invalid data in File Mime Type."; return false;}
			if (!DataValidation.Validate(p_FileHash, DataValidation.ValidationString(), 1, 50))
			{ret = new ActionReturn(false,"Error: Bad Data passed to FileBus.CreateFileEntry [FileHash]."); p_Msg = "Upload Failed. Invalid data in File Hash."; return false;}

			// The state machine receives the file details plus the user's folder, ids and GUID,
			// and the work runs inside FileUploadStateMachine. This method returns true after
			// Start returns and reads no result from the machine.
			FileUploadStateMachine FUSM = new FileUploadStateMachine();
			FUSM.FileDesc = p_FileDesc;
			FUSM.FileExt = p_FileExt;
			FUSM.FileHash = p_FileHash;
			FUSM.FileMimeType = p_FileMimeType;
			FUSM.FileName = p_FileName;
			FUSM.FileSize = p_FileSize;
			FUSM.FolderID = this._userState.FolderID;
			FUSM.MasterFileInfoID = p_MasterFileInfoID;
			FUSM.UserGuid = this._userState.UserGuid;
			FUSM.UserID = this._userState.UserID;
			FUSM.TeamID = this._userState.TeamID;

			// The end-state handler is attached before Start, so it is in place even if the
			// machine reaches its end during Start.
			EndStateHandler fusmEndEvent = new EndStateHandler(ReachedEndStateEvent);
			FUSM.ReachedEndState += new Desaware.StateCoder.StateMachineBase.ReachedEndStateEventHandler(fusmEndEvent);
			FUSM.Start();

			return true;
		} //FileUploadStateMachine
		#endregion

		#region Event Handler
		/// <summary>
		/// This signature is wrapped in the library's ReachedEndStateEventHandler both when the
		/// handler is attached and when it is detached.
		/// </summary>
		private delegate void EndStateHandler(object sender);
		/// <summary>
		/// This is for Ending State Machines
		/// </summary>
		/// <param name="sender"></param>
		private void ReachedEndStateEvent(object sender)
		{
			// Detaches the end-state handler and disposes the machine that raised the event; the
			// sender must be a FileUploadStateMachine, or the cast throws.
			FileUploadStateMachine FUSM = (FileUploadStateMachine)sender;
			EndStateHandler myHandler = new EndStateHandler(ReachedEndStateEvent);
			FUSM.ReachedEndState -= new Desaware.StateCoder.StateMachineBase.ReachedEndStateEventHandler(myHandler);
			FUSM.Dispose();
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// This will return the user's current time zone.
		/// Use this instead of reaching into User state.
		/// </summary>
		public int GetThisUserTimeZoneNum
		{get {return this._userState.TimeZoneNum;}}

		/// <summary>
		/// This property will return if this user has permission to download an existing file
		/// </summary>
		public bool VerifyFileDownloadFilePermissions
		{
			get
			{
				// Each Verify property returns false when there is no user state and otherwise
				// returns the matching permission flag.
				if (this._userState == null) {return false;}
				return this._userState.PermFileDownloadFile;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to upload a new file
		/// </summary>
		public bool VerifyFileUploadNewFilePermissions
		{
			get
			{
				// Checked together with the revised-file flag by CreateFileEntry, FileToLibrary
				// and FileUploadStateMachine, where either flag allows the upload.
				if (this._userState == null) {return false;}
				return this._userState.PermFileUploadNewFile;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to upload a new version of an existing file
		/// </summary>
		public bool VerifyFileUploadRevisedFilePermissions
		{
			get
			{
				// The grids read the same PermFileUploadRevisedFile flag directly from the user
				// state to decide whether to show upload controls.
				if (this._userState == null) {return false;}
				return this._userState.PermFileUploadRevisedFile;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to change a file's comments
		/// </summary>
		public bool VerifyFileChangeCommentsPermissions
		{
			get
			{
				if (this._userState == null) {return false;}
				return this._userState.PermFileChangeComments;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to move a file to a new folder
		/// </summary>
		public bool VerifyFileMoveToNewFolderPermissions
		{
			get
			{
				// Required by MoveFilesToFolder before any folder or file lookup.
				if (this._userState == null) {return false;}
				return this._userState.PermFileMoveToNewFolder;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to create a folder
		/// </summary>
		public bool VerifyFileCreateFolderPermissions
		{
			get
			{
				if (this._userState == null) {return false;}
				return this._userState.PermFileCreateFolder;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to delete an empty folder
		/// </summary>
		public bool VerifyFileDeleteEmptyFolderPermissions
		{
			get
			{
				if (this._userState == null) {return false;}
				return this._userState.PermFileDeleteEmptyFolder;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to mark a file for deletion
		/// </summary>
		public bool VerifyFileDeleteMarkFilePermissions
		{
			get
			{
				// Required by MarkFilesForDelete before any file lookup.
				if (this._userState == null) {return false;}
				return this._userState.PermFileDeleteMarkFile;
			}
		}

		/// <summary>
		/// This property will return if this user has permission to delete an existing file
		/// </summary>
		public bool VerifyFileDeleteFilePermissions
		{
			get
			{
				// Required by both RecoverMarkedFilesForDelete and PermanentlyDeleteFile.
				if (this._userState == null) {return false;}
				return this._userState.PermFileDeleteFile;
			}
		}
		#endregion
	}
}
