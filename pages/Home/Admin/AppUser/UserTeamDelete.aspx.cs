/*
 * Admin page that removes one team from one user, with both identified by the tID and uID
 * query-string values. Each request creates an AppUserBus in Page_Load and disposes it in
 * Page_Unload. On the first load, InitFlds shows the user and team names and hides the submit
 * button when this team is the user's only one. btnSubmit_OnClick calls UserRemoveTeam and shows a
 * success message, the message it returned, or a generic error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_AppUser_UserTeamDelete : BasePage
{
    #region "Controls"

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
    protected TextBox txtTeamMember;
    protected TextBox txtTeamNm;
    protected Button btnSubmit;
    protected Panel Panel2;
    protected Panel PnlDeleteSuccess;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtUID;
    protected HtmlInputHidden txtTID;
    protected HtmlForm form1;

    #endregion

    #region "Properties"

    protected AppUserBus _appUserBus;
    protected int _userID;
    protected int _teamID;

    #endregion

    #region "Page Process Methods"

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _appUserBus = new AppUserBus();

        _teamID = Qs.getInt32("tID");
        _userID = Qs.getInt32("uID");

        // The fields are filled only on the first request, so a postback does not query the names
        // again.
        if (!Page.IsPostBack) InitFlds();
    }
    protected void Page_Unload(object sender, System.EventArgs e)
    {
        // The null check covers a request that ended before the bus was created; setting it to
        // null prevents a second Dispose.
        if (_appUserBus != null)
        {
            _appUserBus.Dispose();
            _appUserBus = null;
        }
    }

    #endregion

    #region "Page Controls and Delegator Events"

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from an .inc file in the incPath folder named after
                // the node's resource key, so key K reads incPath + K + ".inc".
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Remove this Team from this User");


        txtTeamMember.Text = _appUserBus.GetUserNm(_userID);
        txtTeamNm.Text = _appUserBus.GetTeamNm(_teamID);

        // A user must keep at least one team, so the button is hidden and removal is refused with
        // a message.
        if (!_appUserBus.VerifyThisTeamNotOnlyTeam(_userID, _teamID))
        {
            lblMsg.Text = "This is the only Team this User has, can not remove this Team.";
            lblMsg.Visible = true;
            btnSubmit.Visible = false;
        }
    }

    protected void btnReturn_OnClick(object sender, EventArgs e)
    {
        Response.Redirect("default.aspx");
    }
    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {
        string _msgText = string.Empty;
        // The out message is only read when removal fails.
        bool _isSuccess = _appUserBus.UserRemoveTeam(_userID, _teamID, out _msgText);

        if (_isSuccess)
        {
            lblMsg.Text = "Successfully removed this Team and all User's data for this Team.";
            PnlDeleteSuccess.Visible = false;
        }
        else
        {
            // An empty or whitespace-only message falls back to the generic error text.
            if (_msgText.Trim() != string.Empty)
            {
                lblMsg.Text = _msgText;
            }
            else
            {
                lblMsg.Text = "An error occurred while trying to delete User's Team data. Please try again or contact an Administrator.";
            }
        }

        // The message label is shown whatever the outcome.
        lblMsg.Visible = true;
    }

    #endregion
}
