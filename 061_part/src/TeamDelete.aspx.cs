/*
 * Shows a team's details and marks the team as deleted on submit. The team key comes from the
 * session "GUID" value. On the first request, FillData loads the team through CreateChildControls
 * and copies its fields into text boxes and hidden fields. OnSubmit reloads the same team by that
 * key, sets its deleted flag, saves it and then redirects to a result page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Admin_Team_TeamDelete : AuthenticatedPage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected ASP.app_usercontrols_ucheaderinclude_ascx UcHeaderInclude1;
    protected ASP.app_usercontrols_ucheader_ascx UcHeader1;
    protected ASP.app_usercontrols_ucleftnavadmin_ascx UcLeftNavAdmin1;
    protected ASP.app_usercontrols_ucbreadcrumb_ascx UcBreadCrumb1;
    protected ASP.app_usercontrols_ucfooter_ascx UcFooter1;

    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    protected System.Web.UI.WebControls.Panel PnlTitle;
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected System.Web.UI.WebControls.Panel PnlDesc;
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

    protected System.Web.UI.HtmlControls.HtmlInputHidden txtTeamCID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtTeamGuid;

    protected override void CreateChildControls()
    {
        base.CreateChildControls();

        // Loading only on the first request keeps posted-back control values from being
        // overwritten; the delete reloads the team by key rather than reading these controls.
        if(Page.IsPostBack == false)
			FillData();
    }

    protected void FillData()
    {
        // With no session key the form stays empty and no message is shown.
        if(Session["GUID"] != null) {

			// new Guid throws a FormatException if the session value is not a GUID string.
			Team t = Team.GetTeamByPrimaryKey(new Guid(Session["GUID"].ToString()));

			if(t != null) {
				// Stores the name, key and community id in members not declared here, alongside
				// the hidden fields set below.
				activeTeamName = t.TeamName;
				activeTeamGuid = t.GUID;
				activeTeamCID = t.CommunityId;

				txtTeamCID.Value = t.CommunityId.ToString();
				txtTeamGuid.Value = t.GUID.ToString();

				txtTeamName.Text = t.TeamName;
				txtTeamDesc.Text = t.TeamDescription;
				txtFiles.Text = t.FileCount.ToString();
				txtProjects.Text = t.ProjectCount.ToString();
				txtForum.Text = t.ForumCount.ToString();
				txtEmail.Text = t.EmailCount.ToString();
				txtEvents.Text = t.EventCount.ToString();
				txtNews.Text = t.NewsCount.ToString();
			}
			else {
				// Hiding both panels leaves no submit button when the key matches no team.
				ShowErrorMessage("Sorry, no data exists.");
				System.Web.HttpContext.Current.Trace.Warn("No data was returned from the data store.");
				pnlTeamInfo.Visible = false;
				pnlSubmitButtons.Visible = false;
			}
		}
    }

    protected void OnSubmit(Object sender, EventArgs e)
    {
        if(Page.IsValid) {

            if(Session["GUID"] != null) {

				Team t = Team.GetTeamByPrimaryKey(new Guid(Session["GUID"].ToString()));

				if(t != null)
				{
					// Sets the deleted flag and saves the record rather than removing it.
					t.IsDeleted = true;
					t.Save();
				}
				else
				{
					ShowErrorMessage("No data found.");
				}
			}

            pnlTeamInfo.Visible = false;
            pnlSubmitButtons.Visible = false;

			// Runs whether or not a team was found; the single-argument overload ends the current
			// response here.
			Response.Redirect("TeamDeleteResult.aspx?Submitted=true");
        }
    }
}
