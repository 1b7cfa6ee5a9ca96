using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.SessionState;
using System.Web.Caching;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class app_usercontrols_ucleftnavforum : System.Web.UI.UserControl
{
    #region Variables
    protected ForumBus _forumBus;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding runs before _forumBus is created, so binding expressions in this control see
        // _forumBus as null.
        this.DataBind();

        // instantiate busines objects needed by this page
        _forumBus = new ForumBus();

    } // Page_Load

    #region Page
    /// <summary>
    /// Disposes the business object at the end of each request; nulling it stops a second unload
    /// from disposing it twice.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        // make sure that the busines objects used by this page are disposed and null DAMHIK
        if (_forumBus != null)
        {
            _forumBus.Dispose();
            _forumBus = null;
        }
    }
    #endregion

}
