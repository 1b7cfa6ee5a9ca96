public partial class Home_Admin_Default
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
}
