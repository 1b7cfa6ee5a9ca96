/*
 * Builds and renders the server-side control tree for the page at ~/Home/Files/Default.aspx, on
 * top of the Home_Files_Default base class. The page holds a header, a breadcrumb, title panels,
 * folder buttons, a folder RadTreeView, time-zone, move and action lists, and a two-level RadGrid
 * in which each file row can expand to its other versions. The first instance to be constructed
 * loads a shared string resource and a dependency list into static fields, and later instances
 * reuse both. FrameworkInitialize then points the page at that resource and builds the tree. Each
 * __BuildControl method creates one control, assigns it to the matching base-class field, sets its
 * properties, wires its events to base-class handlers, and returns it so the caller can add it as
 * a child. The form is drawn by __Renderform1, which interleaves literal markup and resource
 * chunks with the form's children, picked by their index in the order __BuildControlform1 added
 * them.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// The class derives from Home_Files_Default and fills that class's control fields, such as
    /// RadGrid1, lblMsg and cboTimeZone. The base class must therefore declare every field assigned
    /// below and every event handler wired below, with matching types, or the class will not
    /// compile. Implementing IHttpHandler lets the runtime hand requests straight to
    /// ProcessRequest.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_files_default_aspx : global::Home_Files_Default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance of the class. It is false until the first
        /// constructor finishes filling __stringResource and __fileDependencies, and it stays true
        /// for the life of the application domain, so the setup block runs for the first instance
        /// and is skipped afterwards.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Handle to the page's string resource, read once and then shared. FrameworkInitialize
        /// passes it to SetStringResourcePointer, after which WriteUTF8ResourceString and
        /// CreateResourceBasedLiteralControl read fixed byte ranges out of it.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Wrapped form of the ten dependency paths listed in the constructor, built once and
        /// reused. FrameworkInitialize registers it with each request through
        /// AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Runs for every request that creates a page instance. Only the first run fills the shared
        /// statics; every run sets the virtual path and the script timeout.
        /// </summary>
        public home_files_default_aspx() {
            string[] dependencies;
            // Set on every instance before the guard, because the value belongs to the instance
            // rather than to the shared statics.
            base.AppRelativeVirtualPath = "~/Home/Files/Default.aspx";
            // Skipped once __initialized is true. Both statics are filled inside this block, so
            // everything that reads them relies on this block having completed at least once.
            if ((global::ASP.home_files_default_aspx.__initialized == false)) {
                // ReadStringResource loads the resource that holds the larger static markup
                // chunks. The offsets used later in __Renderform1 and __BuildControlTree index
                // into it.
                global::ASP.home_files_default_aspx.__stringResource = base.ReadStringResource();
                // Ten entries: the page markup and its code file, plus each of the four user
                // controls (ucHeaderInclude, ucHeader, ucBreadCrumb, ucFooter) as both .ascx and
                // .ascx.cs. Adding a user control to the page without listing it here would leave
                // that file out of the dependency set.
                dependencies = new string[10];
                dependencies[0] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[1] = "~/Home/Files/Default.aspx";
                dependencies[2] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[4] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[5] = "~/App_UserControls/ucHeader.ascx";
                dependencies[6] = "~/App_UserControls/ucFooter.ascx";
                dependencies[7] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[8] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[9] = "~/Home/Files/Default.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the form that
                // AddWrappedFileDependencies takes in FrameworkInitialize.
                global::ASP.home_files_default_aspx.__fileDependencies = base.GetWrappedFileDependencies(dependencies);
                // Set only after both statics have been assigned, so the flag never reports
                // completion while either static is still null.
                global::ASP.home_files_default_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 seconds is about 347 days
            // (30,000,000 / 86,400 ≈ 347.2). The value is assigned on every instance, outside the
            // one-time block.
            base.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the &lt;title&gt; element for the head. Its only child is the literal text
        /// "Untitled Page", and the element is added to the head before the header-include user
        /// control.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject adds the literal as the title's child, which becomes the title
            // text unless other code changes it later.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Untitled Page"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ucHeaderInclude user control that is placed inside the &lt;head&gt;.
        /// </summary>
        private global::ASP.app_usercontrols_ucheaderinclude_ascx __BuildControlUcHeaderInclude1() {
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucheaderinclude_ascx();
            // Assigned to the base-class field before any other setup, so code in the base class
            // that reads UcHeaderInclude1 reaches this same instance.
            this.UcHeaderInclude1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            // The ID is set after InitializeAsUserControl has tied the control to this page. The
            // ID is the name the control is found by and the prefix of its children's client IDs.
            @__ctrl.ID = "UcHeaderInclude1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server-side &lt;head&gt;. The title goes in first and the header include
        /// second, and that is the order in which they appear inside the head.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The "head" tag name makes HtmlHead render as a <head> element.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle __ctrl__12;
            // The title is built and added before the include, so the <title> tag comes before
            // whatever markup the include writes.
            __ctrl__12 = @__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl__12);
            ASP.app_usercontrols_ucheaderinclude_ascx __ctrl__13;
            __ctrl__13 = @__BuildControlUcHeaderInclude1();
            @__parser.AddParsedSubObject(__ctrl__13);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ucHeader user control. It is the first child added to form1, so
        /// __Renderform1 draws it as Controls[0] at the top of the layout table.
        /// </summary>
        private global::ASP.app_usercontrols_ucheader_ascx __BuildControlUcHeader1() {
            global::ASP.app_usercontrols_ucheader_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucheader_ascx();
            // The base-class field is set before InitializeAsUserControl, so UcHeader1 is non-null
            // as soon as the builder returns.
            this.UcHeader1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeader1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ucBreadCrumb user control. It is the second child of form1 and is rendered
        /// as Controls[1] in the wide content cell.
        /// </summary>
        private global::ASP.app_usercontrols_ucbreadcrumb_ascx __BuildControlUcBreadCrumb1() {
            global::ASP.app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcBreadCrumb1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the lblPageTitle Literal. No text is set here, so it renders empty unless other
        /// code assigns Text.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal __BuildControllblPageTitle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitle = @__ctrl;
            @__ctrl.ID = "lblPageTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the PnlTitle panel, which renders as a div with class PnlPageTitle wrapping
        /// lblPageTitle. It is form1's third child, Controls[2].
        /// </summary>
        private global::System.Web.UI.WebControls.Panel __BuildControlPnlTitle() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlTitle = @__ctrl;
            // Applies the stylesheet skin for Panel, if the active theme defines one, before the
            // explicit properties below. The explicit values therefore win over the skin.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "PnlPageTitle";
            @__ctrl.ID = "PnlTitle";
            global::System.Web.UI.WebControls.Literal __ctrl__14;
            // The literal is built by its own method so that lblPageTitle is assigned to its
            // field; it is then attached as the panel's only child.
            __ctrl__14 = @__BuildControllblPageTitle();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl__14);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the lblPageTitleDesc Literal, empty until other code sets Text.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal __BuildControllblPageTitleDesc() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = @__ctrl;
            @__ctrl.ID = "lblPageTitleDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the PnlDesc panel, which renders as a div with class PnlPageTitleDesc wrapping
        /// lblPageTitleDesc. It is form1's fourth child, Controls[3].
        /// </summary>
        private global::System.Web.UI.WebControls.Panel __BuildControlPnlDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "PnlPageTitleDesc";
            @__ctrl.ID = "PnlDesc";
            global::System.Web.UI.WebControls.Literal __ctrl__15;
            __ctrl__15 = @__BuildControllblPageTitleDesc();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl__15);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the lblMsg status label with CSS class Status. It is form1's fifth child,
        /// Controls[4].
        /// </summary>
        private global::System.Web.UI.WebControls.Label __BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMsg";
            // Starts hidden. A control with Visible false writes no markup, so the label adds
            // nothing to the page until other code makes it visible.
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "Status";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates ValidationSummary1 with default settings. It is rendered directly after lblMsg
        /// as Controls[5].
        /// </summary>
        private global::System.Web.UI.WebControls.ValidationSummary __BuildControlValidationSummary1() {
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ValidationSummary1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the Add Folder button. Its postback runs btnAddFolder_OnClick on the base class.
        /// </summary>
        private global::System.Web.UI.WebControls.Button __BuildControlbtnAddFolder() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnAddFolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddFolder";
            @__ctrl.Text = "Add Folder";
            @__ctrl.CssClass = "defaultbutton";
            // The handler is attached while the tree is built, so it is in place before postback
            // events are raised later in the page lifecycle.
            @__ctrl.Click += new System.EventHandler(this.btnAddFolder_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the Delete Folder button. The control ID is btnDeletFolder, spelled as it
        /// stands, while the handler is btnDeleteFolder_OnClick. Both names have to match the
        /// base-class declarations exactly.
        /// </summary>
        private global::System.Web.UI.WebControls.Button __BuildControlbtnDeletFolder() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnDeletFolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDeletFolder";
            @__ctrl.Text = "Delete Folder";
            @__ctrl.CssClass = "defaultbutton";
            // Clicking the button posts back and runs btnDeleteFolder_OnClick on the base class.
            @__ctrl.Click += new System.EventHandler(this.btnDeleteFolder_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the RadTreeView1 folder tree, rendered as Controls[8] in the same cell as the
        /// two folder buttons.
        /// </summary>
        private global::Telerik.WebControls.RadTreeView __BuildControlRadTreeView1() {
            global::Telerik.WebControls.RadTreeView @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadTreeView();
            this.RadTreeView1 = @__ctrl;
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "RadTreeView1";
            // AutoPostBack makes a node click post the form at once, so the NodeClick handler
            // below runs on the server for each click.
            @__ctrl.AutoPostBack = true;
            // Node clicks are routed to RadTreeView1_NodeClick on the base class.
            @__ctrl.NodeClick += new Telerik.WebControls.RadTreeView.RadTreeViewEventHandler(this.RadTreeView1_NodeClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the bold lblFolderNm label, rendered as Controls[9] just after the tree's
        /// surrounding markup.
        /// </summary>
        private global::System.Web.UI.WebControls.Label __BuildControllblFolderNm() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblFolderNm = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblFolderNm";
            // Starts as an empty string, so nothing shows until the base class assigns a name.
            @__ctrl.Text = "";
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the cboTimeZone list, rendered as Controls[10] after the literal text "Time
        /// Zone: ". No items are added here.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList __BuildControlcboTimeZone() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboTimeZone = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "cboTimeZone";
            @__ctrl.CssClass = "Lst";
            // AutoPostBack posts the form as soon as the selection changes, which fires
            // cboTimeZone_OnSelectedIndexChanged on the server.
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.cboTimeZone_OnSelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the "Go" button next to the move-to-folder list. Its click runs btnMove_OnClick
        /// on the base class.
        /// </summary>
        private global::System.Web.UI.WebControls.Button __BuildControlbtnMove() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnMove = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnMove";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Go";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:25px");
            @__ctrl.Click += new System.EventHandler(this.btnMove_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates lstMoveToFolder with no items and no AutoPostBack. A change of selection reaches
        /// the server only with the next postback, for example the btnMove click.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList __BuildControllstMoveToFolder() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.lstMoveToFolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lstMoveToFolder";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the second "Go" button, paired with lstAction. Its click runs btnAction_OnClick
        /// on the base class.
        /// </summary>
        private global::System.Web.UI.WebControls.Button __BuildControlbtnAction() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnAction = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAction";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Go";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:25px");
            @__ctrl.Click += new System.EventHandler(this.btnAction_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates lstAction with no items and no AutoPostBack, so its selection is posted only
        /// with the next postback, such as the btnAction click.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList __BuildControllstAction() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.lstAction = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lstAction";
            @__ctrl.CssClass = "Lst";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates lblUploadButton with no text. It renders as Controls[15] inside a larger
        /// resource-based markup block.
        /// </summary>
        private global::System.Web.UI.WebControls.Label __BuildControllblUploadButton() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblUploadButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblUploadButton";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the pnlGrid2Title header bar, which holds the literal text "Files". Its 510-pixel
        /// width matches the RadGrid and its master table view, so the title bar lines up with the
        /// grid.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel __BuildControlpnlGrid2Title() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlGrid2Title = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "pnlGrid2Title";
            @__ctrl.CssClass = "GridTitle";
            // 510D with UnitType.Pixel renders as width:510px.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(510D, System.Web.UI.WebControls.UnitType.Pixel);
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Files"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Applied to the grid's ClientSettings.Selecting. AllowRowSelect false turns off
        /// client-side row selection, so rows are picked only through the per-row checkbox column.
        /// </summary>
        private void __BuildControl__control5(global::Telerik.WebControls.GridSelecting __ctrl) {
            __ctrl.AllowRowSelect = false;
        }
        
        /// <summary>
        /// Names a client-side function, GridCreated, for the grid's created event. Only the name
        /// is set here, so a script function with exactly that name must exist in the page for the
        /// hook to do anything.
        /// </summary>
        private void __BuildControl__control6(global::Telerik.WebControls.GridClientEvents __ctrl) {
            __ctrl.OnGridCreated = "GridCreated";
        }
        
        /// <summary>
        /// Configures ClientSettings by filling its Selecting and ClientEvents sub-objects in place
        /// rather than replacing them.
        /// </summary>
        private void __BuildControl__control4(global::Telerik.WebControls.GridClientSettings __ctrl) {
            this.__BuildControl__control5(__ctrl.Selecting);
            this.__BuildControl__control6(__ctrl.ClientEvents);
        }
        
        /// <summary>
        /// Sets the grid-level pager to show next/previous links together with page numbers. The
        /// same mode is also set on the master table view.
        /// </summary>
        private void __BuildControl__control7(global::Telerik.WebControls.GridPagerStyle __ctrl) {
            __ctrl.Mode = Telerik.WebControls.GridPagerMode.NextPrevAndNumeric;
        }
        
        /// <summary>
        /// Template for the master table when it has no rows. It adds one literal that reads "***
        /// No files found in this folder. ***".
        /// </summary>
        private void __BuildControl__control9(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                *** No files found in this folder. ***\r\n                            "));
        }
        
        /// <summary>
        /// Header width of 19 pixels for the master table's expand/collapse column.
        /// </summary>
        private void __BuildControl__control11(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(19D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// The master table's expand column draws image buttons. Clicking one opens the detail
        /// table of earlier versions for that row.
        /// </summary>
        private void __BuildControl__control10(global::Telerik.WebControls.GridExpandColumn __ctrl) {
            __ctrl.ButtonType = Telerik.WebControls.GridExpandColumnType.ImageButton;
            __ctrl.UniqueName = "ExpandColumn";
            this.__BuildControl__control11(__ctrl.HeaderStyle);
        }
        
        /// <summary>
        /// Header width of 20 pixels for the master row-indicator column.
        /// </summary>
        private void __BuildControl__control13(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// The row-indicator column is kept in the table view but hidden.
        /// </summary>
        private void __BuildControl__control12(global::Telerik.WebControls.GridRowIndicatorColumn __ctrl) {
            __ctrl.UniqueName = "RowIndicator";
            __ctrl.Visible = false;
            this.__BuildControl__control13(__ctrl.HeaderStyle);
        }
        
        /// <summary>
        /// Header template for the checkbox column. It writes a raw HTML checkbox whose onclick
        /// calls a client function named CheckAll, so that function must exist in the page's
        /// script.
        /// </summary>
        private void __BuildControl__control16(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                        <INPUT onclick=\"CheckAll();\" type=\"checkbox\">\r\n                                    "));
        }
        
        /// <summary>
        /// Builds the per-row checkbox. Because the template runs once per data row, the control is
        /// not stored in a page field. Each row gets its own instance with ID chkFileSet inside
        /// that row's naming container, so the repeated IDs do not clash.
        /// </summary>
        private global::System.Web.UI.WebControls.CheckBox __BuildControl__control18() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            // TemplateControl is set to the page, so the checkbox resolves relative paths and
            // skins against this page even though it lives inside a grid row.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkFileSet";
            return @__ctrl;
        }
        
        /// <summary>
        /// Item template for the checkbox column. It surrounds the chkFileSet checkbox with
        /// whitespace literals, so each row's cell holds literal, checkbox, literal in that order.
        /// </summary>
        private void __BuildControl__control17(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.CheckBox __ctrl__19;
            __ctrl__19 = @__BuildControl__control18();
            @__parser.AddParsedSubObject(__ctrl__19);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        /// <summary>
        /// Header width of 20 pixels for the checkbox column, the same as the row-indicator header.
        /// </summary>
        private void __BuildControl__control19(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Gives each checkbox cell the CSS class ResizeItem.
        /// </summary>
        private void __BuildControl__control20(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "ResizeItem";
        }
        
        /// <summary>
        /// Builds the first master column, FileSet: a checkbox in the header and in every row.
        /// Groupable false keeps it out of grouping.
        /// </summary>
        private global::Telerik.WebControls.GridTemplateColumn __BuildControl__control15() {
            global::Telerik.WebControls.GridTemplateColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridTemplateColumn();
            // Using CompiledBindableTemplateBuilder with a null extract method means the template
            // builds controls but supplies no two-way binding values back to the grid.
            @__ctrl.HeaderTemplate = new global::System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control16), null);
            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control17), null);
            @__ctrl.Groupable = false;
            @__ctrl.UniqueName = "FileSet";
            this.__BuildControl__control19(@__ctrl.HeaderStyle);
            this.__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Master "Ver" column bound to FileVersion. The header is centered and the values are
        /// right-aligned.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control21() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileVersion";
            @__ctrl.HeaderText = "Ver";
            @__ctrl.UniqueName = "FileVersion";
            // Sorting is disabled for this column; the master table view also sets AllowSorting
            // false.
            @__ctrl.AllowSorting = false;
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            return @__ctrl;
        }
        
        private void __BuildControl__control23(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control24(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Master "View" link column. The link text comes from FileViewText and the URL from
        /// FileViewURL.
        /// </summary>
        private global::Telerik.WebControls.GridHyperLinkColumn __BuildControl__control22() {
            global::Telerik.WebControls.GridHyperLinkColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridHyperLinkColumn();
            @__ctrl.UniqueName = "View";
            string[] __dataNavigateUrlFields1 = new string[1];
            __dataNavigateUrlFields1[0] = "FileViewURL";
            @__ctrl.DataNavigateUrlFields = __dataNavigateUrlFields1;
            // The "{0}" format passes the field value through unchanged. For example, a
            // FileViewURL of "view.aspx?id=5" becomes href="view.aspx?id=5".
            @__ctrl.DataNavigateUrlFormatString = "{0}";
            @__ctrl.DataTextField = "FileViewText";
            @__ctrl.DataTextFormatString = "{0}";
            // Both the header and the item style are centered with a 30-pixel width, so the header
            // and the cells line up.
            this.__BuildControl__control23(@__ctrl.HeaderStyle);
            this.__BuildControl__control24(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control26(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(110D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control27(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Master "File Name" column bound to FileName. Items are left-aligned in a 110-pixel
        /// width, and the header is centered.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control25() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileName";
            @__ctrl.HeaderText = "File Name";
            @__ctrl.UniqueName = "FileName";
            @__ctrl.AllowSorting = false;
            this.__BuildControl__control26(@__ctrl.ItemStyle);
            this.__BuildControl__control27(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control29(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Master "Size (MB)" column, whose cells show the FileSizeK field. It has the unique name
        /// FileSize, and that unique name, not the data field, is what code looks the column up by.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control28() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileSizeK";
            @__ctrl.HeaderText = "Size (MB)";
            @__ctrl.UniqueName = "FileSize";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            @__ctrl.AllowSorting = false;
            // Runs after the alignment above and touches only the item width, which it sets to 60
            // pixels, so the right alignment of the items stays in place.
            this.__BuildControl__control29(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control31(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        private void __BuildControl__control32(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Master description column bound to FileDescLink. It has no HeaderText, so its header
        /// cell is blank. Header and items are both centered.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control30() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "FileDescLink";
            @__ctrl.UniqueName = "FileDescription";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            this.__BuildControl__control31(@__ctrl.ItemStyle);
            this.__BuildControl__control32(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Master "Upload" link column: the text comes from FileUploadText, the URL from
        /// FileUploadLink, and both pass through the "{0}" format unchanged. The detail table has
        /// no equivalent column.
        /// </summary>
        private global::Telerik.WebControls.GridHyperLinkColumn __BuildControl__control33() {
            global::Telerik.WebControls.GridHyperLinkColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridHyperLinkColumn();
            @__ctrl.HeaderText = "Upload";
            @__ctrl.UniqueName = "FileUpload";
            @__ctrl.DataTextField = "FileUploadText";
            @__ctrl.DataTextFormatString = "{0}";
            string[] __dataNavigateUrlFields2 = new string[1];
            __dataNavigateUrlFields2[0] = "FileUploadLink";
            @__ctrl.DataNavigateUrlFields = __dataNavigateUrlFields2;
            @__ctrl.DataNavigateUrlFormatString = "{0}";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            return @__ctrl;
        }
        
        private void __BuildControl__control35(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        private void __BuildControl__control36(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(70D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Master "Added By" column bound to FileCreateWho.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control34() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "FileCreateWho";
            @__ctrl.UniqueName = "FileCreateWho";
            @__ctrl.HeaderText = "Added By";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            this.__BuildControl__control35(@__ctrl.HeaderStyle);
            // Runs after the ItemStyle.HorizontalAlign assignment above and overwrites it. The
            // cells therefore end up centered at 70 pixels, not left-aligned.
            this.__BuildControl__control36(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control38(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(40D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control39(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Master "Date" column bound to FileCreateWhenLink.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control37() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "FileCreateWhenLink";
            @__ctrl.UniqueName = "FileCreateWhenLink";
            @__ctrl.HeaderText = "Date";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            // Overwrites the left alignment set two lines earlier, so the items render centered in
            // a 40-pixel width.
            this.__BuildControl__control38(@__ctrl.ItemStyle);
            this.__BuildControl__control39(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden integer column for FileInfoID. It stays in the column set, addressable by the
        /// unique name FileInfoID, but it is not displayed.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control40() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileInfoID";
            @__ctrl.Visible = false;
            @__ctrl.DataType = typeof(int);
            @__ctrl.UniqueName = "FileInfoID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden integer column for MasterFileInfoID. It is the same field that relates a master
        /// row to its detail rows.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control41() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "MasterFileInfoID";
            @__ctrl.Visible = false;
            @__ctrl.DataType = typeof(int);
            @__ctrl.UniqueName = "MasterFileInfoID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden column for FileMimeType. Its "Mime Type" header text is never shown while the
        /// column is invisible.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control42() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileMimeType";
            @__ctrl.UniqueName = "FileMimeType";
            @__ctrl.Visible = false;
            @__ctrl.HeaderText = "Mime Type";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the master table's columns. The order added is the display order: checkbox, Ver,
        /// View, File Name, Size, description, Upload, Added By, Date, and then the three hidden
        /// columns.
        /// </summary>
        private void __BuildControl__control14(global::Telerik.WebControls.GridColumnCollection __ctrl) {
            Telerik.WebControls.GridTemplateColumn __ctrl__16;
            __ctrl__16 = this.__BuildControl__control15();
            __ctrl.Add(__ctrl__16);
            Telerik.WebControls.GridBoundColumn __ctrl__17;
            __ctrl__17 = this.__BuildControl__control21();
            __ctrl.Add(__ctrl__17);
            Telerik.WebControls.GridHyperLinkColumn __ctrl__18;
            __ctrl__18 = this.__BuildControl__control22();
            __ctrl.Add(__ctrl__18);
            Telerik.WebControls.GridBoundColumn __ctrl__19;
            __ctrl__19 = this.__BuildControl__control25();
            __ctrl.Add(__ctrl__19);
            Telerik.WebControls.GridBoundColumn __ctrl__20;
            __ctrl__20 = this.__BuildControl__control28();
            __ctrl.Add(__ctrl__20);
            Telerik.WebControls.GridBoundColumn __ctrl__21;
            __ctrl__21 = this.__BuildControl__control30();
            __ctrl.Add(__ctrl__21);
            Telerik.WebControls.GridHyperLinkColumn __ctrl__22;
            __ctrl__22 = this.__BuildControl__control33();
            __ctrl.Add(__ctrl__22);
            Telerik.WebControls.GridBoundColumn __ctrl__23;
            __ctrl__23 = this.__BuildControl__control34();
            __ctrl.Add(__ctrl__23);
            Telerik.WebControls.GridBoundColumn __ctrl__24;
            __ctrl__24 = this.__BuildControl__control37();
            __ctrl.Add(__ctrl__24);
            Telerik.WebControls.GridBoundColumn __ctrl__25;
            __ctrl__25 = this.__BuildControl__control40();
            __ctrl.Add(__ctrl__25);
            Telerik.WebControls.GridBoundColumn __ctrl__26;
            __ctrl__26 = this.__BuildControl__control41();
            __ctrl.Add(__ctrl__26);
            Telerik.WebControls.GridBoundColumn __ctrl__27;
            __ctrl__27 = this.__BuildControl__control42();
            __ctrl.Add(__ctrl__27);
        }
        
        /// <summary>
        /// No-records template for the detail table, shown when an expanded file has no rows. It
        /// reads "*** No previous versions of this file found. ***".
        /// </summary>
        private void __BuildControl__control45(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl(" \r\n                                        *** No previous versions of this file found. ***\r\n                                    "));
        }
        
        /// <summary>
        /// Relation key pair. A detail row belongs to a master row when the detail's
        /// MasterFileInfoID equals the master's MasterFileInfoID. For example, expanding a master
        /// row with MasterFileInfoID 12 relates it to detail rows whose MasterFileInfoID is 12.
        /// </summary>
        private global::Telerik.WebControls.GridRelationFields __BuildControl__control47() {
            global::Telerik.WebControls.GridRelationFields @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridRelationFields();
            @__ctrl.DetailKeyField = "MasterFileInfoID";
            @__ctrl.MasterKeyField = "MasterFileInfoID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the single key pair to the detail table's ParentTableRelation.
        /// </summary>
        private void __BuildControl__control46(global::Telerik.WebControls.GridTableViewRelation __ctrl) {
            Telerik.WebControls.GridRelationFields __ctrl__28;
            __ctrl__28 = this.__BuildControl__control47();
            __ctrl.Add(__ctrl__28);
        }
        
        private void __BuildControl__control49(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(19D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Detail expand column with image buttons, explicitly visible, with a 19-pixel header like
        /// the master one.
        /// </summary>
        private void __BuildControl__control48(global::Telerik.WebControls.GridExpandColumn __ctrl) {
            __ctrl.ButtonType = Telerik.WebControls.GridExpandColumnType.ImageButton;
            __ctrl.UniqueName = "ExpandColumn";
            __ctrl.Visible = true;
            this.__BuildControl__control49(__ctrl.HeaderStyle);
        }
        
        private void __BuildControl__control51(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// The detail row indicator is hidden, as in the master table.
        /// </summary>
        private void __BuildControl__control50(global::Telerik.WebControls.GridRowIndicatorColumn __ctrl) {
            __ctrl.UniqueName = "RowIndicator";
            __ctrl.Visible = false;
            this.__BuildControl__control51(__ctrl.HeaderStyle);
        }
        
        /// <summary>
        /// Detail "Ver" column. It has the same field, alignment and unique name as the master
        /// version column, but it does not set AllowSorting itself.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control53() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileVersion";
            @__ctrl.HeaderText = "Ver";
            @__ctrl.UniqueName = "FileVersion";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            return @__ctrl;
        }
        
        private void __BuildControl__control55(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control56(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Detail "View" link column, configured the same as the master one: text from
        /// FileViewText, URL from FileViewURL, and both styles centered at 30 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridHyperLinkColumn __BuildControl__control54() {
            global::Telerik.WebControls.GridHyperLinkColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridHyperLinkColumn();
            @__ctrl.UniqueName = "View";
            string[] __dataNavigateUrlFields3 = new string[1];
            __dataNavigateUrlFields3[0] = "FileViewURL";
            @__ctrl.DataNavigateUrlFields = __dataNavigateUrlFields3;
            @__ctrl.DataNavigateUrlFormatString = "{0}";
            @__ctrl.DataTextField = "FileViewText";
            @__ctrl.DataTextFormatString = "{0}";
            this.__BuildControl__control55(@__ctrl.HeaderStyle);
            this.__BuildControl__control56(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control58(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        private void __BuildControl__control59(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Detail "File Name" column. Items are left-aligned with no fixed width, unlike the master
        /// column's 110 pixels.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control57() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileName";
            @__ctrl.HeaderText = "File Name";
            @__ctrl.UniqueName = "FileName";
            this.__BuildControl__control58(@__ctrl.ItemStyle);
            this.__BuildControl__control59(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Detail "Size (MB)" column bound to FileSizeK. It has no fixed width and keeps the header
        /// centered and the items right-aligned.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control60() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileSizeK";
            @__ctrl.HeaderText = "Size (MB)";
            @__ctrl.UniqueName = "FileSize";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            return @__ctrl;
        }
        
        private void __BuildControl__control62(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        private void __BuildControl__control63(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Detail description column bound to FileDescLink. It has no header text, and both styles
        /// are centered.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control61() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "FileDescLink";
            @__ctrl.UniqueName = "FileDescription";
            this.__BuildControl__control62(@__ctrl.ItemStyle);
            this.__BuildControl__control63(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Detail "Added By" column. Nothing later changes its item style, so these cells stay
        /// left-aligned, unlike the master column.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control64() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "FileCreateWho";
            @__ctrl.UniqueName = "FileCreateWho";
            @__ctrl.HeaderText = "Added By";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            return @__ctrl;
        }
        
        private void __BuildControl__control66(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        private void __BuildControl__control67(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Detail "Date" column bound to FileCreateWhenLink.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control65() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.AllowSorting = false;
            @__ctrl.DataField = "FileCreateWhenLink";
            @__ctrl.UniqueName = "FileCreateWhenLink";
            @__ctrl.HeaderText = "Date";
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            // Overwrites the left item alignment set just above, so detail dates render centered.
            this.__BuildControl__control66(@__ctrl.ItemStyle);
            this.__BuildControl__control67(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden integer FileInfoID column in the detail table.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control68() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileInfoID";
            @__ctrl.Visible = false;
            @__ctrl.DataType = typeof(int);
            @__ctrl.UniqueName = "FileInfoID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden integer MasterFileInfoID column in the detail table. It carries the key used by
        /// the parent relation.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control69() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "MasterFileInfoID";
            @__ctrl.Visible = false;
            @__ctrl.DataType = typeof(int);
            @__ctrl.UniqueName = "MasterFileInfoID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden FileMimeType column in the detail table.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn __BuildControl__control70() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "FileMimeType";
            @__ctrl.UniqueName = "FileMimeType";
            @__ctrl.Visible = false;
            @__ctrl.HeaderText = "Mime Type";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the detail table's columns in display order. Compared with the master table, the
        /// checkbox and Upload columns are absent, so earlier versions can be viewed but not
        /// selected or uploaded from here.
        /// </summary>
        private void __BuildControl__control52(global::Telerik.WebControls.GridColumnCollection __ctrl) {
            Telerik.WebControls.GridBoundColumn __ctrl__29;
            __ctrl__29 = this.__BuildControl__control53();
            __ctrl.Add(__ctrl__29);
            Telerik.WebControls.GridHyperLinkColumn __ctrl__30;
            __ctrl__30 = this.__BuildControl__control54();
            __ctrl.Add(__ctrl__30);
            Telerik.WebControls.GridBoundColumn __ctrl__31;
            __ctrl__31 = this.__BuildControl__control57();
            __ctrl.Add(__ctrl__31);
            Telerik.WebControls.GridBoundColumn __ctrl__32;
            __ctrl__32 = this.__BuildControl__control60();
            __ctrl.Add(__ctrl__32);
            Telerik.WebControls.GridBoundColumn __ctrl__33;
            __ctrl__33 = this.__BuildControl__control61();
            __ctrl.Add(__ctrl__33);
            Telerik.WebControls.GridBoundColumn __ctrl__34;
            __ctrl__34 = this.__BuildControl__control64();
            __ctrl.Add(__ctrl__34);
            Telerik.WebControls.GridBoundColumn __ctrl__35;
            __ctrl__35 = this.__BuildControl__control65();
            __ctrl.Add(__ctrl__35);
            Telerik.WebControls.GridBoundColumn __ctrl__36;
            __ctrl__36 = this.__BuildControl__control68();
            __ctrl.Add(__ctrl__36);
            Telerik.WebControls.GridBoundColumn __ctrl__37;
            __ctrl__37 = this.__BuildControl__control69();
            __ctrl.Add(__ctrl__37);
            Telerik.WebControls.GridBoundColumn __ctrl__38;
            __ctrl__38 = this.__BuildControl__control70();
            __ctrl.Add(__ctrl__38);
        }
        
        /// <summary>
        /// Builds the one detail table view, which lists other versions of a file under its master
        /// row. Its rows are supplied through the grid's DetailTableDataBind event.
        /// </summary>
        private global::Telerik.WebControls.GridTableView __BuildControl__control44() {
            global::Telerik.WebControls.GridTableView @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridTableView();
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            // A CompiledTemplateBuilder runs __BuildControl__control45 each time the empty-detail
            // message is needed.
            @__ctrl.NoRecordsTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control45));
            string[] __dataKeyNames4 = new string[1];
            __dataKeyNames4[0] = "MasterFileInfoID";
            // The detail table is keyed only by MasterFileInfoID, which is the same field the
            // parent relation matches on.
            @__ctrl.DataKeyNames = __dataKeyNames4;
            ((global::System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HeaderStyle.Height = new System.Web.UI.WebControls.Unit(21D, System.Web.UI.WebControls.UnitType.Pixel);
            // The relation is set up before the columns, but all four calls only fill sub-objects
            // of this view, so the order among them does not change the result.
            this.__BuildControl__control46(@__ctrl.ParentTableRelation);
            this.__BuildControl__control48(@__ctrl.ExpandCollapseColumn);
            this.__BuildControl__control50(@__ctrl.RowIndicatorColumn);
            this.__BuildControl__control52(@__ctrl.Columns);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the detail view to the master table's DetailTables collection, which gives the grid
        /// two levels.
        /// </summary>
        private void __BuildControl__control43(global::Telerik.WebControls.GridTableViewCollection __ctrl) {
            Telerik.WebControls.GridTableView __ctrl__39;
            __ctrl__39 = this.__BuildControl__control44();
            __ctrl.Add(__ctrl__39);
        }
        
        /// <summary>
        /// Configures the grid's MasterTableView in place: the empty-folder message, no sorting,
        /// 510 pixels wide, a 21-pixel header height, and the columns and detail table built above.
        /// </summary>
        private void __BuildControl__control8(global::Telerik.WebControls.GridTableView __ctrl) {
            // Shown in place of data rows when the bound file list is empty.
            __ctrl.NoRecordsTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control9));
            __ctrl.AllowSorting = false;
            ((global::System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(510D, System.Web.UI.WebControls.UnitType.Pixel);
            // Two data keys, MasterFileInfoID and FileInfoID, are stored for each master row.
            // Handlers can then read both IDs of a row without relying on the hidden columns.
            string[] __dataKeyNames5 = new string[2];
            __dataKeyNames5[0] = "MasterFileInfoID";
            __dataKeyNames5[1] = "FileInfoID";
            __ctrl.DataKeyNames = __dataKeyNames5;
            __ctrl.HeaderStyle.Height = new System.Web.UI.WebControls.Unit(21D, System.Web.UI.WebControls.UnitType.Pixel);
            // The pager mode is also set on the grid-level PagerStyle. Setting it here applies it
            // to the master table itself.
            __ctrl.PagerStyle.Mode = Telerik.WebControls.GridPagerMode.NextPrevAndNumeric;
            this.__BuildControl__control10(__ctrl.ExpandCollapseColumn);
            this.__BuildControl__control12(__ctrl.RowIndicatorColumn);
            this.__BuildControl__control14(__ctrl.Columns);
            // Attaching the detail table is what makes the expand column open a nested view of
            // versions.
            this.__BuildControl__control43(__ctrl.DetailTables);
        }
        
        /// <summary>
        /// Builds RadGrid1, the file list. It pages, defines its columns explicitly, is 510 pixels
        /// wide, and sends detail-binding, paging and item-creation events to the base class.
        /// </summary>
        private global::Telerik.WebControls.RadGrid __BuildControlRadGrid1() {
            global::Telerik.WebControls.RadGrid @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadGrid();
            this.RadGrid1 = @__ctrl;
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "RadGrid1";
            // Paging is on. Changing page fires PageIndexChanged, which is wired below to
            // RadGrid1_OnPageIndexChanged.
            @__ctrl.AllowPaging = true;
            ((global::Telerik.WebControls.GridBaseDataList)(@__ctrl)).HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.NotSet;
            // AutoGenerateColumns is false, so only the columns added in __BuildControl__control14
            // appear. A new field in the data source shows up only if a column for it is added
            // there.
            @__ctrl.AutoGenerateColumns = false;
            ((global::System.Web.UI.WebControls.WebControl)(@__ctrl)).CssClass = "RadGrid";
            ((global::System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(510D, System.Web.UI.WebControls.UnitType.Pixel);
            // Client settings, pager style and master view are filled on the existing sub-objects
            // of the grid rather than by replacing them.
            this.__BuildControl__control4(@__ctrl.ClientSettings);
            this.__BuildControl__control7(@__ctrl.PagerStyle);
            this.__BuildControl__control8(@__ctrl.MasterTableView);
            // The detail table gets its rows from RadGrid1_OnDetailTableDataBind when a master row
            // is expanded. Without this handler, an expanded row has no data source.
            @__ctrl.DetailTableDataBind += new Telerik.WebControls.GridDetailTableDataBindEventHandler(this.RadGrid1_OnDetailTableDataBind);
            @__ctrl.PageIndexChanged += new Telerik.WebControls.GridPageChangedEventHandler(this.RadGrid1_OnPageIndexChanged);
            // ItemCreated fires for every grid item, header and data rows alike, including rebuilt
            // ones. The base-class handler therefore has to deal with each item type it receives.
            @__ctrl.ItemCreated += new Telerik.WebControls.GridItemEventHandler(this.RadGrid1_OnItemCreated);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ucFooter user control. It is the last child of form1 and is rendered as
        /// Controls[18] below the main content.
        /// </summary>
        private global::ASP.app_usercontrols_ucfooter_ascx __BuildControlUcFooter1() {
            global::ASP.app_usercontrols_ucfooter_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcFooter1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server form and adds its 19 children in a fixed order. The resulting indexes
        /// 0–18 are exactly what __Renderform1 uses to place each control, so inserting, removing
        /// or reordering a child shifts every later index and puts controls in the wrong cells.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            ASP.app_usercontrols_ucheader_ascx __ctrl__40;
            // Index 0 is UcHeader1. The next additions follow in order: 1 UcBreadCrumb1, 2
            // PnlTitle, 3 PnlDesc, 4 lblMsg, 5 ValidationSummary1.
            __ctrl__40 = this.__BuildControlUcHeader1();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl__40);
            ASP.app_usercontrols_ucbreadcrumb_ascx __ctrl__41;
            __ctrl__41 = this.__BuildControlUcBreadCrumb1();
            @__parser.AddParsedSubObject(__ctrl__41);
            System.Web.UI.WebControls.Panel __ctrl__42;
            __ctrl__42 = this.__BuildControlPnlTitle();
            @__parser.AddParsedSubObject(__ctrl__42);
            System.Web.UI.WebControls.Panel __ctrl__43;
            __ctrl__43 = this.__BuildControlPnlDesc();
            @__parser.AddParsedSubObject(__ctrl__43);
            System.Web.UI.WebControls.Label __ctrl__44;
            __ctrl__44 = this.__BuildControllblMsg();
            @__parser.AddParsedSubObject(__ctrl__44);
            System.Web.UI.WebControls.ValidationSummary __ctrl__45;
            __ctrl__45 = this.__BuildControlValidationSummary1();
            @__parser.AddParsedSubObject(__ctrl__45);
            System.Web.UI.WebControls.Button __ctrl__46;
            // Indexes 6 and 7 are btnAddFolder and btnDeletFolder, followed by 8 RadTreeView1 and
            // 9 lblFolderNm.
            __ctrl__46 = this.__BuildControlbtnAddFolder();
            @__parser.AddParsedSubObject(__ctrl__46);
            System.Web.UI.WebControls.Button __ctrl__47;
            __ctrl__47 = this.__BuildControlbtnDeletFolder();
            @__parser.AddParsedSubObject(__ctrl__47);
            Telerik.WebControls.RadTreeView __ctrl__48;
            __ctrl__48 = this.__BuildControlRadTreeView1();
            @__parser.AddParsedSubObject(__ctrl__48);
            System.Web.UI.WebControls.Label __ctrl__49;
            __ctrl__49 = this.__BuildControllblFolderNm();
            @__parser.AddParsedSubObject(__ctrl__49);
            System.Web.UI.WebControls.DropDownList __ctrl__50;
            // Index 10 is cboTimeZone, followed by 11 btnMove, 12 lstMoveToFolder, 13 btnAction
            // and 14 lstAction.
            __ctrl__50 = this.__BuildControlcboTimeZone();
            @__parser.AddParsedSubObject(__ctrl__50);
            System.Web.UI.WebControls.Button __ctrl__51;
            __ctrl__51 = this.__BuildControlbtnMove();
            @__parser.AddParsedSubObject(__ctrl__51);
            System.Web.UI.WebControls.DropDownList __ctrl__52;
            __ctrl__52 = this.__BuildControllstMoveToFolder();
            @__parser.AddParsedSubObject(__ctrl__52);
            System.Web.UI.WebControls.Button __ctrl__53;
            __ctrl__53 = this.__BuildControlbtnAction();
            @__parser.AddParsedSubObject(__ctrl__53);
            System.Web.UI.WebControls.DropDownList __ctrl__54;
            __ctrl__54 = this.__BuildControllstAction();
            @__parser.AddParsedSubObject(__ctrl__54);
            System.Web.UI.WebControls.Label __ctrl__55;
            // Index 15 is lblUploadButton, followed by 16 pnlGrid2Title, 17 RadGrid1 and 18
            // UcFooter1.
            __ctrl__55 = this.__BuildControllblUploadButton();
            @__parser.AddParsedSubObject(__ctrl__55);
            System.Web.UI.WebControls.Panel __ctrl__56;
            __ctrl__56 = this.__BuildControlpnlGrid2Title();
            @__parser.AddParsedSubObject(__ctrl__56);
            Telerik.WebControls.RadGrid __ctrl__57;
            __ctrl__57 = this.__BuildControlRadGrid1();
            @__parser.AddParsedSubObject(__ctrl__57);
            ASP.app_usercontrols_ucfooter_ascx __ctrl__58;
            __ctrl__58 = this.__BuildControlUcFooter1();
            @__parser.AddParsedSubObject(__ctrl__58);
            // The render delegate replaces the form's default child rendering. The children stay
            // in Controls, so they still receive lifecycle events and postbacks, but the markup
            // around them comes from __Renderform1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner markup. It alternates inline strings, resource chunks and the
        /// imagePath value for spacer images, and places each child by index. parameterContainer is
        /// form1 itself, so Controls[i] is the i-th child added in __BuildControlform1.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            // Controls[0] is UcHeader1, drawn in the full-width top cell.
            parameterContainer.Controls[0].RenderControl(__w);
            // Resource chunks are read as (offset, length) pairs that tile one contiguous block:
            // 0+457 gives 457, where the next chunk starts, then 457+447 gives 904, and 904+326
            // gives 1230, and so on. Changing any length without moving every later offset garbles
            // the markup.
            this.WriteUTF8ResourceString(__w, 0, 457, true);
            // imagePath is written directly and followed immediately by "spacer.gif". For example,
            // a value of "images/" produces images/spacer.gif, so the value has to carry its own
            // trailing separator.
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"10\"></td></tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\" width=10>\r\n                                        <img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"200\" height=\"1\"></td>\r\n                                        <td valign=\"top\" width=\"100%\">\r\n                                            ");
            // Controls[1] is UcBreadCrumb1, placed in the 100%-wide content cell.
            parameterContainer.Controls[1].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 457, 447, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"10\"></td></tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 904, 326, true);
            // Controls[2] is PnlTitle. It follows the chunk at 904 of length 326, and the next
            // inline string closes its cell.
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td>");
            // Controls[3] is PnlDesc, in the row below the title.
            parameterContainer.Controls[3].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 1230, 315, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"200\" height=\"1\"></td>\r\n                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=15></td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"200\" height=\"1\"></td>\r\n                                        <td>");
            // Controls[4] (lblMsg) and Controls[5] (ValidationSummary1) are written back to back
            // in the same cell.
            parameterContainer.Controls[4].RenderControl(__w);
            parameterContainer.Controls[5].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 1545, 407, true);
            // Controls[6] and [7] are the Add Folder and Delete Folder buttons, and Controls[8],
            // written after them, is the folder tree, separated only by whitespace strings.
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\r\n                    ");
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("\r\n                    ");
            parameterContainer.Controls[8].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 1952, 274, true);
            // Controls[9] is lblFolderNm, written after the chunk at 1952 of length 274.
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("</td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            // Two consecutive chunks, at 2226 (length 417) and 2643 (length 295), each followed by
            // an imagePath write, continue the contiguous resource sequence.
            this.WriteUTF8ResourceString(__w, 2226, 417, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 2643, 295, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                        <td align=\"left\" nowrap>Time Zone: </td>\r\n                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                        <td>");
            // Controls[10] is cboTimeZone, in the cell after the "Time Zone: " label.
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("</td>\r\n                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            // The chunk at 2938 of length 263 ends at 3201, where the chunk written four lines
            // later begins.
            this.WriteUTF8ResourceString(__w, 2938, 263, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"100\" height=\"1\"></td>\r\n                                    </tr>\r\n                                </table>\r\n                            </td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 3201, 366, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\"></td>\r\n                                        <td width=\"5\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=5 class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\"></td>\r\n                                        <td width=\"5\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=5 class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\"></td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        \r\n                                        <td></td>\r\n                                        \r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        \r\n                                        <td></td>\r\n                                        \r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            // The chunk at 3567 of length 421 opens the inner table that holds the move controls.
            // It ends at 3988, the offset of the similar block for the action controls.
            this.WriteUTF8ResourceString(__w, 3567, 421, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                                    <td rowspan=2 valign=\"bottom\">");
            // Controls[11] is btnMove, in a cell spanning two rows and aligned to the bottom.
            parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td>");
            // Controls[12] is lstMoveToFolder, in the row below.
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("</td>\r\n                                                </tr>\r\n                                            </table>\r\n                                        </td>\r\n                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        \r\n                                        <td></td>\r\n                                        \r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 3988, 414, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                                    <td rowspan=2 valign=\"bottom\">");
            // Controls[13] is btnAction, placed like btnMove in a two-row, bottom-aligned cell.
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td>");
            // Controls[14] is lstAction, in the row below the action button.
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("</td>\r\n                                                </tr>\r\n                                            </table>\r\n                                        </td>    \r\n                                        <td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 4402, 300, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 4702, 564, true);
            // Controls[15] is lblUploadButton. It sits between the chunk at 4702 (length 564) and
            // the chunk at 5266 (length 277).
            parameterContainer.Controls[15].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 5266, 277, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                    </tr>    \r\n                                    <tr>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        \r\n                                        <td></td>\r\n                                        \r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        \r\n                                        <td></td>\r\n                                        \r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                        <td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"3\"></td>\r\n                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td colspan=5 class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\"></td>\r\n                                        <td></td>\r\n                                        <td colspan=5 class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\"></td>\r\n                                        <td></td>\r\n                                        <td colspan=5 class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\"></td>\r\n                                    </tr>\r\n                                </table>        \r\n                            </td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            // The chunks at 5543 (length 423) and 5966 (length 265) lead into the grid area. The
            // last form chunk, at 6231 with length 267, ends at 6498, which is where the
            // page-level chunk in __BuildControlTree starts.
            this.WriteUTF8ResourceString(__w, 5543, 423, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 5966, 265, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                        <td width=\"510\">\r\n                                            ");
            // Controls[16] is pnlGrid2Title, in a cell 510 wide that matches the panel and the
            // grid.
            parameterContainer.Controls[16].RenderControl(__w);
            __w.Write("</td>\r\n                                        <td class=\"GridTitleBox\" width=1>\r\n                                            <img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 6231, 267, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" height=\"1\" width=510></td>\r\n                                    </tr>\r\n                                </table>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                    ");
            // Controls[17] is RadGrid1, written after the nested layout tables close.
            parameterContainer.Controls[17].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            // Controls[18] is UcFooter1, in its own full-width row at the bottom.
            parameterContainer.Controls[18].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        /// <summary>
        /// Builds the page's top-level children in document order: the doctype and &lt;html&gt;
        /// literal, the head, the resource chunk between head and form, the form, and the closing
        /// markup. The theme and culture are set up before anything is added.
        /// </summary>
        private void __BuildControlTree(global::ASP.home_files_default_aspx __ctrl) {
            // The theme is assigned before any child is created, so the ApplyStyleSheetSkin calls
            // in the builders run with the theme already named on the page.
            __ctrl.Theme = "ThemeDefault";
            // Culture initialization runs before any control is built. Culture-dependent work that
            // happens during construction therefore sees the request's culture.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl__2;
            __ctrl__2 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(__ctrl__2);
            // Resource-based literal for the 941 bytes that start at offset 6498, right after the
            // last chunk used in __Renderform1. It requires the resource pointer set in
            // FrameworkInitialize before this method runs.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6498, 941, true));
            System.Web.UI.HtmlControls.HtmlForm __ctrl__3;
            __ctrl__3 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl__3);
            // Closes a div that is opened in the preceding resource chunk, then the body and the
            // html element.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Page setup entry called by the framework. The order matters: base setup, then the
        /// resource pointer, then the control tree, then the file dependencies, then input
        /// validation.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, because CreateResourceBasedLiteralControl
            // there, and later WriteUTF8ResourceString, read from the resource this pointer
            // selects.
            base.SetStringResourcePointer(global::ASP.home_files_default_aspx.__stringResource, 0);
            // Passes the page itself as the root, so top-level children are added directly to the
            // page's Controls.
            this.__BuildControlTree(this);
            // Registers the ten shared dependency paths with the current request, using the
            // wrapped list prepared once in the constructor.
            base.AddWrappedFileDependencies(global::ASP.home_files_default_aspx.__fileDependencies);
            // Turns on request validation. Form, query string and cookie values are checked when
            // they are first read, and a request carrying potentially dangerous markup raises an
            // HttpRequestValidationException at that point rather than reaching the handlers.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number for this page type, which the framework uses to identify the
        /// page's control hierarchy. The value has to stay the same for as long as this control
        /// tree does.
        /// </summary>
        public override int GetTypeHashCode() {
            return 1549246657;
        }
        
        /// <summary>
        /// Request entry point for the IHttpHandler interface. It hands the context straight to the
        /// base Page processing, which runs the lifecycle, including FrameworkInitialize, event
        /// handling and rendering.
        /// </summary>
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
