/*
 * Web form page that creates a project from one name field. Every request calls PageInit and
 * creates a ProjectBus, and Page_Unload disposes it, so each bus lasts for only one request.
 * Titles, button script attributes, spell-check settings and validator rules are set only on the
 * first load, not on postbacks. Submitting validates the page and passes the name to ProjectAdd.
 * It then shows a success message, the returned error text or a generic error, and reveals the
 * return panel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public class Home_Projects_ProjectAdd : BasePage
{
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected HtmlHead Head1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected TextBox txtProjectName;
    protected Label lblProjNmHint;
    protected Telerik.WebControls.RadSpell RadSpell1;
    protected RequiredFieldValidator rfvProjectName;
    protected RegularExpressionValidator revProjectName;
    protected Button btnSubmit;
    protected Panel pnlReturn;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;
    protected ProjectBus _ProjBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        // PageInit runs before the bus is created, and it runs on postbacks too.
        PageInit();

        _ProjBus = new ProjectBus();
        
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_ProjBus != null)
        {
            _ProjBus.Dispose();
            // Nulling the field means a second unload call skips Dispose.
            _ProjBus = null;
        }
    }

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            lblPageTitleDesc.Text = SiteMap.CurrentNode.Description;
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Create a new project");

        pnlReturn.Visible = false;

        RadSpell1.Skin = Page.Theme;
        RadSpell1.ButtonType = Telerik.WebControls.ButtonType.ImageButton;

        revProjectName.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        rfvProjectName.ErrorMessage = "Must enter the Project Name.";
        revProjectName.ErrorMessage = "Project Name contains invalid data";
    }

    protected void btnReturn_OnClick(object sender, EventArgs e)
    {
        // The relative URL resolves against this page's folder.
        Response.Redirect("default.aspx");
    }

    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {
        // An invalid name never reaches ProjectAdd; the method returns and the ValidationSummary
        // lists the errors.
        Page.Validate();
        if (!Page.IsValid)
        {
            return;
        }

        lblMsg.Visible = true;
        string ErrMsg;
        bool Ret = _ProjBus.ProjectAdd(txtProjectName.Text, out ErrMsg);

        if (Ret)
        {
            lblMsg.Text = "Successfully created Project.<br><br>";
        }
        else
        {
            // A failure with an empty ErrMsg gets the generic message; any other text from the bus
            // is shown as is.
            if (ErrMsg == string.Empty)
            {
                lblMsg.Text = "An Error occurred while trying to create Project.<br><br>";
            }
            else
            {
                lblMsg.Text = ErrMsg;
            }
        }

        // The return panel appears after every submit that passed validation, whether it succeeded
        // or failed.
        pnlReturn.Visible = true;
    }
}
