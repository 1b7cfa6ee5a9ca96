using System;
using System.Data;
using JALMETO.TEAMLINK.DATA;
using System.Text.RegularExpressions;
using JALMETO.TEAMLINK.COMMON;
using System.Web;


namespace JALMETO.TEAMLINK.BUS
{
  public class Login : BaseStd
  {
    #region Member Variables
    private UsersDAM _damUsers;
    private Hashing _hash;
    private AppStateDTO _appState;
    private EventLogger _eventLogger;
    private bool disposed;
    #endregion

    #region ClassCreation / Destruction
    //*****************************************************************************
    //*
    //* Class Name              :  Login
    //*
    //* Constructor Syntax;
    //*
    //*           Login()
    //*
    //* This class performs default constructor and destructor duties.
    //*
    //*****************************************************************************
    public Login()
    {
      disposed = false;

      _damUsers = new UsersDAM();
      _hash = new Hashing();
      _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
      _eventLogger = new EventLogger();
    }

    #region Dispose
    /// <summary>
    /// Finalize method. This is not normally needed but occasionally 
    /// system resources are not released.
    /// </summary>
    ~Login()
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
            if (_damUsers != null)
            {
              _damUsers.Dispose();
              _damUsers = null;
            }

            
            _hash = null;
            _appState = null;

            if (_eventLogger != null)
            {
              _eventLogger.Dispose();
              _eventLogger = null;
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

    #endregion

    #region ValidateUser
    //*****************************************************************************
    //*
    //* Method Name             :  ValidateUser
    //*
    //*           Syntax
    //*
    //*                 ValidateUser(LoginID, Password, out RedirectUrl)
    //*
    //*           where:
    //*                 LoginID = login id of the user (string, required)
    //*                 Password = password of the user (string, required)
    //*                 RedirectUrl = page to go to after login (string, out)
    //*
    //* Validates a user's login
    //*
    //*****************************************************************************
    public LoginReturnTypes ValidateUser(string p_LoginID, string p_Password, out string p_RedirectUrl)
    {
      p_RedirectUrl = string.Empty;

      if (HttpContext.Current.Application["AppState"] == null)
      {
        AppBus.Startup();
        if (HttpContext.Current.Application["AppState"] == null)
        {
          return LoginReturnTypes.LoginFailed;
        }
        _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
      }

      if (!DataValidation.Validate(p_LoginID, "^[a-zA-Z0-9*?$/\\-_ ~#%\\\\]", -1, 50))
        return LoginReturnTypes.LoginFailed;

      if (!DataValidation.Validate(p_Password, "^[a-zA-Z0-9*?$/\\-_ ~#%\\\\]", -1, 50))
        return LoginReturnTypes.LoginFailed;

      // make sure this database is verified
      GlobalSystem.VerifyDatabase();

      string retMsg = string.Empty;
      string encPassword = _hash.Hash(p_LoginID.Trim().ToLower().ToString() + p_Password.ToString());


      DataTable dt = new DataTable();

      ActionReturn ret = _damUsers.GetByLoginID(p_LoginID, out dt);
      if (!ret.Action)
        return LoginReturnTypes.LoginFailed;

      bool successfulUserRetrieval = false;

      if (dt.Rows.Count > 0)
      { 
        successfulUserRetrieval = true;

        // check to see if we allow attempts to be unlimited or reached
        switch (LoginChecks(dt, p_LoginID, encPassword))
        {
          case LoginReturnTypes.LoginSuccessful:
            DesawareLicensing license = new DesawareLicensing();
            bool pass = license.Validate();
            if (license != null)
            {
              license.Dispose();
              license = null;
            }

            if (!pass)
            {
              return LoginReturnTypes.LicenseException;
            }

            UserStateDTO sessionUserState = new UserStateDTO(ConvertNull.ToGuidString(Db.getString(dt, 0, "UserGuid")));
            HttpContext.Current.Session.Add("userState", sessionUserState);

            if (HttpContext.Current.Request.QueryString["LinkID"] != null)
            {
              string linkID = ConvertNull.ToString(HttpContext.Current.Request.QueryString["LinkID"]);
              p_RedirectUrl = ProcessLinkID(linkID);
            }

            UsaBus usa = new UsaBus();
            bool hasAgreedToUsa = usa.Exists(Db.getString(dt, 0, "UserGuid"));
            if (!hasAgreedToUsa)
            {
              p_RedirectUrl = "Home/USA.aspx";
            }

            // log successful login
            if (_appState.LogSuccessfulUserLogin)
            {
              LoginTimes lt = new LoginTimes();
              lt.Add();
              lt.Dispose();
              if (lt != null)
              {
                lt = null;
              }

              string browser = HttpContext.Current.Request.Browser.Browser.ToString();
              string version = HttpContext.Current.Request.Browser.Version.ToString();

              if (hasAgreedToUsa)
              {
                _eventLogger.WriteSuccessAudit(string.Format("User [{0}] - [{1}] successfully logged in. Browser [{2}] - Version [{3}]",
                                                             p_LoginID, sessionUserState.FirstName + " " + sessionUserState.LastName, browser, version));
              }
              else
              {
                _eventLogger.WriteSuccessAudit(string.Format("User [{0}] - [{1}] successfully logged in but need to show Use of Services Agreement. Browser [{2}] - Version [{3}]", 
                                                            p_LoginID, sessionUserState.FirstName + " " + sessionUserState.LastName, browser, version));
              }
            }

            return LoginReturnTypes.LoginSuccessful;


          case LoginReturnTypes.LoginFailed:
            if (_appState.LogUnsuccessfulUserLogin)
            {
              if (successfulUserRetrieval)
              {
                _eventLogger.WriteFailureAudit(string.Format("User [{0}] failed to log in.", p_LoginID));
              }
            }
            return LoginReturnTypes.LoginFailed;

          case LoginReturnTypes.AccountLocked:
            // log unsuccessful login
            if (_appState.LogUnsuccessfulUserLogin)
            {
              _eventLogger.WriteFailureAudit(string.Format("User [{0}] failed to log in. Account Locked.", p_LoginID));
            }
            return LoginReturnTypes.AccountLocked;

          default:
            // log unsuccessful login
            if (_appState.LogUnsuccessfulUserLogin)
            { 
              if (successfulUserRetrieval)
              {
                _eventLogger.WriteFailureAudit(string.Format("User [{0}] failed to log in.", p_LoginID));
              }
            }
            return LoginReturnTypes.LoginFailed;
        }
      }
      else 
      {
        if (p_LoginID.ToString().Trim().ToLower() == "admin") // then the ADMIN doesn't even exist!
        {
          InitUsers(); // reinitialize users
          ret = _damUsers.GetByLoginID(p_LoginID, out dt);
          if (!ret.Action)
          {
            return LoginReturnTypes.LoginFailed;
          }
          else
          {
            encPassword = _hash.Hash(p_LoginID.Trim().ToLower().ToString() + p_Password.ToString());
            switch (LoginChecks(dt, p_LoginID, encPassword))
            {
              case LoginReturnTypes.LoginSuccessful:

                DesawareLicensing license = new DesawareLicensing();
                bool pass = license.Validate();
                if (license != null)
                {
                  license.Dispose();
                  license = null;
                }

                if (!pass)
                {
                  return LoginReturnTypes.LicenseException;
                }

                UserStateDTO sessionUserState = new UserStateDTO(ConvertNull.ToGuidString(Db.getString(dt, 0, "UserGuid")));
                HttpContext.Current.Session.Add("userState", sessionUserState);

                if (HttpContext.Current.Request.QueryString["LinkID"] != null)
                {
                  string linkID = ConvertNull.ToString(HttpContext.Current.Request.QueryString["LinkID"]);
                  p_RedirectUrl = ProcessLinkID(linkID);
                }

                UsaBus usa = new UsaBus();
                bool hasAgreedToUsa = usa.Exists(Db.getString(dt, 0, "UserGuid"));
                if (!hasAgreedToUsa)
                {
                  p_RedirectUrl = "Home/USA.aspx";
                }

                // log successful login
                if (_appState.LogSuccessfulUserLogin)
                {
                  LoginTimes lt = new LoginTimes();
                  lt.Add();
                  lt.Dispose();
                  if (lt != null)
                  {
                    lt = null;
                  }

                  string browser = HttpContext.Current.Request.Browser.Browser.ToString();
                  string version = HttpContext.Current.Request.Browser.Version.ToString();

                  if (hasAgreedToUsa)
                  {
                    _eventLogger.WriteSuccessAudit(string.Format("User [{0}] - [{1}] successfully logged in. Browser [{2}] - Version [{3}]",
                                                                 p_LoginID, sessionUserState.FirstName + " " + sessionUserState.LastName, browser, version));
                  }
                  else
                  {
                    _eventLogger.WriteSuccessAudit(string.Format("User [{0}] - [{1}] successfully logged in but need to show Use of Services Agreement. Browser [{2}] - Version [{3}]",
                                                                 p_LoginID, sessionUserState.FirstName + " " + sessionUserState.LastName, browser, version));
                  }
                }

                return LoginReturnTypes.LoginSuccessful;

              case LoginReturnTypes.LoginFailed:
                return LoginReturnTypes.LoginFailed;

              case LoginReturnTypes.AccountLocked:
                // log unsuccessful login
                if (_appState.LogUnsuccessfulUserLogin)
                {
                  _eventLogger.WriteFailureAudit(string.Format("User [{0}] failed to log in. Account Locked.", p_LoginID));
                }
                return LoginReturnTypes.AccountLocked;

              default:
                return LoginReturnTypes.LoginFailed;
            }
          }
        }
        else  // then the user just does not exist
        {
          return LoginReturnTypes.LoginFailed;
        }
      }
    }

    private LoginReturnTypes LoginChecks(DataTable dt, string p_LoginID, string p_Password)
    {
      ActionReturn ret;

      // make sure matching password
      if (Convert.ToString(dt.Rows[0].ItemArray[dt.Columns["Pwd"].Ordinal]) == p_Password)
      {
        // make sure the account is not locked out 
        if (!Db.getBoolean(dt, 0, "Locked"))
        {
          if (Db.getInt32(dt, 0, "Attempts") > 1) // system will track any attempts greater than 1
          {
            ret = _damUsers.UpdateAttempts(Db.getInt32(dt, 0, "UserID"), 1, Db.getInt32(dt, 0, "ConcurrencyID"));
          }

          return LoginReturnTypes.LoginSuccessful;
        }
        else // account is locked
        {
          return LoginReturnTypes.AccountLocked;
        }
      }
      else // password failed
      {
        // Allow incorrect password infinitely for the admin account
        if (p_LoginID.ToString().Trim().ToLower() == "admin")
        {
          return LoginReturnTypes.LoginFailed;
        }

        // make sure account is not already locked
        if (!Db.getBoolean(dt, 0, "Locked"))
        {
          // check for excessive incorrect password entries
          if (Db.getInt32(dt, 0, "Attempts") <= Db.getInt32(dt, 0, "Allowed"))
          {
            // one more strike
            ret = _damUsers.UpdateAttempts(Db.getInt32(dt, 0, "UserID"), Db.getInt32(dt, 0, "Attempts") + 1,
                                          Db.getInt32(dt, 0, "ConcurrencyID"));
            return LoginReturnTypes.LoginFailed;
          }
          else // b/c this account has exceeded the number of attempts, we lock this account for unsuccessful attempts
          {
            ret = _damUsers.UpdateLocked(Db.getInt32(dt, 0, "UserID"), true, Db.getInt32(dt, 0, "ConcurrencyID"));

            return LoginReturnTypes.AccountLocked;
          }
        }
        else  // account is locked
        {
          return LoginReturnTypes.AccountLocked;
        }
      }
    }
    #endregion

    #region InitUsers
    //*****************************************************************************
    //*
    //* Method Name             :  InitUsers
    //*
    //*           Syntax
    //*
    //*                 InitUsers()
    //*
    //* Purpose: Identifies if the USERS table has any records. If so no further
    //*          action is taken. If the table is empty then we create a user with
    //*          administrative privileges. This only happens during an initial install.
    //*****************************************************************************
    private void InitUsers()
    {
      ActionReturn ret;

      DataTable users = new DataTable();
      ret = _damUsers.GetAll(out users);
      if (!ret.Action) return;

      if (users.Rows.Count > 0) return; // throw out any other users here

      string loginID = "admin";
      Guid idGuid = new Guid("{87946074-b785-4b0c-828d-527ac6bda6b2}");
      string userGuid = idGuid.ToString();
      string passwordHash = _hash.Hash(loginID + "yourteamlink");
      int resident = 1;
      int allowed = 7;
      bool locked = false;
      DateTime validUntil = DateTime.Now.AddDays(9999); //date out to 9999
      string passwordQuestion = "Favorite color";
      string passwordAnswer = "Blue";
      double allowedFileSizeMB = 1048576000000;  // basically 1 TB

      // insert this record into the users table
      ret = _damUsers.Insert(loginID, userGuid, passwordHash, resident, allowed, locked, validUntil, passwordQuestion, passwordAnswer, allowedFileSizeMB);
    }
    #endregion

    private string ProcessLinkID(string p_LinkID)
    {
      try
      {

        Regex isGuid = new Regex("^(?i:[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12})$");

        if (!isGuid.IsMatch(p_LinkID))
        {
          return string.Empty;
        }

        LinksDAM linksDam = new LinksDAM();
        DataTable dt = linksDam.GetLink(ConvertNull.ToGuidString(p_LinkID));

        if (dt != null)
        {
          if (dt.Rows.Count > 0)
          {
            UserStateDTO sessionUserState = (UserStateDTO)HttpContext.Current.Session["userState"];

            // check to determin ferther processing

            if (ConvertNull.ToGuidString(Db.getString(dt, 0, "UserGuid")) == sessionUserState.UserGuid) // if the user sent the info to themselves
            {
              if (Db.getBoolean(dt, 0, "ActiveFlag") && // if the link is active (not deleted) and
                  Db.getDateTime(dt, 0, "ValidUntil") > DateTime.Now) //  if the link has not expired
              {
                // if the user has permission to access the team
                DataTable dt2 = new DataTable();
                TeamsDAM teamDam = new TeamsDAM();


                ActionReturn ret = teamDam.GetByUserIDTeamID(sessionUserState.UserID, Db.getInt32(dt, 0, "TeamID"), out dt2);
                if (ret.Action)
                {
                  if (dt2.Rows.Count > 0)
                  {
                    if (sessionUserState.TeamID != Db.getInt32(dt, 0, "TeamID"))
                    {
                      sessionUserState.TeamID = Db.getInt32(dt, 0, "TeamID");
                      sessionUserState.TeamName = Db.getString(dt2, 0, "TeamNm");
                    }

                    // update the link (i.e. if the user has clicked the link, then the link is used

                    linksDam.UpdateLink(ConvertNull.ToGuidString(p_LinkID), HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]);

                    string url = Db.getString(dt, 0, "PostUrl") + "?" + tamperProof.HashQueryString(Db.getString(dt, 0, "PostUrlParameters"));
                    return url;
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        string errMsg = e.Message;
      }

      // if the link could not be processed, no redirect is given

      return string.Empty;
    }
  }
}
