/// <summary>
/// Shows one team, chosen by the tID query-string value, as read-only fields and lets a super-admin
/// delete it. Page_Load creates the Teams and AppRoles helpers on every request, checks the role
/// and reads the team id into _TeamID; on the first request it also fills the title, description
/// and fields. On postback the OnSubmit handler runs after Page_Load, so it depends on Page_Load
/// having rebuilt _TeamID and _teams for that request. Page_Unload disposes both helpers at the end
/// of each request.
/// </summary>
public class Home_Admin_Team_TeamDelete : BasePage {
    
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    
    protected App_Controls_ucHeader UcHeader1;
    
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    
    protected System.Web.UI.WebControls.Panel PnlTitle;
    
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    
    protected System.Web.UI.WebControls.Panel PnlDesc;
    
    protected System.Web.UI.WebControls.Label lblMsg;
    
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    protected System.Web.UI.WebControls.TextBox txtTeamName;
    
    protected System.Web.UI.WebControls.TextBox txtTeamDesc;
    
    protected System.Web.UI.WebControls.TextBox txtFiles;
    
    protected System.Web.UI.WebControls.TextBox txtProjects;
    
    protected System.Web.UI.WebControls.TextBox txtForum;
    
    protected System.Web.UI.WebControls.TextBox txtEmail;
    
    protected System.Web.UI.WebControls.TextBox txtEvents;
    
    protected System.Web.UI.WebControls.TextBox txtNews;
    
    protected System.Web.UI.WebControls.Panel pnlTeamInfo;
    
    protected System.Web.UI.WebControls.Button btnSubmit;
    
    protected System.Web.UI.WebControls.Panel Panel2;
    
    protected System.Web.UI.WebControls.Panel pnlSubmitButtons;
    
    protected App_UserControls_ucFooter UcFooter1;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtTeamCID;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtTeamGuid;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Created in Page_Load and disposed in Page_Unload, so each instance lives for one request
    /// only.
    /// </summary>
    private JALMETO.TEAMLINK.BUS.Teams _teams;

    private JALMETO.TEAMLINK.BUS.AppRoles _appRoles;

    /// <summary>
    /// Not kept across postbacks: Page_Load reads it again from tID on every request, and it stays
    /// 0 when tID is absent.
    /// </summary>
    private int _TeamID;
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.PageInit();
        // Both helpers are built before the postback check because OnSubmit, which runs later in
        // the same request, calls _teams.
        this._teams = new JALMETO.TEAMLINK.BUS.Teams();
        this._appRoles = new JALMETO.TEAMLINK.BUS.AppRoles();
        if ((this.Page.IsPostBack == false))
        {
            // Adds hover script handlers and a tooltip to the rendered button; this is done only
            // on the first request.
            this.btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            this.btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            this.btnSubmit.Attributes.Add("Title", "Delete Team");
            this.lblMsg.Visible = false;
            if (this._appRoles.IsSuper()) {
                // A missing tID leaves _TeamID at its default of 0; a value that is present goes
                // through ConvertNull.ToInt32.
                if ((this.Page.Request.QueryString["tID"] != null)) {
                    this._TeamID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.Page.Request.QueryString["tID"]);
                }
                // Passes a message naming the current script to ActionReturn when no usable id was
                // found.
                if ((this._TeamID == 0)) {
                    JALMETO.TEAMLINK.DATA.ActionReturn results = new JALMETO.TEAMLINK.DATA.ActionReturn(false, ("Error: User attempted to delete a Team using page [" 
                                    + (this.Request.ServerVariables["SCRIPT_NAME"] + "] but TeamID was not passed in. (Possible QueryString Parameter Tampering)")), true);
                }
                // The title comes from this page's site map node. The description is the contents
                // of the .inc file named by the node's ResourceKey, run through FormatParams. For
                // example, with an incPath of C:\inc\ and a key of TeamDelete, the file read is
                // C:\inc\TeamDelete.inc. With no current node, both labels keep their markup
                // values.
                if ((System.Web.SiteMap.CurrentNode != null)) {
                    this.lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
                    if ((System.Web.SiteMap.CurrentNode.ResourceKey != null)) {
                        this.lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents((JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") 
                                        + (System.Web.SiteMap.CurrentNode.ResourceKey + ".inc"))));
                    }
                }
                System.Data.DataTable oTeamInfo = new System.Data.DataTable();
                // Fields are filled and locked only when the lookup succeeds; otherwise the boxes
                // keep their markup values.
                bool bSuccess = this._teams.GetByTeamID(this._TeamID, out oTeamInfo);
                if (bSuccess) {
                    this.LoadFields(oTeamInfo);
                    this.MakeReadOnly();
                }
            }
            else {
                // Users who are not super admins get none of the title, description or team
                // loading.
                JALMETO.TEAMLINK.DATA.ActionReturn results = new JALMETO.TEAMLINK.DATA.ActionReturn(false, ("Error: User attempted to delete a team and is not a Super Admin using page [" 
                                + (this.Request.ServerVariables["SCRIPT_NAME"] + "]. Kicked out User.")), true);
                return;
            }
        }
        else {
            // A postback repeats the role check and re-reads tID because _TeamID is an ordinary
            // field on a new page instance, and OnSubmit uses it to pick the team to delete.
            if (this._appRoles.IsSuper()) {
                if ((this.Page.Request.QueryString["tID"] != null)) {
                    this._TeamID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.Page.Request.QueryString["tID"]);
                }
                if ((this._TeamID == 0)) {
                    JALMETO.TEAMLINK.DATA.ActionReturn results = new JALMETO.TEAMLINK.DATA.ActionReturn(false, ("Error: User attempted to delete a Team using page [" 
                                    + (this.Request.ServerVariables["SCRIPT_NAME"] + "] but TeamID was not passed in. (Possible QueryString Parameter Tampering)")), true);
                }
            }
            else {
                JALMETO.TEAMLINK.DATA.ActionReturn results = new JALMETO.TEAMLINK.DATA.ActionReturn(false, ("Error: User attempted to delete a team and is not a Super Admin using page [" 
                                + (this.Request.ServerVariables["SCRIPT_NAME"] + "]. Kicked out User.")), true);
            }
        }
    }
    
    protected void Page_Unload(object sender, System.EventArgs e)
    {
        // The null checks skip a helper that was not created or was already released.
        if ((null != this._teams)) {
            this._teams.Dispose();
            this._teams = null;
        }
        if ((null != this._appRoles)) {
            this._appRoles.Dispose();
            this._appRoles = null;
        }
    }
    
    protected void OnSubmit(object sender, System.EventArgs e)
    {
        string strError = string.Empty;
        bool bFunctionSiteCheck = false;
        // Delete returns success plus two out values: a flag that sends the user to default.aspx,
        // and an error text shown on failure.
        bool bSuccess = this._teams.Delete(this._TeamID, out bFunctionSiteCheck, out strError);
        if (bSuccess) {
            if (bFunctionSiteCheck) {
                // Passing true ends the response here, so the message below is never shown on this
                // path.
                this.Response.Redirect("default.aspx", true);
            }
            else {
                this.lblMsg.Text = "Successfully removed this Team.<br><br>";
                // Hiding the button panel removes the delete button from the page after a
                // successful removal.
                this.pnlSubmitButtons.Visible = false;
            }
        }
        else {
            // Error text that is only whitespace counts as empty and gets the generic message.
            if ((strError.Trim() != string.Empty)) {
                this.lblMsg.Text = strError;
            }
            else {
                this.lblMsg.Text = "An error occurred while trying to delete Team. Please try again or contact an Administrator.<br><br>";
            }
        }
        this.lblMsg.Visible = true;
    }
    
    private void MakeReadOnly()
    {
        this.txtTeamName.ReadOnly = true;
        this.txtTeamDesc.ReadOnly = true;
        // Besides being locked, each of the six function boxes is set visible.
        this.txtFiles.Visible = true;
        this.txtFiles.ReadOnly = true;
        this.txtProjects.Visible = true;
        this.txtProjects.ReadOnly = true;
        this.txtForum.Visible = true;
        this.txtForum.ReadOnly = true;
        this.txtEmail.Visible = true;
        this.txtEmail.ReadOnly = true;
        this.txtEvents.Visible = true;
        this.txtEvents.ReadOnly = true;
        this.txtNews.Visible = true;
        this.txtNews.ReadOnly = true;
    }
    
    private void LoadFields(System.Data.DataTable p_dt)
    {
        // Every value comes from row 0 of the table, so only the first row of the lookup result is
        // shown.
        this.txtTeamName.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "TeamNm");
        this.txtTeamDesc.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "TeamDesc");
        // The function columns are booleans written into the boxes as text by
        // ConvertNull.ToString.
        this.txtFiles.Text = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "FunctionFiles"));
        this.txtProjects.Text = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "FunctionProjects"));
        this.txtForum.Text = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "FunctionForum"));
        this.txtEmail.Text = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "FunctionEmail"));
        this.txtEvents.Text = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "FunctionEvents"));
        this.txtNews.Text = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "FunctionNews"));
        // ConcurrencyID and TeamGuid go into hidden inputs, so they are posted back with the form.
        this.txtTeamCID.Value = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(p_dt, 0, "ConcurrencyID"));
        this.txtTeamGuid.Value = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "TeamGuid");
    }
}
