/*
 * Lets a team be viewed and edited: its name, its description and six option values for files,
 * projects, forum, email, events and news. Page_Load picks the team on every request, either the
 * default team when the "common" query string equals Constants.COMMON or the team of the user held
 * in session, and stores its guid in teamguid. On the first request LoadTeamInfo fills the form
 * from sTeamMgr. On submit, OnSubmit saves through sTeamMgr.UpdateTeamDetails and redirects back
 * with the same common code.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;

public partial class Home_Admin_Team_TeamAdmin : System.Web.UI.Page
{
    #region Controls

    protected HtmlForm form1;
    protected ASP.app_usercontrols_ucheaderinclude_ascx UcHeaderInclude1;
    protected ASP.app_usercontrols_ucheader_ascx UcHeader1;
    protected ASP.app_usercontrols_ucleftnavadmin_ascx UcLeftNavAdmin1;
    protected ASP.app_usercontrols_ucbreadcrumb_ascx UcBreadCrumb1;
    protected ASP.app_usercontrols_ucfooter_ascx UcFooter1;
    protected Panel PnlTitle;
    protected Literal lblPageTitle;
    protected Panel PnlDesc;
    protected Literal lblPageTitleDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected Panel pnlTeamInfo;
    protected TextBox txtTeamName;
    protected RequiredFieldValidator rfvTeamName;
    protected RegularExpressionValidator revTeamName;
    protected TextBox txtTeamDesc;
    protected RequiredFieldValidator rfvTeamDesc;
    protected RegularExpressionValidator revTeamDesc;
    protected DropDownList cboFiles;
    protected TextBox txtFiles;
    protected DropDownList cboProjects;
    protected TextBox txtProjects;
    protected DropDownList cboForum;
    protected TextBox txtForum;
    protected DropDownList cboEmail;
    protected TextBox txtEmail;
    protected DropDownList cboEvents;
    protected TextBox txtEvents;
    protected DropDownList cboNews;
    protected TextBox txtNews;
    protected Panel pnlSubmitButtons;
    protected Button btnSubmit;
    protected Button btnReset;
    protected HtmlInputHidden txtTeamCID;
    protected HtmlInputHidden txtTeamGuid;

    #endregion

    #region Fields

    /// <summary>
    /// Raw "common" query-string value. It decides the mode, is passed to the option rendering and
    /// is put back into every redirect URL so the page stays in the same mode.
    /// </summary>
    private string strCommonCode;
    private bool IsNewTeam;    
    /// <summary>
    /// Set fresh in Page_Load on each request; loading and saving both use this field rather than
    /// the posted txtTeamGuid value.
    /// </summary>
    private string teamguid;
    private sTeamMgr objTm;
    private sUserMgr objUm;

    #endregion

    #region Page Events
    void Page_Load(object sender, EventArgs e)
    {
        #region Authenication check
        MyUtils.CheckUserAccess(this);
        #endregion

        #region Define local variables

        // Page instances do not survive between requests, so the managers are created again on
        // every load, including postbacks.
        objTm = new sTeamMgr();
        objUm = new sUserMgr();
        #endregion          
        this.IsNewTeam = false;
        this.strCommonCode = Request.QueryString["common"];
  
        // Common mode edits the default team and takes its titles from the resource list. Any
        // other value, including a missing query string, edits the signed-in user's team.
        if (this.strCommonCode == Constants.COMMON) 
        {
            teamguid = Constants.DEFAULT_TEAM_GUID;
            if (!IsPostBack)
            {
                ASPIL.Framework.StringManager.ResourceManager rm = ASPIL.Web.UIUtil.CreateResListManager(Context, Request, this.Context.Handler.GetType());
                lblPageTitle.Text = rm.Get("admin-title-teamadmin");
                lblPageTitleDesc.Text = rm.Get("admin-title-teamadmin-desc");
            }
        }
        else
        {
            // Relies on Session["user"] holding an sUser; its TeamGuid chooses the team.
            sUser theUser=(sUser)Session["user"];
            teamguid = theUser.TeamGuid;

            if (!IsPostBack)
            {
                lblPageTitle.Text = "Edit Team Configuration Options";
                lblPageTitleDesc.Text = "Edit the configuration options for your Team.";
            }
        }

        #region Update the access hierarchy control
        UcBreadCrumb1.Init("gallery");
        #endregion

        // Runs only on the first request, because reloading on a postback would overwrite the
        // values the user just posted.
        if (!IsPostBack)
        {
            txtTeamGuid.Value = teamguid;
            LoadTeamInfo();
        }
    }
    #endregion

    #region Private Methods

    private void LoadTeamInfo() {
        
		// Only Rows[0] is read, so the call must return at least one row for this guid or the
		// indexing throws.
		DataTable dtTeamMain = objTm.GetTeamDetails(teamguid);

        txtTeamCID.Value=dtTeamMain.Rows[0]["TeamCID"].ToString();
        txtTeamGuid.Value = teamguid;

        txtTeamName.Text = dtTeamMain.Rows[0]["Name"].ToString();
        txtTeamDesc.Text = dtTeamMain.Rows[0]["Description"].ToString();

        // The text boxes show the stored option values. The drop-downs are filled after them, and
        // what they offer depends on the common code passed in.
        txtFiles.Text = dtTeamMain.Rows[0]["TeamAdmin_Files"].ToString();
        txtProjects.Text = dtTeamMain.Rows[0]["TeamAdmin_Projects"].ToString();
        txtForum.Text = dtTeamMain.Rows[0]["TeamAdmin_Forum"].ToString();
        txtEmail.Text = dtTeamMain.Rows[0]["TeamAdmin_Email"].ToString();
        txtEvents.Text = dtTeamMain.Rows[0]["TeamAdmin_Events"].ToString();
        txtNews.Text = dtTeamMain.Rows[0]["TeamAdmin_News"].ToString();
        MyUtils.RenderTeamAdminOptions(cboFiles,this.strCommonCode);
        MyUtils.RenderTeamAdminOptions(cboProjects, this.strCommonCode);
        MyUtils.RenderTeamAdminOptions(cboForum, this.strCommonCode);

        MyUtils.RenderTeamAdminOptions(cboEmail, this.strCommonCode);
        MyUtils.RenderTeamAdminOptions(cboEvents, this.strCommonCode);
        MyUtils.RenderTeamAdminOptions(cboNews, this.strCommonCode);
    }
    #endregion
    #region Events

    protected void OnReset(Object Sender, EventArgs e)
    {
        // Redirecting issues a fresh GET, so IsPostBack is false and LoadTeamInfo reloads the
        // stored values, discarding any edits.
        Page.Response.Redirect("TeamAdmin.aspx?common=" + this.strCommonCode);    
    }


    #region OnSubmit
    protected void OnSubmit(Object Sender, EventArgs e) {
        // Stops when the required-field or pattern validators on the name or description fail.
        if (!Page.IsValid) return;

        #region Declare Local Variables

        int nRetVal=0;
        string strOptionFiles;
        string strOptionProjects;
        string strOptionForum;
		string strOptionEmail;
	    string strOptionEvents;
	    string strOptionNews;
        #endregion

       #region Get Drop Down Selections
        strOptionFiles=cboFiles.SelectedValue;
        strOptionProjects=cboProjects.SelectedValue;
        strOptionForum=cboForum.SelectedValue;
        strOptionEmail = cboEmail.SelectedValue;
        strOptionEvents = cboEvents.SelectedValue;
        strOptionNews = cboNews.SelectedValue;
        #endregion            

        #region Update Team Details

        // Saves against teamguid from Page_Load, together with the current text of the name and
        // description boxes and the selected value of each drop-down.
        nRetVal=objTm.UpdateTeamDetails
            (teamguid,txtTeamName.Text, txtTeamDesc.Text, strOptionFiles, strOptionProjects, strOptionForum, strOptionEmail, strOptionEvents, strOptionNews);
        
        // Zero means the update went through. The redirect shows the saved values and keeps a
        // browser refresh from posting the form again.
        if (nRetVal == 0)
        {
            Page.Response.Redirect("TeamAdmin.aspx?common=" + this.strCommonCode);
        }
        else
        {
            // Only the duplicate-name code gets a message. Any other nonzero code leaves the
            // posted page as it is, with no message.
            switch(nRetVal)
            {
                case (int)Constants.TEAM_EXIST:
                    lblMsg.Visible=true;
                    lblMsg.Text="Team name already exist. Please choose another name";
                    break;
            }
        }
        #endregion      
    }
    #endregion
    #endregion
}
