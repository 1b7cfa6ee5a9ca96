/// <summary>
/// Home_Admin_News_Default: the controls of ~/Home/Admin/News/Default.aspx (the field block of
/// Home_Admin_News_Default.cs, which is left out of the build).
/// </summary>
public partial class Home_Admin_News_Default
{
    protected global::System.Web.UI.WebControls.Panel pnlKeyword;
    protected global::System.Web.UI.WebControls.TextBox txtKeyword;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revKeyword;
    protected global::System.Web.UI.WebControls.Button btnKeyword;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.DropDownList cboMonth;
    protected global::System.Web.UI.WebControls.DropDownList cboYear;
    protected global::System.Web.UI.WebControls.Button btnMonth;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.Button btnNew;
    protected global::System.Web.UI.WebControls.Panel pnlNew;
    protected global::App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected global::System.Web.UI.WebControls.Label lblNewsPerPage;
    protected global::System.Web.UI.WebControls.DropDownList cboNewsPerPage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNewsPerPage;
    protected global::System.Web.UI.WebControls.Panel pnlGrid2Title;
    protected global::Telerik.WebControls.RadGrid RadGridNews;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::Telerik.WebControls.RadCalendar RadCalendar1;
    protected global::System.Web.UI.WebControls.Panel pnlCal;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
}
