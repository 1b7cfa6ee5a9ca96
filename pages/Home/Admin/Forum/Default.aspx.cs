/*
 * Shows an admin page with three Telerik grids listing forums, threads and posts marked for
 * deletion, and lets the admin either recover or permanently delete the rows ticked in them.
 * Page_Load creates the ForumBus and UserPreferences helpers on every request, and Page_Unload
 * disposes them, so each handler works with instances that live for one request. On the first
 * request InitFlds sets the title and time zone list, the three grids are bound for the chosen
 * time zone, and the action list is loaded. Later postbacks rebind only through the handlers:
 * paging, the forum detail table, the time zone change, and the Go button.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TimeZoneSourceCode;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;

/// <summary>
/// Summary description for Home_Admin_Forum_Default
/// </summary>
public class Home_Admin_Forum_Default : BasePage, System.Web.SessionState.IRequiresSessionState
{
    //page controls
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
    protected RadGrid RadGridForum;
    protected Panel Panel3;
    protected RadGrid RadGridThread;
    protected Panel Panel1;
    protected RadGrid RadGridPost;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;

    /// <summary>
    /// Both helpers are created in every Page_Load and disposed and nulled in Page_Unload, so any
    /// method that uses them relies on Page_Load having run earlier in the same request.
    /// </summary>
    protected ForumBus _forumBus;
    protected UserPreferences _userPreferences;

    //new typed Profile & ApplicationInstance properties
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // Hides the inherited Profile with a typed view by casting the context's profile; the cast
        // throws if the profile is of another type.
        get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
    }
    /// <summary>
    /// Same pattern for the application object, typed as the site's global_asax class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)base.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Page initialization...
        base.PageInit();
        // The first argument is the registration key, so registering OverLib.js again under the
        // same key in this request is ignored.
        base.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        //Instantiate objects
        _forumBus = new ForumBus();
        _userPreferences = new UserPreferences();

        // Only the first request binds here; on postbacks the handlers rebind, so the ticked boxes
        // posted back are still in the grids when btnGo_OnClick reads them.
        if (!this.Page.IsPostBack)
        {
            //Initialize form variables
            InitFlds();

            // bind grid
            CreateForumGrid();
            // InitFlds must run before these calls because each grid builder reads
            // cboTimeZone.SelectedValue, which InitFlds sets.
            CreateThreadGrid();
            CreatePostGrid();

            // load lst Action
            this.LoadLst();
        }
    }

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

    /// <summary>
    /// Fills the page title and description from the current site map node, applies the page theme
    /// to the three grids and loads the time zone list with the user's choice selected.
    /// </summary>
    private void InitFlds()
    {
        //set page title from sitemap array
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from an .inc file named after the node's ResourceKey
                // inside the "incPath" folder, passed through IncUtils.FormatParams before
                // display.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        //set skin of controls
        RadGridForum.Skin = this.Page.Theme;
        RadGridThread.Skin = this.Page.Theme;
        RadGridPost.Skin = this.Page.Theme;

        //set up button attributes ...
        btnGo.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        // The mouse handlers call client-side goLite and goDim with the form and button names.
        btnGo.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnGo.Attributes.Add("Title", String.Format("Perform this Action"));

        //Get and Set cboTimeZone ...
        TimeZoneSource tzs = (TimeZoneSource)HttpContext.Current.Application["tzs"];
        try
        {
            this.cboTimeZone.DataSource = tzs.GetTimeZoneList();
            this.cboTimeZone.DataTextField = "TimeZone_Name";
            this.cboTimeZone.DataValueField = "TimeZone_Code";
            // A saved preference wins; an empty string means none was saved, and the user's own
            // time zone number from ForumBus is used instead.
            string tmpTimeZone = _userPreferences.Get("TimeZonePref");
            if (tmpTimeZone == String.Empty)
            {
                this.cboTimeZone.SelectedValue = ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);
            }
            else
            {
                this.cboTimeZone.SelectedValue = tmpTimeZone;
            }
            // SelectedValue set before DataBind is held and applied when the items are bound; if
            // the value is not among them, DataBind throws and the catch below rebinds.
            this.cboTimeZone.DataBind();
        }
        catch (System.Exception errMsg)
        {
            string strErrMsg = errMsg.Message;
            // The fallback binds the same list again with "0" as the selection, so the page still
            // loads when the stored or user time zone is not in the list.
            this.cboTimeZone.DataSource = tzs.GetTimeZoneList();
            this.cboTimeZone.DataTextField = "TimeZone_Name";
            this.cboTimeZone.DataValueField = "TimeZone_Code";
            this.cboTimeZone.SelectedValue = "0";
            this.cboTimeZone.DataBind();
        }
    }

    /// <summary>
    /// Builds the action list in memory; each DataValue, lowercased, must match a case in
    /// btnGo_OnClick's switch, e.g. "RecoverForum" becomes "recoverforum".
    /// </summary>
    protected void LoadLst()
    {
        DataRow tmpDataRow;
        DataTable dtbl = new DataTable();
        dtbl.Columns.Add("DataText", typeof(string));
        dtbl.Columns.Add("DataValue", typeof(string));

        //DataValues will map to a condition in the select statement of the go button;
        tmpDataRow = dtbl.NewRow();
        tmpDataRow["DataText"] = "Recover Forum(s) Data";
        tmpDataRow["DataValue"] = "RecoverForum";
        dtbl.Rows.Add(tmpDataRow);

        tmpDataRow = dtbl.NewRow();
        tmpDataRow["DataText"] = "Permanently Delete Forum(s) Data";
        tmpDataRow["DataValue"] = "DeleteForum";
        dtbl.Rows.Add(tmpDataRow);

        //ddl binding...
        this.lstAction.DataSource = dtbl;
        this.lstAction.DataTextField = "DataText";
        this.lstAction.DataValueField = "DataValue";
        this.lstAction.DataBind();
    }

    private void CreateForumGrid()
    {
        // The selected time zone code is converted to int and handed to ForumBus with the request
        // for forums marked for deletion.
        DataTable tmpdata = _forumBus.GetForumMarkedDeleteGrid(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));

        this.RadGridForum.DataSource = tmpdata;
        this.RadGridForum.DataBind();
    }

    private void CreateThreadGrid()
    {
        DataTable tmpdata = _forumBus.GetThreadMarkedDeleteGrid(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));

        this.RadGridThread.DataSource = tmpdata;
        this.RadGridThread.DataBind();
    }

    private void CreatePostGrid()
    {
        DataTable tmpdata = _forumBus.GetPostMarkedDeleteGrid(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));

        this.RadGridPost.DataSource = tmpdata;
        this.RadGridPost.DataBind();
    }

    protected void RadGridForum_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // The grid is given the new page index and then rebound, because its data source is only
        // set in CreateForumGrid.
        RadGridForum.CurrentPageIndex = e.NewPageIndex;
        this.CreateForumGrid();
    }

    protected void RadGridThread_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // Same paging pattern as the forum grid, for the thread grid.
        RadGridThread.CurrentPageIndex = e.NewPageIndex;
        this.CreateThreadGrid();
    }

    protected void RadGridPost_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // Same paging pattern as the forum grid, for the post grid.
        RadGridPost.CurrentPageIndex = e.NewPageIndex;
        this.CreatePostGrid();
    }

    protected void RadGridForum_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
    {
        // Child rows are fetched from the server only when a forum row is expanded, and this
        // handler supplies them.
        e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        GridDataItem parentItem = e.DetailTableView.ParentItem;
        // The forum id is read from the parent row's ForumID column text, so that column must be
        // present in the forum grid.
        int v_forumID = ConvertNull.ToInt32(parentItem["ForumID"].Text);
        DataTable tmpdata = _forumBus.GetThreadMarkedDeleteDetailGrid(v_forumID);
        // When ForumBus returns null, no data source is set and the detail table stays unbound.
        if (tmpdata != null)
        {
            e.DetailTableView.DataSource = tmpdata;
        }
    }

    protected void btnGo_OnClick(object sender, System.EventArgs e)
    {
        // Index of the cell in each grid row that holds the selection checkbox.
        const int INT_COL_Select = 2;

        // Position into the grid's DataKeyValues; it counts rows that carry a checkbox, not loop
        // iterations.
        int tmpIndex = 0;

        bool boolSelected_Forum = false;
        bool boolSelected_Thread = false;
        bool boolSelected_Post = false;
        // Starts true and is shared by all three sections, so a section with no ticked rows keeps
        // the result left by the section before it.
        bool boolActionStatus = true;

        // Lowercasing lets the cases match the mixed-case values loaded by LoadLst.
        switch (lstAction.SelectedValue.ToString().ToLower())
        {
            case "deleteforum":
                //**-----------------------------------------------------------------------------------------------------------------
                //** Deleted Forum Grid Item....
                for (int i = 0; i < this.RadGridForum.Items.Count; i++)
                {
                    // Looks up the forum checkbox inside the select cell; rows without it are
                    // skipped and do not advance tmpIndex.
                    CheckBox rbSelect = (CheckBox)this.RadGridForum.Items[i].Cells[INT_COL_Select].FindControl("chkForumSet");
                    if (rbSelect != null)
                    {
                        if (rbSelect.Checked == true)
                        {
                            boolSelected_Forum = true;
                            // The forum id comes from the row's data keys rather than a cell, and
                            // the unboxing cast requires the stored ForumID to be an int.
                            boolActionStatus = _forumBus.PermanentlyDeleteForums((int)((Hashtable)this.RadGridForum.Items[i].OwnerTableView.DataKeyValues[tmpIndex])["ForumID"]);
                            if (boolActionStatus == false)
                            {
                                // On the first failed delete the loop stops, so ticked rows after
                                // it stay untouched and the error message below is shown.
                                break;
                            }
                        }
                        // With rows 0, 1 and 2 each holding a checkbox and only row 1 ticked, the
                        // key read is DataKeyValues[1], then tmpIndex moves to 2 for the next row.
                        tmpIndex++;
                    }
                }

                if (boolSelected_Forum == true)
                {
                    // Rebinding drops the processed rows; this message replaces lblMsg's text,
                    // while the thread and post sections append to it.
                    this.CreateForumGrid();
                    if (boolActionStatus == true)
                    {
                        this.lblMsg.Text = "Successfully deleted the marked forum(s) data." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                    else
                    {
                        this.lblMsg.Text = "An error occurred while deleting the marked forum(s) data." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                }

                //**-----------------------------------------------------------------------------------------------------------------
                //** Deleted Thread Grid Item....
                tmpIndex = 0;
                // Each grid has its own DataKeyValues, so the index restarts at zero before
                // walking the thread rows.
                for (int i = 0; i < this.RadGridThread.Items.Count; i++)
                {
                    CheckBox rbSelect = (CheckBox)this.RadGridThread.Items[i].Cells[INT_COL_Select].FindControl("chkThreadSet");
                    if (rbSelect != null)
                    {
                        if (rbSelect.Checked == true)
                        {
                            boolSelected_Thread = true;
                            // Thread ids come from the ThreadID data key, with the same int cast
                            // rule as forums.
                            boolActionStatus = _forumBus.PermanentlyDeleteThreads((int)((Hashtable)this.RadGridThread.Items[i].OwnerTableView.DataKeyValues[tmpIndex])["ThreadID"]);
                            if (boolActionStatus == false)
                            {
                                break;
                            }
                        }
                        tmpIndex++;
                    }
                }

                if (boolSelected_Thread == true)
                {
                    // Only the thread grid is rebound here; the forum grid was rebound above only
                    // if forums were ticked.
                    this.CreateThreadGrid();
                    if (boolActionStatus == true)
                    {
                        // Appends so one click can report forum, thread and post results together.
                        this.lblMsg.Text = this.lblMsg.Text + "Successfully deleted the marked forum thread(s) data." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                    else
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "An error occurred while deleting the marked forum thraed(s) data." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                }

                //**-----------------------------------------------------------------------------------------------------------------
                //** Deleted Post Grid Item....
                tmpIndex = 0;
                // Post rows follow the same walk, reading the PostID data key.
                for (int i = 0; i < this.RadGridPost.Items.Count; i++)
                {
                    CheckBox rbSelect = (CheckBox)this.RadGridPost.Items[i].Cells[INT_COL_Select].FindControl("chkPostSet");
                    if (rbSelect != null)
                    {
                        if (rbSelect.Checked == true)
                        {
                            boolSelected_Post = true;
                            boolActionStatus = _forumBus.PermanentlyDeletePosts((int)((Hashtable)this.RadGridPost.Items[i].OwnerTableView.DataKeyValues[tmpIndex])["PostID"]);
                            if (boolActionStatus == false)
                            {
                                break;
                            }
                        }
                        tmpIndex++;
                    }
                }

                // Only reached when at least one post row was ticked, so an empty selection leaves
                // lblMsg as set above.
                if (boolSelected_Post == true)
                {
                    this.CreatePostGrid();
                    if (boolActionStatus == true)
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "Successfully deleted the marked forum post(s) data." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                    else
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "An error occurred while deleting the marked forum post(s) data." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                }
                break;
            // Mirrors the delete branch, calling the recover methods of ForumBus in the same
            // forum, thread, post order.
            case "recoverforum":
                //**-----------------------------------------------------------------------------------------------------------------
                //** Recovered Forum Grid Item....
                for (int i = 0; i < this.RadGridForum.Items.Count; i++)
                {
                    CheckBox rbSelect = (CheckBox)this.RadGridForum.Items[i].Cells[INT_COL_Select].FindControl("chkForumSet");
                    if (rbSelect != null)
                    {
                        if (rbSelect.Checked == true)
                        {
                            boolSelected_Forum = true;
                            // Forum recovery stops at the first false result just like deletion.
                            boolActionStatus = _forumBus.RecoverMarkedForumFromDelete((int)((Hashtable)this.RadGridForum.Items[i].OwnerTableView.DataKeyValues[tmpIndex])["ForumID"]);
                            if (boolActionStatus == false)
                            {
                                break;
                            }
                        }
                        tmpIndex++;
                    }
                }

                if (boolSelected_Forum == true)
                {
                    // This first message again replaces lblMsg's text; the thread and post results
                    // are appended after it.
                    this.CreateForumGrid();
                    if (boolActionStatus == true)
                    {
                        this.lblMsg.Text = "Successfully recovered selected forum(s) from deletion."  + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                    else
                    {
                        this.lblMsg.Text = "An error occurred while recovering selected forum(s) from deletion." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                }

                //**-----------------------------------------------------------------------------------------------------------------
                //** Recovered Thread Grid Item....
                tmpIndex = 0;
                for (int i = 0; i < this.RadGridThread.Items.Count; i++)
                {
                    CheckBox rbSelect = (CheckBox)this.RadGridThread.Items[i].Cells[INT_COL_Select].FindControl("chkThreadSet");
                    if (rbSelect != null)
                    {
                        if (rbSelect.Checked == true)
                        {
                            boolSelected_Thread = true;
                            // Threads are recovered by the ThreadID data key.
                            boolActionStatus = _forumBus.RecoverMarkedThreadFromDelete((int)((Hashtable)this.RadGridThread.Items[i].OwnerTableView.DataKeyValues[tmpIndex])["ThreadID"]);
                            if (boolActionStatus == false)
                            {
                                break;
                            }
                        }
                        tmpIndex++;
                    }
                }

                if (boolSelected_Thread == true)
                {
                    this.CreateThreadGrid();
                    if (boolActionStatus == true)
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "Successfully recovered selected thread(s) from deletion." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                    else
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "An error occurred while recovering selected thread(s) from deletion." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                }

                //**-----------------------------------------------------------------------------------------------------------------
                //** Recovered Post Grid Item....
                tmpIndex = 0;
                for (int i = 0; i < this.RadGridPost.Items.Count; i++)
                {
                    CheckBox rbSelect = (CheckBox)this.RadGridPost.Items[i].Cells[INT_COL_Select].FindControl("chkPostSet");
                    if (rbSelect != null)
                    {
                        if (rbSelect.Checked == true)
                        {
                            boolSelected_Post = true;
                            // Posts are recovered by the PostID data key.
                            boolActionStatus = _forumBus.RecoverMarkedPostFromDelete((int)((Hashtable)this.RadGridPost.Items[i].OwnerTableView.DataKeyValues[tmpIndex])["PostID"]);
                            if (boolActionStatus == false)
                            {
                                break;
                            }
                        }
                        tmpIndex++;
                    }
                }

                if (boolSelected_Post == true)
                {
                    this.CreatePostGrid();
                    if (boolActionStatus == true)
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "Successfully recovered selected post(s) from deletion." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                    else
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "An error occurred while recovering selected post(s) from deletion." + "<br>" + "<br>";
                        this.lblMsg.Visible = true;
                    }
                }
                break;
            // Any other action value does nothing and leaves the grids and message unchanged.
            default:
                break;
        }
    }

    protected void cboTimeZone_OnSelectedIndexChanged(object sender, System.EventArgs e)
    {
        // The choice is saved first so InitFlds picks it up on later first loads; all three grids
        // are then rebound so their rows use the new time zone.
        _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);

        this.CreateForumGrid();
        this.CreateThreadGrid();
        this.CreatePostGrid();
    }
}
