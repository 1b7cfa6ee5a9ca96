/*
 * Builds and renders the table cell properties dialog as a user control. The constructor reads a
 * string resource into a static field once. FrameworkInitialize points the control at that
 * resource, then builds two children: a tab holder with one tab, and the cell properties control.
 * A render delegate then writes literal markup and resource bytes around those children. It ends
 * with inline script that calls the properties control through its ClientID when the window loads
 * and when UpdateCell runs.
 */
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class radcontrols_editor_dialogs_setcellproperties_ascx : Telerik.WebControls.EditorDialogControls.SetCellProperties {
        
        protected radcontrols_editor_controls_tabcontrol_ascx TabHolder;
        
        /// <summary>
        /// Set to true after the first instance has read the resource, so later instances reuse the
        /// stored value instead of reading it again.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        public radcontrols_editor_dialogs_setcellproperties_ascx() {
            this.AppRelativeVirtualPath = "~/RadControls/Editor/Dialogs/SetCellProperties.ascx";
            if ((global::ASP.radcontrols_editor_dialogs_setcellproperties_ascx.__initialized == false)) {
                global::ASP.radcontrols_editor_dialogs_setcellproperties_ascx.__stringResource = this.ReadStringResource();
                global::ASP.radcontrols_editor_dialogs_setcellproperties_ascx.__initialized = true;
            }
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(((global::System.Web.HttpContext)(this.Context)).Profile));
            }
        }
        
        /// <summary>
        /// Returning false means methods named like Page_Load are not wired to page events
        /// automatically for this control.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::global_asax ApplicationInstance {
            get {
                return ((global::global_asax)(((global::System.Web.HttpContext)(this.Context)).ApplicationInstance));
            }
        }
        
        /// <summary>
        /// The tab's Text is a script snippet that writes localized header text in the browser.
        /// ElementId matches the id of the table written by the render method.
        /// </summary>
        private global::Telerik.WebControls.EditorControls.Tab __BuildControl__control3() {
            global::Telerik.WebControls.EditorControls.Tab @__ctrl;
            @__ctrl = new global::Telerik.WebControls.EditorControls.Tab();
            @__ctrl.Image = "Dialogs/TabIcons/CellPropertiesTab1.gif";
            #line 3 "C:\Program Files (x86)\Telerik\RadEditor for ASPNET 2.0 Ajax Q1 2008 SP2\Editor\DialogTemplates\CellPropertiesTab.ascx"
            @__ctrl.Text = "<script>localization.showText(\'Tab1HeaderText\');</script>";
            
            #line default
            #line hidden
            @__ctrl.Selected = true;
            @__ctrl.ElementId = "mainTable";
            return @__ctrl;
        }
        
        /// <summary>
        /// The single tab is appended to the tab holder's Tabs list, so the holder shows exactly
        /// one tab, already selected.
        /// </summary>
        private void __BuildControl__control2(global::System.Collections.ArrayList __ctrl) {
            global::Telerik.WebControls.EditorControls.Tab @__ctrl1;
            @__ctrl1 = this.__BuildControl__control3();
            __ctrl.Add(@__ctrl1);
        }
        
        private global::radcontrols_editor_controls_tabcontrol_ascx __BuildControlTabHolder() {
            global::radcontrols_editor_controls_tabcontrol_ascx @__ctrl;
            @__ctrl = new global::radcontrols_editor_controls_tabcontrol_ascx();
            // The field is assigned before initialization so code elsewhere in the class can reach
            // the holder by name.
            this.TabHolder = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "TabHolder";
            // The resize target is the same table id that the render method writes, so the
            // holder's resizing acts on that table.
            @__ctrl.ResizeControlId = "mainTable";
            this.__BuildControl__control2(@__ctrl.Tabs);
            return @__ctrl;
        }
        
        private global::radcontrols_editor_controls_cellpropertiescontrol_ascx __BuildControltheCellPropertiesControl() {
            global::radcontrols_editor_controls_cellpropertiescontrol_ascx @__ctrl;
            @__ctrl = new global::radcontrols_editor_controls_cellpropertiescontrol_ascx();
            // This field is not declared in this class, so it comes from the base dialog class.
            // Assigning it lets the render method read its ClientID.
            this.theCellPropertiesControl = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "theCellPropertiesControl";
            return @__ctrl;
        }
        
        /// <summary>
        /// Order matters: the tab holder is added first and becomes Controls[0], and the properties
        /// control becomes Controls[1]. The render delegate indexes them by those positions.
        /// </summary>
        private void __BuildControlTree(global::ASP.radcontrols_editor_dialogs_setcellproperties_ascx __ctrl) {
            global::radcontrols_editor_controls_tabcontrol_ascx @__ctrl1;
            @__ctrl1 = this.__BuildControlTabHolder();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::radcontrols_editor_controls_cellpropertiescontrol_ascx @__ctrl2;
            @__ctrl2 = this.__BuildControltheCellPropertiesControl();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The delegate replaces default child rendering, so children appear only where the
            // render method places them.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n<table id=\"mainTable\" width=\"470px\" cellpadding=\"0\" cellspacing=\"0\" class=\"MainT" +
                    "able\" border=\"0\">\r\n\t<tr>\r\n\t\t<th height=\"39\" valign=\"bottom\">\r\n\t\t\t");
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line 4 "C:\Program Files (x86)\Telerik\RadEditor for ASPNET 2.0 Ajax Q1 2008 SP2\Editor\DialogTemplates\CellPropertiesTab.ascx"
// Writes 272 bytes of the string resource starting at offset 0.
this.WriteUTF8ResourceString(__w, 0, 272, true);

#line default
#line hidden
            
            #line 25 "C:\Program Files (x86)\Telerik\RadEditor for ASPNET 2.0 Ajax Q1 2008 SP2\Editor\DialogTemplates\CellPropertiesTab.ascx"
parameterContainer.Controls[1].RenderControl(__w);

#line default
#line hidden
            
            #line 4 "C:\Program Files (x86)\Telerik\RadEditor for ASPNET 2.0 Ajax Q1 2008 SP2\Editor\DialogTemplates\CellPropertiesTab.ascx"
// Writes 828 bytes starting at offset 272, immediately after the first chunk.
this.WriteUTF8ResourceString(__w, 272, 828, true);

#line default
#line hidden
            // The ClientID is inserted so the emitted script calls Initialize on the object the
            // properties control rendered in the browser.
            __w.Write(((System.Web.UI.Control)(this.theCellPropertiesControl)).ClientID);
            
            #line 71 "C:\Program Files (x86)\Telerik\RadEditor for ASPNET 2.0 Ajax Q1 2008 SP2\Editor\DialogTemplates\CellPropertiesTab.ascx"
__w.Write(".Initialize(args.cellToModify, args.CssClasses, args.EditorObj, args.ColorsArray, ar" +
                    "gs.CanAddCustomColors);\r\n\t}\r\n\t\r\n\tfunction UpdateCell()\r\n\t{\r\n\t\t");

#line default
#line hidden
            __w.Write(((System.Web.UI.Control)(this.theCellPropertiesControl)).ClientID);
            
            #line 75 "C:\Program Files (x86)\Telerik\RadEditor for ASPNET 2.0 Ajax Q1 2008 SP2\Editor\DialogTemplates\CellPropertiesTab.ascx"
// Update is called before CloseDlg, so the edits reach the cell before the dialog closes.
__w.Write(".Update();\r\n\t\tCloseDlg();\r\n\t}\r\n\t\r\n\tAttachEvent(window, \"load\", InitControl);\r\n</script>");

#line default
#line hidden
        }
        
        /// <summary>
        /// The resource pointer must be set before the tree is built and rendered, because the
        /// render method reads byte ranges from it.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.radcontrols_editor_dialogs_setcellproperties_ascx.__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}
