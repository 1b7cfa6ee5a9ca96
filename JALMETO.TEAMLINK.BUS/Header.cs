/*
 * Supplies the signed-in user's name, role and time zone, and which team features a page header
 * should show. The constructor captures the user state from the session and, through its team ID,
 * the team state from application state. Every getter then reads only these two captured objects.
 * With no session user or no stored team entry, the getters fall back to empty text, the Guest
 * role or false.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS 
{
public class Header : BaseStd
{
    #region Public Variables --------------------------------------------------------------------
    private UserStateDTO _userState;
    private TeamStateDTO _teamState;
    private bool disposed = false;
    #endregion 

    #region Constructor(s), Destructor(s), Dispose(s) -------------------------------------------
	public Header() 
    {
        // Null when the session holds no userState, and in that case the team lookup is skipped.
        _userState = (UserStateDTO) HttpContext.Current.Session["userState"];
        if (_userState != null)
        {
            // Team state is keyed as "Team" plus the ID, so TeamID 7 reads Application["Team7"]; a
            // missing entry leaves _teamState null.
            if (HttpContext.Current.Application["Team" + _userState.TeamID] != null)
            {
                _teamState = (TeamStateDTO) HttpContext.Current.Application["Team" + _userState.TeamID];
            }
        }
    }
    ~Header() 
    {
        Dispose
            (false);
    }
    public void Dispose() 
    {
        Dispose
            (true);
        GC.SuppressFinalize
            (this);
    }
    /// <summary>
    /// Only the explicit path drops the two references, while a finalizer call just sets the flag.
    /// The objects themselves remain in session and application state.
    /// </summary>
    private void Dispose(bool disposing) 
    {
        try 
        {
            if (!disposed) 
            {
                // Indicates if called from Dispose or Finalize.
                if (disposing) 
                {
                    // Dispose managed resources.
                    if (_teamState != null)
                    {
                        _teamState = null;
                    }
                    if (_userState != null) 
                    {
                        _userState = null;
                    }
                }
                disposed = true;
            }
        } 
        finally 
        {
        }
    }
    #endregion

    #region User Methods ------------------------------------------------------------------------
    public string GetUserName() 
    {
        if (_userState != null) 
        {
            // Joins first and last name with one space, so an empty first name still leaves a
            // leading space.
            return _userState.FirstName + " " + _userState.LastName;
        } 
        else 
        {
            return string.Empty;
        }
    }

    public string GetUserRoleName() 
    {
        if (_userState != null) 
        {
            return _userState.RoleNm;
        } 
        else 
        {
            return string.Empty;
        } 
    }

    public AppRolesTypes GetUserRoleType() 
    {
        if (_userState != null) 
        {
            // RoleID is cast directly, so an ID with no matching AppRolesTypes member still yields
            // that numeric value rather than Guest.
            return (AppRolesTypes) _userState.RoleID;
        } 
        else 
        {
            return AppRolesTypes.Guest;
        } 
    }

    /// <summary>
    /// Each Show method mirrors one feature flag of the team, and with no team state the feature is
    /// hidden.
    /// </summary>
    public bool ShowFiles()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionFiles;
        }
        else return false;
    }

    public bool ShowProjects()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionProjects;
        }
        else return false;
    }

    public bool ShowForum()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionForum;
        }
        else return false;
    }

    public bool ShowEmail()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionEmail;
        }
        else return false;
    }

    public bool ShowChat()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionChat;
        }
        else return false;
    }

    public bool ShowEvents()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionEvents;
        }
        else return false;
    }

    public bool ShowNews()
    {
        if (_teamState != null)
        {
            return _teamState.FunctionNews;
        }
        else return false;
    }

    public Int32 GetThisUserTimeZoneNum
    {
        get
        {
            // Returns the time zone number stored in the user state captured at construction.
            return _userState.TimeZoneNum;
        }
    }

    #endregion
}
}
