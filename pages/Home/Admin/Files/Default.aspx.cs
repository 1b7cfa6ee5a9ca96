/*
 * Shows files flagged for deletion in a hierarchical grid and applies the chosen action, permanent
 * delete or recover, to the checked rows. Page_Load creates the business objects on every request,
 * and Page_Unload disposes them. On first load, Page_Load fills the title, the time zone list, the
 * grid and the action list. The selected time zone code is passed to every grid query, so changing
 * it saves a preference and rebinds. btnGo walks the grid rows, calls the business layer once per
 * checked row, stops at the first failure, then rebinds and shows a message.
 */
#region Namespaces

using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

#endregion

/// <summary>
/// Lets the admin permanently delete or recover files marked for deletion
/// </summary>
public class Home_Admin_Files_Default : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Controls

    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected DropDownList cboTimeZone;
    protected DropDownList lstAction;
    protected Button btnGo;
    protected Panel pnlGrid2Title;
    protected Telerik.WebControls.RadGrid RadGrid1;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;

    #endregion

    #region Variables

    /// <summary>
    /// Created anew in Page_Load on every request and disposed in Page_Unload, so every handler
    /// below relies on Page_Load having run first.
    /// </summary>
    protected FilesBus _filesBus;

    public string _FolderID;
    /// <summary>
    /// Reads the stored time zone preference in InitFlds and writes it in
    /// cboTimeZone_OnSelectedIndexChanged.
    /// </summary>
    protected UserPreferences _userPreferences;

    #endregion

    #region Property Accessor's

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Executes when the page loads
    /// Populate the fields
    /// </summary>
    protected void Page_Load(Object sender, EventArgs e)
    {
        // Validate page visibility
        PageInit();

        ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        _filesBus = new FilesBus();
        _userPreferences = new UserPreferences();

        bool _VerifyFileDeletePermissions = _filesBus.VerifyFileDeleteFilePermissions;

        // Page Load, No Post Back
        if (!Page.IsPostBack)
        {
            // Load all the fields
            InitFlds();
            // InitFlds must run before CreateGrid, because the grid query reads
            // cboTimeZone.SelectedValue, which InitFlds sets.
            CreateGrid();
            LoadLst();
        }
    }

    /// <summary>
    /// Disposes both business objects and nulls them, so a second unload call finds null and skips
    /// the Dispose calls.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {               
        if (_filesBus != null)
        {
            _filesBus.Dispose();
            _filesBus = null;
        }
        if (_userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
    }
    #endregion

    #region Methods

    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            this.lblPageTitle.Text = SiteMap.CurrentNode.Title;
            
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description comes from an .inc file in the incPath folder named after the
                // site map node's ResourceKey, passed through IncUtils.FormatParams.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnGo.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnGo.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnGo.Attributes.Add("Title", "Perform this Action");

        // The time zone source is shared application state stored under the key "tzs".
        TimeZoneSourceCode.TimeZoneSource _timeZoneSource = (TimeZoneSourceCode.TimeZoneSource)Context.Application["tzs"];

        try
        {
            cboTimeZone.DataSource = _timeZoneSource.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            string _TimeZonePref = _userPreferences.Get("TimeZonePref");

            // With no saved preference, the selection falls back to the current user's own time
            // zone number from FilesBus.
            if (_TimeZonePref == String.Empty)
                cboTimeZone.SelectedValue = ConvertNull.ToString(_filesBus.GetThisUserTimeZoneNum);
            else
                cboTimeZone.SelectedValue = _TimeZonePref;
            
            // SelectedValue is set before DataBind, so it is applied against the freshly bound
            // items. If anything in the try throws, for example a stored value that is not in the
            // list, the catch rebinds the list and selects "0".
            cboTimeZone.DataBind();
        }
        catch (Exception _inner)
        {
            string _errMsgDetailed = _inner.Message;
            cboTimeZone.DataSource = _timeZoneSource.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code"; 
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }

        _timeZoneSource = null;
    }

    private void CreateGrid()
    {
        RadGrid1.Skin = Page.Theme;
        // Rows are built for the selected time zone code. A null table leaves the grid's existing
        // data source and binding untouched.
        DataTable dt = _filesBus.CreateGridWithDeleteFlag(ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        if (dt != null)
        {
            RadGrid1.DataSource = dt;
            RadGrid1.DataBind();
        }
    }

    /// <summary>
    /// The values "DeleteFile" and "RecoverFile" match, once lowercased, the two cases in
    /// btnGo_OnClick, so changing them here means changing them there too.
    /// </summary>
    protected void LoadLst()
    {
        DataRow dr;
        DataTable dt = new DataTable();
        dt.Columns.Add("DataText", typeof(System.String));
        dt.Columns.Add("DataValue", typeof(System.String));
        dr = dt.NewRow();
        dr["DataText"] = "Permanently Delete File(s)";
        dr["DataValue"] = "DeleteFile";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["DataText"] = "Recover File(s)";
        dr["DataValue"] = "RecoverFile";
        dt.Rows.Add(dr);

        lstAction.DataSource = dt;
        lstAction.DataTextField = "DataText";
        lstAction.DataValueField = "DataValue";
        lstAction.DataBind();
    }
    #endregion

    #region Radgrid Event Handlers

    protected void RadGrid1_OnDetailTableDataBind(object sender, Telerik.WebControls.GridDetailTableDataBindEventArgs e)
    {
        // Detail rows load on the server only when a master row is expanded. Each load queries by
        // the parent row's MasterFileInfoID cell text and the selected time zone.
        e.DetailTableView.HierarchyLoadMode = Telerik.WebControls.GridChildLoadMode.ServerOnDemand;
        Telerik.WebControls.GridDataItem item = e.DetailTableView.ParentItem;
        int _MasterFileInfoID = ConvertNull.ToInt32(item["MasterFileInfoID"].Text);

        DataTable dt = _filesBus.CreateDetailsGridWithDeleteFlag(_MasterFileInfoID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        if (dt != null)
        {
            e.DetailTableView.DataSource = dt;
        }
    }

    protected void btnGo_OnClick(object sender, EventArgs e)
    {
        // Index of the grid cell that is searched for the chkFileSet checkbox.
        int _CellCount = 2;                 //cell holding the checkbox
        // Counts only rows that contain a checkbox and serves as the index into DataKeyValues. For
        // example, if rows 0 and 2 have checkboxes and row 1 does not, row 2 reads key index 1.
        int _IAN = 0;
        bool _RecordsExist = false;
        bool _NoErrors = true;
        string _retErrMsg = string.Empty;

        switch (lstAction.SelectedValue.ToString().ToLower())
        {
            case "deletefile":          // Permanently Delete Files
                for (int _i = 0; _i < RadGrid1.Items.Count; _i++)
                {
                    CheckBox _chk = (CheckBox)RadGrid1.Items[_i].Cells[_CellCount].FindControl("chkFileSet");
                    if (_chk != null)
                    {
                        if (_chk.Checked)
                        {
                            _RecordsExist = true;
                            // On the first failure the loop breaks. Files already deleted earlier
                            // in the loop stay deleted, and later checked rows are not processed.
                            _NoErrors = _filesBus.PermanentlyDeleteFile((int)RadGrid1.Items[_i].OwnerTableView.DataKeyValues[_IAN]["MasterFileInfoID"], out _retErrMsg);
                            if (!_NoErrors)
                                break;
                        }
                        _IAN++;
                    }
                }
                // When nothing was checked, the grid is not rebound and no message is shown.
                if (_RecordsExist)
                {
                    // Rebinds the grid, so deleted files drop out of the list before the result
                    // message is set.
                    CreateGrid();
                    if (_NoErrors)
                    {
                        lblMsg.Text = "Successfully deleted the marked file(s).<br><br>";
                        lblMsg.Visible = true;
                    }
                    else
                    {
                        // The business layer's error text is shown when it returns one; otherwise
                        // the generic message is used.
                        if (_retErrMsg == String.Empty)
                            lblMsg.Text = "An error occurred while deleting the marked file(s).<br><br>";
                        else
                            lblMsg.Text = _retErrMsg;
                        lblMsg.Visible = true;
                    }
                }
                break;
            case "recoverfile":         // Recover files
                for (int _i = 0; _i < RadGrid1.Items.Count; _i++)
                {
                    CheckBox _chk = (CheckBox)RadGrid1.Items[_i].Cells[_CellCount].FindControl("chkFileSet");
                    if (_chk != null)
                    {
                        if (_chk.Checked)
                        {
                            _RecordsExist = true;
                            // Same row walk and first-failure break as the delete case, but each
                            // checked file is recovered instead.
                            _NoErrors = _filesBus.RecoverMarkedFilesForDelete((int)RadGrid1.Items[_i].OwnerTableView.DataKeyValues[_IAN]["MasterFileInfoID"], out _retErrMsg);
                            if (!_NoErrors)
                                break;
                        }
                        _IAN++;
                    }
                }
                // Again, nothing is rebound or reported unless at least one row was checked.
                if (_RecordsExist)
                {
                    CreateGrid();
                    if (_NoErrors)
                    {
                        lblMsg.Text = "Successfully recovered selected file(s) from deletion. Recovered file(s) placed in [Root Folder].<br><br>";
                        lblMsg.Visible = true;
                    }
                    else
                    {
                        // Falls back to generic text only when RecoverMarkedFilesForDelete
                        // returned an empty error message.
                        if (_retErrMsg == String.Empty)
                            lblMsg.Text = "An error occurred while recovering selected file(s) from deletion.<br><br>";
                        else
                            lblMsg.Text = _retErrMsg;
                        lblMsg.Visible = true;
                    }
                }
                break;
        }
    }

    protected void RadGrid1_OnPageIndexChanged(Object source, Telerik.WebControls.GridPageChangedEventArgs e)
    {
        // The grid is bound by hand, so the new page index must be set before CreateGrid rebinds
        // the data.
        RadGrid1.CurrentPageIndex = e.NewPageIndex;
        CreateGrid();
    }
    #endregion
    
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Saves the chosen zone so InitFlds selects it on later first loads, then rebuilds the
        // grid so times show in that zone.
        _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);

        CreateGrid();
    }
}
