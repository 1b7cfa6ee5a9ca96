using System;
using System.Web;
using System.Web.UI;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.VO;
using Utilities;

/// <summary>
/// Summary description for ucHeaderInclude
/// </summary>
public partial class App_UserControls_ucHeaderInclude : iControl
{

    #region Handle PrePage UserControl Selection

    protected void Page_Init(object sender, EventArgs e)
    {
        // Init runs before the page's Load, so the image directory is set before any page code
        // uses it.
        SetImageDirectory(this.Page);
    } // End sub

    #endregion Handle PrePage UserControl Selection
} // End Class App_UserControls_ucHeaderInclude
