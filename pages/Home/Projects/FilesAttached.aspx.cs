/*
 * Shows the files attached to one task of one project in a hierarchical Telerik grid whose times
 * follow a chosen time zone. Project and task IDs come from the query string on every request. On
 * the first request InitFlds fills the header and time-zone list, and the master grid is then
 * bound from them. Detail rows load on demand from each parent's MasterFileInfoID. Changing the
 * time zone saves it as a preference and rebinds.
 */
using System;
using System.Data;
using System.Web;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using TimeZoneSourceCode;

// The files attached to a project task, read-only (ProjectGrid links here with pID and tID); the
// controls are built in FilesAttached.aspx.designer.cs. FilesAttachModify attaches and removes them.
public partial class Home_Projects_FilesAttached : BasePage
{
    protected System.Web.UI.WebControls.DropDownList cboTimeZone;

    protected ProjectFiles _ProjFiles;
    protected int _ProjectID;
    protected int _TaskID;
    protected UserPreferences _userPreferences;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        ClientScript.RegisterClientScriptInclude("text/javascript", this.scriptPath + "OverLib.js");
        _ProjFiles = new ProjectFiles();
        _userPreferences = new UserPreferences();
        // Read on postbacks too, so rebinding and detail loading always use the IDs in the URL.
        this._ProjectID = Qs.getInt32("pID");
        this._TaskID = Qs.getInt32("tID");

        if (!this.Page.IsPostBack)
        {
            InitFlds();
            CreateGridAttached();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (this._ProjFiles != null)
        {
            this._ProjFiles.Dispose();
            this._ProjFiles = null;
        }
        if (this._userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
    }

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        // This ProjectBus is used only for the two names and is disposed right after.
        ProjectBus _oProject = new ProjectBus();
        lblMsgTitle.Text = "Additional Information";
        lblMsgDesc.Text = "The Project name is: <b>" + HttpUtility.HtmlEncode(_oProject.GetProjectNm(this._ProjectID)) + "</b><br><br>The Task description is: <b>" + HttpUtility.HtmlEncode(_oProject.GetTaskNm(this._TaskID)) + "</b>";
        _oProject.Dispose();

        this.RadGridAttached.Skin = this.Page.Theme;

        TimeZoneSource tzs = (TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
        cboTimeZone.DataSource = tzs.GetTimeZoneList();
        cboTimeZone.DataTextField = "TimeZone_Name";
        cboTimeZone.DataValueField = "TimeZone_Code";
        string sTimeZonePref = _userPreferences.Get("TimeZonePref");
        // With no saved preference the user's own time zone number is preselected; the value takes
        // effect when DataBind runs below.
        if (sTimeZonePref == string.Empty)
            cboTimeZone.SelectedValue = ConvertNull.ToString(_ProjFiles.GetThisUserTimeZoneNum);
        else
            cboTimeZone.SelectedValue = sTimeZonePref;
        cboTimeZone.DataBind();
    }

    protected void CreateGridAttached()
    {
        DataTable dt = this._ProjFiles.GetGridAttached(this._ProjectID, this._TaskID, ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        // A null table leaves the grid unbound.
        if (dt != null)
        {
            RadGridAttached.DataSource = dt;
            RadGridAttached.DataBind();
        }
    }

    protected void RadGridAttached_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
    {
        // Detail rows are fetched from the server only when a parent row needs them, using the
        // parent's MasterFileInfoID cell and the current time zone.
        e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        GridDataItem parentItem = e.DetailTableView.ParentItem;
        int intMasterFileInfoID = ConvertNull.ToInt32(parentItem["MasterFileInfoID"].Text);
        DataTable dtDetails = this._ProjFiles.GetGridDetails(intMasterFileInfoID, ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        if (dtDetails != null) e.DetailTableView.DataSource = dtDetails;
    }

    protected void RadGridAttached_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // The page index is set before rebinding so the new page is drawn from a fresh table.
        RadGridAttached.CurrentPageIndex = e.NewPageIndex;
        CreateGridAttached();
    }

    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Stored first so that later visits preselect the new zone.
        this._userPreferences.Set("TimeZonePref", this.cboTimeZone.SelectedValue);
        CreateGridAttached();
    }
}
