/*
 * A write-only SelectedIndex lets the hosting page choose the selected setup menu item. Page_Load
 * does nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.BUS.Exceptions;

public partial class app_usercontrols_uc_setup_nav : System.Web.UI.UserControl
{
    public int SelectedIndex
    {
        set { MenuSetup.SelectedIndex = value; }
    }

	protected void Page_Load(object sender, EventArgs e)
	{
	}
}
