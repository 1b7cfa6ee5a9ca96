using System;
using System.Data;
using Desaware.StateCoder;
using JALMETO.TEAMLINK.DATA;
using System.Web;

namespace JALMETO.TEAMLINK.BUS
{
  public class FileUnzipBus
  {
    private UserStateDTO _userState;
    private FileInfoDAM _fileInfo;
    private TeamsDAM _damTeams;
    private bool disposed;

    /// <summary>
    /// Instantiates a new instance of the FileUnzipBus class.
    /// </summary>
    public FileUnzipBus()
    {
      disposed = false;

      _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
      _fileInfo = new FileInfoDAM();
      _damTeams = new TeamsDAM();
    }

    #region Dispose
    /// <summary>
    /// Finalize method. This is not normally needed but occasionally 
    /// system resources are not released.
    /// </summary>
    ~FileUnzipBus()
    {
      // Cleanup
      Dispose(false);
    }

    /// <summary>
    /// Public Dispose
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// All Dispose controll indirectly come to this point
    /// </summary>
    /// <param name="disposing">If disposing equals true, Dispose called directly.</param>
    private void Dispose(bool disposing)
    {
      // Execute only once
      try
      {
        // Be aware that Dispose may also be called from the finalize method.
        if (!this.disposed)
        {
          // If disposing equals true, the method has been called directly
          // or indirectly by a user's code.
          // Managed and unmanaged resources can be disposed
          if (disposing)
          {
            if (_userState != null)
            {
              _userState = null;
            }

            if (_damTeams != null)
            {
              _damTeams.Dispose();
              _damTeams = null;
            }

            if (_fileInfo != null)
            {
              _fileInfo.Dispose();
              _fileInfo = null;
            }
          }
        }

        // The dispose method has been executed
        this.disposed = true;
      }
      finally
      {
      }
    }
    #endregion

    public void UnzipLargeFile(int p_FileID)
    {
      ActionReturn ret;

      if (!_userState.PermFileDownloadFile)
      {
        ret = new ActionReturn(false, "Error: User attempted to download a file but this User does NOT have file download permissions.", true);
        return;
      }

      // get the file info to check to see if the teamid is the same
      DataTable dt = new DataTable();
      ret = _fileInfo.GetByID(p_FileID, out dt);
      if (ret.Action)
      {
        if (dt != null)
        {
          if (dt.Rows.Count > 0)
          { // get the team information

            DataTable teams = new DataTable();
            ret = _damTeams.GetByID(_userState.TeamID, out teams);
            if (ret.Action)
            {
              if (teams != null)
              {
                if (teams.Rows.Count > 0)
                {
                  if (Db.getInt32(dt, 0, "TeamID") == _userState.TeamID)
                  {
                    string teamGuid = Db.getString(teams, 0, "TeamGuid");
                    // clear out any previous downloads

                    DownloadStateMachineDAM dlDam = new DownloadStateMachineDAM();
                    DataTable dt2 = dlDam.GetAny(_userState.UserID);
                    if (dt2 != null)
                    {
                      if (dt2.Rows.Count > 0)
                      {
                        // since we have found files from a previous download, we can
                        // delete any downladed set of files, but first try to delete
                        // and previously unzipped file

                        try
                        {
                          System.IO.FileInfo fi = new System.IO.FileInfo(Db.getString(dt2, 0, "UnzippedFileNm"));
                          if (fi.Exists)
                          {
                            fi.Delete();
                          }

                          fi = null;
                        }
                        catch
                        {
                          // never mind if this fails, routine cleanup should clean up anyway
                        }

                        dlDam.DeleteAll(_userState.UserID);
                      }
                    }
                    dt2 = null;
                    if (dlDam != null)
                    {
                      dlDam.Dispose();
                      dlDam = null; 
                    }
                    // need to launch new file processing

                    FileUnzipStateMachine fu = new FileUnzipStateMachine();
                    fu.FileExt = Db.getString(dt, 0, "FileExt");
                    fu.FileID = p_FileID;
                    fu.FileMimeType =  Db.getString(dt, 0, "FileMimeType");
                    fu.FileName = Db.getString(dt, 0, "FileNm");
                    fu.FileSize = Db.getDouble(dt, 0, "FileSz");
                    fu.StoredFileName = Db.getString(dt, 0, "StoredFileNm");
                    fu.TeamGuid = teamGuid;
                    fu.TeamID = _userState.TeamID;

                    fu.UserGuid = _userState.UserGuid;
                    fu.UserID = _userState.UserID;
                    
                    fu.ReachedEndState +=
                      new EndStateHandler(ReachedEndStateEvent).Invoke;
                    fu.Start();

                    MaintenanceBus mb = new MaintenanceBus();
                    mb.Perform();
                    mb = null;
                  }
                }
              }
            }
          }
        }
      } 
    }


    public bool GetUnzipInfo(int p_FileInfoID, out string p_FileNm, out string p_FileExt,
                              out string p_FileMimeType, out string p_UnzippedFileNm)
    {
      ActionReturn ret;

      if (!_userState.PermFileDownloadFile)
      {
        ret = new ActionReturn(false, "Error: User attempted to download a file but this User does NOT have file download permissions.", true);
        p_FileNm = string.Empty;
        p_FileExt = string.Empty;
        p_FileMimeType = string.Empty;
        p_UnzippedFileNm = string.Empty;
        return false;
      }

      bool retVal = false;
      p_FileNm = string.Empty;
      p_FileExt = string.Empty;
      p_FileMimeType = string.Empty;
      p_UnzippedFileNm = string.Empty;

      DataTable dt = new DataTable();
      DownloadDAM dlDam = new DownloadDAM();

      dt = dlDam.GetByFileInfoID(p_FileInfoID, _userState.UserID);
      if (dt != null)
      {
        if (dt.Rows.Count > 0)
        {
          p_FileNm = Db.getString(dt, 0, "FileNm");
          p_FileExt = Db.getString(dt, 0, "FileExt");
          p_FileMimeType = Db.getString(dt, 0, "FileMimeType");
          p_UnzippedFileNm = Db.getString(dt, 0, "UnzippedFileNm");

          dlDam.UpdateStatus(Db.getInt64(dt, 0, "DownloadID"), (int)DownloadsStatus.DownloadStarted);
          retVal = true;
        }
      }

      if (dlDam != null)
      {
        dlDam.Dispose();
        dlDam = null;
      }

      return retVal;
    }


    private void ReachedEndStateEvent(object sender)
    {
      FileUnzipStateMachine stateMachine = (FileUnzipStateMachine)sender;

      EndStateHandler eventHandler =
        new EndStateHandler(ReachedEndStateEvent);
      stateMachine.ReachedEndState -= eventHandler.Invoke;

      stateMachine.Dispose();
      stateMachine = null;
    }

    private delegate void EndStateHandler(object sender);
  }
}
