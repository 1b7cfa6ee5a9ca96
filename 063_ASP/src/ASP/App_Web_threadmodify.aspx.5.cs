/*
 * Builds and renders the forum thread-modify page. The constructor fills shared static data once.
 * FrameworkInitialize then sets up the string resource and calls __BuildControlTree, which
 * assembles the head and the form from one builder method per control and stores most controls in
 * fields of the base page. The form's children are added in a fixed order, and __Renderform1
 * writes the surrounding table HTML, rendering each child by its index in that order. The page
 * shows a read-only forum name, a brief description box with spell check and validators, a
 * rich-text full description, a hidden list, hidden inputs, and a submit button wired to
 * BtnSubmit_OnClick.
 */
namespace ASP {
    /// <summary>
    ///Class 'home_forum_threadmodify_aspx'
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_forum_threadmodify_aspx : global::Home_Forum_ThreadModify, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of the page; it becomes true once the string resource and
        /// dependency fields below are filled, so later constructions skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource the constructor reads; FrameworkInitialize points each
        /// instance at it, and __Renderform1 writes byte slices of it by offset.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped dependency list, built once and attached to each page instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        #pragma warning disable 1591
        
        /// <summary>
        /// Sets the page's virtual path, fills the static fields while the flag is still false, and
        /// raises the script timeout for the request this instance serves.
        /// </summary>
        public home_forum_threadmodify_aspx() {
            this.AppRelativeVirtualPath = "~/Home/Forum/ThreadModify.aspx";
            // Once the flag is true, every later instance reuses the same static resource and
            // dependency objects and skips the block.
            if ((global::ASP.home_forum_threadmodify_aspx.@__initialized == false)) {
                // ReadStringResource loads the page's static markup text, which all instances then
                // share through __stringResource.
                global::ASP.home_forum_threadmodify_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Twelve entries: markup and code files for each of the five included user
                // controls, plus the page and its code file. Adding a user control to the page
                // means growing this array and listing its paths here, or its files are not
                // tracked as dependencies of this page.
                dependencies = new string[12];
                dependencies[0] = "~/App_UserControls/ucFooter.ascx";
                dependencies[1] = "~/App_UserControls/ucLeftNavForum.ascx.cs";
                dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[4] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[5] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[6] = "~/App_UserControls/ucHeader.ascx";
                dependencies[7] = "~/App_UserControls/ucLeftNavForum.ascx";
                dependencies[8] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[9] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[10] = "~/Home/Forum/ThreadModify.aspx";
                dependencies[11] = "~/Home/Forum/ThreadModify.aspx.cs";
                // Converts the path list into the form that AddWrappedFileDependencies takes in
                // FrameworkInitialize, so a change to any listed file invalidates the page.
                global::ASP.home_forum_threadmodify_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both static fields are assigned, so a true flag means both are
                // ready.
                global::ASP.home_forum_threadmodify_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 lets a request run about 347 days
            // (30000000 / 86400 ≈ 347.2) before the server stops it.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the title element holding the literal text Untitled Page; it becomes the first
        /// child of the head.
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
        /// Creates the header-include user control and stores it in the UcHeaderInclude1 field.
        /// InitializeAsUserControl ties it to this page so it runs its own initialization as part
        /// of the page, and then it gets its ID.
        /// </summary>
        private global::app_usercontrols_ucheaderinclude_ascx @__BuildControlUcHeaderInclude1() {
            global::app_usercontrols_ucheaderinclude_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "UcHeaderInclude1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element with the title first and the header-include control second, so
        /// the include's output follows the title tag.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The string argument is the tag name the head element renders with.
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
        /// Same pattern as the header-include builder, for the page header that becomes the form's
        /// first child.
        /// </summary>
        private global::app_usercontrols_ucheader_ascx @__BuildControlUcHeader1() {
            global::app_usercontrols_ucheader_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucheader_ascx();
            this.UcHeader1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "UcHeader1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern, for the left forum navigation placed in the narrow left column.
        /// </summary>
        private global::app_usercontrols_ucleftnavforum_ascx @__BuildControlUcLeftNavForum1() {
            global::app_usercontrols_ucleftnavforum_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucleftnavforum_ascx();
            this.UcLeftNavForum1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "UcLeftNavForum1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern, for the breadcrumb at the top of the right column.
        /// </summary>
        private global::app_usercontrols_ucbreadcrumb_ascx @__BuildControlUcBreadCrumb1() {
            global::app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "UcBreadCrumb1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal for the page title; no text is set here, and it is the only child of PnlTitle.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitle = @__ctrl;
            @__ctrl.ID = "lblPageTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel wrapping the page title literal, styled with the PnlPageTitle class.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlTitle() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlTitle = @__ctrl;
            // The theme's skin is applied before the explicit properties below, so the CssClass
            // and ID set here override any value the skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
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
        /// Literal for the page description; no text is set here, and it is the only child of
        /// PnlDesc.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitleDesc() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = @__ctrl;
            @__ctrl.ID = "lblPageTitleDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel wrapping the description literal, built like PnlTitle.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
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
        /// Status label that starts hidden, so it renders nothing until code sets Visible to true.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMsg";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "Status";
            return @__ctrl;
        }
        
        /// <summary>
        /// Collects the messages of the page's three validators. Each of them uses Display None, so
        /// this summary is where their errors appear.
        /// </summary>
        private global::System.Web.UI.WebControls.ValidationSummary @__BuildControlValidationSummary1() {
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ValidationSummary1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Forum name box, 350 pixels wide and marked read-only, so the browser does not let the
        /// user edit it.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtName() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtName";
            @__ctrl.CssClass = "FldReadOnly";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(350D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Brief description box. MaxLength 300 makes the browser cap typed input at 300
        /// characters, matching the limit stated in lblDescHint.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtDesc() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDesc";
            @__ctrl.CssClass = "Fld";
            @__ctrl.MaxLength = 300;
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(350D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Static hint text shown under the description box.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblDescHint() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblDescHint = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDescHint";
            @__ctrl.CssClass = "LblHint";
            @__ctrl.Text = "Note: Do not use the character apostrophe. 300 character maximum.";
            return @__ctrl;
        }
        
        /// <summary>
        /// Spell checker attached to the brief description box.
        /// </summary>
        private global::Telerik.WebControls.RadSpell @__BuildControlRadSpell1() {
            global::Telerik.WebControls.RadSpell @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadSpell();
            this.RadSpell1 = @__ctrl;
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "RadSpell1";
            // This string must match txtDesc's ID; renaming the text box without changing it
            // leaves the checker pointing at no control.
            @__ctrl.ControlToCheck = "txtDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Requires a non-empty brief description in txtDesc.
        /// </summary>
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlrfvDesc() {
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "rfvDesc";
            @__ctrl.ControlToValidate = "txtDesc";
            // Display None suppresses the inline message. A failure still makes the page invalid
            // and shows up in ValidationSummary1.
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            return @__ctrl;
        }
        
        /// <summary>
        /// Second validator on txtDesc, also reporting only through the summary.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevDesc() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "revDesc";
            @__ctrl.ControlToValidate = "txtDesc";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            return @__ctrl;
        }
        
        /// <summary>
        /// Header panel for the full-description editor. Instead of child controls it gets a render
        /// delegate, so its content is whatever __RenderRadGridHdrDesc writes.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlRadGridHdrDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.RadGridHdrDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RadGridHdrDesc";
            @__ctrl.CssClass = "GridTitle";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderRadGridHdrDesc));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the required-marker image followed by the Full Description label inside the
        /// header panel.
        /// </summary>
        private void @__RenderRadGridHdrDesc(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                                <img src=\"");
            // imagePath is joined directly to the file name, so it must end with a separator:
            // images/ gives images/required.gif, while images would give imagesrequired.gif.
            @__w.Write(this.imagePath);
            @__w.Write("required.gif\" border=\"0\">&nbsp;Full Description");
        }
        
        /// <summary>
        /// Rich-text editor for the full description, 545 pixels wide.
        /// </summary>
        private global::Telerik.WebControls.RadEditor @__BuildControlRadEditorDesc() {
            global::Telerik.WebControls.RadEditor @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadEditor();
            this.RadEditorDesc = @__ctrl;
            ((global::System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "RadEditorDesc";
            ((global::System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new global::System.Web.UI.WebControls.Unit(545D, global::System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel that holds the editor between two whitespace literals, so inside this panel the
        /// editor is child index 1, not 0.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlForumPost() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlForumPost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "pnlForumPost";
            @__ctrl.CssClass = "PnlForumPost";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                    "));
            global::Telerik.WebControls.RadEditor @__ctrl1;
            @__ctrl1 = this.@__BuildControlRadEditorDesc();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("                                                            \r\n                                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Requires content in the editor, found through the RadEditorDesc ID string. Like the
        /// other validators, it reports only through the summary.
        /// </summary>
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlrfvFullDesc() {
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvFullDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "rfvFullDesc";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.ControlToValidate = "RadEditorDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Submit button, styled as the default button, that saves the modified thread through
        /// BtnSubmit_OnClick on the base page.
        /// </summary>
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnSubmit() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnSubmit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSubmit";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Submit";
            @__ctrl.ToolTip = "Save Modified Thread";
            // CausesValidation keeps its default of true, so a postback from this button runs the
            // page validators before Click is raised. Click still fires when validation fails, so
            // Page.IsValid is what tells the handler the result.
            @__ctrl.Click += new System.EventHandler(this.BtnSubmit_OnClick);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same user-control pattern, for the footer spanning the bottom row.
        /// </summary>
        private global::app_usercontrols_ucfooter_ascx @__BuildControlUcFooter1() {
            global::app_usercontrols_ucfooter_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((global::System.Web.UI.Control)(@__ctrl)).ID = "UcFooter1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Time zone list that starts hidden; it stays in the control tree but renders no markup
        /// while Visible is false.
        /// </summary>
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcboTimeZone() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cboTimeZone = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "cboTimeZone";
            @__ctrl.CssClass = "Lst";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// First of four hidden inputs written after the main table. Each one carries a value to
        /// the browser and back on postback, where it can be read through its field.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtFTCID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtFTCID = @__ctrl;
            @__ctrl.ID = "txtFTCID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtFPCID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtFPCID = @__ctrl;
            @__ctrl.ID = "txtFPCID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxttID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txttID = @__ctrl;
            @__ctrl.ID = "txttID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtfID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtfID = @__ctrl;
            @__ctrl.ID = "txtfID";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds its 23 children, then hands rendering to __Renderform1.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Insertion order is the index contract with __Renderform1: UcHeader1 becomes
            // Controls[0], UcLeftNavForum1 Controls[1], and so on down to txtfID at Controls[22].
            // Inserting, removing or reordering a child shifts every later index and puts the
            // wrong control in each table cell.
            global::app_usercontrols_ucheader_ascx @__ctrl1;
            @__ctrl1 = this.@__BuildControlUcHeader1();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::app_usercontrols_ucleftnavforum_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlUcLeftNavForum1();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::app_usercontrols_ucbreadcrumb_ascx @__ctrl3;
            @__ctrl3 = this.@__BuildControlUcBreadCrumb1();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Panel @__ctrl4;
            @__ctrl4 = this.@__BuildControlPnlTitle();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.Panel @__ctrl5;
            @__ctrl5 = this.@__BuildControlPnlDesc();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblMsg();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl7;
            @__ctrl7 = this.@__BuildControlValidationSummary1();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControltxtName();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtDesc();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.@__BuildControllblDescHint();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::Telerik.WebControls.RadSpell @__ctrl11;
            @__ctrl11 = this.@__BuildControlRadSpell1();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl12;
            @__ctrl12 = this.@__BuildControlrfvDesc();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl13;
            @__ctrl13 = this.@__BuildControlrevDesc();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.Panel @__ctrl14;
            @__ctrl14 = this.@__BuildControlRadGridHdrDesc();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::System.Web.UI.WebControls.Panel @__ctrl15;
            @__ctrl15 = this.@__BuildControlpnlForumPost();
            @__parser.AddParsedSubObject(@__ctrl15);
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl16;
            @__ctrl16 = this.@__BuildControlrfvFullDesc();
            @__parser.AddParsedSubObject(@__ctrl16);
            global::System.Web.UI.WebControls.Button @__ctrl17;
            @__ctrl17 = this.@__BuildControlbtnSubmit();
            @__parser.AddParsedSubObject(@__ctrl17);
            global::app_usercontrols_ucfooter_ascx @__ctrl18;
            @__ctrl18 = this.@__BuildControlUcFooter1();
            @__parser.AddParsedSubObject(@__ctrl18);
            global::System.Web.UI.WebControls.DropDownList @__ctrl19;
            @__ctrl19 = this.@__BuildControlcboTimeZone();
            @__parser.AddParsedSubObject(@__ctrl19);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl20;
            @__ctrl20 = this.@__BuildControltxtFTCID();
            @__parser.AddParsedSubObject(@__ctrl20);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl21;
            @__ctrl21 = this.@__BuildControltxtFPCID();
            @__parser.AddParsedSubObject(@__ctrl21);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl22;
            @__ctrl22 = this.@__BuildControltxttID();
            @__parser.AddParsedSubObject(@__ctrl22);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl23;
            @__ctrl23 = this.@__BuildControltxtfID();
            @__parser.AddParsedSubObject(@__ctrl23);
            // The delegate replaces the default rendering of the children, so a child appears only
            // where __Renderform1 renders it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's table layout around its children. parameterContainer is the form
        /// itself, so each Controls[n] is the child added at that position in __BuildControlform1.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=760>\r\n            <tr>\r\n" +
                    "                <td colspan=2>\r\n                    ");
            // Controls[0] is UcHeader1, in the top row spanning both columns.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"" +
                    "top\" width=\"200\">\r\n                    <table border=0 cellpadding=0 cellspacing=" +
                    "0 width=\"100%\">\r\n                        <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                        <tr>\r\n      " +
                    "                      <td>\r\n                            ");
            // Controls[1] is the left forum navigation, inside the 200-pixel column.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\r\n                        </tr>\r\n                    </table>\r\n                " +
                    "<td valign=\"top\" width=\"560\">\r\n                    <table border=0 cellpadding=" +
                    "0 cellspacing=0 width=\"560\">\r\n                        <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                        <tr>\r\n     " +
                    "                       <td valign=\"top\" width=\"560\">\r\n                               " +
                    " ");
            // Controls[2] is the breadcrumb at the top of the 560-pixel column.
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</td>\r\n                        </tr>\r\n                        <tr><td valign=\"top\">" +
                    "<img src=\"");
            @__w.Write(this.imagePath);
            // Writes 312 bytes of the string resource starting at offset 0. The five resource
            // writes in this method cover back-to-back spans 0–312, 312–600, 600–1006, 1006–1263
            // and 1263–1550, so changing the resource's length shifts every later offset.
            this.WriteUTF8ResourceString(@__w, 0, 312, true);
            // Controls[3] is PnlTitle; Controls[4], two lines below, is PnlDesc.
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</td>\r\n                                    </tr>\r\n                                    <" +
                    "tr>\r\n                                        <td>");
            parameterContainer.Controls[4].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 312, 288, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=0 height=1 width=200></td>\r\n                <td>\r\n              " +
                    "      <table border=0 cellpadding=0 cellspacing=0 width=560>\r\n                    " +
                    "    <tr>\r\n                            <td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=0 height=15></td>\r\n                        </tr>\r\n              " +
                    "          <tr>\r\n                            <td>");
            // Controls[5] lblMsg and Controls[6] ValidationSummary1 share one cell, with the
            // message first.
            parameterContainer.Controls[5].RenderControl(@__w);
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("</td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n                        " +
                    "<tr><td>Note: Fields indicated with an asterisk (<img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("required.gif\" border=0>) are required.</td></tr>\r\n                        <tr><td>" +
                    "<img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n                      " +
                    "  <tr>\r\n                            <td>Forum:</td>\r\n                        </" +
                    "tr>\r\n                        <tr>\r\n                            <td>");
            // Controls[7] is the read-only forum name box, under the Forum label.
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("</td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"15\"></td></tr>\r\n                  " +
                    "      <tr>\r\n                            <td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("required.gif\" border=0>&nbsp;Brief Description:</td>\r\n                        </tr>\r\n" +
                    "                        <tr>\r\n                            <td>\r\n                            ");
            // Controls[8] is txtDesc, followed on the next line by its hint, then RadSpell1 and
            // the two description validators at indices 10 to 12.
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("<br />");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                                ");
            parameterContainer.Controls[10].RenderControl(@__w);
            parameterContainer.Controls[11].RenderControl(@__w);
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("</td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            @__w.Write(this.imagePath);
            this.WriteUTF8ResourceString(@__w, 600, 406, true);
            @__w.Write(this.imagePath);
            this.WriteUTF8ResourceString(@__w, 1006, 257, true);
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                        <td>\r\n" +
                    "                                            ");
            // Controls[13] is the full-description header panel, which writes its content through
            // its own delegate.
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("\r\n                                        </td>\r\n                                        " +
                    "<td class=\"GridTitleBox\" width=\"1\">\r\n                                            <img src=\"");
            @__w.Write(this.imagePath);
            this.WriteUTF8ResourceString(@__w, 1263, 287, true);
            // Controls[14] is pnlForumPost with the editor; Controls[15], just after it, is the
            // editor's required validator.
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                                ");
            parameterContainer.Controls[15].RenderControl(@__w);
            @__w.Write("\r\n                            </td>\r\n                        </tr>\r\n                        " +
                    "<tr><td><img src=\"");
            @__w.Write(this.imagePath);
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"15\"></td></tr>\r\n                  " +
                    "      <tr>\r\n                            <td align=\"center\">");
            // Controls[16] is the submit button, centered in its own row.
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("</td></tr>\r\n                    </table>\r\n                </td>\r\n            </tr" +
                    ">\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    ");
            // Controls[17] is the footer, spanning both columns.
            parameterContainer.Controls[17].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            // Controls[18] through Controls[22] are the time zone list and the four hidden inputs,
            // written after the table; the list writes nothing while it is invisible.
            parameterContainer.Controls[18].RenderControl(@__w);
            @__w.Write("\r\n        ");
            parameterContainer.Controls[19].RenderControl(@__w);
            @__w.Write("\r\n        ");
            parameterContainer.Controls[20].RenderControl(@__w);
            @__w.Write("\r\n        ");
            parameterContainer.Controls[21].RenderControl(@__w);
            @__w.Write("\r\n        ");
            parameterContainer.Controls[22].RenderControl(@__w);
            // The script reaches the description box through the form named form1 and txtDesc's
            // ClientID and focuses it. It comes after every form child, so the element already
            // exists when the script runs; renaming form1 or txtDesc changes what it targets.
            @__w.Write("\r\n        <script language=\"Javascript\">\r\n\t\t\tdocument.form1.");
            @__w.Write(this.txtDesc.ClientID);
            @__w.Write(".focus();\r\n\t    </script>    \r\n    ");
        }
        
        /// <summary>
        /// Sets the theme and culture, then adds the page's top-level children in document order:
        /// opening markup, head, body opening text, form, closing markup.
        /// </summary>
        private void @__BuildControlTree(global::ASP.home_forum_threadmodify_aspx @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            // A page's Theme can only be assigned up to the PreInit stage, so it is set here while
            // the tree is being built.
            @__ctrl.Theme = "ThemeDefault";
            this.InitializeCulture();
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Literal markup before the head: the doctype declaration and the opening html tag.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closing markup after the form, ending the div, body and html elements.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs when the page object is set up for a request: base initialization, then the string
        /// resource pointer, then the control tree, then dependencies and request validation.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Set before any rendering, so the WriteUTF8ResourceString calls in __Renderform1 read
            // from the resource the constructor loaded.
            this.SetStringResourcePointer(global::ASP.home_forum_threadmodify_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Attaches the shared dependency list to this instance.
            this.AddWrappedFileDependencies(global::ASP.home_forum_threadmodify_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked for
            // markup-like input when the page reads them, and a match throws an exception.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Returns a fixed number for this page type. The framework uses it when validating view
        /// state, so changing it makes view state posted from earlier renderings fail to match.
        /// </summary>
        public override int GetTypeHashCode() {
            return -1862386344;
        }
        
        /// <summary>
        /// Passes the request to the base page pipeline unchanged.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        #pragma warning restore 1591
    }
}
