public partial class Home_Forum_Forum
{
    protected ASP.app_usercontrols_ucheaderinclude_ascx UcHeaderInclude1;
    protected ASP.app_usercontrols_ucheader_ascx UcHeader1;
    protected ASP.app_usercontrols_ucleftnavforum_ascx UcLeftNavForum1;
    protected ASP.app_usercontrols_ucbreadcrumb_ascx UcBreadCrumb1;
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
    protected ASP.app_usercontrols_ucfooter_ascx UcFooter1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
