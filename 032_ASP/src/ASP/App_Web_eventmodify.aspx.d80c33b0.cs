/*
 * Builds and renders an event-editing page: read-only event fields, drop-down lists, two date
 * pickers, title, location and description boxes with spell checkers and validators, Submit and
 * Return buttons, and three hidden fields. The first instance caches a shared string resource and
 * the page's file-dependency list in static fields. FrameworkInitialize then points the page at
 * that resource, builds the control tree and turns on request validation. One builder per control
 * creates it, fills the inherited field of the same name and returns it to its parent. Render
 * delegates for form1 and pnlListTeamMembers write markup between children picked by Controls
 * index, so build order and render order must match.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// home_events_eventmodify_aspx 的包装类
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_events_eventmodify_aspx : global::Home_Events_EventModify, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has filled __stringResource and __fileDependencies.
        /// Later instances skip that work and reuse both static values as they are.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource read by the first instance. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and each WriteUTF8ResourceString call in the render delegates
        /// copies one slice of it, given by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the dependency object built once from the ten paths in the constructor. It is
        /// wrapped a single time so that every request can register the same object in
        /// FrameworkInitialize without rebuilding the array.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initialize 类。
        /// </summary>
        public home_events_eventmodify_aspx() {
            // Local array used only when this instance is the first one and fills the static
            // cache.
            string[] dependencies;
            // Set on every instance, before the static check, so each page object carries its own
            // virtual path even when the cached values are reused.
            this.AppRelativeVirtualPath = "~/Home/Events/EventModify.aspx";
            // Only the first constructed instance takes this branch. The flag is assigned last,
            // after both static fields have been given their values.
            if ((global::ASP.home_events_eventmodify_aspx.@__initialized == false)) {
                // Loads the resource that the render delegates later slice. FrameworkInitialize
                // passes this static value on unchanged, so it has to be assigned here before any
                // request renders.
                global::ASP.home_events_eventmodify_aspx.@__stringResource = this.ReadStringResource();
                // The array size must equal the number of assignments below: ten paths fill
                // indices 0 through 9. Adding an eleventh path without growing this size makes the
                // new assignment throw IndexOutOfRangeException.
                dependencies = new string[10];
                // Both the .ascx markup and the .ascx.cs code of each of the four user controls
                // are listed, along with this page's own .aspx and .aspx.cs. That gives 4 × 2 + 2
                // = 10 paths.
                dependencies[0] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[1] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[2] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[4] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[5] = "~/App_UserControls/ucHeader.ascx";
                dependencies[6] = "~/App_UserControls/ucFooter.ascx";
                dependencies[7] = "~/Home/Events/EventModify.aspx";
                dependencies[8] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[9] = "~/Home/Events/EventModify.aspx.cs";
                // The wrapped list is produced once here and handed to AddWrappedFileDependencies
                // on every request.
                global::ASP.home_events_eventmodify_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.home_events_eventmodify_aspx.@__initialized = true;
            }
            // Runs for every instance, outside the guarded block. ScriptTimeout is counted in
            // seconds, so this value is 30,000,000 / 86,400 ≈ 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the page's title element. Its text is added as a parsed literal child rather
        /// than through a property, so the element renders whatever children it holds when the page
        /// is written.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Untitled Page"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the header-include user control for the head section. The inherited field is
        /// filled first so base-class code can reach the instance by name. InitializeAsUserControl
        /// binds the control to this page before its ID is set.
        /// </summary>
        private global::app_usercontrols_ucheaderinclude_ascx @__BuildControlUcHeaderInclude1() {
            global::app_usercontrols_ucheaderinclude_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeaderInclude1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element with the title first and the header-include control second, so
        /// the title markup comes before whatever the include writes. The "head" argument is the
        /// tag name the control renders.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::app_usercontrols_ucheaderinclude_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlUcHeaderInclude1();
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the header user control that becomes child 0 of form1. It is the first control
        /// the form's render delegate writes, right after the opening table markup.
        /// </summary>
        private global::app_usercontrols_ucheader_ascx @__BuildControlUcHeader1() {
            global::app_usercontrols_ucheader_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucheader_ascx();
            this.UcHeader1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeader1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the breadcrumb user control, child 1 of form1. The render delegate writes it
        /// after the second resource slice and two spacer images.
        /// </summary>
        private global::app_usercontrols_ucbreadcrumb_ascx @__BuildControlUcBreadCrumb1() {
            global::app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcBreadCrumb1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal for the page title, placed inside PnlTitle. A Literal renders only its Text with
        /// no wrapping tag, so the panel supplies the element that the PnlPageTitle class styles.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitle = @__ctrl;
            @__ctrl.ID = "lblPageTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Title panel, child 2 of form1. ApplyStyleSheetSkin runs before the CssClass and ID
        /// assignments, so the values set here override a style-sheet-theme skin. The panel has no
        /// render delegate, so it renders its one child, lblPageTitle, in the usual way.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlTitle() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "PnlPageTitle";
            @__ctrl.ID = "PnlTitle";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.WebControls.Literal @__ctrl1;
            @__ctrl1 = this.@__BuildControllblPageTitle();
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal for the page description, the only child of PnlDesc. It has no text until other
        /// code assigns one.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitleDesc() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = @__ctrl;
            @__ctrl.ID = "lblPageTitleDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Description panel, child 3 of form1. It is built like PnlTitle but uses the
        /// PnlPageTitleDesc class, and it holds lblPageTitleDesc as its only child.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "PnlPageTitleDesc";
            @__ctrl.ID = "PnlDesc";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.WebControls.Literal @__ctrl1;
            @__ctrl1 = this.@__BuildControllblPageTitleDesc();
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Status label, child 4 of form1. It starts with Visible false, and RenderControl writes
        /// nothing for an invisible control, so the label shows only after code sets Visible to
        /// true.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblMsg";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "Status";
            return @__ctrl;
        }
        
        /// <summary>
        /// Validation summary, child 5 of form1. Every validator on this page uses Display None, so
        /// this summary is the only place their error messages appear.
        /// </summary>
        private global::System.Web.UI.WebControls.ValidationSummary @__BuildControlValidationSummary1() {
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ValidationSummary1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Read-only team-member box whose parent is pnlListTeamMembers, not the form. A TextBox
        /// with ReadOnly set does not load a changed value from the postback, so its Text stays
        /// whatever the server last assigned.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTeamMember() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtTeamMember = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtTeamMember";
            @__ctrl.CssClass = "FldReadOnly";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(200, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel for the team-member row, child 6 of form1, hidden until code sets Visible. Its
        /// render delegate replaces normal child rendering, so the table markup around
        /// txtTeamMember comes from __RenderpnlListTeamMembers and not from literal child controls.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlListTeamMembers() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlListTeamMembers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlListTeamMembers";
            @__ctrl.Visible = false;
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControltxtTeamMember();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderpnlListTeamMembers));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the panel's inner markup: resource slice 0 to 415, then Controls[0], then closing
        /// cells and a 15-pixel spacer row. Controls[0] is txtTeamMember because it is the panel's
        /// only child. The panel still writes its own opening and closing tags around this output.
        /// </summary>
        private void @__RenderpnlListTeamMembers(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 0, 415, true);
            parameterContainer.Controls[0].RenderControl(@__w);

            // Closes the cell and row opened by the resource slice and starts a full-width spacer
            // row, leaving the img src attribute open for the image path.
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 195 "eventmodify.aspx"
            // imagePath is written as-is and is followed directly by "spacer.gif", so it has to
            // end with a separator. For "/images/", the src becomes "/images/spacer.gif".
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            ");
        }
        
        /// <summary>
        /// Read-only event-type box, child 7 of form1. Like txtTeamMember, it keeps the
        /// server-assigned Text across postbacks.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtEventType() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtEventType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtEventType";
            @__ctrl.CssClass = "FldReadOnly";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(200, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Event view type list, child 8 of form1. A script at the end of the form gives it focus
        /// through its ClientID. No items are added in this builder.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboEventViewType() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboEventViewType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboEventViewType";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Email reminder list, child 9 of form1. It shares the Lst class with the other drop-down
        /// lists, and no items are added here.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboReminder() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboReminder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboReminder";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Show-on-home-page list, child 10 of form1. It is written in the same table row as
        /// cboReminder, separated by an empty cell.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboHomePageFlag() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboHomePageFlag = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboHomePageFlag";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Time-zone list, child 11 of form1. It is rendered in a three-column row, right after a
        /// resource slice that ends that row's label text.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboTimeZone() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboTimeZone = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboTimeZone";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Configures the calendar inside the start-date picker: one selected date at a time, and a
        /// navigable range equal to the picker's MinDate and MaxDate. Parsing with the invariant
        /// culture reads these month/day/year strings the same way whatever the server's regional
        /// settings are.
        /// </summary>
        private void @__BuildControl__control4(global::Telerik.WebControls.RadCalendar @__ctrl) {
            @__ctrl.ID = "CalStartDate";
            @__ctrl.RangeMinDate = System.DateTime.Parse("1/1/1980 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.RangeMaxDate = System.DateTime.Parse("12/31/2020 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.EnableMultiSelect = false;
        }
        
        /// <summary>
        /// Names the start picker's text input and makes it read-only, so the date is chosen
        /// through the calendar rather than typed. This repeats the ReadOnly setting made earlier
        /// in the picker's builder.
        /// </summary>
        private void @__BuildControl__control5(global::Telerik.WebControls.RadDateInput @__ctrl) {
            @__ctrl.ID = "DateInputStartDate\"";
            @__ctrl.ReadOnly = true;
        }
        
        /// <summary>
        /// Start-date picker, child 12 of form1. AllowEmpty false means the picker does not accept
        /// an empty date. The bounds are set on the picker itself, and then the two helper builders
        /// configure its Calendar and DateInput sub-objects rather than new controls.
        /// </summary>
        private global::Telerik.WebControls.RadDatePicker @__BuildControlRadDatePickerStartDate() {
            global::Telerik.WebControls.RadDatePicker @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadDatePicker();
            this.RadDatePickerStartDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadDatePickerStartDate";
            @__ctrl.AllowEmpty = false;
            @__ctrl.MinDate = System.DateTime.Parse("1/1/1980 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.MaxDate = System.DateTime.Parse("12/31/2020 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.DateInput.Width = new global::System.Web.UI.WebControls.Unit(80, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DateInput.ReadOnly = true;
            this.@__BuildControl__control4(@__ctrl.Calendar);
            this.@__BuildControl__control5(@__ctrl.DateInput);
            return @__ctrl;
        }
        
        /// <summary>
        /// Start hour list, child 13 of form1. A resource slice of 269 characters separates it from
        /// the date picker in the rendered table.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboStartHr() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboStartHr = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboStartHr";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// AM/PM list for the start time, child 14 of form1. It is written right after cboStartHr,
        /// with a non-breaking space between them.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboStartAMPM() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboStartAMPM = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboStartAMPM";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Configures the end picker's calendar with the same single-selection mode and range as
        /// the start calendar. Changing one range without the other gives the two pickers different
        /// allowed dates.
        /// </summary>
        private void @__BuildControl__control6(global::Telerik.WebControls.RadCalendar @__ctrl) {
            @__ctrl.ID = "CalEndDate";
            @__ctrl.RangeMinDate = System.DateTime.Parse("1/1/1980 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.RangeMaxDate = System.DateTime.Parse("12/31/2020 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.EnableMultiSelect = false;
        }
        
        /// <summary>
        /// Names the end picker's text input and makes it read-only, repeating the ReadOnly setting
        /// made in the end picker's builder.
        /// </summary>
        private void @__BuildControl__control7(global::Telerik.WebControls.RadDateInput @__ctrl) {
            @__ctrl.ID = "DateInputEndDate\"";
            @__ctrl.ReadOnly = true;
        }
        
        /// <summary>
        /// End-date picker, child 15 of form1. It mirrors the start picker's bounds, width and
        /// empty-date rule, and is then configured by the two helpers above.
        /// </summary>
        private global::Telerik.WebControls.RadDatePicker @__BuildControlRadDatePickerEndDate() {
            global::Telerik.WebControls.RadDatePicker @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadDatePicker();
            this.RadDatePickerEndDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadDatePickerEndDate";
            @__ctrl.AllowEmpty = false;
            @__ctrl.MinDate = System.DateTime.Parse("1/1/1980 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.MaxDate = System.DateTime.Parse("12/31/2020 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.DateInput.Width = new global::System.Web.UI.WebControls.Unit(80, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DateInput.ReadOnly = true;
            this.@__BuildControl__control6(@__ctrl.Calendar);
            this.@__BuildControl__control7(@__ctrl.DateInput);
            return @__ctrl;
        }
        
        /// <summary>
        /// End hour list, child 16 of form1, written after a 269-character resource slice, just as
        /// cboStartHr is.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboEndHr() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboEndHr = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboEndHr";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// AM/PM list for the end time, child 17 of form1. It follows cboEndHr after a non-breaking
        /// space.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboEndAMPM() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboEndAMPM = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cboEndAMPM";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Title box, child 18 of form1. MaxLength 255 is rendered as the input's maxlength
        /// attribute. The spell checker and both validators find this box by the ID string
        /// "txtEventTitle", so renaming the ID means updating ControlToCheck and both
        /// ControlToValidate values.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtEventTitle() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtEventTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtEventTitle";
            @__ctrl.MaxLength = 255;
            @__ctrl.CssClass = "Fld";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(250, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Spell checker for the title, child 19 of form1. ControlToCheck is an ID string resolved
        /// at run time, not a reference to txtEventTitle.
        /// </summary>
        private global::Telerik.WebControls.RadSpell @__BuildControlRadSpell1() {
            global::Telerik.WebControls.RadSpell @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadSpell();
            this.RadSpell1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadSpell1";
            @__ctrl.ControlToCheck = "txtEventTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Required-field validator on the title, child 20 of form1. An empty title fails it. With
        /// Display None, its message appears only in ValidationSummary1.
        /// </summary>
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlrfvEventTitle() {
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvEventTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvEventTitle";
            @__ctrl.ControlToValidate = "txtEventTitle";
            @__ctrl.Display = global::System.Web.UI.WebControls.ValidatorDisplay.None;
            return @__ctrl;
        }
        
        /// <summary>
        /// Pattern validator on the title, child 21 of form1. A RegularExpressionValidator treats
        /// an empty box as valid, so an empty title is caught only by rfvEventTitle.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevEventTitle() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revEventTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "revEventTitle";
            @__ctrl.ControlToValidate = "txtEventTitle";
            @__ctrl.Display = global::System.Web.UI.WebControls.ValidatorDisplay.None;
            return @__ctrl;
        }
        
        /// <summary>
        /// Location box, child 22 of form1, with the same length limit and width as the title. It
        /// has no required-field validator, so an empty location passes validation.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtLocation() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtLocation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtLocation";
            @__ctrl.MaxLength = 255;
            @__ctrl.CssClass = "Fld";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(250, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Spell checker for the location box, child 23 of form1. It finds its target through the
        /// ID string "txtLocation".
        /// </summary>
        private global::Telerik.WebControls.RadSpell @__BuildControlRadSpell3() {
            global::Telerik.WebControls.RadSpell @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadSpell();
            this.RadSpell3 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadSpell3";
            @__ctrl.ControlToCheck = "txtLocation";
            return @__ctrl;
        }
        
        /// <summary>
        /// Pattern validator on the location, child 24 of form1. An empty location is valid for it,
        /// and its message goes only to the summary.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevLocation() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revLocation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "revLocation";
            @__ctrl.ControlToValidate = "txtLocation";
            @__ctrl.Display = global::System.Web.UI.WebControls.ValidatorDisplay.None;
            return @__ctrl;
        }
        
        /// <summary>
        /// Description box, child 25 of form1. MultiLine mode renders a textarea sized 45 columns
        /// by 5 rows, and no MaxLength is set on it.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDesc() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtDesc";
            @__ctrl.CssClass = "Fld";
            @__ctrl.Columns = 45;
            @__ctrl.Rows = 5;
            @__ctrl.TextMode = global::System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Spell checker for the description, child 26 of form1. It is tied to txtDesc by the ID
        /// string "txtDesc".
        /// </summary>
        private global::Telerik.WebControls.RadSpell @__BuildControlRadSpell2() {
            global::Telerik.WebControls.RadSpell @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadSpell();
            this.RadSpell2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadSpell2";
            @__ctrl.ControlToCheck = "txtDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Pattern validator on the description, child 27 of form1. Like the others, it reports
        /// only through ValidationSummary1.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevDesc() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "revDesc";
            @__ctrl.ControlToValidate = "txtDesc";
            @__ctrl.Display = global::System.Web.UI.WebControls.ValidatorDisplay.None;
            return @__ctrl;
        }
        
        /// <summary>
        /// Submit button, child 28 of form1. Its Click runs btnSubmit_OnClick from the base class.
        /// A Button's CausesValidation defaults to true, so the page's validators run on its
        /// postback before that handler.
        /// </summary>
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnSubmit() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnSubmit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSubmit";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Submit";
            @__ctrl.Click += new global::System.EventHandler(this.btnSubmit_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Return button, child 29 of form1, wired to btnReturn_OnClick. It is written in the same
        /// cell as btnSubmit, after a 15-pixel spacer.
        /// </summary>
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Return";
            @__ctrl.Click += new global::System.EventHandler(this.btnReturn_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Footer user control, child 30 of form1. It is written inside the last row of the inner
        /// table.
        /// </summary>
        private global::app_usercontrols_ucfooter_ascx @__BuildControlUcFooter1() {
            global::app_usercontrols_ucfooter_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcFooter1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder, child 31 of form1. It is written after both tables close and before the
        /// focus script. It renders no markup of its own, only whatever controls are added to it
        /// later.
        /// </summary>
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlsharedCalendarPlaceHolder() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.sharedCalendarPlaceHolder = @__ctrl;
            @__ctrl.ID = "sharedCalendarPlaceHolder";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field, child 32 of form1. Its Value posts back with the form, so it carries a
        /// value from one round trip to the next. The type attribute set here matches the type
        /// HtmlInputHidden already renders.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtEID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtEID = @__ctrl;
            @__ctrl.ID = "txtEID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field, child 33 of form1, built the same way as txtEID.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtEventTypeID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtEventTypeID = @__ctrl;
            @__ctrl.ID = "txtEventTypeID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field, child 34 of form1, the last child added to the form.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtCCID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtCCID = @__ctrl;
            @__ctrl.ID = "txtCCID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and its 35 children in a fixed order that gives each one its Controls
        /// index, from 0 for UcHeader1 to 34 for txtCCID. Moving, adding or removing a child shifts
        /// every later index that __Renderform1 uses. No literal controls are added between
        /// children, because the delegate writes that markup itself.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::app_usercontrols_ucheader_ascx @__ctrl1;
            @__ctrl1 = this.@__BuildControlUcHeader1();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::app_usercontrols_ucbreadcrumb_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlUcBreadCrumb1();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.Panel @__ctrl3;
            @__ctrl3 = this.@__BuildControlPnlTitle();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Panel @__ctrl4;
            @__ctrl4 = this.@__BuildControlPnlDesc();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControllblMsg();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl6;
            @__ctrl6 = this.@__BuildControlValidationSummary1();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.Panel @__ctrl7;
            @__ctrl7 = this.@__BuildControlpnlListTeamMembers();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControltxtEventType();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.DropDownList @__ctrl9;
            @__ctrl9 = this.@__BuildControlcboEventViewType();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.DropDownList @__ctrl10;
            @__ctrl10 = this.@__BuildControlcboReminder();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.WebControls.DropDownList @__ctrl11;
            @__ctrl11 = this.@__BuildControlcboHomePageFlag();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.WebControls.DropDownList @__ctrl12;
            @__ctrl12 = this.@__BuildControlcboTimeZone();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::Telerik.WebControls.RadDatePicker @__ctrl13;
            @__ctrl13 = this.@__BuildControlRadDatePickerStartDate();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.DropDownList @__ctrl14;
            @__ctrl14 = this.@__BuildControlcboStartHr();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::System.Web.UI.WebControls.DropDownList @__ctrl15;
            @__ctrl15 = this.@__BuildControlcboStartAMPM();
            @__parser.AddParsedSubObject(@__ctrl15);
            global::Telerik.WebControls.RadDatePicker @__ctrl16;
            @__ctrl16 = this.@__BuildControlRadDatePickerEndDate();
            @__parser.AddParsedSubObject(@__ctrl16);
            global::System.Web.UI.WebControls.DropDownList @__ctrl17;
            @__ctrl17 = this.@__BuildControlcboEndHr();
            @__parser.AddParsedSubObject(@__ctrl17);
            global::System.Web.UI.WebControls.DropDownList @__ctrl18;
            @__ctrl18 = this.@__BuildControlcboEndAMPM();
            @__parser.AddParsedSubObject(@__ctrl18);
            global::System.Web.UI.WebControls.TextBox @__ctrl19;
            @__ctrl19 = this.@__BuildControltxtEventTitle();
            @__parser.AddParsedSubObject(@__ctrl19);
            global::Telerik.WebControls.RadSpell @__ctrl20;
            @__ctrl20 = this.@__BuildControlRadSpell1();
            @__parser.AddParsedSubObject(@__ctrl20);
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl21;
            @__ctrl21 = this.@__BuildControlrfvEventTitle();
            @__parser.AddParsedSubObject(@__ctrl21);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl22;
            @__ctrl22 = this.@__BuildControlrevEventTitle();
            @__parser.AddParsedSubObject(@__ctrl22);
            global::System.Web.UI.WebControls.TextBox @__ctrl23;
            @__ctrl23 = this.@__BuildControltxtLocation();
            @__parser.AddParsedSubObject(@__ctrl23);
            global::Telerik.WebControls.RadSpell @__ctrl24;
            @__ctrl24 = this.@__BuildControlRadSpell3();
            @__parser.AddParsedSubObject(@__ctrl24);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl25;
            @__ctrl25 = this.@__BuildControlrevLocation();
            @__parser.AddParsedSubObject(@__ctrl25);
            global::System.Web.UI.WebControls.TextBox @__ctrl26;
            @__ctrl26 = this.@__BuildControltxtDesc();
            @__parser.AddParsedSubObject(@__ctrl26);
            global::Telerik.WebControls.RadSpell @__ctrl27;
            @__ctrl27 = this.@__BuildControlRadSpell2();
            @__parser.AddParsedSubObject(@__ctrl27);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl28;
            @__ctrl28 = this.@__BuildControlrevDesc();
            @__parser.AddParsedSubObject(@__ctrl28);
            global::System.Web.UI.WebControls.Button @__ctrl29;
            @__ctrl29 = this.@__BuildControlbtnSubmit();
            @__parser.AddParsedSubObject(@__ctrl29);
            global::System.Web.UI.WebControls.Button @__ctrl30;
            @__ctrl30 = this.@__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(@__ctrl30);
            global::app_usercontrols_ucfooter_ascx @__ctrl31;
            @__ctrl31 = this.@__BuildControlUcFooter1();
            @__parser.AddParsedSubObject(@__ctrl31);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl32;
            @__ctrl32 = this.@__BuildControlsharedCalendarPlaceHolder();
            @__parser.AddParsedSubObject(@__ctrl32);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl33;
            @__ctrl33 = this.@__BuildControltxtEID();
            @__parser.AddParsedSubObject(@__ctrl33);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl34;
            @__ctrl34 = this.@__BuildControltxtEventTypeID();
            @__parser.AddParsedSubObject(@__ctrl34);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl35;
            @__ctrl35 = this.@__BuildControltxtCCID();
            @__parser.AddParsedSubObject(@__ctrl35);
            // Set after all children are added. HtmlForm still writes its own form tag and hidden
            // state fields, then calls this delegate in place of rendering its children.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body from string literals, the imagePath prefix, and resource slices
        /// that tile the resource end to end. Each slice starts where the previous one ended:
        /// 0+415=415, 415+453=868, 868+444=1312, and so on up to 7614+616=8230. The offsets
        /// therefore depend on one another.
        /// </summary>
        private void @__Renderform1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            
            #line 98 "eventmodify.aspx"
            // Index 0 is UcHeader1, written inside the first full-width cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            // Second resource slice, starting at offset 415, immediately after the slice
            // __RenderpnlListTeamMembers writes.
            this.WriteUTF8ResourceString(@__w, 415, 453, true);
            
            #line 115 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\" width=10>\r\n                                        <img src=\"");
            
            #line 121 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"200\" height=1></td>\r\n                                        <td valign=\"top\" width=\"100%\">\r\n                                            ");
            
            #line 123 "eventmodify.aspx"
            // Index 1 is UcBreadCrumb1, written in the wide right-hand cell after a 200-pixel
            // spacer column.
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 868, 444, true);
            
            #line 255 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\"><img src=\"");
            
            #line 261 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            // Slice from 1312, 322 characters, written between an image src left open by the line
            // above and the title panel.
            this.WriteUTF8ResourceString(@__w, 1312, 322, true);
            
            #line 265 "eventmodify.aspx"
            // Index 2 is PnlTitle, the panel holding lblPageTitle.
            parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td>");
            
            #line 268 "eventmodify.aspx"
            // Index 3 is PnlDesc, the panel holding lblPageTitleDesc.
            parameterContainer.Controls[3].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 1634, 651, true);
            
            #line 269 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 2285, 418, true);
            
            #line 271 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 height=15></td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td align=\"left\">");
            
            #line 274 "eventmodify.aspx"
            // Indices 4 and 5 are lblMsg and ValidationSummary1, written into the same
            // left-aligned cell. While lblMsg is hidden, only the summary's output appears there.
            parameterContainer.Controls[4].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 275 "eventmodify.aspx"
            parameterContainer.Controls[5].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td align=\"left\"><img src=\"");
            
            #line 278 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            // Writes the note line whose asterisk image uses the same imagePath prefix, followed
            // by "required.gif".
            @__w.Write("spacer.gif\" border=0 width=5>Note: Fields indicated with an asterisk (<img src=\"");
            
            #line 278 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>) are required.</td>\r\n                                                </tr>\r\n                                                <tr><td><img src=\"");
            
            #line 280 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 2703, 343, true);
            
            #line 286 "eventmodify.aspx"
            // Index 6 is pnlListTeamMembers. While it is hidden it writes nothing, including the
            // rows its own delegate would add.
            parameterContainer.Controls[6].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 3046, 339, true);
            
            #line 286 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>&nbsp;Event View Type:</td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td>");
            
            #line 289 "eventmodify.aspx"
            // Index 7 is txtEventType, in the left column under the labels row.
            parameterContainer.Controls[7].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                <td></td>\r\n                                                                <td>");
            
            #line 291 "eventmodify.aspx"
            // Index 8 is cboEventViewType, in the right column after an empty spacer cell.
            parameterContainer.Controls[8].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 293 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            <tr>\r\n                                                                <td class=\"FldText\" align=\"left\"><img src=\"");
            
            #line 296 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>&nbsp;Email Reminder:</td>\r\n                                                                <td><img src=\"");
            
            #line 297 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"15\" height=\"1\"></td>\r\n                                                                <td class=\"FldText\" align=\"left\"><img src=\"");
            
            #line 298 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>&nbsp;Show on Home Page:</td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td>");
            
            #line 301 "eventmodify.aspx"
            // Index 9 is cboReminder.
            parameterContainer.Controls[9].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                <td></td>\r\n                                                                <td>");
            
            #line 303 "eventmodify.aspx"
            // Index 10 is cboHomePageFlag, placed across from cboReminder.
            parameterContainer.Controls[10].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 305 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            <tr>\r\n                                                                <td class=\"FldText\" align=\"left\" colspan=3><img src=\"");
            
            #line 308 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 3385, 264, true);
            
            #line 308 "eventmodify.aspx"
            // Index 11 is cboTimeZone, written after a 264-character slice that starts at offset
            // 3385.
            parameterContainer.Controls[11].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 309 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 3649, 512, true);
            
            #line 317 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>&nbsp;Start Date:</td>\r\n                                                                            <td><img src=\"");
            
            #line 318 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"15\" height=\"1\"></td>\r\n                                                                            <td class=\"FldText\" align=\"left\"><img src=\"");
            
            #line 319 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 4161, 379, true);
            
            #line 321 "eventmodify.aspx"
            // Indices 12 to 14 are the start-date picker, cboStartHr and cboStartAMPM. The hour
            // and AM/PM lists are separated by "&nbsp;".
            parameterContainer.Controls[12].RenderControl(@__w);
            
            #line default
            #line hidden
            // Slice from 4540, 269 characters, placed between the start-date picker and the start
            // hour list.
            this.WriteUTF8ResourceString(@__w, 4540, 269, true);
            
            #line 322 "eventmodify.aspx"
            parameterContainer.Controls[13].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("&nbsp;");
            
            #line 322 "eventmodify.aspx"
            parameterContainer.Controls[14].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 4809, 454, true);
            
            #line 331 "eventmodify.aspx"
            // Writes the image prefix inside the markup that follows the start-time row, before
            // the next 512-character slice opens the end-date section.
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 5263, 512, true);
            
            #line 340 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>&nbsp;End Date:</td>\r\n                                                                            <td><img src=\"");
            
            #line 341 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"15\" height=\"1\"></td>\r\n                                                                            <td class=\"FldText\" align=\"left\"><img src=\"");
            
            #line 342 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 5775, 377, true);
            
            #line 344 "eventmodify.aspx"
            // Index 15 is RadDatePickerEndDate, written after a 377-character slice that starts at
            // offset 5775.
            parameterContainer.Controls[15].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 6152, 269, true);
            
            #line 345 "eventmodify.aspx"
            // Index 16 is cboEndHr, following a 269-character slice in the same layout as the
            // start row.
            parameterContainer.Controls[16].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("&nbsp;");
            
            #line 345 "eventmodify.aspx"
            // Index 17 is cboEndAMPM, separated from cboEndHr by a non-breaking space.
            parameterContainer.Controls[17].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 6421, 454, true);
            
            #line 354 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            <tr><td colspan=3 class=\"FldText\"><img src=\"");
            
            #line 355 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("required.gif\" border=0>&nbsp;Title:</td></tr>\r\n                                                            <tr><td colspan=3>");

            #line 356 "eventmodify.aspx"
            // Index 18 is txtEventTitle, in a full-width cell under the Title label.
            parameterContainer.Controls[18].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                <img src=\"");
            
            #line 357 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\">\r\n                                                                ");
            
            #line 358 "eventmodify.aspx"
            // Index 19 is RadSpell1, written after a 5-pixel spacer next to the title box.
            parameterContainer.Controls[19].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                ");
            
            #line 358 "eventmodify.aspx"
            // Index 20 is rfvEventTitle. With Display None, it adds no visible message here.
            parameterContainer.Controls[20].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                ");
            
            #line 358 "eventmodify.aspx"
            // Index 21 is revEventTitle, the last control in the title cell.
            parameterContainer.Controls[21].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 360 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            <tr><td colspan=3 class=\"FldText\">Location:</td></tr>\r\n                                                            <tr><td colspan=3>");
            
            #line 362 "eventmodify.aspx"
            // Index 22 is txtLocation, under the Location label, which has no required-field
            // image.
            parameterContainer.Controls[22].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                <img src=\"");
            
            #line 363 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\">\r\n                                                                ");
            
            #line 364 "eventmodify.aspx"
            // Index 23 is RadSpell3, the location spell checker.
            parameterContainer.Controls[23].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                ");
            
            #line 364 "eventmodify.aspx"
            // Index 24 is revLocation.
            parameterContainer.Controls[24].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 366 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 6875, 455, true);
            
            #line 367 "eventmodify.aspx"
            // Index 25 is txtDesc, written after a 455-character slice that starts at offset 6875.
            parameterContainer.Controls[25].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                <img src=\"");
            
            #line 368 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\">\r\n                                                                ");
            
            #line 369 "eventmodify.aspx"
            // Index 26 is RadSpell2, the description spell checker.
            parameterContainer.Controls[26].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                ");
            
            #line 369 "eventmodify.aspx"
            // Index 27 is revDesc, closing the description cell.
            parameterContainer.Controls[27].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            
            #line 372 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 7330, 284, true);
            
            #line 373 "eventmodify.aspx"
            // Index 28 is btnSubmit.
            parameterContainer.Controls[28].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                                                                    <img src=\"");
            
            #line 374 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"15\" height=\"1\">\r\n                                                                    ");
            
            #line 375 "eventmodify.aspx"
            // Index 29 is btnReturn. It is followed by the last resource slice, from 7614 with 616
            // characters, which ends at 8230.
            parameterContainer.Controls[29].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 7614, 616, true);
            
            #line 384 "eventmodify.aspx"
            @__w.Write(imagePath);
            
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                        <tr>\r\n                            <td>\r\n                                ");
            
            #line 389 "eventmodify.aspx"
            // Index 30 is UcFooter1, inside the inner table's final row.
            parameterContainer.Controls[30].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            
            #line 397 "eventmodify.aspx"
            // Index 31 is sharedCalendarPlaceHolder, written after both tables have closed.
            parameterContainer.Controls[31].RenderControl(@__w);
            
            #line default
            #line hidden
            // Opens an inline script that reaches the view-type list through the form named form1.
            // Renaming form1 or the list's ID changes the path this script uses.
            @__w.Write("\r\n        <script language=\"Javascript\">\r\n\t\t\tdocument.form1.");
            
            #line 399 "eventmodify.aspx"
            // ClientID is the id that ASP.NET renders for the list, so the script refers to the
            // element by the same name the browser sees.
            @__w.Write(this.cboEventViewType.ClientID);
            
            #line default
            #line hidden
            @__w.Write(".focus();\r\n        </script>\r\n        ");
            
            #line 401 "eventmodify.aspx"
            // Index 32 is txtEID.
            parameterContainer.Controls[32].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n        ");
            
            #line 402 "eventmodify.aspx"
            // Index 33 is txtEventTypeID.
            parameterContainer.Controls[33].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n        ");
            
            #line 403 "eventmodify.aspx"
            // Index 34 is txtCCID, the last child. After it, the delegate writes only whitespace
            // before HtmlForm closes its tag.
            parameterContainer.Controls[34].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n    ");
        }
        
        /// <summary>
        /// Assembles the whole page. The Theme is assigned here, before PreInit finishes, which is
        /// the only time the page accepts a Theme change. InitializeCulture runs before any child
        /// control is created.
        /// </summary>
        private void @__BuildControlTree(global::ASP.home_events_eventmodify_aspx @__ctrl) {
            @__ctrl.Theme = "ThemeDefault";
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Adds the document type and opening html tag as a literal. The page itself has no
            // render delegate, so its literal, head and form children render in the order they are
            // added.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://w" +
                        "ww.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w" +
                        "3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            // The head element is added between the opening html literal and the body literal.
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Opens the body and the mainPage div. The closing literal below ends both after the
            // form.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            // The form, with its 35 children and render delegate, is built here.
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closes the div, body and html opened by the earlier literals.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs before the page lifecycle events. The resource pointer has to be set before any
        /// render delegate calls WriteUTF8ResourceString, and the tree has to exist before events
        /// reach the controls.
        /// </summary>
        protected override void FrameworkInitialize() {
            // Lets the base Page set up its own state before the controls are created.
            base.FrameworkInitialize();
            // Offset 0 means that every slice offset in the render delegates counts from the start
            // of the cached resource.
            this.SetStringResourcePointer(global::ASP.home_events_eventmodify_aspx.@__stringResource, 0);
            // Builds the controls and wires the button handlers, so postback events can find their
            // targets later in the lifecycle.
            this.@__BuildControlTree(this);

            // Registers the cached dependency list on every request, not only the first.
            this.AddWrappedFileDependencies(global::ASP.home_events_eventmodify_aspx.@__fileDependencies);
            // ValidateInput turns on checks of Form, QueryString and Cookies. The check happens
            // when those collections are read, and input that looks like markup raises
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same constant for every instance instead of computing a value, so all
        /// requests for this page report one type hash.
        /// </summary>
        public override int GetTypeHashCode() {
            return -1399859132;
        }
        
        /// <summary>
        /// ProcessRequest 方法。
        /// </summary>
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Passes the request straight to Page.ProcessRequest, which calls FrameworkInitialize
            // and then runs the page lifecycle and rendering.
            base.ProcessRequest(context);
        }
    }
}
