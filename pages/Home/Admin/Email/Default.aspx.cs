/*
 * Shows the admin list of email templates in a grid, with a button that leads to the add page.
 * Every request creates a fresh templates bus in Page_Load, and Page_Unload disposes it. On the
 * first, non-postback load, the page title and description come from the current site map node,
 * and the grid is bound. Paging postbacks rebind the grid using the bus created earlier in
 * Page_Load, so that creation has to happen before any event handler runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Home_Admin_Email_Default : BasePage {
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected Button btnNew;
    protected Panel pnlNew;
    protected Label lblEmailTemplatesPerPage;
    protected DropDownList cboEmailTemplatesPerPage;
    protected HtmlGenericControl divEmailTemplatesPerPage;
    protected Panel Panel1;
    protected Telerik.WebControls.RadGrid RadGridEmailTemplates;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtCurrentUserEmailAddress;
    protected HtmlForm form1;

    private JALMETO.TEAMLINK.BUS.EmailTemplatesBus _EmailTemplateBus;

    protected void Page_Load(object sender, EventArgs e) {
        PageInit();

        // Created on postbacks too, because the paging handler runs after Page_Load and reads from
        // this instance.
        _EmailTemplateBus = new JALMETO.TEAMLINK.BUS.EmailTemplatesBus();

        if (!Page.IsPostBack) {
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e) {
        if (_EmailTemplateBus != null) {
            _EmailTemplateBus.Dispose();
            _EmailTemplateBus = null;
        }
    }

    private void InitFlds() {
        if (SiteMap.CurrentNode != null) {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            // The description comes from an .inc file named after the node's resource key in the
            // incPath folder, so a key "Email" reads incPath + "Email.inc".
            if (SiteMap.CurrentNode.ResourceKey != null)
                lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams
                    (JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }

        btnNew.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnNew.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnNew.Attributes.Add("Title", "Add a new Email Template");

        // The grid's skin follows the page theme.
        RadGridEmailTemplates.Skin = Page.Theme;

        BindDataRadGridEmailTemplates();
    }

    private void BindDataRadGridEmailTemplates() {
        DataTable dt = _EmailTemplateBus.GetEmailTemplateGrid();

        RadGridEmailTemplates.DataSource = dt;
        RadGridEmailTemplates.DataBind();
    }

    protected void btnNew_OnClick(object sender, EventArgs e) {
        Response.Redirect("EmailTemplateAdd.aspx");
    }

    protected void cboEmailTemplatesPerPage_SelectedIndexChanged(object sender, EventArgs e) {

    }

    protected void RadGridEmailTemplates_PageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e) {
        // The new index is stored before rebinding, so the fresh data source is shown at the
        // requested page.
        RadGridEmailTemplates.CurrentPageIndex = e.NewPageIndex;
        BindDataRadGridEmailTemplates();
    }
}
