using System.Data;
using JALMETO.TEAMLINK.DATA;
using System;
using System.Web;

namespace JALMETO.TEAMLINK.BUS
{
  public class AppRoles
  {
    #region Member Variables
    private UserStateDTO _userState;
    private bool disposed;
    #endregion

    #region ClassCreation / Destruction
    //*****************************************************************************
    //*
    //* Class Name              :  AppRoles
    //*
    //* Constructor Syntax;
    //*
    //*           AppRoles()
    //*
    //* This class performs default constructor and destructor duties.
    //*
    //*****************************************************************************
    public AppRoles()
    {
      disposed = false;

      if (HttpContext.Current.Session != null)
        _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
    }

    #region Dispose
    /// <summary>
    /// Finalize method. This is not normally needed but occasionally 
    /// system resources are not released.
    /// </summary>
    ~AppRoles()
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

    #region IsSuper
    //*****************************************************************************
    //*
    //* Method Name             :  IsSuper
    //*
    //*           Syntax
    //*
    //*                 IsSuper()
    //*
    //* This method determines if the active user is a SuperUser
    //*
    //*****************************************************************************
    public bool IsSuper()
    {
      return IsSuper(_userState.UserID);
    }

    public bool IsSuper(int p_UserID)
    {
      SuperUsersXRolesDAM superUsersXRoles = new SuperUsersXRolesDAM();
      DataTable dt = new DataTable();

      ActionReturn ret = superUsersXRoles.GetRolesByUserID(p_UserID, ref dt);
      if (ret.Action)
      {
        if (dt.Rows.Count > 0)
        {
          dt.Dispose();
          dt = null;
          return true;
        }
      }

      dt.Dispose();
      dt = null;
      return false;
    }
    #endregion

    #region IsSuperAdmin
    //*****************************************************************************
    //*
    //* Method Name             :  IsSuperAdmin
    //*
    //*           Syntax
    //*
    //*                 IsSuperAdmin()
    //*
    //* This method determines if the active user is a super admin
    //*
    //*****************************************************************************
    public bool IsSuperAdmin()
    {
      return IsSuperAdmin(_userState.UserID);
    }

    public bool IsSuperAdmin(int p_UserID)
    {
      SuperUsersXRolesDAM superUsersXRoles = new SuperUsersXRolesDAM();
      DataTable dt = new DataTable();

      ActionReturn ret = superUsersXRoles.GetRolesByUserID(p_UserID, ref dt);
      if (ret.Action)
      {
        if (dt.Rows.Count > 0)
        {
          if (Db.getInt32(dt, 0, "RoleID") == (int)AppRolesTypes.SuperAdmin)  // super admin
          {
            dt.Dispose();
            dt = null;
            return true;
          }
        }
      }

      dt.Dispose();
      dt = null;
      return false;
    }
    #endregion

    #region IsSuperTeamAdmin
    //*****************************************************************************
    //*
    //* Method Name             :  IsSuperTeamAdmin
    //*
    //*           Syntax
    //*
    //*                 IsSuperTeamAdmin()
    //*
    //* This method determines if the active user is a super team admin
    //*
    //*****************************************************************************
    public bool IsSuperTeamAdmin()
    {
      return IsSuperTeamAdmin(_userState.UserID);
    }

    public bool IsSuperTeamAdmin(int p_UserID)
    {
      SuperUsersXRolesDAM superUsersXRoles = new SuperUsersXRolesDAM();
      DataTable dt = new DataTable();

      ActionReturn ret = superUsersXRoles.GetRolesByUserID(p_UserID, ref dt);
      if (ret.Action)
      {
        if (dt.Rows.Count > 0)
        {
          if (Db.getInt32(dt, 0, "RoleID") == (int)AppRolesTypes.SuperTeamAdmin) // super team admin
          {
            superUsersXRoles.Dispose();
            superUsersXRoles = null;
            dt.Dispose();
            dt = null;
            return true;
          }
        }
      }

      superUsersXRoles.Dispose();
      superUsersXRoles = null;
      dt.Dispose();
      dt = null;
      return false;
    }
    #endregion

    #region IsThisTeamAdmin
    //*****************************************************************************
    //*
    //* Method Name             :  IsThisTeamAdmin
    //*
    //*           Syntax
    //*
    //*                 IsThisTeamAdmin()
    //*
    //* This method determines if the active user is an admin of the active team
    //*
    //*****************************************************************************
    public bool IsThisTeamAdmin()
    {
      if (_userState.RoleID == (int)AppRolesTypes.TeamAdmin)  
      {
        return true;
      }

      return false;
    }

    #endregion
  }
}
