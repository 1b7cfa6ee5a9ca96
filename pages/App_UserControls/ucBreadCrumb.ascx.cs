/*
 * Builds a breadcrumb in code rather than markup. FrameworkInitialize creates a SiteMapPath and
 * gives its root node a template, and BuildRootNodeTemplate puts a link button in that template.
 * Data binding then fills the button from the node's title and url, and a click redirects to that
 * url.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class App_UserControls_ucBreadCrumb : BaseUserCtrl
{
    protected SiteMapPath SiteMapPath1;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        SiteMapPath1 = new SiteMapPath();
        SiteMapPath1.ApplyStyleSheetSkin(Page);
        // Only the root node uses this template; other nodes keep the SiteMapPath's default
        // rendering.
        SiteMapPath1.RootNodeTemplate = new CompiledTemplateBuilder(BuildRootNodeTemplate);
        SiteMapPath1.ID = "SiteMapPath1";
        ((IParserAccessor)this).AddParsedSubObject(SiteMapPath1);
    }

    private void BuildRootNodeTemplate(Control container)
    {
        IParserAccessor parser = container;
        parser.AddParsedSubObject(new LiteralControl("\r\n     "));

        LinkButton link = new LinkButton();
        link.TemplateControl = this;
        link.ApplyStyleSheetSkin(Page);
        link.ID = "LinkButton1";
        link.DataBinding += LinkButton1_DataBinding;
        link.Command += LinkButton1_Command;
        parser.AddParsedSubObject(link);

        parser.AddParsedSubObject(new LiteralControl("\r\n  "));
    }

    private void LinkButton1_DataBinding(object sender, EventArgs e)
    {
        LinkButton link = (LinkButton)sender;
        // Convert.ToString turns a null Eval result into an empty string.
        link.Text = Convert.ToString(Eval("title"), CultureInfo.CurrentCulture);
        link.CommandArgument = Convert.ToString(Eval("url"), CultureInfo.CurrentCulture);
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void LinkButton1_Command(object sender, CommandEventArgs e)
    {
        // CommandArgument holds the url bound during data binding, so this redirects to the root
        // node's address.
        Response.Redirect(e.CommandArgument.ToString());

    }
}
