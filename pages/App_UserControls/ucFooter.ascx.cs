/*
 * Renders the page footer: hides the trial panel unless the footer business object reports a
 * trial, then shows footer include text that is read and formatted once and kept in application
 * state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using System.Web.Security;

public partial class App_UserControls_ucFooter : BaseUserCtrl
{
    #region Private Variables

    #endregion
    #region Constructors
    #endregion
    #region Public Properties
    #endregion
    #region Protected and Private Methods

    #endregion
    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        FooterBus objBus = new FooterBus();

        if (!objBus.IsTrial)
        {
            pnlTrial.Visible = false;
        }

        if (objBus != null)
        {
            // Disposed once IsTrial has been read, since nothing later uses it.
            objBus.Dispose();
            objBus = null;
        }

        // Application state is shared by every request, so later edits to Footer.inc appear only
        // after this key is cleared or the application restarts.
        if (System.Web.HttpContext.Current.Application["MyFooter"] == null)
        {
            System.Web.HttpContext.Current.Application["MyFooter"] = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "Footer.inc"));
            litFileContents.Text = System.Web.HttpContext.Current.Application["MyFooter"].ToString();
        }
        else
        {
            litFileContents.Text = System.Web.HttpContext.Current.Application["MyFooter"].ToString();
        }
    }
    #endregion
}
