public partial class Home_Admin_AppUser_Default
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
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel pnlGrid2Title;
    protected global::Telerik.WebControls.RadMenu RadMenuAlphaFilter;
    protected global::Telerik.WebControls.RadGrid RadGridUsers;
    protected global::System.Web.UI.WebControls.Panel pnlResults;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::System.Web.UI.WebControls.ListBox lstAvailable;
    protected global::System.Web.UI.WebControls.Button BtnAddTeam;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::Telerik.WebControls.RadGrid RadGridTeams;
    protected global::System.Web.UI.WebControls.Button BtnSuperTeamAdmin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden changedteam;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden changedrole;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden userid;
}
