public partial class Home_Admin_User_UserDelete
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.Panel pnlPreDelete;
    protected global::System.Web.UI.WebControls.TextBox txtSalutation;
    protected global::System.Web.UI.WebControls.TextBox txtFirstName;
    protected global::System.Web.UI.WebControls.TextBox txtMI;
    protected global::System.Web.UI.WebControls.TextBox txtLastName;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.Panel pnlSuccess;
    protected global::System.Web.UI.WebControls.Button BtnDelete;
    protected global::System.Web.UI.WebControls.Button BtnReturn;
}
