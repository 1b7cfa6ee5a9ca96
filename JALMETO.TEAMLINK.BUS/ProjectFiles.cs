/*
 * Builds DataTables for grids that list a team's project files, and attaches files to or detaches
 * them from a project task. The constructor takes the user and application state from the ASP.NET
 * Session and Application stores. It then loads every folder, file record and user name for the
 * user's team once per instance; a failed load leaves that table null. GetGridAvailable,
 * GetGridAttached and GetGridDetails filter the cached file rows and turn each one into a display
 * row through CreateGridRow, which looks up folder and user names in the other cached tables.
 * AttachFile and RemoveAttachedFile write straight through ProjectTasksXFilesDAM and do not
 * refresh the cached tables.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using System.Web;
using TimeZoneSourceCode;

namespace JALMETO.TEAMLINK.BUS
{
//md: hide

    public class ProjectFiles : BaseStd
    {
        #region  --Private Members--
        private AppStateDTO _appState;
        private UserStateDTO _userState;
        private ProjectTasksXFilesDAM _damProjectTasksXFiles;
        private FileInfoDAM _damFileInfo;
        private FolderStructureDAM _damFolderStructure;
        private UserDetailsDAM _damUserDetails;
        /// <summary>
        /// Team-wide snapshots loaded in the constructor and reused by every grid call. A null
        /// table means its load failed.
        /// </summary>
        private DataTable _dtFolders;
        private DataTable _dtFileInfo;
        private DataTable _dtUserDetails;
        /// <summary>
        /// Base URL of the image folder, used to build the description icon's src in CreateGridRow.
        /// </summary>
        private string _imgDir;
        /// <summary>
        /// Time-zone converter shared through Application state under the key tzs. CreateGridRow
        /// calls it directly, so the entry must exist before any grid row is built.
        /// </summary>
        private TimeZoneSource _tzs;
        private bool disposed;
        #endregion

        #region -- Constructor --
        public ProjectFiles()
        {
            disposed = false;

            //Need to new up.  _userState cannot be null for this to work.
            _appState = (AppStateDTO)HttpContext.Current.Application["appState"];
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            _damProjectTasksXFiles = new ProjectTasksXFilesDAM();
            _damFileInfo = new FileInfoDAM();
            _damFolderStructure = new FolderStructureDAM();
            _damUserDetails = new UserDetailsDAM();
            _imgDir = ConvertPaths.GetFullURLPath("imagePath");
            _tzs = (TimeZoneSource)HttpContext.Current.Application["tzs"];

            _dtFolders = new DataTable();
            // The DAM writes its result into the out argument, replacing the empty table created
            // just above. When ActionReturn.Action is false the table is set to null, and each
            // grid method then returns null.
            ActionReturn actR = _damFolderStructure.GetAllByTeam(_userState.TeamID, out _dtFolders);
            if (!actR.Action)
            {
                _dtFolders = null;
            }

            _dtFileInfo = new DataTable();
            actR = _damFileInfo.GetByAllByTeamID(_userState.TeamID, out _dtFileInfo);
            if (!actR.Action)
            {
                _dtFileInfo = null;
            }

            _dtUserDetails = new DataTable();
            // A failed name lookup does not stop the grids; CreateGridRow then leaves
            // FileCreateWho empty.
            actR = _damUserDetails.GetAllNamesByTeamID(_userState.TeamID, out _dtUserDetails);
            if (!actR.Action)
            {
                _dtUserDetails = null;
            }
        }

        ~ProjectFiles()
        {
            Dispose(false);
        }

        #endregion

        #region -- IDisposable --

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // This method disposes the base object's resources.

        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // The DAMs and DataTables belong to this instance and are disposed. The state objects
            // and time-zone converter come from shared Session and Application storage, so only
            // the references are cleared.
            if (disposing)
            {
                if (_appState != null)
                {
                    _appState = null;
                }
                if (_damFileInfo != null)
                {
                    _damFileInfo.Dispose();
                    _damFileInfo = null;
                }
                if (_damFolderStructure != null)
                {
                    _damFolderStructure.Dispose();
                    _damFolderStructure = null;
                }
                if (_damProjectTasksXFiles != null)
                {
                    _damProjectTasksXFiles.Dispose();
                    _damProjectTasksXFiles = null;
                }
                if (_damUserDetails != null)
                {
                    _damUserDetails.Dispose();
                    _damUserDetails = null;
                }
                if (_dtFileInfo != null)
                {
                    _dtFileInfo.Dispose();
                    _dtFileInfo = null;
                }
                if (_dtFolders != null)
                {
                    _dtFolders.Dispose();
                    _dtFolders = null;
                }
                if (_dtUserDetails != null)
                {
                    _dtUserDetails.Dispose();
                    _dtUserDetails = null;
                }
                if (_tzs != null)
                {
                    _tzs = null;
                }
                if (_userState != null)
                {
                    _userState = null;
                }
            }

            disposed = true;
        }

        #endregion

        #region  -- Public Methods --

        #region Grid Methods
        public DataTable GetGridAvailable(int p_ProjectID, int p_TaskID, int p_TimeZoneCode)
        {
            // Both cached tables must have loaded. Otherwise the caller gets null rather than an
            // empty grid.
            if (_dtFileInfo != null && _dtFolders != null)
            {
                #region Available

                #region attached files

                DataTable dtAttached = new DataTable();
                // Attachment rows for this project and task. A failed query is treated like having
                // no attachments, so every latest file is offered.
                ActionReturn actR = _damProjectTasksXFiles.GetAllByProjectIDTaskID(p_ProjectID, p_TaskID, out dtAttached);

                if (!actR.Action)
                {
                    dtAttached = null;
                }

                #endregion

                #region available files

                // This column set is the same in all three grid methods and must match the names
                // CreateGridRow writes.
                DataTable dtGrid = new DataTable();

                dtGrid.Columns.Add("FileInfoID", typeof(int));
                dtGrid.Columns.Add("MasterFileInfoID", typeof(int));
                dtGrid.Columns.Add("FileName", typeof(string));
                dtGrid.Columns.Add("FileSize", typeof(string));
                dtGrid.Columns.Add("FolderName", typeof(string));
                dtGrid.Columns.Add("FileVersion", typeof(string));
                dtGrid.Columns.Add("FileDesc", typeof(string));
                dtGrid.Columns.Add("FileMimeType", typeof(string));
                dtGrid.Columns.Add("FileViewURL", typeof(string));
                dtGrid.Columns.Add("FileViewText", typeof(string));
                dtGrid.Columns.Add("FileCreateWho", typeof(string));
                dtGrid.Columns.Add("FileCreateWhen", typeof(string));

                // Only the latest version of each file is listed here; older versions appear
                // through GetGridDetails.
                DataRow[] drFiles = _dtFileInfo.Select("LatestVersion = True");

                for (int i = 0; i < drFiles.Length; i++)
                {
                    if (dtAttached == null)
                    {
                        DataRow drGrid = dtGrid.NewRow();
                        CreateGridRow(drFiles, i, ref drGrid, p_TimeZoneCode);
                        dtGrid.Rows.Add(drGrid);
                    }
                    else
                    {
                        if (dtAttached.Rows.Count > 0)
                        {
                            // A file counts as attached only when exactly one attachment row
                            // shares its MasterFileInfoID, so with zero or several matches it is
                            // listed as available. For example, master 7 with no matching row is
                            // shown here, while master 7 with one matching row is shown by
                            // GetGridAttached instead.
                            DataRow[] drAttached = dtAttached.Select("MasterFileInfoID = " + Dbr.getInt32(drFiles, i, "MasterFileInfoID"));
                            if (drAttached.Length != 1)
                            {
                                DataRow drGrid = dtGrid.NewRow();
                                CreateGridRow(drFiles, i, ref drGrid, p_TimeZoneCode);
                                dtGrid.Rows.Add(drGrid);
                            }
                        }
                        else
                        {
                            DataRow drGrid = dtGrid.NewRow();
                            CreateGridRow(drFiles, i, ref drGrid, p_TimeZoneCode);
                            dtGrid.Rows.Add(drGrid);
                        }
                    }
                }
                #endregion

                return dtGrid;

                #endregion
            }
            else
            {
                return null;
            }
        }

        public DataTable GetGridAttached(int p_ProjectID, int p_TaskID, int p_TimeZoneCode)
        {
            if (_dtFileInfo != null && _dtFolders != null)
            {
                #region Attached

                #region attached files

                DataTable dtAttached = new DataTable();
                // If this query fails, dtAttached becomes null and the loop below adds nothing. An
                // empty grid is then returned, not null.
                ActionReturn actR = _damProjectTasksXFiles.GetAllByProjectIDTaskID(p_ProjectID, p_TaskID, out dtAttached);

                if (!actR.Action)
                {
                    dtAttached = null;
                }

                #endregion

                #region attached files

                DataTable dtGrid = new DataTable();

                dtGrid.Columns.Add("FileInfoID", typeof(int));
                dtGrid.Columns.Add("MasterFileInfoID", typeof(int));
                dtGrid.Columns.Add("FileName", typeof(string));
                dtGrid.Columns.Add("FileSize", typeof(string));
                dtGrid.Columns.Add("FolderName", typeof(string));
                dtGrid.Columns.Add("FileVersion", typeof(string));
                dtGrid.Columns.Add("FileDesc", typeof(string));
                dtGrid.Columns.Add("FileMimeType", typeof(string));
                dtGrid.Columns.Add("FileViewURL", typeof(string));
                dtGrid.Columns.Add("FileViewText", typeof(string));
                dtGrid.Columns.Add("FileCreateWho", typeof(string));
                dtGrid.Columns.Add("FileCreateWhen", typeof(string));

                DataRow[] drFiles = _dtFileInfo.Select("LatestVersion = True");

                for (int i = 0; i < drFiles.Length; i++)
                {
                    if (dtAttached != null)
                    {
                        if (dtAttached.Rows.Count > 0)
                        {
                            DataRow[] drAttached = dtAttached.Select("MasterFileInfoID = " + Dbr.getInt32(drFiles, i, "MasterFileInfoID"));
                            // Mirrors the test in GetGridAvailable, so a latest file with a single
                            // attachment row lands in exactly one of the two grids.
                            if (drAttached.Length == 1)
                            {
                                DataRow drGrid = dtGrid.NewRow();
                                CreateGridRow(drFiles, i, ref drGrid, p_TimeZoneCode);
                                dtGrid.Rows.Add(drGrid);
                            }
                        }
                    }
                }
                #endregion

                return dtGrid;

                #endregion
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fills one display row from row p_RowIdx of p_drFiles; only the fields of p_drGrid are
        /// set. It reads _appState, _tzs and the cached folder and user tables, so it relies on the
        /// constructor having found the application state and the time-zone converter.
        /// </summary>
        private void CreateGridRow(DataRow[] p_drFiles, int p_RowIdx, ref DataRow p_drGrid, int p_TimeZoneCode)
        {
            p_drGrid["FileInfoID"] = Dbr.getInt32(p_drFiles, p_RowIdx, "FileInfoID");
            p_drGrid["MasterFileInfoID"] = Dbr.getInt32(p_drFiles, p_RowIdx, "MasterFileInfoID");
            // Name and extension are joined with no separator added.
            p_drGrid["FileName"] = (Dbr.getString(p_drFiles, p_RowIdx, "FileNm") + Dbr.getString(p_drFiles, p_RowIdx, "FileExt"));
            p_drGrid["FileMimeType"] = Dbr.getString(p_drFiles, p_RowIdx, "FileMimeType");
            p_drGrid["FileViewText"] = GridUtility.CreateFileIcon(Dbr.getString(p_drFiles, p_RowIdx, "FileMimeType"));

            // Files larger than the application's MaxFileSizeMemory link to UnzipFile.aspx, and
            // files of equal or smaller size link to View.aspx. Both links carry the file id in a
            // query string passed through tamperProof.HashQueryString.
            if (Dbr.getDouble(p_drFiles, p_RowIdx, "FileSz") > _appState.MaxFileSizeMemory)
            {
                p_drGrid["FileViewURL"] = "../Files/UnzipFile.aspx?" + tamperProof.HashQueryString("fID=" + Dbr.getInt32(p_drFiles, p_RowIdx, "FileInfoID"));
            }
            else
            {
                p_drGrid["FileViewURL"] = "../Files/View.aspx?" + tamperProof.HashQueryString("fID=" + Dbr.getInt32(p_drFiles, p_RowIdx, "FileInfoID"));
            }

            p_drGrid["FileSize"] = FormatText.FileSizeMB(Dbr.getDouble(p_drFiles, p_RowIdx, "FileSz"));

            // The folder name stays empty when the folder table failed to load or no folder
            // matches the file's FolderID. With several matches, the first one is used.
            if (_dtFolders != null)
            {
                DataRow[] drFolders = _dtFolders.Select("FolderID = " + Dbr.getInt32(p_drFiles, p_RowIdx, "FolderID"));
                if (drFolders.Length > 0)
                {
                    p_drGrid["FolderName"] = Dbr.getString(drFolders, 0, "FolderNm");
                }
            }

            // A VersionNum of 1 or less shows Orig. Otherwise the label is one lower than the
            // number, so VersionNum 3 shows V.2.
            if(Dbr.getInt32(p_drFiles, p_RowIdx, "VersionNum") > 1)
            {
                p_drGrid["FileVersion"] = "V." + Convert.ToString(Dbr.getInt32(p_drFiles, p_RowIdx, "VersionNum") - 1);
            }
            else
            {
                p_drGrid["FileVersion"] = "Orig";
            }

            // An empty description leaves the cell blank. A non-empty one is HTML-encoded before
            // it goes into the popup, and the info icon's id joins FileDesc with the FileInfoID,
            // for example FileDesc42, so each row's icon is distinct.
            if (Dbr.getString(p_drFiles, p_RowIdx, "FileDesc") != string.Empty)
            {
                p_drGrid["FileDesc"] = GridUtility.CreateOverLib(
                    HttpUtility.HtmlEncode(Dbr.getString(p_drFiles, p_RowIdx, "FileDesc")),
                    "FILE DESCRIPTION",
                    "You are viewing the file description.",
                    "<img id=\"FileDesc" + Dbr.getInt32(p_drFiles, p_RowIdx, "FileInfoID") + "\" src=\"" + _imgDir + "icon_info_i.gif\" alt=\"\" style=\"border-width:0px;\" />");
            }

            if (_dtUserDetails != null)
            {
                // Matches the file's CreateWho against UserGuid. The name is shown only when
                // exactly one user matches; otherwise FileCreateWho stays empty.
                DataRow[] drUser = _dtUserDetails.Select("UserGuid = '" + Dbr.getString(p_drFiles, p_RowIdx, "CreateWho") + "'");
                if (drUser.Length == 1)
                {
                    p_drGrid["FileCreateWho"] = GridUtility.TrimLongText((Dbr.getString(drUser, 0, "FirstNm") + " " + Dbr.getString(drUser, 0, "LastNm")), 12, 11, "ADDED BY","You are viewing who added this file");
                }
            }

            // The popup and the visible label both show CreateWhen converted from UTC to the
            // given zone.
            p_drGrid["FileCreateWhen"] = GridUtility.CreateOverLib(_tzs.ConvertUtcToLocal(p_TimeZoneCode, Dbr.getDateTime(p_drFiles, p_RowIdx, "CreateWhen")).ToString(), "FILE CREATION DATE & TIME", "You are viewing the file creation date & time.", _tzs.ConvertUtcToLocal(p_TimeZoneCode, Dbr.getDateTime(p_drFiles, p_RowIdx, "CreateWhen")).ToString("MM/dd/yyyy"));

        }

        #endregion

        /// <summary>
        /// Returns true only when the insert call succeeds and the value written back into newPtxf
        /// is 1. Any other value, including 0 if it is left unchanged, counts as failure.
        /// </summary>
        public bool AttachFile(int p_MasterFileInfoID, int p_TaskID, int p_ProjectID)
        {
            int newPtxf = 0;
            ActionReturn actR = _damProjectTasksXFiles.Insert2(p_MasterFileInfoID, p_TaskID, p_ProjectID, _userState.TeamID, ref newPtxf);
            if (!actR.Action)
            {
                return false;
            }

            if (newPtxf != 1)
            {
                return false;
            }

            return true;
        }

        public bool RemoveAttachedFile(int p_MasterFileInfoID, int p_TaskID, int p_ProjectID)
        {
            int newPtxf = 0;
            // Unlike AttachFile, the value written back into newPtxf is not checked; success
            // depends only on ActionReturn.Action.
            ActionReturn actR = _damProjectTasksXFiles.Delete2(p_MasterFileInfoID, p_TaskID, p_ProjectID, _userState.TeamID, ref newPtxf);
            if (!actR.Action)
            {
                return false;
            }

            return true;
        }

        #region View Page

        /// <summary>
        /// Lists the non-latest rows that share one MasterFileInfoID, for the view page. When no
        /// such row exists, the grid is empty rather than null.
        /// </summary>
        public DataTable GetGridDetails(int p_MasterFileInfoID, int p_TimeZoneCode)
        {
            if (_dtFileInfo != null && _dtFolders != null)
            {
                DataTable dtGrid = new DataTable();

                dtGrid.Columns.Add("FileInfoID", typeof(int));
                dtGrid.Columns.Add("MasterFileInfoID", typeof(int));
                dtGrid.Columns.Add("FileName", typeof(string));
                dtGrid.Columns.Add("FileSize", typeof(string));
                dtGrid.Columns.Add("FolderName", typeof(string));
                dtGrid.Columns.Add("FileVersion", typeof(string));
                dtGrid.Columns.Add("FileDesc", typeof(string));
                dtGrid.Columns.Add("FileMimeType", typeof(string));
                dtGrid.Columns.Add("FileViewURL", typeof(string));
                dtGrid.Columns.Add("FileViewText", typeof(string));
                dtGrid.Columns.Add("FileCreateWho", typeof(string));
                dtGrid.Columns.Add("FileCreateWhen", typeof(string));

                // The int parameter is concatenated into the filter expression as a number.
                DataRow[] drFiles = _dtFileInfo.Select("LatestVersion = False AND MasterFileInfoID = " + p_MasterFileInfoID);

                for (int i = 0; i < drFiles.Length; i++)
                {
                    DataRow drGrid = dtGrid.NewRow();
                    CreateGridRow(drFiles, i, ref drGrid, p_TimeZoneCode);
                    dtGrid.Rows.Add(drGrid);
                }

                return dtGrid;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #endregion

        public int GetThisUserTimeZoneNum
        {
            // Read from the user state captured at construction, not reread from Session.
            get { return _userState.TimeZoneNum; }
        }
    }
}
