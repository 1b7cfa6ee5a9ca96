/*
 * Builds and renders a style-builder dialog as a user control: a tab strip with one tab sits above
 * a style builder control, inside fixed HTML tables. FrameworkInitialize first attaches the string
 * resource that the constructor reads once per type. It then builds the two child controls and
 * installs a render delegate. The delegate writes the table markup around the children by index,
 * so their insertion order decides where each appears. It ends with client script that calls
 * Initialize(args.StyledObject) on the style builder's client object and defines SetStyle, which
 * passes that object's GetStyleText result to CloseDlg.
 */
namespace ASP {
    using System.Collections;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Web.UI.PartialCachingAttribute(600, "Language;SkinPath", null, null, null, false)]
    public class radcontrols_editor_dialogs_stylebuilderholder_ascx : Telerik.WebControls.EditorDialogControls.StyleBuilderHolder {
        
        protected ASP.radcontrols_editor_controls_tabcontrol_ascx TabHolder;
        
        protected ASP.radcontrols_editor_controls_stylebuilder_ascx theStyleBuilder;
        
        /// <summary>
        /// Set only after __stringResource has been assigned, so the resource is read by the first
        /// constructed instance and every later instance reuses that same object.
        /// </summary>
        private static bool @__initialized = false;
        
        private static object @__stringResource;
        
        public radcontrols_editor_dialogs_stylebuilderholder_ascx() {
            this.AppRelativeVirtualPath = "~/RadControls/Editor/Dialogs/StyleBuilderHolder.ascx";
            if ((ASP.radcontrols_editor_dialogs_stylebuilderholder_ascx.@__initialized == false)) {
                ASP.radcontrols_editor_dialogs_stylebuilderholder_ascx.@__stringResource = this.ReadStringResource();
                ASP.radcontrols_editor_dialogs_stylebuilderholder_ascx.@__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means methods named after control events are not bound as handlers
        /// automatically.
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
        
        private Telerik.WebControls.EditorControls.Tab __BuildControl__control3() {
            Telerik.WebControls.EditorControls.Tab @__ctrl;
            @__ctrl = new Telerik.WebControls.EditorControls.Tab();
            // Matches the id of the inner table written in __Render__control1, which ties this tab
            // to that table.
            @__ctrl.ElementId = "TabbedStyleBuilderHolder";
            @__ctrl.Selected = true;
            // The label is a script call rather than literal text, so the header is looked up on
            // the client under the 'Tab1HeaderText' key.
            @__ctrl.Text = "<script>localization.showText(\'Tab1HeaderText\');</script>";
            @__ctrl.Image = "Dialogs/TabIcons/StyleBuilderHolderTab1.gif";
            return @__ctrl;
        }
        
        private void __BuildControl__control2(System.Collections.ArrayList @__ctrl) {
            Telerik.WebControls.EditorControls.Tab __ctrl1;
            __ctrl1 = this.__BuildControl__control3();
            @__ctrl.Add(__ctrl1);
        }
        
        private ASP.radcontrols_editor_controls_tabcontrol_ascx __BuildControlTabHolder() {
            ASP.radcontrols_editor_controls_tabcontrol_ascx @__ctrl;
            @__ctrl = new ASP.radcontrols_editor_controls_tabcontrol_ascx();
            this.TabHolder = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "TabHolder";
            // Names the outer table id written in __Render__control1; the two strings must be
            // changed together.
            @__ctrl.ResizeControlId = "MainTable";
            this.__BuildControl__control2(@__ctrl.Tabs);
            return @__ctrl;
        }
        
        private ASP.radcontrols_editor_controls_stylebuilder_ascx __BuildControltheStyleBuilder() {
            ASP.radcontrols_editor_controls_stylebuilder_ascx @__ctrl;
            @__ctrl = new ASP.radcontrols_editor_controls_stylebuilder_ascx();
            this.theStyleBuilder = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "theStyleBuilder";
            return @__ctrl;
        }
        
        private void __BuildControlTree(ASP.radcontrols_editor_dialogs_stylebuilderholder_ascx @__ctrl) {
            ASP.radcontrols_editor_controls_tabcontrol_ascx __ctrl1;
            __ctrl1 = this.__BuildControlTabHolder();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Insertion order matters: the render delegate reads Controls[0] as the tab holder and
            // Controls[1] as the style builder, so reordering these adds would swap their
            // positions in the tables.
            __parser.AddParsedSubObject(__ctrl1);
            ASP.radcontrols_editor_controls_stylebuilder_ascx __ctrl2;
            __ctrl2 = this.__BuildControltheStyleBuilder();
            __parser.AddParsedSubObject(__ctrl2);
            // From here on, output comes from __Render__control1 instead of the default rendering
            // of the child list.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n<table id=\"MainTable\" cellpadding=\"0\" cellspacing=\"0\" class=\"MainTable\" bo" +
                    "rder=\"0\">\r\n\t<tr>\r\n\t\t<th height=\"39\" valign=\"bottom\" colspan=\"2\">\r\n\t\t\t");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n\t\t</th>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>\r\n\t\t\t<table id=\"TabbedStyleBuilderHolder\" border=" +
                    "\"0\" cellpadding=\"3\" cellspacing=\"0\" width=\"100%\">\r\n\t\t\t\t<tr>\r\n\t\t\t\t\t<td>" +
                    "\r\n\t\t\t\t\t\t");
            parameterContainer.Controls[1].RenderControl(__w);
            // Writes 684 bytes starting at offset 0 of the resource attached in
            // FrameworkInitialize; the literal text that follows continues the script this block
            // opens, so the offset and length must match the resource.
            WriteUTF8ResourceString(@__w, 0, 684, true); __w.Write(((System.Web.UI.Control)(this.theStyleBuilder)).ClientID);
            __w.Write(".Initialize(args.StyledObject);\r\n\t}\r\n\t\r\n\tfunction SetStyle()\r\n\t{\r\n\t\tCloseDlg(");
            __w.Write(((System.Web.UI.Control)(this.theStyleBuilder)).ClientID);
            __w.Write(".GetStyleText());\r\n\t}\r\n\tAttachEvent(window, \"load\", InitControl);\r\n</script>");
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before rendering so WriteUTF8ResourceString has a source; offset 0 is where
            // the block written during rendering starts.
            SetStringResourcePointer(ASP.radcontrols_editor_dialogs_stylebuilderholder_ascx.@__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}

namespace __ASP
{
    internal class FastObjectFactory_app_web_stylebuilderholder_ascx_27f5e1b8
    {
        /// <summary>
        /// The private constructor means no instance of this type is made; only its static member
        /// is usable.
        /// </summary>
        private FastObjectFactory_app_web_stylebuilderholder_ascx_27f5e1b8() {}

        /// <summary>
        /// Each call returns a new control, and the first one also triggers the one-time resource
        /// read in its constructor.
        /// </summary>
        private static object Create_ASP_radcontrols_editor_dialogs_stylebuilderholder_ascx()
        {
            return new ASP.radcontrols_editor_dialogs_stylebuilderholder_ascx();
        }
    }
}
