using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Home_Admin_Team_TeamAdmin
{
    protected ASP.app_usercontrols_ucheaderinclude_ascx UcHeaderInclude1;
    protected ASP.app_usercontrols_ucheader_ascx UcHeader1;
    protected ASP.app_usercontrols_ucleftnavadmin_ascx UcLeftNavAdmin1;
    protected ASP.app_usercontrols_ucbreadcrumb_ascx UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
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
    protected Panel pnlTeamInfo;
    protected Button btnSubmit;
    protected Button btnReset;
    protected Panel pnlSubmitButtons;
    protected ASP.app_usercontrols_ucfooter_ascx UcFooter1;
    protected HtmlInputHidden txtTeamCID;
    protected HtmlInputHidden txtTeamGuid;
    protected HtmlForm form1;
}
