//------------------------------------------------------------------------------
// Fields for the controls of ~/Home/Forum/Subscriptions.aspx (Web Application model: the markup binds
// with Inherits only, so the code-behind gets its controls from here).
//------------------------------------------------------------------------------

public partial class Home_Forum_Subscriptions {
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavForum UcLeftNavForum1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.DropDownList cboTimeZone;
    protected global::Telerik.WebControls.RadGrid RadGridSubscribed;
    protected global::System.Web.UI.WebControls.Button BtnRemove;
    protected global::Telerik.WebControls.RadGrid RadGridAvailable;
    protected global::System.Web.UI.WebControls.Button BtnAdd;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
