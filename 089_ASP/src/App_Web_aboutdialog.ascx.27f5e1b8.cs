/*
 * Defines an About dialog user control that renders a fixed HTML table around a tab strip,
 * inserting the skin path and the editor version. The constructor loads a shared string resource
 * the first time the type is built, and FrameworkInitialize registers that resource and then
 * builds the control tree. The tree is a single tab holder child with one selected tab, plus a
 * render delegate that writes markup around that child. A small factory class further down returns
 * new instances of the control.
 */
namespace ASP {
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.Caching;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Telerik.WebControls.EditorDialogControls;
    using Telerik.WebControls;
    using Telerik.RadEditorUtils;
    using Microsoft.Win32;
    using System.Drawing;
    #line 25 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
    using Telerik.RadEditorUtils;
    
    #line default
    #line hidden
    
    
    /// <summary>
    /// Caches the rendered output for 600 seconds, keeping a separate copy for each combination of
    /// the Language and SkinPath request parameters.
    /// </summary>
    [PartialCaching(600, "Language;SkinPath", null, null, null, false)]
    [CompilerGlobalScopeAttribute()]
    public class radcontrols_editor_dialogs_aboutdialog_ascx : AboutDialog {
        /// <summary>
        /// Static, so it is shared by every instance: only the first construction reads the string
        /// resource, and later constructions reuse it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared resource handle that FrameworkInitialize registers and WriteUTF8ResourceString
        /// later reads the closing markup from.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Assigned while the tree is built; it is the control's only parsed child, so the render
        /// method reaches it as Controls[0].
        /// </summary>
        protected radcontrols_editor_controls_tabcontrol_ascx TabHolder;
        
        #line hidden
        /// <summary>
        /// Sets the virtual path before reading the resource, then fills the static resource field
        /// only if the flag is still false.
        /// </summary>
        public radcontrols_editor_dialogs_aboutdialog_ascx() {
            AppRelativeVirtualPath = "~/RadControls/Editor/Dialogs/AboutDialog.ascx";
            if ((@__initialized == false)) {
                @__stringResource = ReadStringResource();
                @__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means page event handlers are not bound automatically by method name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line 23 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
        
        #line default
        #line hidden
        /// <summary>
        /// Builds the one tab. Its ElementId matches the id of the inner table the render method
        /// writes, and its header text is a script snippet that runs in the browser to show
        /// localized text.
        /// </summary>
        private global::Telerik.WebControls.EditorControls.Tab @__BuildControl__control3() {
            
            #line 23 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            Telerik.WebControls.EditorControls.Tab __ctrl = new Telerik.WebControls.EditorControls.Tab();
            
            #line default
            #line hidden
            
            #line 24 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            __ctrl.ElementId = "AboutDialogTable";
            
            #line default
            #line hidden
            
            #line 25 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            __ctrl.Selected = true;
            
            #line default
            #line hidden
            
            #line 23 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            __ctrl.Text = "<script>localization.showText(\'Tab1HeaderText\');</script>";
            
            #line default
            #line hidden
            
            #line 27 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            __ctrl.Image = "Dialogs/TabIcons/AboutDialogTab1.gif";
            
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills the tab holder's Tabs list, which is passed in, with the single tab from
        /// __BuildControl__control3.
        /// </summary>
        private void @__BuildControl__control2(System.Collections.ArrayList @__ctrl) {
            global::Telerik.WebControls.EditorControls.Tab @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Creates the tab holder, stores it in TabHolder and initializes it against the current
        /// page. It then sets its ID and points ResizeControlId at "MainTable", the outer table id
        /// written during rendering, and adds the tabs last.
        /// </summary>
        private radcontrols_editor_controls_tabcontrol_ascx @__BuildControlTabHolder() {
            radcontrols_editor_controls_tabcontrol_ascx @__ctrl;
            @__ctrl = new radcontrols_editor_controls_tabcontrol_ascx();
            this.TabHolder = @__ctrl;
            
            #line default
            #line hidden
            
            #line 21 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            
            #line default
            #line hidden
            
            #line 21 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            ((System.Web.UI.Control)(@__ctrl)).ID = "TabHolder";
            
            #line default
            #line hidden
            
            #line 22 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            ((Telerik.WebControls.EditorControls.RadTab)(@__ctrl)).ResizeControlId = "MainTable";
            
            #line default
            #line hidden
            this.@__BuildControl__control2(((Telerik.WebControls.EditorControls.RadTab)(@__ctrl)).Tabs);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the tab holder as the sole parsed child, which puts it at index 0. It then installs
        /// __Render__control1 as the render delegate, so the child appears only where that method
        /// renders it.
        /// </summary>
        private void @__BuildControlTree(radcontrols_editor_dialogs_aboutdialog_ascx @__ctrl) {
            radcontrols_editor_controls_tabcontrol_ascx @__ctrl1;
            @__ctrl1 = this.@__BuildControlTabHolder();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            ((System.Web.UI.Control)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        #line 31 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
        
        #line default
        #line hidden
        /// <summary>
        /// parameterContainer is this control. The output is opening markup, then the tab holder,
        /// then the inner table, the image tag, the version text and finally the resource block, in
        /// that order.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 31 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            @__w.Write("\r\n<table height=\"160px;\" id=\"MainTable\" cellpadding=\"2\" cellspacing=\"0\" class=\"Ma" +
                    "inTable\">\r\n\t<tr>\r\n\t\t<th height=\"39\" valign=\"bottom\" colspan=\"2\">\r\n\t\t\t");
            
            #line default
            #line hidden
            
            #line 34 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 34 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            @__w.Write("\r\n\t\t</th>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>\r\n\t\t\t<table id=\"AboutDialogTable\" border=\"0\" ce" +
                    "llpadding=\"0\" cellspacing=\"0\" width=\"200px;\" height=\"100px;\">\r\n\t\t\t\t<tr>\r\n\t\t\t\t\t<td" +
                    " >\r\n\t\t\t\t\t\t<img src=\"");
            
            #line default
            #line hidden
            
            #line 40 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            // SkinPath is written directly before the literal "Img/productBox.gif", so it must end
            // with a path separator for the image URL to resolve.
            @__w.Write(this.SkinPath);
            
            #line default
            #line hidden
            
            #line 40 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            @__w.Write("Img/productBox.gif\"\">\r\n\t\t\t\t\t</td>\r\n\t\t\t\t\t<td class=\"label\" valign=\"top\">\r\n\t\t\t" +
                    "\t\t\t<p align=\"center\"><b><br>\r\n\t\t\t\t\t\tt</b>elerik r.a.d.<b>editor</b> \r\n\t\t\t\t\t\tv" +
                    "");
            
            #line default
            #line hidden
            
            #line 43 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            // Formats the editor version with the "$m.$n$b" pattern and writes it right after the
            // literal "v".
            @__w.Write(Telerik.RadEditorUtils.RadControl.Version.ToString("$m.$n$b"));
            
            #line default
            #line hidden
            
            #line 43 "D:\projects\dms\RadControls\Editor\Dialogs\AboutDialog.ascx"
            // Writes 421 bytes from offset 0 of the shared resource as literal markup, which
            // finishes the dialog's HTML.
            WriteUTF8ResourceString(@__w, 0, 421, true);
        }
        
        /// <summary>
        /// Calls the base setup first, then registers the string resource before building the tree,
        /// because rendering reads from that resource.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
    }
}
namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    using ASP;
    
    /// <summary>
    /// Its constructor is private, so the class is never instantiated; it only exposes a static
    /// method that creates the dialog control.
    /// </summary>
    internal class @FastObjectFactory_app_web_aboutdialog_ascx_27f5e1b8 {
        
        private @FastObjectFactory_app_web_aboutdialog_ascx_27f5e1b8() {
        }
        
        /// <summary>
        /// Returns a new control on each call, so each call runs the constructor's path assignment
        /// and its one-time resource check.
        /// </summary>
        private static object @Create_ASP_radcontrols_editor_dialogs_aboutdialog_ascx() {
            return new ASP.radcontrols_editor_dialogs_aboutdialog_ascx();
        }
    }
}
