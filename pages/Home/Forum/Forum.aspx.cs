using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.SessionState;
using System.Web.Caching;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using TimeZoneSourceCode;

public partial class Home_Forum_Forum : BasePage
{
    #region Variables
    protected ForumBus _forumBus;
    protected int _ForumID;
    protected string _fIDQtp;
    protected UserPreferences _userPreferences;
    #endregion

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // standard things to do when a page loads
        base.PageInit();

        // this page's specific include javascript files

        Page.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        // instantiate busines objects needed by this page
        _forumBus = new ForumBus();
        _userPreferences = new UserPreferences();

        // does this forum exist?
        if (Request.QueryString["fID"] != null)
        {
            // An explicit fID always wins over the last visited forum.
            _ForumID = Qs.getInt32("fID");
            // The tamper-proof hash of this fID is kept so it can be reused when building links.
            _fIDQtp = tamperProof.HashQueryString("fID=" + _ForumID);
        }
        else
        {
            // Without fID, fall back to the forum visited last; a result of zero or less leaves
            // _ForumID at 0.
            int _fID = _forumBus.GetfIDFromPrevPageVisited();
            if (_fID > 0)
            {
                _ForumID = _fID;
            }

            int? forumID = _ForumID;
            // 0 means no forum could be found, so the visitor is sent to the forum list instead.
            if (forumID == null || forumID == 0)
            {
                // the data doesn't exist
                // go to the default forum page
                Response.Redirect("default.aspx");
                Response.Flush();
                Response.End();
            }
            else
            {
                // load the query string variables with the select clause
                Response.Redirect(Request.ServerVariables["SCRIPT_NAME"] + "?" + tamperProof.HashQueryString("fID=" + _ForumID));
                Response.Flush();
                Response.End();
            }
        }


        // Header, time zone list and grid are built only on first load; postbacks keep them in
        // view state, and the event handlers rebind the grid.
        if (!Page.IsPostBack)
        {
            // do onload special things here
            InitFlds(); // fill page header
            CreateGrid();
        } // NOT PostBack


    } // Page_Load

    #region Page
    protected void Page_Unload(object sender, EventArgs e)
    {
        // make sure that the busines objects used by this page are disposed and null DAMHIK
        if (_forumBus != null)
        {
            _forumBus.Dispose();
            _forumBus = null;
        }
        if (_userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
    }
    #endregion

    #region Utility Functions
    private void InitFlds()
    {
        // header information
        SiteMapNode currentNode = SiteMap.CurrentNode;

        if (currentNode != null)
        {
            lblPageTitle.Text = currentNode.Title;
            if (currentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text =
                    IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath")
                    + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        // The time zone source is one object shared by the whole application, not built per
        // request.
        TimeZoneSource tmpObj = (TimeZoneSource)HttpContext.Current.Application["tzs"];

        try
        {
            // dataBind timezones list

            cboTimeZone.DataSource = tmpObj.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";

            // Get Time Zone saved in User Account

            string cboTimeZoneSelectedValue = _userPreferences.Get("TimeZonePref");
            // An empty preference means the visitor never picked a zone, so the zone from their
            // profile is used.
            if (cboTimeZoneSelectedValue == string.Empty)
            {
                // set default value to user's profile

                cboTimeZone.SelectedValue =
                    ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);
            }
            else
            {
                // set default value to saved preference

                cboTimeZone.SelectedValue = cboTimeZoneSelectedValue;
            }
            // SelectedValue set before DataBind is applied once the items exist.
            cboTimeZone.DataBind();

        }
        catch (Exception ex)
        {
            // On any failure the list is rebound with zone "0", the zone used for unregistered
            // users, so the page still renders.
            string message = ex.Message;

            // dataBind timezones list

            cboTimeZone.DataSource = tmpObj.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";

            cboTimeZone.SelectedValue = "0"; // unregistered user's TZ
            cboTimeZone.DataBind();
        }

        //Skinning the grid control with current selected skin
        RadGridForum.Skin = Page.Theme;

        // control add thread panel visiblity
        if (_forumBus.VerifyThreadCreatePermissions)
        {
            pnlAddThread.Visible = true;
        }

        // get forum data
        DataTable dt = _forumBus.GetForumInfo(_ForumID,
            ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        if (dt.Rows.Count > 0)
        {
            lblMsgTitle.Text = "Additional Information";
            lblMsgDesc.Text = "The forum name: <b>" + HttpUtility.HtmlEncode(Db.getString(dt, 0, "ForumNm")) + "</b>" +
            "<br><br>The Forum Description: <b>" + HttpUtility.HtmlEncode(Db.getString(dt, 0, "ForumDesc")) + "</b>";
        }

    } // InitFlds

    /// <summary>
    /// Every rebind reads the selected zone, so after a zone change the grid shows times in the new
    /// zone.
    /// </summary>
    private void CreateGrid()
    {
        // bind Datagrid
        DataTable dtGrid = _forumBus.GetThreadGrid(_ForumID,
            ConvertNull.ToInt32(cboTimeZone.SelectedValue));

        RadGridForum.DataSource = dtGrid;
        RadGridForum.DataBind();

    } // CreateGrid


    #endregion

    #region Event Handlers

    #region Grid
    protected void RadGridForum_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // The new page index must be set before rebinding, or the grid shows the old page.
        RadGridForum.CurrentPageIndex = e.NewPageIndex;
        CreateGrid();
    }
    #endregion

    /// <summary>
    /// The choice is saved first, so the next visit starts with the same zone.
    /// </summary>
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // save User's timezone choice as preference

        _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);

        CreateGrid();
    }


    #endregion
}
