public partial class Home_Teams_Default
{
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeamsPerPage;
    protected global::System.Web.UI.WebControls.DropDownList cboTeamsPerPage;
    protected global::Telerik.WebControls.RadGrid RadGrid1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMembersPerPage;
    protected global::System.Web.UI.WebControls.DropDownList cboMembersPerPage;
    protected global::Telerik.WebControls.RadMenu RadMenuAlphaFilter;
    protected global::Telerik.WebControls.RadGrid RadGrid2;
}
