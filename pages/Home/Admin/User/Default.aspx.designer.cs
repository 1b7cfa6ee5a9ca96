public partial class Home_Admin_User_Default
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
    protected global::System.Web.UI.WebControls.Panel pnlNew;
    protected global::System.Web.UI.WebControls.Button btnNew;
    protected global::Telerik.WebControls.RadMenu RadMenuAlphaFilter;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMembersPerPage;
    protected global::System.Web.UI.WebControls.DropDownList cboMembersPerPage;
    protected global::Telerik.WebControls.RadGrid RadGrid1;
}
