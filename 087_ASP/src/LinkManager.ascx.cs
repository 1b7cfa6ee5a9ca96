namespace ASP {
    /// <summary>
    /// The rendered output is cached for 600 seconds, with a separate cached copy for each distinct
    /// combination of the Language and SkinPath parameters; the final false keeps the cached copy
    /// tied to its containing page rather than shared across pages.
    /// </summary>
    [System.Web.UI.PartialCachingAttribute(600, "Language;SkinPath", null, null, null, false)]
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class radcontrols_editor_dialogs_linkmanager_ascx : Telerik.WebControls.EditorDialogControls.LinkManager {
        
        protected ASP.radcontrols_editor_controls_tabcontrol_ascx TabHolder;
        
        protected ASP.radcontrols_editor_controls_linkmanagercontrol_ascx theLinkManagerControl;
        
        /// <summary>
        /// Static flag: the first instance created sets it, and it stays set for every later
        /// instance in the same application domain.
        /// </summary>
        private static bool @__initialized;
        
        public radcontrols_editor_dialogs_linkmanager_ascx() {
            // Ties this instance to its markup path inside the application.
            this.AppRelativeVirtualPath = "~/RadControls/Editor/Dialogs/LinkManager.ascx";
            if ((@__initialized == false)) {
                @__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of page events to methods by name, so
        /// handlers such as Page_Load are not hooked up implicitly.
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
        
        /// <summary>
        /// First tab: it starts selected, so the hyperlink variant is the one shown when the dialog
        /// opens. Its click calls SetLinkVariant('link'), a script function written out by
        /// __Render__control1, and its text is a script block that fetches localized header text in
        /// the browser.
        /// </summary>
        private Telerik.WebControls.EditorControls.Tab @__BuildControl__control3() {
            Telerik.WebControls.EditorControls.Tab @__ctrl;
            @__ctrl = new Telerik.WebControls.EditorControls.Tab();
            @__ctrl.ElementId = "TabbedHyperlink";
            @__ctrl.OnClientClick = "SetLinkVariant('link');";
            @__ctrl.Selected = true;
            @__ctrl.Text = "<script>localization.showText('Tab1HeaderText');</script>";
            @__ctrl.Image = "Dialogs/TabIcons/LinkTab1.gif";
            return @__ctrl;
        }
        
        private Telerik.WebControls.EditorControls.Tab @__BuildControl__control4() {
            Telerik.WebControls.EditorControls.Tab @__ctrl;
            @__ctrl = new Telerik.WebControls.EditorControls.Tab();
            @__ctrl.ElementId = "TabbedAnchor";
            @__ctrl.OnClientClick = "SetLinkVariant('anchor')";
            @__ctrl.Selected = false;
            @__ctrl.Text = "<script>localization.showText('Tab2HeaderText');</script>";
            @__ctrl.Image = "Dialogs/TabIcons/LinkTab2.gif";
            return @__ctrl;
        }
        
        private Telerik.WebControls.EditorControls.Tab @__BuildControl__control5() {
            Telerik.WebControls.EditorControls.Tab @__ctrl;
            @__ctrl = new Telerik.WebControls.EditorControls.Tab();
            @__ctrl.ElementId = "TabbedEmail";
            @__ctrl.OnClientClick = "SetLinkVariant('email');";
            @__ctrl.Selected = false;
            @__ctrl.Text = "<script>localization.showText('Tab3HeaderText');</script>";
            @__ctrl.Image = "Dialogs/TabIcons/LinkTab3.gif";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the three tabs in the order link, anchor, email, which is their order in
        /// TabHolder.Tabs.
        /// </summary>
        private void @__BuildControl__control2(System.Collections.ArrayList @__ctrl) {
            Telerik.WebControls.EditorControls.Tab @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl4);
            Telerik.WebControls.EditorControls.Tab @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl5);
            Telerik.WebControls.EditorControls.Tab @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl6);
        }
        
        private ASP.radcontrols_editor_controls_tabcontrol_ascx @__BuildControlTabHolder() {
            ASP.radcontrols_editor_controls_tabcontrol_ascx @__ctrl;
            @__ctrl = new ASP.radcontrols_editor_controls_tabcontrol_ascx();
            this.TabHolder = @__ctrl;
            this.TabHolder.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "TabHolder";
            // "MainTable" must match the id of the table written in __Render__control1; if either
            // name changes, the tab control no longer finds the element it resizes.
            @__ctrl.ResizeControlId = "MainTable";
            // Fills the tab control's own Tabs list in place, rather than a separate list.
            this.@__BuildControl__control2(@__ctrl.Tabs);
            return @__ctrl;
        }
        
        private ASP.radcontrols_editor_controls_linkmanagercontrol_ascx @__BuildControltheLinkManagerControl() {
            ASP.radcontrols_editor_controls_linkmanagercontrol_ascx @__ctrl;
            @__ctrl = new ASP.radcontrols_editor_controls_linkmanagercontrol_ascx();
            this.theLinkManagerControl = @__ctrl;
            this.theLinkManagerControl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "theLinkManagerControl";
            return @__ctrl;
        }
        
        /// <summary>
        /// The order of the two AddParsedSubObject calls matters: __Render__control1 reaches the
        /// children by index, expecting TabHolder at 0 and theLinkManagerControl at 1.
        /// </summary>
        private void @__BuildControlTree(ASP.radcontrols_editor_dialogs_linkmanager_ascx @__ctrl) {
            ASP.radcontrols_editor_controls_tabcontrol_ascx @__ctrl1;
            @__ctrl1 = this.@__BuildControlTabHolder();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            ASP.radcontrols_editor_controls_linkmanagercontrol_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControltheLinkManagerControl();
            @__parser.AddParsedSubObject(@__ctrl2);
            // From here on, this delegate produces the control's markup, placing the children
            // inside the table instead of rendering them one after another.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<table id=\"MainTable\" cellpadding=\"0\" cellspacing=\"0\" class=\"MainTable\">\r\n\t<tr>\r\n\t\t" +
                    "<th height=\"39\" valign=\"bottom\">\r\n\t\t\t");
            // Index 0 is TabHolder, which goes in the header cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t\t</th>\r\n\t</tr>\r\n\t<tr>\r\n\t\t");
            // Index 1 is theLinkManagerControl, which goes in the second row.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n\t</tr>\r\n</table>\r\n<script language=\"javascript\">\r\n\r\n\tfunction SetLinkVariant(linkV" +
                    "ariant)\r\n\t{\r\n\t\t");
            // The server-side ClientID is written into the script, so the browser code reaches the
            // link manager object under that id. SetLinkVariant forwards the tab's choice ('link',
            // 'anchor' or 'email') to it.
            @__w.Write(this.theLinkManagerControl.ClientID);
            // InitControl passes the dialog arguments to the link manager and hooks its OK and
            // Cancel callbacks. It runs only once the window load event fires, as attached at the
            // end of this script.
            @__w.Write(".SetLinkVariant(linkVariant);\r\n\t}\r\n\r\n\tfunction InitControl()\r\n\t{\r\n\t\tvar args =" +
                    " GetDialogArguments();\r\n\t\tvar control = ");
            @__w.Write(this.theLinkManagerControl.ClientID);
            @__w.Write(";\r\n\t\tcontrol.Initialize(args);\r\n\t\tcontrol.OnOkClicked = OnLinkOkClicked;\r\n\t\tco" +
                    "ntrol.OnCancelClicked = OnLinkCancelClicked;\r\n\t\t\r\n\t\twindow.focus();//Mozilla unde" +
                    "r Mac!\r\n\t}\r\n\t\r\n\tfunction OnLinkOkClicked()\r\n\t{\r\n\t\tCloseDlg(");
            // OK closes the dialog and returns the link object the control has modified. Cancel
            // calls CloseDlg with no argument.
            @__w.Write(this.theLinkManagerControl.ClientID);
            @__w.Write(".GetModifiedLinkObject());\r\n\t}\r\n\r\n\tfunction OnLinkCancelClicked()\r\n\t{\r\n\t\tCl" +
                    "oseDlg();\r\n\t}\r\n\r\n\tAttachEvent(window, \"load\", InitControl);\r\n\t\r\n</script>");
        }
        
        /// <summary>
        /// The base class initializes first; then the child controls and the render delegate are
        /// built, so they exist before later page lifecycle stages.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            @__BuildControlTree(this);
        }
    }
}
namespace __ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///FastObjectFactory_app_web_linkmanager_ascx_27f5e1b8 class returns a new instance of the object given its type.
    /// </summary>
    internal class FastObjectFactory_app_web_linkmanager_ascx_27f5e1b8 {
        
        /// <summary>
        /// The private constructor means the class is only used through its static members.
        /// </summary>
        private FastObjectFactory_app_web_linkmanager_ascx_27f5e1b8() {
        }
        
        /// <summary>
        /// Creates an instance of the ASP.radcontrols_editor_dialogs_linkmanager_ascx class.
        /// </summary>
        private static object Create_ASP_radcontrols_editor_dialogs_linkmanager_ascx() {
            // Creates the user control without reflection and returns it typed as object.
            ASP.radcontrols_editor_dialogs_linkmanager_ascx ctrl = new ASP.radcontrols_editor_dialogs_linkmanager_ascx();
            return ctrl;
        }
    }
}
