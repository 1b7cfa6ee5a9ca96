/*
 * Records and checks a user's acceptance through UsaDAM, keyed by the user's GUID with its braces
 * removed. Accepted reads the session user state and treats an existing record as acceptance;
 * otherwise it stores a new record with the request's remote address. Each path that ends in
 * acceptance writes a success audit entry naming the user. Dispose releases the data-access
 * object, and the finalizer only marks the object as disposed.
 */
using JALMETO.TEAMLINK.DATA;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    public class UsaBus : System.IDisposable
    {
        #region *** Attributes ***

        private bool disposed;
        private JALMETO.TEAMLINK.DATA.UsaDAM _damUsa = null;
        #endregion

        #region *** Class implementation ***
        public UsaBus()
        {
            this.disposed = false;
            _damUsa = new JALMETO.TEAMLINK.DATA.UsaDAM();
        }
        ~UsaBus()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            try
            {
                if (this.disposed == false)
                {
                    if (disposing == true)
                    {
                        if (_damUsa != null)
                        {
                            _damUsa.Dispose();
                            _damUsa = null;
                        }
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Braces are stripped first, so {ABC} and ABC look up the same record; a null p_UserGuid
        /// throws at the first Replace. Returns true only when Get returns a table with at least
        /// one row.
        /// </summary>
        public bool Exists(string p_UserGuid)
        {
            p_UserGuid = p_UserGuid.Replace("{", string.Empty);
            p_UserGuid = p_UserGuid.Replace("}", string.Empty);

            DataTable dt = _damUsa.Get(p_UserGuid);
            if (dt == null)
            {
                return false;
            }
            else
            {
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the brace-free GUID together with the request's REMOTE_ADDR, turned into a string
        /// by ConvertNull; the result is whatever UsaDAM.Set reports.
        /// </summary>
        public bool Set(string p_UserGuid)
        {
            bool bRet = false;
            p_UserGuid = p_UserGuid.Replace("{", string.Empty);
            p_UserGuid = p_UserGuid.Replace("}", string.Empty);

            bRet = _damUsa.Set(p_UserGuid
                               , JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"])
                               );
            return bRet;
        }

        public bool Accepted()
        {
            // Without a session user state the method returns false and writes no audit entry.
            if (HttpContext.Current.Session["userState"] == null)
            {
                return false;
            }
            bool bAccepted = false;
            UserStateDTO userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            EventLogger el = new EventLogger();

            // An existing record counts as acceptance without writing a new one; a new record is
            // logged only when Set succeeds, so every call that returns true leaves an audit
            // entry.
            if (Exists(userState.UserGuid))
            {
                el.WriteSuccessAudit(string.Format("User [{0}] accepted USA.", userState.FirstName + " " + userState.LastName));
                bAccepted = true;
            }
            else
            {
                bAccepted = Set(userState.UserGuid);
                if (bAccepted)
                {
                    el.WriteSuccessAudit(string.Format("User [{0}] accepted USA.", userState.FirstName + " " + userState.LastName));
                }
            }
            userState = null;
            
            // The logger is disposed and released before the result is returned.
            if (el != null)
            {
                el.Dispose();
                el = null;
            }            
            return bAccepted;
        }
        #endregion
    }
}
