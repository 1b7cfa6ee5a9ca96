//------------------------------------------------------------------------------
// Fields for the controls of ~/App_UserControls/ucFooter.ascx (Web Application model: the
// markup binds with Inherits only, so the code-behind gets its controls from here).
//------------------------------------------------------------------------------

public partial class App_UserControls_ucFooter {
    
    protected global::System.Web.UI.WebControls.Literal litFileContents;
    
    protected global::System.Web.UI.WebControls.Panel pnlTrial;
    
    protected global::System.Web.UI.WebControls.Label lblTrial;
}
