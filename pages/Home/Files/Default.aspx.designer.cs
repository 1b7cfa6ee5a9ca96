public partial class Home_Files_Default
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
    protected global::System.Web.UI.WebControls.Button btnAddFolder;
    protected global::System.Web.UI.WebControls.Button btnDeletFolder;
    protected global::Telerik.WebControls.RadTreeView RadTreeView1;
    protected global::System.Web.UI.WebControls.Label lblFolderNm;
    protected global::System.Web.UI.WebControls.DropDownList cboTimeZone;
    protected global::System.Web.UI.WebControls.Button btnMove;
    protected global::System.Web.UI.WebControls.DropDownList lstMoveToFolder;
    protected global::System.Web.UI.WebControls.Button btnAction;
    protected global::System.Web.UI.WebControls.DropDownList lstAction;
    protected global::System.Web.UI.WebControls.Label lblUploadButton;
    protected global::System.Web.UI.WebControls.Panel pnlGrid2Title;
    protected global::Telerik.WebControls.RadGrid RadGrid1;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
