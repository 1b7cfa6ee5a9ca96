/// <summary>
/// Home_Admin_Email_EmailTemplateModify: the controls of ~/Home/Admin/Email/EmailTemplateModify.aspx.
/// </summary>
public partial class Home_Admin_Email_EmailTemplateModify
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
    protected global::System.Web.UI.WebControls.TextBox txtTemplateType;
    protected global::System.Web.UI.WebControls.Panel pnlTeamInfo;
    protected global::System.Web.UI.WebControls.Panel pnlTeam;
    protected global::System.Web.UI.WebControls.DropDownList cboTeamNm;
    protected global::System.Web.UI.WebControls.TextBox txtTemplateDesc;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTemplateDesc;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revTemplateDesc;
    protected global::System.Web.UI.WebControls.TextBox txtTemplateSubject;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revTemplateSubject;
    protected global::System.Web.UI.WebControls.TextBox txtReplyEmailAddress;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revReplyEmailAddress;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel pnlEmailTemplate;
    protected global::Telerik.WebControls.RadEditor RadEditorEmailTemplate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmailTemplate;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtCCID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtEID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtType;
}
