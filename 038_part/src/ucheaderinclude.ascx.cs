/*
 * A user control class whose only handler, the load event, is empty, so it adds no server-side
 * behavior.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class app_usercontrols_ucheaderinclude : System.Web.UI.UserControl
{
    /// <summary>
    /// Runs on every load and changes no state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
}
