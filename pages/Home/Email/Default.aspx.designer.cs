public partial class Home_Email_Default
{
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.ListBox lstMembers;
    protected global::System.Web.UI.WebControls.TextBox txtTo;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTo;
    protected global::System.Web.UI.WebControls.TextBox txtCc;
    protected global::System.Web.UI.WebControls.TextBox txtBcc;
    protected global::System.Web.UI.WebControls.TextBox txtSub;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSub;
    protected global::System.Web.UI.WebControls.DropDownList lstEmailTemplates;
    protected global::System.Web.UI.WebControls.Button btnEmailTemplate;
    protected global::Telerik.WebControls.RadEditor RadEditorMsg;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMsg;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtCurrentUserEmailAddress;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
