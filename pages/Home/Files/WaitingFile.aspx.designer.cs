public partial class Home_Files_WaitingFile
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected global::Telerik.WebControls.RadAjaxPanel RadAjaxPanel1;
    protected global::Telerik.WebControls.RadAjaxTimer RadAjaxTimer1;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblWait;
    protected global::System.Web.UI.WebControls.Button BtnReturn;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblDownload;
    protected global::System.Web.UI.WebControls.Button BtnDownload;
    protected global::System.Web.UI.WebControls.Button BtnReturn2;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
