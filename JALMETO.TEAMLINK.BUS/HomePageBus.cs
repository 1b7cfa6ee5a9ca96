/*
 * Gives pages the team ID of the signed-in user, read from the "userState" session object captured
 * when the instance is built; Dispose only clears that reference.
 */
using System;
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
    public class HomePageBus
    {
        #region Properties

        protected UserStateDTO _userState;
        private bool disposed = false;

        #endregion

        #region Initial Methods

        /// <summary>
        /// The session is read only when one exists; without one, _userState stays null.
        /// </summary>
        public HomePageBus()
        {
            disposed = false;
            if (HttpContext.Current.Session != null)
                _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
        }

        ~HomePageBus()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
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

        #region Actions

        /// <summary>
        /// Returns the TeamID from the UserStateDTO captured at construction, so the instance must
        /// have been built with a session holding "userState".
        /// </summary>
        public int GetMyTeamID()
        {
            return _userState.TeamID;
        }

        #endregion

    }
}
