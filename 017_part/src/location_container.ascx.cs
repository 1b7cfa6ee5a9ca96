/*
 * Data-binds the hosting page's header during init, so binding expressions in the head are
 * evaluated on every page using this control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class App_UserControls_LocationContainer : System.Web.UI.UserControl
{
    protected void Page_Init(object sender, EventArgs e)
    {
        Page.Header.DataBind();
    }
}
