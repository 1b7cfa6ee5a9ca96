/*
 * Sets the admin home page's heading from the site map node for the current request when the page
 * is first loaded, and its description from an include file named after that node's resource key,
 * after the shared PageInit setup runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_Default : BasePage
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        PageInit();

        if (!Page.IsPostBack)
        {
            if (SiteMap.CurrentNode != null)
            {
                lblPageTitle.Text = SiteMap.CurrentNode.Title;

                if (SiteMap.CurrentNode.ResourceKey != null)
                {
                    // A node with resource key "admin" reads the path returned for "incPath" with
                    // "admin.inc" appended, and FormatParams processes that text before it is
                    // shown.
                    lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
                }
            }
        }

    }
}
