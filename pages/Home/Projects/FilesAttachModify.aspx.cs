/*
 * Lets the user attach files to a task of a project and detach them again, with the project and
 * task ids taken from the query string as pID and tID. Each request creates a ProjectFiles and a
 * UserPreferences object in Page_Load, and Page_Unload disposes of them. On the first request
 * InitFlds fills the labels and the time zone combo, and only then are both grids bound, because
 * every grid and detail query reads the zone from cboTimeZone.SelectedValue. The Add and Remove
 * buttons, paging and a zone change all rebind the grids themselves, since postbacks do not rebind
 * them in Page_Load.
 */
using System;
using System.Collections;
using Telerik.WebControls;
using System.Data;
using System.Web;
using System.Web.UI;
using ASP;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using TimeZoneSourceCode;

public partial class Home_Projects_FilesAttachModify : BasePage, System.Web.SessionState.IRequiresSessionState
{
#region protControlDeclarations
    // The controls are declared and built in filesattachmodify.aspx.designer.cs.
#endregion
#region global
    protected ProjectFiles _ProjFiles;
    /// <summary>
    /// Set from the query string on every request and passed to every attach, remove and grid query
    /// together with _TaskID.
    /// </summary>
    protected int _ProjectID;
    protected int _TaskID;
    protected UserPreferences _userPreferences;
    /// <summary>
    /// Hides the base members with versions cast to the application's own global class and to the
    /// default profile type.
    /// </summary>
    new protected global_asax ApplicationInstance { get { return (global_asax)Context.ApplicationInstance; } }
    new protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
#endregion
    #region PageRoutines
    /// <summary>
    /// The data objects and ids are set up on postbacks too, because the button, paging and combo
    /// handlers run after Page_Load and use them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();		
        ClientScript.RegisterClientScriptInclude("text/javascript", this.scriptPath + "OverLib.js");  // for rollovers

        _ProjFiles = new ProjectFiles();
        _userPreferences = new UserPreferences();
        this._ProjectID = Qs.getInt32("pID");
        this._TaskID = Qs.getInt32("tID");

        if (!this.Page.IsPostBack)
        {
            InitFlds();
            CreateGridAvailable();
            CreateGridAttached();
        }
    }
    /// <summary>
    /// Disposes of the per-request data objects and nulls the fields so that they are not disposed
    /// of twice.
    /// </summary>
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
    /// <summary>
    /// The page description is read from an .inc file under the "incPath" folder, named after the
    /// current site map node's ResourceKey.
    /// </summary>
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
        ProjectBus _oProject = new ProjectBus();

        lblMsgTitle.Text = "Additional Information";
        // The project and task names are HTML-encoded because they are placed inside markup that
        // also holds literal bold and line-break tags.
        lblMsgDesc.Text = "The Project name is: <b>" + HttpUtility.HtmlEncode(_oProject.GetProjectNm(this._ProjectID)) + "</b><br><br>The Task description is: <b>" + HttpUtility.HtmlEncode(_oProject.GetTaskNm(this._TaskID)) + "</b>";

        // Rollovers
        BtnAdd.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnAdd.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnAdd.Attributes.Add("Title", "Add checked 'Available Files' to 'Attached Files' list");

        BtnRemove.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnRemove.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnRemove.Attributes.Add("Title", "Remove checked 'Attached Files' from 'Attached Files' list");

        this.RadGridAvailable.Skin = this.Page.Theme;
        this.RadGridAttached.Skin = this.Page.Theme;

        // The time zone list comes from an object kept in application state under "tzs".
        TimeZoneSource tzs = (TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
        try
        {
            cboTimeZone.DataSource = tzs.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";

            //Check if the user preference already exists.
            string sTimeZonePref = _userPreferences.Get("TimeZonePref");
            // With no stored preference, the combo falls back to the time zone number that
            // _ProjFiles reports for the current user.
            if (sTimeZonePref == string.Empty)
                cboTimeZone.SelectedValue = ConvertNull.ToString(_ProjFiles.GetThisUserTimeZoneNum);
            else
                cboTimeZone.SelectedValue = sTimeZonePref;

            // SelectedValue is set before DataBind, so the chosen value is applied to the freshly
            // bound list items.
            cboTimeZone.DataBind();
        }
        catch (Exception e)
        {
            string errorMs = e.Message;
            cboTimeZone.DataSource = tzs.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }
    }
    #endregion
    #region CreateGridsClick
    /// <summary>
    /// Binds the attached-files grid for the current project, task and selected time zone, and
    /// leaves the grid as it is when the query returns null.
    /// </summary>
    protected void CreateGridAttached()
    {
        DataTable dt = this._ProjFiles.GetGridAttached(this._ProjectID, this._TaskID, ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        if (dt != null)
        {
            RadGridAttached.DataSource = dt;
            RadGridAttached.DataBind();
        }
    }
    /// <summary>
    /// Binds the available-files grid in the same way as CreateGridAttached, using the same
    /// project, task and time zone inputs.
    /// </summary>
    protected void CreateGridAvailable()
    {
        DataTable dt = this._ProjFiles.GetGridAvailable(this._ProjectID, this._TaskID, ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        if (dt != null)
        {
            RadGridAvailable.DataSource = dt;
            RadGridAvailable.DataBind();
        }
    }
    #endregion
    #region GridButtons
    /// <summary>
    /// Attaches every checked row of the available grid, with the checkbox "chkFileSet" found in
    /// cell 2 of each row.
    /// </summary>
    protected void BtnAdd_OnClick(object sender, EventArgs e)
    {
        int i;
        int intKeyIndex = 0;
        int intCheckBoxColIndex = 2;
        bool blnCheckBoxsMarked = false;
        bool blnRv = true;

        for (i = 0; i < this.RadGridAvailable.Items.Count; i++)
        {
            System.Web.UI.WebControls.CheckBox chkbox = (System.Web.UI.WebControls.CheckBox)this.RadGridAvailable.Items[i].Cells[intCheckBoxColIndex].FindControl("chkFileSet");
            if (chkbox != null)
            {
                if (chkbox.Checked == true)
                {
                    blnCheckBoxsMarked = true;
                    // Insert into 'Attached Files' table.
                    blnRv = this._ProjFiles.AttachFile((int)((Hashtable)(this.RadGridAvailable.Items[i].OwnerTableView.DataKeyValues[intKeyIndex]))["MasterFileInfoID"], this._TaskID, this._ProjectID);
                    // The loop stops at the first failure, so files attached before it stay
                    // attached and the later checked rows are skipped.
                    if (blnRv != true)
                        break;
                }
                // The key index advances only for rows where the checkbox was found, so
                // DataKeyValues is read in step with those rows. For example, if rows 0 and 2 have
                // checkboxes and row 1 does not, they read keys 0 and 1.
                intKeyIndex += 1;
            }
        }
        // With nothing checked, nothing is rebound and no message is shown. Otherwise both grids
        // are rebuilt, because a file moves from one list to the other.
        if (blnCheckBoxsMarked == true)
        {
            CreateGridAvailable();
            CreateGridAttached();
            if (blnRv == true)
            {
                this.lblMsg.Text = "Successfully attached the marked Files." + "<br><br>";
                this.lblMsg.Visible = true;
            }
            else
            {
                this.lblMsg.Text = "An error occurred while attaching the marked Files." + "<br><br>";
                this.lblMsg.Visible = true;
            }
        }
    }
    /// <summary>
    /// Mirrors BtnAdd_OnClick for the attached grid, with the same checkbox cell, key-index
    /// counting and stop-at-first-failure rule, but calls RemoveAttachedFile instead.
    /// </summary>
    protected void BtnRemove_OnClick(object sender, EventArgs e)
    {
        int i;
        int intKeyIndex = 0;
        int intCheckBoxColIndex = 2;
        bool blnCheckBoxsMarked = false;
        bool blnRv = true;

        for (i = 0; i < this.RadGridAttached.Items.Count; i++)
        {
            System.Web.UI.WebControls.CheckBox chkbox = (System.Web.UI.WebControls.CheckBox)this.RadGridAttached.Items[i].Cells[intCheckBoxColIndex].FindControl("chkFileSet");
            if (chkbox != null)
            {
                if (chkbox.Checked == true)
                {
                    blnCheckBoxsMarked = true;
                    // Remove from 'Attached Files' table.
                    blnRv = this._ProjFiles.RemoveAttachedFile((int)((Hashtable)(this.RadGridAttached.Items[i].OwnerTableView.DataKeyValues[intKeyIndex]))["MasterFileInfoID"], this._TaskID, this._ProjectID);
                    if (blnRv != true)
                        break;
                }
                intKeyIndex += 1;
            }
        }
        if (blnCheckBoxsMarked == true)
        {
            CreateGridAvailable();
            CreateGridAttached();
            if (blnRv == true)
            {
                this.lblMsg.Text = "Successfully removed the marked attached Files." + "<br><br>";
                this.lblMsg.Visible = true;
            }
            else
            {
                this.lblMsg.Text = "An error occurred while removing the marked attached Files." + "<br><br>";
                this.lblMsg.Visible = true;
            }
        }
    }
    #endregion
    #region AttachedGridEvents
    /// <summary>
    /// Loads a row's detail table on the server when it is expanded, taking the parent's
    /// MasterFileInfoID from its cell text and using the same time zone as the main grids. A null
    /// result leaves the detail data source unset.
    /// </summary>
    protected void RadGridAttached_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
    {
        e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        GridDataItem parentItem = e.DetailTableView.ParentItem;
        int intMasterFileInfoID = ConvertNull.ToInt32(parentItem["MasterFileInfoID"].Text);

        DataTable dtDetails = this._ProjFiles.GetGridDetails(intMasterFileInfoID, ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        if (dtDetails != null) e.DetailTableView.DataSource = dtDetails;
    }
    /// <summary>
    /// The grids are bound only on the first request, so this handler supplies the data again for
    /// the new page index.
    /// </summary>
    protected void RadGridAttached_OnPageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e)
    {
        RadGridAttached.CurrentPageIndex = e.NewPageIndex;
        CreateGridAttached();   // <-- Very important here!
    }
    #endregion
    #region AvailableGridEvents
    /// <summary>
    /// Same detail loading as RadGridAttached_OnDetailTableDataBind, applied to the available-files
    /// grid.
    /// </summary>
    protected void RadGridAvailable_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
    {
        e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        GridDataItem parentItem = e.DetailTableView.ParentItem;
        int intMasterFileInfoID = ConvertNull.ToInt32(parentItem["MasterFileInfoID"].Text);
        DataTable dtDetails = this._ProjFiles.GetGridDetails(intMasterFileInfoID, ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        if (dtDetails != null) e.DetailTableView.DataSource = dtDetails;
    }
    /// <summary>
    /// Rebinds the available grid for the new page, for the same reason as the attached grid.
    /// </summary>
    protected void RadGridAvailable_OnPageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e)
    {
        RadGridAvailable.CurrentPageIndex = e.NewPageIndex;
        CreateGridAvailable();  // <-- Very important here!
    }
    #endregion
    #region TimeZone
    /// <summary>
    /// The choice is stored as "TimeZonePref", which InitFlds reads on a later first load. Both
    /// grids are then queried again with the new zone number.
    /// </summary>
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        this._userPreferences.Set("TimeZonePref", this.cboTimeZone.SelectedValue);
        CreateGridAvailable();  // <-- Very important here!
        CreateGridAttached();
    }
    #endregion
}
