/*
 * Builds the server-side control tree and HTML output for an events page. The page holds a date
 * picker, member and view filters, a day schedule, an hour-by-member grid and a month calendar.
 * The constructor fills three static fields once for the type. FrameworkInitialize then points the
 * page at the shared string resource, builds the tree through the nested builder methods and
 * registers the file dependencies. Each builder creates one control, stores it in the matching
 * base-class field, sets its properties, wires its events to base-class handlers and returns it
 * for its parent to add. The render delegates write static markup around child controls chosen by
 * index, so the order in which children are added must match the indexes used when rendering.
 */
namespace ASP {
    
    
    /// <summary>
    /// home_events_default_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_events_default_aspx : global::Home_Events_Default, global::System.Web.IHttpHandler {
        
        #region Fields
        
        /// <summary>
        /// Set by the first constructor that runs, so later instances reuse the static resource and
        /// dependency objects instead of building them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object returned by ReadStringResource. FrameworkInitialize passes it to
        /// SetStringResourcePointer, so every WriteUTF8ResourceString call in the render methods
        /// reads its slice from this one object.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the ten dependency paths, built once in the constructor and attached to
        /// each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Sets the app-relative path on every instance. Only while the static flag is still false
        /// does it load the string resource and wrap the dependency list. The script timeout line
        /// after the if block runs for every instance.
        /// </summary>
        public home_events_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Home/Events/Default.aspx";
            if ((global::ASP.home_events_default_aspx.@__initialized == false)) {
                // The resource read here is the source for all the offset-and-size slices written
                // by __RenderpnlMember and __Renderform1.
                global::ASP.home_events_default_aspx.@__stringResource = this.ReadStringResource();
                // The ten entries are the page markup and its code file, plus the markup and code
                // file of each of the four user controls: header include, header, breadcrumb and
                // footer (2 + 4 × 2 = 10).
                dependencies = new string[10];
                dependencies[0] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[1] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[2] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[4] = "~/Home/Events/Default.aspx";
                dependencies[5] = "~/App_UserControls/ucHeader.ascx";
                dependencies[6] = "~/App_UserControls/ucFooter.ascx";
                dependencies[7] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[8] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[9] = "~/Home/Events/Default.aspx.cs";
                // Wrapping turns the path list into the form that AddWrappedFileDependencies
                // expects, so the framework can tell when any listed file changes.
                global::ASP.home_events_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both static objects have been assigned.
                global::ASP.home_events_default_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days (30000000 / 86400 ≈
            // 347.2). This line sits outside the one-time block and runs on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #endregion
        
        #region Instance Methods
        
        /// <summary>
        /// Builds the head's title element. Its only child is the fixed literal Untitled Page.
        /// Because the title lives inside a server-side head, code can still change the text at run
        /// time through Page.Title.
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
        /// Creates the header-include user control and stores it in UcHeaderInclude1.
        /// InitializeAsUserControl attaches it to this page, so it goes through its own
        /// initialization as part of this page's lifecycle.
        /// </summary>
        private global::ASP.app_usercontrols_ucheaderinclude_ascx @__BuildControlUcHeaderInclude1() {
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeaderInclude1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server-side head element. The title is added first and the header include
        /// second, so the title markup comes before whatever the include writes into the head.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlUcHeaderInclude1();
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the header user control and attaches it to the page. It becomes child 0 of
        /// form1, and __Renderform1 renders it first inside the outer table.
        /// </summary>
        private global::ASP.app_usercontrols_ucheader_ascx @__BuildControlUcHeader1() {
            global::ASP.app_usercontrols_ucheader_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucheader_ascx();
            this.UcHeader1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeader1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the breadcrumb user control and attaches it to the page. It becomes child 1 of
        /// form1 and renders in the second row of the outer table.
        /// </summary>
        private global::ASP.app_usercontrols_ucbreadcrumb_ascx @__BuildControlUcBreadCrumb1() {
            global::ASP.app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcBreadCrumb1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal with no text assigned here. Literal.Text defaults to empty, so it writes nothing
        /// inside PnlTitle until other code sets it.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitle = @__ctrl;
            @__ctrl.ID = "lblPageTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel with CSS class PnlPageTitle, wrapping lblPageTitle as its only child. It becomes
        /// child 2 of form1.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlTitle() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            // The skin is applied straight after construction and before CssClass and ID are set,
            // so those explicit values override any value the skin supplies. The other builders
            // that call ApplyStyleSheetSkin follow the same order.
            @__ctrl.ApplyStyleSheetSkin(this);
            this.PnlTitle = @__ctrl;
            @__ctrl.CssClass = "PnlPageTitle";
            @__ctrl.ID = "PnlTitle";
            global::System.Web.UI.WebControls.Literal @__ctrl1;
            @__ctrl1 = this.@__BuildControllblPageTitle();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty literal for the page description. Like lblPageTitle, it writes nothing until its
        /// Text is set elsewhere.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitleDesc() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = @__ctrl;
            @__ctrl.ID = "lblPageTitleDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel with CSS class PnlPageTitleDesc, wrapping lblPageTitleDesc. It becomes child 3 of
        /// form1.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.PnlDesc = @__ctrl;
            @__ctrl.CssClass = "PnlPageTitleDesc";
            @__ctrl.ID = "PnlDesc";
            global::System.Web.UI.WebControls.Literal @__ctrl1;
            @__ctrl1 = this.@__BuildControllblPageTitleDesc();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Status label that starts with Visible false. A hidden control emits no markup at all, so
        /// nothing appears until some code makes it visible. It becomes child 4 of form1.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.lblMsg = @__ctrl;
            @__ctrl.ID = "lblMsg";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "Status";
            return @__ctrl;
        }
        
        /// <summary>
        /// Validation summary with default settings. As child 5 it is rendered right after lblMsg,
        /// with no markup written between the two.
        /// </summary>
        private global::System.Web.UI.WebControls.ValidationSummary @__BuildControlValidationSummary1() {
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ValidationSummary();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.ValidationSummary1 = @__ctrl;
            @__ctrl.ID = "ValidationSummary1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Date-picker calendar, child 6 of form1. AutoPostBack is on, so picking a date or moving
        /// to another month posts back and reaches the two handlers wired below.
        /// </summary>
        private global::Telerik.WebControls.RadCalendar @__BuildControlRadCalendar1() {
            global::Telerik.WebControls.RadCalendar @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadCalendar();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.RadCalendar1 = @__ctrl;
            @__ctrl.ID = "RadCalendar1";
            @__ctrl.AutoPostBack = true;
            global::System.Web.UI.WebControls.FontInfo @__ctrl1;
            // The font names are set on the control's existing FontInfo object. Their order
            // (Arial, Verdana, Tahoma) is the order of preference in the emitted font family list.
            @__ctrl1 = @__ctrl.Font;
            string[] @__ctrl2_styles;
            @__ctrl2_styles = new string[3];
            @__ctrl2_styles[0] = "Arial";
            @__ctrl2_styles[1] = "Verdana";
            @__ctrl2_styles[2] = "Tahoma";
            @__ctrl1.Names = @__ctrl2_styles;
            // Standard .NET date format: full month name, a space, then the four-digit year.
            @__ctrl.TitleFormat = "MMMM yyyy";
            // With multi-select off, at most one date is selected at a time.
            @__ctrl.EnableMultiSelect = false;
            @__ctrl.ForeColor = global::System.Drawing.Color.Black;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "border-color: #ececec");
            // Both handlers are methods of the base class. SelectionChanged fires when the picked
            // date changes, and DefaultViewChanged fires when the shown month changes.
            @__ctrl.SelectionChanged += new Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventHandler(this.RadCalendar1_OnSelectionChanged);
            @__ctrl.DefaultViewChanged += new Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventHandler(this.RadCalendar1_OnDefaultViewChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Member filter list. No items are declared here, so it stays empty until other code fills
        /// it. AutoPostBack sends each change straight to cboMember_OnSelectedIndexChanged.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboMember() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.cboMember = @__ctrl;
            @__ctrl.ID = "cboMember";
            @__ctrl.CssClass = "Lst";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.cboMember_OnSelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel that holds cboMember as its only child. It becomes child 7 of form1.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlMember() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.pnlMember = @__ctrl;
            @__ctrl.ID = "pnlMember";
            global::System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControlcboMember();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // With a render delegate set, the panel's inner content is written by
            // __RenderpnlMember instead of by default child rendering. The panel is passed in as
            // parameterContainer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlMember));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the panel content. First comes the resource slice at offset 0 with size 343, then
        /// the member dropdown, then the close of its cell and a spacer row.
        /// </summary>
        private void @__RenderpnlMember(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // __Renderform1 reads its first slice at offset 343 = 0 + 343, so the two render
            // methods read adjacent, non-overlapping parts of the same resource.
            this.WriteUTF8ResourceString(@__w, 0, 343, true);
            // Index 0 is cboMember, the only child added in __BuildControlpnlMember.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                </tr>\r\n                 " +
                    "                               <tr><td><img src=\"");
            // imagePath is written directly before spacer.gif with nothing in between. Whatever
            // separator the URL needs must therefore already be at the end of imagePath.
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n                 " +
                    "                               ");
        }
        
        /// <summary>
        /// Event display view list, child 8 of form1. It has no declared items, and AutoPostBack
        /// sends each change to cboEventDisplayView_OnSelectedIndexChanged.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboEventDisplayView() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.cboEventDisplayView = @__ctrl;
            @__ctrl.ID = "cboEventDisplayView";
            @__ctrl.CssClass = "Lst";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.cboEventDisplayView_OnSelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Time zone list, child 9 of form1. It also has no declared items, and AutoPostBack routes
        /// changes to cboTimeZone_OnSelectedIndexChanged.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboTimeZone() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.cboTimeZone = @__ctrl;
            @__ctrl.ID = "cboTimeZone";
            @__ctrl.CssClass = "Lst";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.cboTimeZone_OnSelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label whose content is a literal child control, not its Text property. A label that has
        /// child controls renders those children, so the caption comes from the literal.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMembersPerPage() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.lblMembersPerPage = @__ctrl;
            @__ctrl.ID = "lblMembersPerPage";
            @__ctrl.CssClass = "PerPage";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Members per page:"));
            return @__ctrl;
        }
        
        /// <summary>
        /// First of the fourteen page-size options and the only one marked Selected, so 10 is the
        /// choice shown when no posted value replaces it. Text and Value are the same string, so
        /// SelectedValue matches what the user sees.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Text = "10";
            @__ctrl.Value = "10";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second option, 20. The options from 10 to 100 go up in steps of 10.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "20";
            @__ctrl.Value = "20";
            return @__ctrl;
        }
        
        /// <summary>
        /// Third option, 30. It sits at index 2 of the list.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "30";
            @__ctrl.Value = "30";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fourth option, 40, at index 3.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "40";
            @__ctrl.Value = "40";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fifth option, 50, at index 4.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "50";
            @__ctrl.Value = "50";
            return @__ctrl;
        }
        
        /// <summary>
        /// Sixth option, 60, at index 5.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "60";
            @__ctrl.Value = "60";
            return @__ctrl;
        }
        
        /// <summary>
        /// Seventh option, 70, at index 6.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "70";
            @__ctrl.Value = "70";
            return @__ctrl;
        }
        
        /// <summary>
        /// Eighth option, 80, at index 7.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "80";
            @__ctrl.Value = "80";
            return @__ctrl;
        }
        
        /// <summary>
        /// Ninth option, 90, at index 8.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control13() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "90";
            @__ctrl.Value = "90";
            return @__ctrl;
        }
        
        /// <summary>
        /// Tenth option, 100, at index 9. It is the last option in the even steps of 10.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control14() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "100";
            @__ctrl.Value = "100";
            return @__ctrl;
        }
        
        /// <summary>
        /// Option 200 at index 10. From here the gaps widen: 200, 300, 500, then 1000.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control15() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "200";
            @__ctrl.Value = "200";
            return @__ctrl;
        }
        
        /// <summary>
        /// Option 300 at index 11.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control16() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "300";
            @__ctrl.Value = "300";
            return @__ctrl;
        }
        
        /// <summary>
        /// Option 500 at index 12. The gap grows to 200 here.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control17() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "500";
            @__ctrl.Value = "500";
            return @__ctrl;
        }
        
        /// <summary>
        /// Last option, 1000, at index 13. The gap grows to 500 here.
        /// </summary>
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control18() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "1000";
            @__ctrl.Value = "1000";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the options to the collection passed in. The order of the Add calls is the display
        /// order, so the list runs from 10 at index 0 to 1000 at index 13.
        /// </summary>
        private void @__BuildControl__control4(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl1);
            global::System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl2);
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl3);
            global::System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl4);
            global::System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl5);
            global::System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl6);
            global::System.Web.UI.WebControls.ListItem @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl7);
            global::System.Web.UI.WebControls.ListItem @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl8);
            global::System.Web.UI.WebControls.ListItem @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl9);
            global::System.Web.UI.WebControls.ListItem @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl10);
            global::System.Web.UI.WebControls.ListItem @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl11);
            global::System.Web.UI.WebControls.ListItem @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl12);
            global::System.Web.UI.WebControls.ListItem @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl13);
            global::System.Web.UI.WebControls.ListItem @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control18();
            @__ctrl.Add(@__ctrl14);
        }
        
        /// <summary>
        /// Page-size dropdown, 80 pixels wide, placed inside divMembersPerPage. The items are
        /// filled before the SelectedIndexChanged handler is attached.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboMembersPerPage() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.cboMembersPerPage = @__ctrl;
            @__ctrl.ID = "cboMembersPerPage";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AutoPostBack = true;
            @__ctrl.CssClass = "Lst";
            // The options are added while the tree is built in FrameworkInitialize, which is
            // before post data is loaded. A posted-back selection can therefore be matched against
            // an existing item.
            this.@__BuildControl__control4(@__ctrl.Items);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.cboMembersPerPage_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Right-aligned div holding the page-size label and dropdown. It becomes child 10 of
        /// form1. It starts with Visible false, so neither child renders until some code makes the
        /// div visible.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControldivMembersPerPage() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.divMembersPerPage = @__ctrl;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "right");
            @__ctrl.ID = "divMembersPerPage";
            @__ctrl.Visible = false;
            global::System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControllblMembersPerPage();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlcboMembersPerPage();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The div's inner content is written by __RenderdivMembersPerPage, which receives the
            // div as parameterContainer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderdivMembersPerPage));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes, in order: the label, a non-breaking space, the dropdown, and then a spacer image
        /// 10 pixels wide.
        /// </summary>
        private void @__RenderdivMembersPerPage(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                ");
            // Index 0 is lblMembersPerPage, the first child added in
            // __BuildControldivMembersPerPage.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("&nbsp;\r\n                ");
            // Index 1 is cboMembersPerPage, the second child added.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("                                                                \r\n            <" +
                    "IMG height=\"1\" src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" width=\"10\">");
        }
        
        /// <summary>
        /// Day schedule control, child 11 of form1. Its 760-pixel width matches the grid and the
        /// lower table. Business hours 0 to 24 cover the whole day. Both event clicks and free-slot
        /// clicks post back to the two handlers wired below.
        /// </summary>
        private global::DayPilot.Web.Ui.DayPilotCalendar @__BuildControlDayPilotCalendar1() {
            global::DayPilot.Web.Ui.DayPilotCalendar @__ctrl;
            @__ctrl = new global::DayPilot.Web.Ui.DayPilotCalendar();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.DayPilotCalendar1 = @__ctrl;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(760D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ID = "DayPilotCalendar1";
            @__ctrl.BusinessBeginsHour = 0;
            @__ctrl.BusinessEndsHour = 24;
            @__ctrl.EventClickHandling = global::DayPilot.Web.Ui.UserActionHandling.PostBack;
            @__ctrl.FreetimeClickHandling = global::DayPilot.Web.Ui.UserActionHandling.PostBack;
            @__ctrl.EventClick += new DayPilot.Web.Ui.EventClickDelegate(this.DayPilotCalendar1_OnEventClick);
            @__ctrl.FreeTimeClick += new DayPilot.Web.Ui.FreeClickDelegate(this.DayPilotCalendar1_OnFreeTimeClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Turns off client-side row selection in the grid.
        /// </summary>
        private void @__BuildControl__control20(global::Telerik.WebControls.GridSelecting @__ctrl) {
            @__ctrl.AllowRowSelect = false;
        }
        
        /// <summary>
        /// Reaches the selection settings through the grid's existing ClientSettings object instead
        /// of replacing it.
        /// </summary>
        private void @__BuildControl__control19(global::Telerik.WebControls.GridClientSettings @__ctrl) {
            this.@__BuildControl__control20(@__ctrl.Selecting);
        }
        
        /// <summary>
        /// Content of the grid's NoRecordsTemplate: a literal message that is shown in place of
        /// data rows when the bound data has no items.
        /// </summary>
        private void @__BuildControl__control22(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("*** No available Users Events found. ***"));
        }
        
        /// <summary>
        /// Sets the header cell of the expand column to 19 pixels wide.
        /// </summary>
        private void @__BuildControl__control24(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(19D, global::System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Configures the grid's built-in expand column in place: image buttons, unique name
        /// ExpandColumn, and a 19-pixel header.
        /// </summary>
        private void @__BuildControl__control23(global::Telerik.WebControls.GridExpandColumn @__ctrl) {
            @__ctrl.ButtonType = global::Telerik.WebControls.GridExpandColumnType.ImageButton;
            @__ctrl.UniqueName = "ExpandColumn";
            this.@__BuildControl__control24(@__ctrl.HeaderStyle);
        }
        
        /// <summary>
        /// Sets the header cell of the row indicator column to 20 pixels wide.
        /// </summary>
        private void @__BuildControl__control26(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, global::System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Configures the built-in row indicator column and hides it, so its 20-pixel header width
        /// only matters if it is made visible.
        /// </summary>
        private void @__BuildControl__control25(global::Telerik.WebControls.GridRowIndicatorColumn @__ctrl) {
            @__ctrl.UniqueName = "RowIndicator";
            @__ctrl.Visible = false;
            this.@__BuildControl__control26(@__ctrl.HeaderStyle);
        }
        
        /// <summary>
        /// Header template for the name column. It writes a span with the text Members between runs
        /// of whitespace.
        /// </summary>
        private void @__BuildControl__control29(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                        <span>Members</span>\r\n                         " +
                        "           "));
        }
        
        /// <summary>
        /// DataBinding handler for the name literal in each grid row. The sender is that row's
        /// literal. Its BindingContainer is the GridItem, whose DataItem holds the row data.
        /// Convert.ToString turns null or DBNull into an empty string. A data item without a UserNm
        /// member makes DataBinder.Eval throw.
        /// </summary>
        public void @__DataBind__control31(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            global::Telerik.WebControls.GridItem Container;
            Container = ((global::Telerik.WebControls.GridItem)(@__ctrl.BindingContainer));
            // Slot 0 is the only data-bound slot, because the literal was created with a single
            // bound string.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "UserNm"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// A DataBoundLiteralControl created with (2, 1) holds two static strings and one bound
        /// string, written in the order static 0, bound 0, static 1. The user name therefore
        /// renders between the two whitespace strings set below.
        /// </summary>
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control31() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                        ");
            @__ctrl.SetStaticString(1, "\r\n                                    ");
            // The bound slot is filled only when DataBind reaches this literal through its row.
            // Before that, nothing is written between the two static strings.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control31);
            return @__ctrl;
        }
        
        /// <summary>
        /// Item template body. The grid calls it once per row it instantiates, so each row gets its
        /// own name literal.
        /// </summary>
        private void @__BuildControl__control30(global::System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control31();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Name column header: 120 pixels wide and centered.
        /// </summary>
        private void @__BuildControl__control32(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(120D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Name column cells: 120 pixels wide and 15 pixels high, with wrapping allowed, so longer
        /// names break onto more lines within the fixed width.
        /// </summary>
        private void @__BuildControl__control33(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(15D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(120D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Template column UserNmCol, which holds the user name. The null second argument to
        /// CompiledBindableTemplateBuilder means no two-way extraction method is supplied for the
        /// item template.
        /// </summary>
        private global::Telerik.WebControls.GridTemplateColumn @__BuildControl__control28() {
            global::Telerik.WebControls.GridTemplateColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridTemplateColumn();
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control29), null);
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control30), null);
            @__ctrl.UniqueName = "UserNmCol";
            this.@__BuildControl__control32(@__ctrl.HeaderStyle);
            this.@__BuildControl__control33(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 0. It binds field ColHtml_0 under header 0, has sorting off, and is 25
        /// pixels wide and centered in both header and cells. Hour column n starts 120 + 25n pixels
        /// past the left edge of the name column, so this one starts at 120.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control34() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_0";
            @__ctrl.HeaderText = "0";
            @__ctrl.UniqueName = "ColHtml_0";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 1, bound to ColHtml_1. It starts at 120 + 25 × 1 = 145 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control35() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_1";
            @__ctrl.HeaderText = "1";
            @__ctrl.UniqueName = "ColHtml_1";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 2, bound to ColHtml_2. It starts at 120 + 25 × 2 = 170 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control36() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_2";
            @__ctrl.HeaderText = "2";
            @__ctrl.UniqueName = "ColHtml_2";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 3, bound to ColHtml_3. It starts at 195 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control37() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_3";
            @__ctrl.HeaderText = "3";
            @__ctrl.UniqueName = "ColHtml_3";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 4, bound to ColHtml_4. It starts at 220 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control38() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_4";
            @__ctrl.HeaderText = "4";
            @__ctrl.UniqueName = "ColHtml_4";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 5, bound to ColHtml_5. It starts at 245 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control39() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_5";
            @__ctrl.HeaderText = "5";
            @__ctrl.UniqueName = "ColHtml_5";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 6, bound to ColHtml_6. It starts at 270 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control40() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_6";
            @__ctrl.HeaderText = "6";
            @__ctrl.UniqueName = "ColHtml_6";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 7, bound to ColHtml_7. It starts at 295 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control41() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_7";
            @__ctrl.HeaderText = "7";
            @__ctrl.UniqueName = "ColHtml_7";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 8, bound to ColHtml_8. It starts at 320 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control42() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_8";
            @__ctrl.HeaderText = "8";
            @__ctrl.UniqueName = "ColHtml_8";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 9, bound to ColHtml_9. It starts at 345 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control43() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_9";
            @__ctrl.HeaderText = "9";
            @__ctrl.UniqueName = "ColHtml_9";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 10, bound to ColHtml_10. It starts at 370 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control44() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_10";
            @__ctrl.HeaderText = "10";
            @__ctrl.UniqueName = "ColHtml_10";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 11, bound to ColHtml_11. It starts at 395 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control45() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_11";
            @__ctrl.HeaderText = "11";
            @__ctrl.UniqueName = "ColHtml_11";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 12, bound to ColHtml_12. It starts at 420 pixels, halfway through the 24
        /// hour columns.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control46() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_12";
            @__ctrl.HeaderText = "12";
            @__ctrl.UniqueName = "ColHtml_12";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 13, bound to ColHtml_13. It starts at 445 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control47() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_13";
            @__ctrl.HeaderText = "13";
            @__ctrl.UniqueName = "ColHtml_13";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 14, bound to ColHtml_14. It starts at 470 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control48() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_14";
            @__ctrl.HeaderText = "14";
            @__ctrl.UniqueName = "ColHtml_14";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 15, bound to ColHtml_15. It starts at 495 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control49() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_15";
            @__ctrl.HeaderText = "15";
            @__ctrl.UniqueName = "ColHtml_15";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 16, bound to ColHtml_16. It starts at 520 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control50() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_16";
            @__ctrl.HeaderText = "16";
            @__ctrl.UniqueName = "ColHtml_16";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 17, bound to ColHtml_17. It starts at 545 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control51() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_17";
            @__ctrl.HeaderText = "17";
            @__ctrl.UniqueName = "ColHtml_17";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 18, bound to ColHtml_18. It starts at 570 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control52() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_18";
            @__ctrl.HeaderText = "18";
            @__ctrl.UniqueName = "ColHtml_18";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 19, bound to ColHtml_19. It starts at 595 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control53() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_19";
            @__ctrl.HeaderText = "19";
            @__ctrl.UniqueName = "ColHtml_19";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 20, bound to ColHtml_20. It starts at 620 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control54() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_20";
            @__ctrl.HeaderText = "20";
            @__ctrl.UniqueName = "ColHtml_20";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 21, bound to ColHtml_21. It starts at 645 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control55() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_21";
            @__ctrl.HeaderText = "21";
            @__ctrl.UniqueName = "ColHtml_21";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour column 22, bound to ColHtml_22. It starts at 670 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control56() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_22";
            @__ctrl.HeaderText = "22";
            @__ctrl.UniqueName = "ColHtml_22";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Last hour column, 23, bound to ColHtml_23. It starts at 695 pixels and ends at 720.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control57() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "ColHtml_23";
            @__ctrl.HeaderText = "23";
            @__ctrl.UniqueName = "ColHtml_23";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(25D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Column bound to UserID with Visible false. It stays in the column set as the last entry,
        /// at index 25, but is left out of the rendered table.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control58() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "UserID";
            @__ctrl.UniqueName = "UserID";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds 26 columns in order: the name template column, hour columns 0 through 23, then the
        /// hidden UserID column. The visible widths add up to 120 + 24 × 25 = 720 pixels of the
        /// 760-pixel table.
        /// </summary>
        private void @__BuildControl__control27(global::Telerik.WebControls.GridColumnCollection @__ctrl) {
            global::Telerik.WebControls.GridTemplateColumn @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control28();
            @__ctrl.Add(@__ctrl1);
            global::Telerik.WebControls.GridBoundColumn @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control34();
            @__ctrl.Add(@__ctrl2);
            global::Telerik.WebControls.GridBoundColumn @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control35();
            @__ctrl.Add(@__ctrl3);
            global::Telerik.WebControls.GridBoundColumn @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control36();
            @__ctrl.Add(@__ctrl4);
            global::Telerik.WebControls.GridBoundColumn @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control37();
            @__ctrl.Add(@__ctrl5);
            global::Telerik.WebControls.GridBoundColumn @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control38();
            @__ctrl.Add(@__ctrl6);
            global::Telerik.WebControls.GridBoundColumn @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control39();
            @__ctrl.Add(@__ctrl7);
            global::Telerik.WebControls.GridBoundColumn @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control40();
            @__ctrl.Add(@__ctrl8);
            global::Telerik.WebControls.GridBoundColumn @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control41();
            @__ctrl.Add(@__ctrl9);
            global::Telerik.WebControls.GridBoundColumn @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control42();
            @__ctrl.Add(@__ctrl10);
            global::Telerik.WebControls.GridBoundColumn @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control43();
            @__ctrl.Add(@__ctrl11);
            global::Telerik.WebControls.GridBoundColumn @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control44();
            @__ctrl.Add(@__ctrl12);
            global::Telerik.WebControls.GridBoundColumn @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control45();
            @__ctrl.Add(@__ctrl13);
            global::Telerik.WebControls.GridBoundColumn @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control46();
            @__ctrl.Add(@__ctrl14);
            global::Telerik.WebControls.GridBoundColumn @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control47();
            @__ctrl.Add(@__ctrl15);
            global::Telerik.WebControls.GridBoundColumn @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control48();
            @__ctrl.Add(@__ctrl16);
            global::Telerik.WebControls.GridBoundColumn @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control49();
            @__ctrl.Add(@__ctrl17);
            global::Telerik.WebControls.GridBoundColumn @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control50();
            @__ctrl.Add(@__ctrl18);
            global::Telerik.WebControls.GridBoundColumn @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control51();
            @__ctrl.Add(@__ctrl19);
            global::Telerik.WebControls.GridBoundColumn @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control52();
            @__ctrl.Add(@__ctrl20);
            global::Telerik.WebControls.GridBoundColumn @__ctrl21;
            @__ctrl21 = this.@__BuildControl__control53();
            @__ctrl.Add(@__ctrl21);
            global::Telerik.WebControls.GridBoundColumn @__ctrl22;
            @__ctrl22 = this.@__BuildControl__control54();
            @__ctrl.Add(@__ctrl22);
            global::Telerik.WebControls.GridBoundColumn @__ctrl23;
            @__ctrl23 = this.@__BuildControl__control55();
            @__ctrl.Add(@__ctrl23);
            global::Telerik.WebControls.GridBoundColumn @__ctrl24;
            @__ctrl24 = this.@__BuildControl__control56();
            @__ctrl.Add(@__ctrl24);
            global::Telerik.WebControls.GridBoundColumn @__ctrl25;
            @__ctrl25 = this.@__BuildControl__control57();
            @__ctrl.Add(@__ctrl25);
            global::Telerik.WebControls.GridBoundColumn @__ctrl26;
            @__ctrl26 = this.@__BuildControl__control58();
            @__ctrl.Add(@__ctrl26);
        }
        
        /// <summary>
        /// Configures the grid's master table view in place: the no-records template, sorting off
        /// for the table (on top of each column's own setting), 760-pixel width, 21-pixel header
        /// rows, next/previous plus numeric paging, the two built-in columns, and the 26 declared
        /// columns.
        /// </summary>
        private void @__BuildControl__control21(global::Telerik.WebControls.GridTableView @__ctrl) {
            @__ctrl.NoRecordsTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22));
            @__ctrl.AllowSorting = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(760D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.HeaderStyle.Height = new System.Web.UI.WebControls.Unit(21D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.PagerStyle.Mode = global::Telerik.WebControls.GridPagerMode.NextPrevAndNumeric;
            this.@__BuildControl__control23(@__ctrl.ExpandCollapseColumn);
            this.@__BuildControl__control25(@__ctrl.RowIndicatorColumn);
            this.@__BuildControl__control27(@__ctrl.Columns);
        }
        
        /// <summary>
        /// Hour-by-member grid, child 12 of form1. AutoGenerateColumns is off, so only the 26
        /// declared columns appear, whatever other fields the data has. Paging is on, and page
        /// changes go to RadGridGroup_OnPageIndexChanged.
        /// </summary>
        private global::Telerik.WebControls.RadGrid @__BuildControlRadGridGroup() {
            global::Telerik.WebControls.RadGrid @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadGrid();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.RadGridGroup = @__ctrl;
            @__ctrl.ID = "RadGridGroup";
            @__ctrl.AllowPaging = true;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.NotSet;
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CssClass = "RadGrid";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(760D, global::System.Web.UI.WebControls.UnitType.Pixel);
            // The row and header class names end in _ThemeDefault, the same name assigned to Theme
            // in __BuildControlTree.
            @__ctrl.ItemStyle.CssClass = "RadGridNoPad_ThemeDefault";
            @__ctrl.AlternatingItemStyle.CssClass = "RadGridAltRowNoPad_ThemeDefault";
            @__ctrl.HeaderStyle.CssClass = "RadGridNoPad_ThemeDefault";
            // Client settings and the master table view are configured through the existing
            // objects the grid exposes, not replaced.
            this.@__BuildControl__control19(@__ctrl.ClientSettings);
            this.@__BuildControl__control21(@__ctrl.MasterTableView);
            @__ctrl.PageIndexChanged += new Telerik.WebControls.GridPageChangedEventHandler(this.RadGridGroup_OnPageIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Month calendar, child 13 of form1. It uses the same font, title format and single-date
        /// settings as RadCalendar1. It hides days from other months and the row headers. It hooks
        /// DayRender so the base class can adjust each day cell as it renders. Unlike RadCalendar1,
        /// it wires no SelectionChanged handler.
        /// </summary>
        private global::Telerik.WebControls.RadCalendar @__BuildControlRadCalendarMonthly() {
            global::Telerik.WebControls.RadCalendar @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadCalendar();
            @__ctrl.ApplyStyleSheetSkin(this);
            this.RadCalendarMonthly = @__ctrl;
            @__ctrl.ID = "RadCalendarMonthly";
            @__ctrl.AutoPostBack = true;
            global::System.Web.UI.WebControls.FontInfo @__ctrl1;
            @__ctrl1 = @__ctrl.Font;
            string[] @__ctrl2_styles;
            @__ctrl2_styles = new string[3];
            @__ctrl2_styles[0] = "Arial";
            @__ctrl2_styles[1] = "Verdana";
            @__ctrl2_styles[2] = "Tahoma";
            @__ctrl1.Names = @__ctrl2_styles;
            @__ctrl.TitleFormat = "MMMM yyyy";
            @__ctrl.EnableMultiSelect = false;
            @__ctrl.ForeColor = global::System.Drawing.Color.Black;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "border-color: #ececec");
            @__ctrl.ShowOtherMonthsDays = false;
            @__ctrl.ShowRowHeaders = false;
            @__ctrl.DefaultViewChanged += new Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventHandler(this.RadCalendarMonthly_OnDefaultViewChanged);
            @__ctrl.DayRender += new Telerik.WebControls.Base.Calendar.Events.DayRenderEventHandler(this.RadCalendarMonthly_OnDayRender);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the footer user control and attaches it to the page. It becomes child 14, the
        /// last child of form1.
        /// </summary>
        private global::ASP.app_usercontrols_ucfooter_ascx @__BuildControlUcFooter1() {
            global::ASP.app_usercontrols_ucfooter_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcFooter1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server form and adds fifteen children in a fixed order, indexes 0 through 14.
        /// __Renderform1 renders each child by that index, so changing the order of the Add calls
        /// moves controls to the wrong places in the markup.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::ASP.app_usercontrols_ucheader_ascx @__ctrl1;
            @__ctrl1 = this.@__BuildControlUcHeader1();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::ASP.app_usercontrols_ucbreadcrumb_ascx @__ctrl2;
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
            global::Telerik.WebControls.RadCalendar @__ctrl7;
            @__ctrl7 = this.@__BuildControlRadCalendar1();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.Panel @__ctrl8;
            @__ctrl8 = this.@__BuildControlpnlMember();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.DropDownList @__ctrl9;
            @__ctrl9 = this.@__BuildControlcboEventDisplayView();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.DropDownList @__ctrl10;
            @__ctrl10 = this.@__BuildControlcboTimeZone();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl11;
            @__ctrl11 = this.@__BuildControldivMembersPerPage();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::DayPilot.Web.Ui.DayPilotCalendar @__ctrl12;
            @__ctrl12 = this.@__BuildControlDayPilotCalendar1();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::Telerik.WebControls.RadGrid @__ctrl13;
            @__ctrl13 = this.@__BuildControlRadGridGroup();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::Telerik.WebControls.RadCalendar @__ctrl14;
            @__ctrl14 = this.@__BuildControlRadCalendarMonthly();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::ASP.app_usercontrols_ucfooter_ascx @__ctrl15;
            @__ctrl15 = this.@__BuildControlUcFooter1();
            @__parser.AddParsedSubObject(@__ctrl15);
            // From here on the form's inner content is written by __Renderform1, with the form
            // passed in as parameterContainer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner markup: an outer table that places children 0 to 9, then a
        /// second 760-pixel table for children 10 to 14. The resource slices used here run on from
        /// offset 343 up to offset 3844.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n            <tr>\r\n     " +
                    "           <td colspan=\"3\">\r\n                    ");
            // Index 0 is UcHeader1.
            parameterContainer.Controls[0].RenderControl(@__w);
            // Slice from 343 with size 457, ending at 343 + 457 = 800, where the next slice
            // starts.
            this.WriteUTF8ResourceString(@__w, 343, 457, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" height=\"10\"></td></tr>\r\n                                " +
                    "    <tr>\r\n                                        <td valign=\"top\" width=10>\r\n    " +
                    "                                    <img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"200\" height=\"1\"></td>\r\n                           " +
                    "             <td valign=\"top\" width=\"100%\">\r\n                                      " +
                    "      ");
            // Index 1 is UcBreadCrumb1.
            parameterContainer.Controls[1].RenderControl(@__w);
            // Slice from 800 with size 447, ending at 1247.
            this.WriteUTF8ResourceString(@__w, 800, 447, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" height=\"10\"></td></tr>\r\n                                "+
                    "    <tr>\r\n                                        <td valign=\"top\"><img src=\"");
            @__w.Write(this.imagePath);
            // Slice from 1247 with size 326, ending at 1573. It is written straight after
            // imagePath, so its opening text carries on the img src that imagePath began.
            this.WriteUTF8ResourceString(@__w, 1247, 326, true);
            // Index 2 is PnlTitle.
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                </tr>\r\n                 " +
                    "                               <tr>\r\n                                               " +
                    " <td>");
            // Index 3 is PnlDesc.
            parameterContainer.Controls[3].RenderControl(@__w);
            // Slice from 1573 with size 315, ending at 1888.
            this.WriteUTF8ResourceString(@__w, 1573, 315, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"200\" height=\"1\"></td>\r\n                           " +
                    "             <td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" height=15></td>\r\n                                    </tr>\r" +
                    "\n                                    <tr>\r\n                                        <" +
                    "td valign=\"top\"><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"200\" height=\"1\"></td>\r\n                           " +
                    "             <td>");
            // Indexes 4 and 5 are lblMsg and ValidationSummary1, written back to back in the same
            // cell.
            parameterContainer.Controls[4].RenderControl(@__w);
            parameterContainer.Controls[5].RenderControl(@__w);
            // Slice from 1888 with size 437, ending at 2325.
            this.WriteUTF8ResourceString(@__w, 1888, 437, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"175\" height=\"1\"></td>\r\n                          " +
                    "              <td width=170 valign=\"top\" align=\"left\">\r\n                            " +
                    "                ");
            // Index 6 is RadCalendar1.
            parameterContainer.Controls[6].RenderControl(@__w);
            // Slice from 2325 with size 265, ending at 2590.
            this.WriteUTF8ResourceString(@__w, 2325, 265, true);
            // Index 7 is pnlMember. Its content comes from __RenderpnlMember, which writes the
            // resource slice from 0 to 343 itself.
            parameterContainer.Controls[7].RenderControl(@__w);
            // Slice from 2590 with size 326, ending at 2916.
            this.WriteUTF8ResourceString(@__w, 2590, 326, true);
            // Index 8 is cboEventDisplayView.
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                </tr>\r\n                 " +
                    "                               <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            // Slice from 2916 with size 378, ending at 3294. Like the earlier one, it follows
            // imagePath directly.
            this.WriteUTF8ResourceString(@__w, 2916, 378, true);
            // Index 9 is cboTimeZone.
            parameterContainer.Controls[9].RenderControl(@__w);
            // Last slice, from 3294 with size 550, ending at 3844.
            this.WriteUTF8ResourceString(@__w, 3294, 550, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n        </table>\r\n    " +
                    "    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"760\">\r\n            <t" +
                    "r><td>\r\n                ");
            // Index 10 is divMembersPerPage. While it is hidden, only the surrounding row and cell
            // markup is written here.
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n            </td></tr>\r\n            <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=0 height=\"3\" /></td></tr>\r\n            <tr>\r\n                "+
                    "<td>\r\n                    ");
            // Indexes 11, 12 and 13 are DayPilotCalendar1, RadGridGroup and RadCalendarMonthly.
            // All three share one cell, each preceded by a line break and indent.
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("                \r\n                </td>\r\n            </tr>            \r\n       " +
                    "     <tr>\r\n                <td>\r\n                    ");
            // Index 14 is UcFooter1, in the final row of the second table.
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        /// <summary>
        /// Builds the page root. The theme name and culture come first. Then it adds the doctype
        /// and html opening literal, the head, the body-opening literal, the form and the closing
        /// literal, in document order.
        /// </summary>
        private void @__BuildControlTree(global::ASP.home_events_default_aspx @__ctrl) {
            // The page accepts a Theme assignment only up to PreInit. Setting it here, during
            // FrameworkInitialize, comes before that point, and the skins applied by the builders
            // come from this theme.
            @__ctrl.Theme = "ThemeDefault";
            // Runs before any child builder, so culture settings made in an InitializeCulture
            // override are in place while the controls are created.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Literal with the XHTML Transitional doctype and the opening html tag, written before
            // the head.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org" +
                        "/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml" +
                        "\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Opens the body and the mainPage div, and writes an empty overDiv that is absolutely
            // positioned, hidden and stacked at z-index 1000.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    <div id=\"overDiv\" style=\"position:absolu" +
                        "te; visibility:hidden; z-index:1000;\"></div>\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closes the mainPage div, the body and the html element opened by the earlier
            // literals.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters here. The base call runs first. The string resource pointer is set before
        /// the tree is built, so every render method can read its slices. Then the tree is built,
        /// the file dependencies are attached, and request validation is enabled last.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.home_events_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.home_events_default_aspx.@__fileDependencies);
            // ValidateInput turns on validation for Form, QueryString and Cookies. The check runs
            // when one of those collections is first read, and a value that looks like markup
            // raises HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type in place of computing one.
        /// </summary>
        public override int GetTypeHashCode() {
            return 833329800;
        }
        
        /// <summary>
        /// Passes the request to the base page. Its ProcessRequest runs the page lifecycle, which
        /// calls FrameworkInitialize and then the events wired above.
        /// </summary>
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
