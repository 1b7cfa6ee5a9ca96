using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Home_Admin_Team_TeamAdmin
{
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
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtTeamCID;
    protected HtmlInputHidden txtTeamGuid;
    protected HtmlForm form1;
}
