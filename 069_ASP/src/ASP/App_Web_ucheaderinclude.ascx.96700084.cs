/*
 * Renders a page-header fragment: a meta tag, two stylesheet links whose hrefs begin with cssPath,
 * and a script tag whose src begins with scriptPath, with the rest of the markup written from a
 * string resource. The constructor loads that resource into static fields on first use.
 * FrameworkInitialize then points the control at the resource and installs the render delegate, so
 * both must run before rendering.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class app_usercontrols_ucheaderinclude_ascx : global::App_UserControls_ucHeaderInclude {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        public app_usercontrols_ucheaderinclude_ascx() {
            this.AppRelativeVirtualPath = "~/App_UserControls/ucHeaderInclude.ascx";
            // The static flag means ReadStringResource runs only for the first instance, and later
            // instances reuse the stored resource object.
            if ((global::ASP.app_usercontrols_ucheaderinclude_ascx.@__initialized == false)) {
                global::ASP.app_usercontrols_ucheaderinclude_ascx.@__stringResource = this.ReadStringResource();
                global::ASP.app_usercontrols_ucheaderinclude_ascx.@__initialized = true;
            }
        }
        
        private void __BuildControlTree(global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl) {
            // Rendering goes through this delegate rather than a tree of child controls.
            this.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <meta name=\"Copyright\" content=\"©2007 Contoso Ltd. All Rights Reserv" +
                    "ed.\" />\r\n    <link href=\"");
            
            #line 2 "..\App_UserControls\ucHeaderInclude.ascx"
             // cssPath is written as is, directly before the file name, so it needs a trailing
             // separator; for example, "css/" yields "css/TeamLink.css".
             @__w.Write(this.cssPath); 
            
            #line default
            #line hidden
            @__w.Write("TeamLink.css\" type=\"text/css\" rel=\"stylesheet\">\r\n    <link href=\"");
            
            #line 3 "..\App_UserControls\ucHeaderInclude.ascx"
             @__w.Write(this.cssPath); 
            
            #line default
            #line hidden
            @__w.Write("Projects.css\" type=\"text/css\" rel=\"stylesheet\">\r\n    <script src=\"");
            
            #line 4 "..\App_UserControls\ucHeaderInclude.ascx"
             @__w.Write(this.scriptPath);

            #line default
            #line hidden
            // This reads from the resource pointer set in FrameworkInitialize, so that call must
            // come first.
            this.WriteUTF8ResourceString(@__w, 0, 349, true);
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.app_usercontrols_ucheaderinclude_ascx.@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
    }
}


#pragma warning restore 1591
