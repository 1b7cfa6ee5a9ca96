//------------------------------------------------------------------------------
// Fields for the controls of ~/App_UserControls/ucLeftNavForum.ascx (Web Application model: the
// markup binds with Inherits only, so the code-behind gets its controls from here).
//------------------------------------------------------------------------------

public partial class App_UserControls_ucLeftNavForum {
    
    protected global::Telerik.WebControls.RadMenu RadMenuForum;
}
