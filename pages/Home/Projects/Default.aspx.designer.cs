public partial class Home_Projects_Default
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.Button btnAddProject;
    protected global::System.Web.UI.WebControls.Button btnAddTask;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanSelectProject;
    protected global::System.Web.UI.WebControls.DropDownList lstProjects;
    protected global::System.Web.UI.WebControls.Panel pnlNoProjects;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl HdrProjects;
    protected global::Telerik.WebControls.RadGrid RadGrid1;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
