/*
 * The hosting page can set the selected tools menu item and show or hide the ads cell. On the
 * first load the control fetches active rotator ads from the master database into the rotator.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.BUS.Exceptions;

public partial class app_usercontrols_redesign_tools_nav : System.Web.UI.UserControl
{
    public int SelectedIndex
    {
        set { MenuTools.SelectedIndex = value; }
    }

    public bool displayRotator
    {
        set { adsCell.Visible = value; }
    }

	protected void Page_Load(object sender, EventArgs e)
	{
        if (IsPostBack == false)
        {
        	// Ads are fetched only on the first request, not on postbacks.
        	RotatorBiz biz = new RotatorBiz();
	      
	      	biz.DBName = DB.masterdb;
	      	DataTable rotatorData = biz.getActiveRotatorAds(DB.appRotatorAdsDisplay);
	      	Rotator1.AdvertismentData = rotatorData;
        }
	}
}
