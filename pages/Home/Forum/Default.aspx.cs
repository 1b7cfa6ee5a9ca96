/*
 * Forum home page: on first load it fills the title and description from the current site-map
 * node, shows the add-forum panel to users allowed to create forums, fills the time-zone list and
 * binds a grid of forums. The selected time zone is passed to every grid query, both for forums
 * and for their threads, which load when a forum row is expanded. Changing the time zone saves it
 * as a user preference and rebinds the grid. Both business objects are created on each request in
 * Page_Load and disposed in Page_Unload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using TimeZoneSourceCode;

/// <summary>
/// Default page for Forum
/// </summary>
public class Home_Forum_Default : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region ******  CONTROLS  ******

    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavForum UcLeftNavForum1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected Panel pnlAddForum;
    protected DropDownList cboTimeZone;
    protected Panel pnlGrid2Title;
    protected RadGrid RadGridForum;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;

    #endregion

    #region ******  PROTECTED VARIABLES ******

    protected ForumBus _forumBus;
    protected UserPreferences _userPreferences;

    #endregion

    #region ******  PROTECTED PROPERTIES  ******

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    #endregion

    #region ******  PROTECTED METHODS  ******

    protected void Page_Load(object sender, EventArgs e)
    {
        this.PageInit();

        //JavaScripts
        ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        // Created on every request, postbacks included, because the grid and combo handlers below
        // use them.
        _forumBus = new ForumBus();
        _userPreferences = new UserPreferences();
       
        // On postback the grid is rebound only by the event handlers below.
        if (!IsPostBack)
        {
            InitFlds();
            CreateGrid();
        }
    }

    /// <summary>
    /// Setting each field to null after disposing makes a second call do nothing.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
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

    #region ******  PRIVATE METHODS *****

    /// <summary>
    /// Initialize form
    /// </summary>
    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title ;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {

                // The description is read from a file named after the node's resource key plus
                // ".inc" under the "incPath" folder; a key of "Forum" reads incPath + "Forum.inc".
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        if (_forumBus.VerifyForumCreatePermissions)
        {
            pnlAddForum.Visible = true; 
        }


        // set timezone combo
        
        TimeZoneSource tzs = (TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
        
        // If reading the preference or applying the selection throws, for example when the saved
        // code is not in the list, the catch binds the same list with "0" selected instead.
        try
        {
            cboTimeZone.DataSource = tzs.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            string timeZonePref = _userPreferences.Get("TimeZonePref");
           
            // An empty preference falls back to the time-zone number ForumBus holds for this user.
            if (timeZonePref == String.Empty)
            {
                cboTimeZone.SelectedValue = ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);
            }
            else
            {
                cboTimeZone.SelectedValue = timeZonePref;
            }

            // The selection set above takes effect when this bind runs, so it has to come after
            // the selection.
            cboTimeZone.DataBind();
        }
        catch (Exception ex)
        {
            string err = ex.Message;
            cboTimeZone.DataSource = tzs.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }

        RadGridForum.Skin = this.Page.Theme;
    }

    private void CreateGrid()
    {
        // The selected code is converted to an int so the grid's dates follow the combo.
        DataTable _dtSource = _forumBus.GetForumGrid(ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        RadGridForum.DataSource = _dtSource;

        RadGridForum.DataBind();
    }

    //when the pages are changed
    protected void RadGridForum_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // Sets the new page, then reloads the forum table and binds it again.
        RadGridForum.CurrentPageIndex = e.NewPageIndex;
        CreateGrid();
    }

    //fires when data need to be bound to detail table 
    protected void RadGridForum_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
    {

        // Threads are fetched from the server only when a forum row is expanded.
        e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        GridDataItem parentItem = e.DetailTableView.ParentItem;
                      
        // The forum id comes from the text of the parent row's ForumID cell.
        int iForumID = ConvertNull.ToInt32(((GridEditableItem)parentItem)["ForumID"].Text);                            

        DataTable _dtSource2 = _forumBus.GetThreadGrid(iForumID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        // When no thread table comes back, the detail view gets no data source.
        if (_dtSource2 != null)
        {
            e.DetailTableView.DataSource = _dtSource2;
        }
    }

   //fires when the TimeZone is changed
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
    {

           // Saved before the grid rebinds, so InitFlds selects this zone on later first loads.
           _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);
            CreateGrid();
    }
    #endregion

}
