/*
 * Points the three script tags at files under a folder path taken from Session["JavaScriptFile"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class App_UserControls_ucHeaderInclude : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        // The path is built by plain concatenation, so the session value must already end with a
        // separator, and a missing session entry throws.
        this.jquery_js.Src = HttpContext.Current.Session["JavaScriptFile"].ToString() + @"jquery-1.4.2.js";
        this.prototype_js.Src = HttpContext.Current.Session["JavaScriptFile"].ToString() + "prototype.js";
        this.public_Common_js.Src = HttpContext.Current.Session["JavaScriptFile"].ToString() + "Public_Common.js";
    }
}
