/// <summary>
/// Home_Admin_Email_EmailTemplateDelete: the controls of ~/Home/Admin/Email/EmailTemplateDelete.aspx.
/// </summary>
public partial class Home_Admin_Email_EmailTemplateDelete
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.Panel pnlView;
    protected global::System.Web.UI.WebControls.Panel pnlTeamInfo;
    protected global::System.Web.UI.WebControls.TextBox txtTemplateType;
    protected global::System.Web.UI.WebControls.Panel pnlTeam;
    protected global::System.Web.UI.WebControls.TextBox txtTeamNm;
    protected global::System.Web.UI.WebControls.TextBox txtTemplateDesc;
    protected global::System.Web.UI.WebControls.TextBox txtTemplateSubject;
    protected global::System.Web.UI.WebControls.TextBox txtReplyEmailAddress;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel pnlEmailTemplate;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Panel pnlSuccess;
    protected global::System.Web.UI.WebControls.Label lblSuccess;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtEID;
}
