/*
 * Logs the user off when the page loads: saves and disposes the session's user state, removes it
 * from the session, signs out of forms authentication, then redirects to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Caching;
using System.Data.SqlClient;

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Logoff_Default : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        try
        {
            UserStateDTO userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            if (userState != null)
            {
                try
                {
                    userState.Save();
                }
                finally
                {
                    // Runs even if Save throws, so the state is disposed and removed before the
                    // outer catch handles the error.
                    userState.Dispose();
                    userState = null;
                    HttpContext.Current.Session.Remove("userState");
                }
            }
        }
        catch (Exception ex)
        {
            ActionReturn ar = new ActionReturn(false, "Error Logging Off", ex);
        }
        finally
        {
            // Sign-out runs in a finally block, so it happens whether or not saving succeeded.
            System.Web.Security.FormsAuthentication.SignOut();
        }

        Response.Redirect(ConvertPaths.VirDir() + "/Login.aspx");
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // Sends the user to the same login page that Page_Load redirects to.
        Response.Redirect(ConvertPaths.VirDir() + "/Login.aspx");
    }
}
