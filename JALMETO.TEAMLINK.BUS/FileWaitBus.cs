/*
 * Tracks one user's download of a file through its status values: reads the current status and
 * moves it to waiting or completed. The user comes from the session "userState" at construction
 * and every method uses its UserID, so an instance belongs to one request's user; Dispose releases
 * the data object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// Values stored in the download row's Status column; CheckUnzipStatus returns them as an int,
    /// with 0 meaning no row was found.
    /// </summary>
    public enum DownloadsStatus
    {
        Started = 1,
        Error = 2,
        UnzipCompleted = 3,
        DownloadStarted = 4,
        DownloadWait = 5,
        DownloadCompleted = 6,
    };

    public class FileWaitBus : BaseStd
    {
        private DownloadDAM _damDownload = null;
        private UserStateDTO _userState = null;
        private bool disposed = false;

        #region Initial Methods

        /// <summary>
        /// Needs a current HTTP context whose session holds a UserStateDTO under "userState"; the
        /// methods read its UserID and PermFileDownloadFile.
        /// </summary>
        public FileWaitBus()
        {
            disposed = false;
            _damDownload = new DownloadDAM();
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];

        }

        ~FileWaitBus()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true, the data object is disposed and the fields cleared; from the
        /// finalizer only the flag is set, and the flag makes later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        if (_damDownload != null)
                        {
                            _damDownload.Dispose();
                            _damDownload = null;
                        }
                        if (_userState != null)
                        {
                            _userState = null;
                        }
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }

        #endregion

        #region Actions Methods

        /// <summary>
        /// Uses the first row for this file and user: a matching FileInfoID returns its Status,
        /// e.g. 3 for UnzipCompleted, a different ID returns Error (2), and no rows or a null table
        /// return 0.
        /// </summary>
        public int CheckUnzipStatus(int p_FileInfoID)
        {
            int intRet = 0;

            DataTable dtDownloads = _damDownload.GetByFileInfoID(p_FileInfoID, _userState.UserID);

            if (dtDownloads != null)
            {
                if (dtDownloads.Rows.Count > 0)
                {
                    if (Db.getInt32(dtDownloads, 0, "FileInfoID") == p_FileInfoID)
                    {
                        intRet = Db.getInt32(dtDownloads, 0, "Status");
                    }
                    else
                    {
                        intRet = (int)DownloadsStatus.Error;
                    }
                }
            }

            return intRet;
        }

        /// <summary>
        /// A user without file download permission leaves the status unchanged; otherwise the first
        /// matching row's DownloadID is set to DownloadWait (5).
        /// </summary>
        public void UpdateDownloadWaitStatus(int p_FileInfoID)
        {
            if (!_userState.PermFileDownloadFile)
            {
                ActionReturn aRet = new ActionReturn(false, "Error: User attempted to download a file but this User does NOT have file download permissions.", true);
                return;
            }

            DataTable dtDownloads = new DataTable();
            DownloadDAM damDownload = new DownloadDAM();

            dtDownloads = damDownload.GetByFileInfoID(p_FileInfoID, _userState.UserID);

            if (dtDownloads != null)
            {
                if (dtDownloads.Rows.Count > 0)
                {
                    damDownload.UpdateStatus(Db.getInt64(dtDownloads, 0, "DownloadID"), (int)DownloadsStatus.DownloadWait);
                }
            }
        }

        /// <summary>
        /// Same checks as UpdateDownloadWaitStatus, but the first row is set to DownloadCompleted
        /// (6); with no rows nothing is updated.
        /// </summary>
        public void UpdateDownloadCompleteStatus(int p_FileInfoID)
        {

            if (!_userState.PermFileDownloadFile)
            {
                ActionReturn aRet = new ActionReturn(false, "Error: User attempted to download a file but this User does NOT have file download permissions.", true);
                return;
            }

            DataTable dtDownloads = new DataTable();
            DownloadDAM damDownload = new DownloadDAM();

            dtDownloads = damDownload.GetByFileInfoID(p_FileInfoID, _userState.UserID);

            if (dtDownloads != null)
            {
                if (dtDownloads.Rows.Count > 0)
                {
                    damDownload.UpdateStatus(Db.getInt64(dtDownloads, 0, "DownloadID"), (int)DownloadsStatus.DownloadCompleted);
                }
            }
        }

        #endregion

    }
}
