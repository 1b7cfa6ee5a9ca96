public partial class Home_Forum_Forum
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavForum UcLeftNavForum1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    protected System.Web.UI.WebControls.Panel PnlTitle;
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected System.Web.UI.WebControls.Panel PnlDesc;
    protected System.Web.UI.WebControls.Literal lblMsgTitle;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Literal lblMsgDesc;
    protected System.Web.UI.WebControls.Panel Panel4;
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Panel pnlAddThread;
    protected System.Web.UI.WebControls.DropDownList cboTimeZone;
    protected System.Web.UI.WebControls.Panel pnlGrid2Title;
    protected Telerik.WebControls.RadGrid RadGridForum;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
