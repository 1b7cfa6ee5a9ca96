/*
 * Abstract base for data access classes that records who is calling. It captures the client IP
 * address when an object is constructed. After initDAM, it also holds the user's id and guid from
 * the session and a VistaDbHelper for running queries. It keeps a StringBuilder that derived
 * classes can reuse.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Base Data Access Method
	/// </summary>
	public abstract class baseDAM
	{
		protected VistaDbHelper _vdb;
		protected int _UserID = 0;
        protected string _UserGuid = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Read from the current HTTP request during construction, so derived objects can only be
        /// created while HttpContext.Current exists.
        /// </summary>
        protected string _IPAddress = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

		protected StringBuilder _sb = new StringBuilder();
		protected UnicodeEncoding _ue = new UnicodeEncoding();

        protected void initDAM()
        {
            // 9999 remains the user id when there is no session or no "userState" entry; the guid
            // then keeps its initial value.
            _UserID = 9999;
            HttpContext oContext = HttpContext.Current;
            if (oContext.Session != null)
            {
                if (oContext.Session["userState"] != null)
                {
                    UserStateDTO oUserState = (UserStateDTO)oContext.Session["userState"];
                    _UserGuid = oUserState.UserGuid;
                    _UserID = oUserState.UserID;
                }
            }

            // _vdb stays null until this runs, so derived classes must call initDAM before
            // querying.
            _vdb = new VistaDbHelper();
        }//end initDAM

        protected void ClearSb()
        {
            if (_sb.Length > 0)
            {
                _sb.Remove(0, _sb.Length);
            }
        }
	}
}
