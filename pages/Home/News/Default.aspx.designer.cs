public partial class Home_News_Default
{
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected global::System.Web.UI.WebControls.DropDownList cboMonth;
    protected global::System.Web.UI.WebControls.DropDownList cboYear;
    protected global::System.Web.UI.WebControls.Button btnMonth;
    protected global::System.Web.UI.WebControls.TextBox txtKeyword;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revKeyword;
    protected global::System.Web.UI.WebControls.Button btnKeyword;
    protected global::Telerik.WebControls.RadCalendar RadCalendar1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
