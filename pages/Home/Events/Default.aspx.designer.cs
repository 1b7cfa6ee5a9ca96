public partial class Home_Events_Default
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::Telerik.WebControls.RadCalendar RadCalendar1;
    protected global::System.Web.UI.WebControls.DropDownList cboMember;
    protected global::System.Web.UI.WebControls.Panel pnlMember;
    protected global::System.Web.UI.WebControls.DropDownList cboEventDisplayView;
    protected global::System.Web.UI.WebControls.DropDownList cboTimeZone;
    protected global::System.Web.UI.WebControls.Label lblMembersPerPage;
    protected global::System.Web.UI.WebControls.DropDownList cboMembersPerPage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMembersPerPage;
    protected global::DayPilot.Web.Ui.DayPilotCalendar DayPilotCalendar1;
    protected global::Telerik.WebControls.RadGrid RadGridGroup;
    protected global::Telerik.WebControls.RadCalendar RadCalendarMonthly;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
