/// <summary>
/// Home_Admin_News_NewsDelete class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class Home_Admin_News_NewsDelete {

    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::App_Controls_ucHeader UcHeader1;

    protected global::App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;

    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;

    protected global::System.Web.UI.WebControls.Panel PnlTitle;

    protected global::System.Web.UI.WebControls.Literal lblPageTitle;

    protected global::System.Web.UI.WebControls.Panel PnlDesc;

    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;

    protected global::System.Web.UI.WebControls.Label lblMsg;

    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

    protected global::System.Web.UI.WebControls.Panel pnlView;

    protected global::System.Web.UI.WebControls.GridView GridView1;

    protected global::System.Web.UI.WebControls.Panel Panel2;

    protected global::System.Web.UI.WebControls.Button BtnSubmit;

    protected global::App_UserControls_ucFooter UcFooter1;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtNewsCID;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtNewsID;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtNewsGuid;
}
