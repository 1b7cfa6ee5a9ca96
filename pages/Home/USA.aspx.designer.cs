public partial class Home_USA
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    protected global::System.Web.UI.WebControls.Label lblPleaseRead;
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    protected global::System.Web.UI.WebControls.TextBox txtUSA;
    protected global::System.Web.UI.WebControls.CheckBox chkAgree;
    protected global::System.Web.UI.WebControls.Button btnAgree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
