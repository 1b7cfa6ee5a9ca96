public partial class Home_Files_EditDesc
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
    protected global::System.Web.UI.WebControls.Literal lblMsgTitle;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.Literal lblMsgDesc;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::System.Web.UI.WebControls.Panel pnlDocContainer;
    protected global::Telerik.WebControls.RadGrid RadGrid1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileInfoID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtCCID;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revDescription;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
