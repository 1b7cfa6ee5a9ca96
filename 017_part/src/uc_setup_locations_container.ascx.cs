/*
 * This user control's Page_Load is empty, so the class adds no behavior to the base UserControl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.Expressions;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class app_usercontrols_uc_setup_locations_container : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
