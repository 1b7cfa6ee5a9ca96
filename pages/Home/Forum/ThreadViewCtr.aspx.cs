/*
 * Counts one view of a forum thread, then sends the browser on to the thread page with the thread
 * and forum ids in a hashed query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
public partial class Home_Forum_ThreadViewCtr : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        Int32 fID = 0;
        Int32 tID = 0;

        fID = Qs.getInt32("fID");
        tID = Qs.getInt32("tID");

        ForumBus frmBus = new ForumBus();
        try
        {
            // The count is made before redirecting, so if it throws, no redirect happens.
            frmBus.IncrementViews(fID, tID);
            Response.Redirect("ThreadView.aspx?" + tamperProof.HashQueryString("tID=" + tID + "&fID=" + fID), false);
            Response.End();
        }
        finally
        {
            if (frmBus != null)
            {
                // Runs whether the increment or redirect succeeds or throws.
                frmBus.Dispose();
                frmBus = null;
            }
        }
    }
}
