/*
 * Web page that lets a user with mark-delete permission review a forum and its threads in a
 * two-level grid, then mark the whole forum for deletion. Page_Load creates the business objects,
 * reads the forum id from the query string and checks permissions. On the first request it also
 * fills the title, the hidden field and the time-zone list, then binds the grid. Grid paging, row
 * expansion and time-zone changes all reload data from ForumBus using the selected time zone, so
 * the drop-down must be filled before CreateGrid runs. The submit handler takes the forum id from
 * the hidden field, not from the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Security.Cryptography;
using System.Security.Permissions;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;


using Telerik.WebControls;


public class Home_Forum_ForumDelete : BasePage, System.Web.SessionState.IRequiresSessionState
{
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
    protected DropDownList cboTimeZone;
    protected Panel RadGridHdr1;
    protected RadGrid RadGridForum;
    protected Button btnSubmit;
    protected Panel Panel2;
    protected Panel pnlDelete;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtFID;
    protected HtmlForm form1;

    protected ForumBus _forumBus;
    /// <summary>
    /// Forum id from the "fID" query-string value, read again on every request in Page_Load.
    /// </summary>
    protected int _ForumID;
    protected UserPreferences _userPreferences;
    protected CryptoBus _cryptoBus;

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }



    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        _forumBus = new ForumBus();
        _userPreferences = new UserPreferences();
        _cryptoBus = new CryptoBus();

        _ForumID = Qs.getInt32("fID");

        // This check runs on every request, postbacks included. The failure message records the
        // script name and the fID value that was requested.
        if (!_forumBus.VerifyForumMarkDeletePermissions)
        {
            new ActionReturn(false,
                 "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] +
                 "] with fID=[" + _ForumID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)",
                 true);
        }

        // Fields and grid are set up only on the first request. Postback handlers rebind the grid
        // themselves.
        if (!Page.IsPostBack)
        {
            InitFlds();
            CreateGrid();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Each request creates and disposes its own business objects. The null checks cover
        // objects that were never created.
        if (_forumBus != null) { _forumBus.Dispose(); _forumBus = null; }
        if (_userPreferences != null) { _userPreferences.Dispose(); _userPreferences = null; }
        if (_cryptoBus != null) { _cryptoBus = null; }
    }


    void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            // The node's ResourceKey names an .inc file under the "incPath" folder, and that
            // file's contents become the page description.
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // load information in the included file
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        // Mouse-over color changes for buttons
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Delete Forum");

        RadGridForum.Skin = this.Page.Theme;

        // set the form hidden variables
        txtFID.Value = _cryptoBus.SetHidden(_ForumID.ToString());

        // build the timezone drop-down
        TimeZoneSource ts = (TimeZoneSource)HttpContext.Current.Application["tzs"];
        try
        {
            cboTimeZone.DataSource = ts.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";

            string strTimeZonePref = _userPreferences.Get("TimeZonePref");
            // An empty saved preference falls back to the user's time zone from ForumBus;
            // otherwise the saved code is selected. SelectedValue is set before DataBind, and the
            // drop-down applies it once the items exist.
            if (strTimeZonePref == String.Empty)
            {
                cboTimeZone.SelectedValue = ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);
            }
            else
            {
                cboTimeZone.SelectedValue = strTimeZonePref;
            }
            cboTimeZone.DataBind();
        }
        catch (Exception ex)
        {
            // just in case something went wrong with the cached timezone options..
            string tmpStr = ex.Message;
            // Rebinds the same list with code "0" selected, so a stored or looked-up code that the
            // list cannot select still leaves a working drop-down.
            cboTimeZone.DataSource = ts.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }
    }

    void CreateGrid()
    {
        // Main datagrid first
        DataTable dt = _forumBus.GetForumDeleteGrid(_ForumID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        RadGridForum.DataSource = dt;
        RadGridForum.DataBind();
    }

    protected void RadGridForum_OnPageIndexChanged(Object source, GridPageChangedEventArgs e)
    {
        // The grid has no stored data source on postback, so it is reloaded after the new page
        // index is applied.
        RadGridForum.CurrentPageIndex = e.NewPageIndex;
        CreateGrid();
    }

    protected void RadGridForum_OnDetailTableDataBind(Object sender, GridDetailTableDataBindEventArgs e)
    {
        // Thread rows for a forum are fetched from the server only when its row is expanded. The
        // parent row's ForumID cell supplies the id.
        e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        GridDataItem dataItem = e.DetailTableView.ParentItem;
        int iForumID = ConvertNull.ToInt32(((GridEditableItem)dataItem)["ForumID"].Text);

        // bind the child table with data
        DataTable dt = _forumBus.GetThreadDeleteGrid(iForumID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        // When no table comes back, the detail view's data source is left unset.
        if (dt != null)
        {
            e.DetailTableView.DataSource = dt;
        }
    }


    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        string resultMsg = string.Empty;

        // A true result means success. On failure, a non-blank resultMsg from ForumBus is shown;
        // otherwise a generic error is shown.
        if (_forumBus.MarkWholeForumDelete(ConvertNull.ToInt32(_cryptoBus.GetHidden(txtFID.Value)), out resultMsg))
        {
            lblMsg.Text = "Successfully marked entire Forum for deletion.<br><br>";
            // Hides the delete panel once the forum has been marked.
            pnlDelete.Visible = false;
        }
        else
        {
            if (resultMsg.Trim() != string.Empty)
            {
                lblMsg.Text = resultMsg;
            }
            else
            {
                lblMsg.Text = "An Error occurred while marking entire Forum for deletion.<br><br>";
            }
        }

        // The message label is made visible in every outcome.
        lblMsg.Visible = true;
    }

    protected void cboTimeZone_OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        // store the Time Zone Preference
        _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);

        // load the Grid with the new Time Zone
        CreateGrid();
    }
}
