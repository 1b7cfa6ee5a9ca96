/*
 * Builds a table-cell properties panel as a user control. When the framework initializes it, it
 * creates five child editor controls in a fixed order and installs a render delegate. That
 * delegate writes the HTML table, mixing literal markup, slices of a shared UTF-8 string resource,
 * and each child's output looked up by position. It ends with a script that creates a client-side
 * CellPropertiesControl object tied to the children's client IDs. A small factory class in the
 * second namespace creates new instances of the control.
 */
namespace ASP {
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Mail;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Compilation;
    using System.Web.Configuration;
    using System.Web.UI;
    using Telerik.WebControls;
    using Telerik.WebControls.EditorControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class radcontrols_editor_controls_cellpropertiescontrol_ascx : Telerik.WebControls.EditorControls.CellPropertiesControl {
        protected radcontrols_editor_controls_alignmentselector_ascx CellAlignmentSelector;
        
        protected radcontrols_editor_controls_colorpicker_ascx CellBackgroundColorPicker;
        
        protected radcontrols_editor_controls_cssclassselector_ascx CssClassSelector1;
        
        protected radcontrols_editor_controls_stylebuildercaller_ascx theStyleBuilderCaller;
        
        /// <summary>
        /// Shared by every instance of this class; it is set once, when the first instance is
        /// constructed, so the string resource is read only once.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource that holds the byte slices written during rendering;
        /// FrameworkInitialize hands it to each instance.
        /// </summary>
        private static object @__stringResource;
        
        public radcontrols_editor_controls_cellpropertiescontrol_ascx() {
            this.AppRelativeVirtualPath = "~/RadControls/Editor/Controls/CellPropertiesControl.ascx";
            // Only the first construction reads the resource; later instances see the flag set and
            // reuse the stored value.
            if ((global::ASP.radcontrols_editor_controls_cellpropertiescontrol_ascx.@__initialized == false)) {
                global::ASP.radcontrols_editor_controls_cellpropertiescontrol_ascx.@__stringResource = this.ReadStringResource();
                global::ASP.radcontrols_editor_controls_cellpropertiescontrol_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile; the cast throws if the configured profile
        /// is of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means the control's event methods are not bound automatically by name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Same cast pattern as Profile, for the application instance typed as global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Each builder method stores the new child in its field before returning it, so the render
        /// delegate can read that child's ClientID. InitializeAsUserControl ties the child to the
        /// hosting page.
        /// </summary>
        private global::ASP.radcontrols_editor_controls_alignmentselector_ascx @__BuildControlCellAlignmentSelector() {
            global::ASP.radcontrols_editor_controls_alignmentselector_ascx @__ctrl;
            @__ctrl = new global::ASP.radcontrols_editor_controls_alignmentselector_ascx();
            this.CellAlignmentSelector = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "CellAlignmentSelector";
            // Mode "TD" sets the alignment selector up for table cells.
            @__ctrl.Mode = "TD";
            return @__ctrl;
        }
        
        private global::ASP.radcontrols_editor_controls_colorpicker_ascx @__BuildControlCellBackgroundColorPicker() {
            global::ASP.radcontrols_editor_controls_colorpicker_ascx @__ctrl;
            @__ctrl = new global::ASP.radcontrols_editor_controls_colorpicker_ascx();
            this.CellBackgroundColorPicker = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "CellBackgroundColorPicker";
            return @__ctrl;
        }
        
        private global::ASP.radcontrols_editor_controls_imagedialogcaller_ascx @__BuildControlbgImageDialogCaller() {
            global::ASP.radcontrols_editor_controls_imagedialogcaller_ascx @__ctrl;
            @__ctrl = new global::ASP.radcontrols_editor_controls_imagedialogcaller_ascx();
            this.bgImageDialogCaller = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "bgImageDialogCaller";
            // A tab index of 5 places this control after the inputs written with tabindex 2 and 4
            // in the markup.
            @__ctrl.TabIndex = 5;
            return @__ctrl;
        }
        
        private global::ASP.radcontrols_editor_controls_cssclassselector_ascx @__BuildControlCssClassSelector1() {
            global::ASP.radcontrols_editor_controls_cssclassselector_ascx @__ctrl;
            @__ctrl = new global::ASP.radcontrols_editor_controls_cssclassselector_ascx();
            this.CssClassSelector1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "CssClassSelector1";
            // CssFilter "ALL, TD" is passed as one comma-separated string.
            @__ctrl.CssFilter = "ALL, TD";
            @__ctrl.Width = "150px";
            @__ctrl.PopupWidth = "200px";
            @__ctrl.PopupHeight = "160px";
            return @__ctrl;
        }
        
        private global::ASP.radcontrols_editor_controls_stylebuildercaller_ascx @__BuildControltheStyleBuilderCaller() {
            global::ASP.radcontrols_editor_controls_stylebuildercaller_ascx @__ctrl;
            @__ctrl = new global::ASP.radcontrols_editor_controls_stylebuildercaller_ascx();
            this.theStyleBuilderCaller = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "theStyleBuilderCaller";
            return @__ctrl;
        }
        
        /// <summary>
        /// The order of the AddParsedSubObject calls fixes the child indices that the render
        /// delegate uses. Index 0 is the alignment selector, 1 the color picker, 2 the image dialog
        /// caller, 3 the CSS class selector and 4 the style builder caller. Reordering these calls
        /// without changing the Controls indices below would render children in the wrong table
        /// cells.
        /// </summary>
        private void @__BuildControlTree(global::ASP.radcontrols_editor_controls_cellpropertiescontrol_ascx @__ctrl) {
            global::ASP.radcontrols_editor_controls_alignmentselector_ascx @__ctrl1 = this.@__BuildControlCellAlignmentSelector();
            System.Web.UI.IParserAccessor @__parser1 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            global::ASP.radcontrols_editor_controls_colorpicker_ascx @__ctrl2 = this.@__BuildControlCellBackgroundColorPicker();
            @__parser1.AddParsedSubObject(@__ctrl2);
            global::ASP.radcontrols_editor_controls_imagedialogcaller_ascx @__ctrl3 = this.@__BuildControlbgImageDialogCaller();
            @__parser1.AddParsedSubObject(@__ctrl3);
            global::ASP.radcontrols_editor_controls_cssclassselector_ascx @__ctrl4 = this.@__BuildControlCssClassSelector1();
            @__parser1.AddParsedSubObject(@__ctrl4);
            global::ASP.radcontrols_editor_controls_stylebuildercaller_ascx @__ctrl5 = this.@__BuildControltheStyleBuilderCaller();
            @__parser1.AddParsedSubObject(@__ctrl5);
            // Rendering goes through this delegate instead of walking the child list, so the
            // children appear only where the delegate places them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// parameterContainer is the control itself, so its Controls collection is the five
        /// children added in __BuildControlTree.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<table width=\"350\" cellpadding=\"0\" cellspacing=\"0\">\r\n\t<tr>\r\n\t\t<td class=\"Labe" +
                    "l\">\r\n\t\t\t<script>localization.showText(\'ContentAlignment\');</script>:&nbsp;\r" +
                    "\n\t\t\t");
            parameterContainer.Controls[0].RenderControl(@__w);
            
            @__w.Write("\r\n\t\t</td>\r\n\t\t<td class=\"Label\">\r\n\t\t\t&nbsp;\r\n\t\t</td>\r\n\t\t<td class=\"Label\">\r\n\t" +
                    "\t\t<script>localization.showText(\'Background\');</script>:&nbsp;\r\n\t\t\t");
            parameterContainer.Controls[1].RenderControl(@__w);
            
            // Resource slices are taken by offset and length and follow one another without gaps.
            // 0+366 gives 366, 366+475 gives 841, 841+291 gives 1132 and 1132+338 gives 1470.
            // Editing the resource means updating every offset and length after the change.
            this.WriteUTF8ResourceString(@__w, 0, 366, true);
            
            // Element IDs are prefixed with this control's ClientID, for example ClientID +
            // "_columnHeight". Several instances on one page then get distinct IDs, and the client
            // script can find the inputs.
            @__w.Write(this.ClientID);
            
            @__w.Write("_columnHeight\" maxlength=\"6\" style=\"width:50px\" />\r\n\t\t\t\t\t\t</td>\r\n\t\t\t\t\t</" +
                    "tr>\r\n\t\t\t\t\t<tr>\r\n\t\t\t\t\t\t<td class=\"Label\">\r\n\t\t\t\t\t\t\t<script>localiz" +
                    "ation.showText(\'Width\');</script>\r\n\t\t\t\t\t\t</td>\r\n\t\t\t\t\t\t<td>\r\n\t\t\t\t\t" +
                    "\t\t<input tabindex=2 class=\"Text\" type=\"text\" id=\"");
            @__w.Write(this.ClientID);
            this.WriteUTF8ResourceString(@__w, 366, 475, true);
            
            @__w.Write(this.ClientID);
            
            @__w.Write("_idHolder\"/>\r\n\t\t\t\t\t\t</td>\r\n\t\t\t\t\t</tr>\r\n\t\t\t\t\t<tr>\r\n\t\t\t\t\t\t<td clas" +
                    "s=\"Label\" colspan=\"2\">\r\n\t\t\t\t\t\t\t<input tabindex=4  type=\"checkbox\" id=\"");
            @__w.Write(this.ClientID);
            
            // The checkbox's id is completed by this resource slice, written just after the
            // ClientID.
            this.WriteUTF8ResourceString(@__w, 841, 291, true);
            
            parameterContainer.Controls[2].RenderControl(@__w);
            
            this.WriteUTF8ResourceString(@__w, 1132, 338, true);
            
            parameterContainer.Controls[3].RenderControl(@__w);
            
            @__w.Write("\r\n\t\t\t\t\t\t</td>\r\n\t\t\t\t\t\t<td class=\"Label\" style=\"display:none;\">\r\n\t\t\t\t\t\t\t");
            // The style builder caller renders inside a cell hidden with display:none. It is still
            // present in the markup, and its client ID is still passed to the script below.
            parameterContainer.Controls[4].RenderControl(@__w);
            
            @__w.Write("\r\n\t\t\t\t\t\t</td>\r\n\t\t\t\t\t</tr>\r\n\t\t\t\t</table>\r\n\t\t\t</fieldset>\r\n\t\t</td>" +
                    "\r\n\t</tr>\r\n</table>\r\n<script language=\"javascript\">\r\n\t");
            // The script assigns the new object to a global variable named after this control's
            // ClientID, and passes the ClientID again as a quoted string.
            @__w.Write(this.ClientID);
            
            @__w.Write(" = new CellPropertiesControl(\'");
            @__w.Write(this.ClientID);
            
            @__w.Write("\', ");
            // The child client IDs are written without quotes, so the script receives them as
            // identifiers, not strings. Their order must match what the client
            // CellPropertiesControl constructor expects.
            @__w.Write(this.CssClassSelector1.ClientID);
            
            @__w.Write(", ");
            @__w.Write(this.CellAlignmentSelector.ClientID);
            
            @__w.Write(", ");
            @__w.Write(this.CellBackgroundColorPicker.ClientID);
            
            @__w.Write(", ");
            @__w.Write(this.bgImageDialogCaller.ClientID);
            
            @__w.Write(", ");
            @__w.Write(this.theStyleBuilderCaller.ClientID);
            
            @__w.Write(");\r\n</script>");
        }
        
        /// <summary>
        /// base.FrameworkInitialize runs first, then the resource pointer is set. Both happen
        /// before the tree is built, so the resource is in place before the delegate can run during
        /// rendering.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means the slice offsets in the render delegate are counted from the start
            // of the shared resource.
            this.SetStringResourcePointer(global::ASP.radcontrols_editor_controls_cellpropertiescontrol_ascx.@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
    }
}

namespace __ASP {
    
    
    
    /// <summary>
    /// The private constructor prevents instances of the factory itself; only its static method is
    /// meant to be used.
    /// </summary>
    internal class FastObjectFactory_app_web_cellpropertiescontrol_ascx_e8949a97 {
        private FastObjectFactory_app_web_cellpropertiescontrol_ascx_e8949a97() {
        }
        /// <summary>
        /// Returns a new control on each call, through the parameterless constructor, which
        /// triggers the one-time resource read above.
        /// </summary>
        private static object Create_ASP_radcontrols_editor_controls_cellpropertiescontrol_ascx() {
            return new global::ASP.radcontrols_editor_controls_cellpropertiescontrol_ascx();
        }
    }
}
