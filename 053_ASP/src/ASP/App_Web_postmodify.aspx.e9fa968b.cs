/*
 * Builds the fixed control tree and the HTML layout of the forum post modify page on top of the
 * Home_Forum_PostModify code-behind. The first instance to be created loads a shared string
 * resource and a wrapped list of source files into static fields. FrameworkInitialize then points
 * the page at that resource, builds the tree, attaches the file list and turns on request
 * validation. The tree holds a literal doctype, a head, a form of fifteen children and a closing
 * literal. The form is drawn by __Renderform1, which writes static HTML around its children by
 * position, so the order in which __BuildControlform1 adds them is part of the layout.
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
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// home_forum_postmodify_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_forum_postmodify_aspx : Home_Forum_PostModify, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page type; once true, later constructors skip the
        /// one-time setup and reuse the two static fields below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource. WriteUTF8ResourceString reads byte ranges from it in
        /// __Renderform1, after FrameworkInitialize has passed it to SetStringResourcePointer.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the dependency list built in the constructor; every instance hands this
        /// same object to AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initializes a new instance of the home_forum_postmodify_aspx class.
        /// </summary>
        public home_forum_postmodify_aspx() {
            string[] dependencies;
            // Set on every instance, before the static check, so each page object knows its own
            // app-relative path even when the one-time setup is skipped.
            this.AppRelativeVirtualPath = "~/Home/Forum/PostModify.aspx";
            if ((global::ASP.home_forum_postmodify_aspx.@__initialized == false)) {
                global::ASP.home_forum_postmodify_aspx.@__stringResource = this.ReadStringResource();
                // Twelve entries: the page's markup and code file, plus the markup and code file
                // of each of the five user controls placed on it.
                dependencies = new string[12];
                dependencies[0] = "~/App_UserControls/ucLeftNavForum.ascx.cs";
                dependencies[1] = "~/App_UserControls/ucLeftNavForum.ascx";
                dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[4] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[5] = "~/Home/Forum/PostModify.aspx.cs";
                dependencies[6] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[7] = "~/App_UserControls/ucHeader.ascx";
                dependencies[8] = "~/App_UserControls/ucFooter.ascx";
                dependencies[9] = "~/Home/Forum/PostModify.aspx";
                dependencies[10] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[11] = "~/App_UserControls/ucHeader.ascx.cs";
                // The wrapped list is stored before the flag is set, so the flag is only true once
                // both static fields have been assigned.
                global::ASP.home_forum_postmodify_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.home_forum_postmodify_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds and is set on every construction, not only in
            // the one-time block.
            this.Server.ScriptTimeout = 30000000;
        }

        #pragma warning disable 1591
        
        /// <summary>
        /// Builds the title element whose only child is the literal text "Untitled Page";
        /// __BuildControl__control2 places it inside the head.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Untitled Page"));
            return @__ctrl;
        }
        
        /// <summary>
        /// The new control goes into the protected field before InitializeAsUserControl, so the
        /// code-behind can reach this same instance; the ID is assigned after initialization. The
        /// header, left navigation, breadcrumb and footer builders below use the same steps.
        /// </summary>
        private global::ASP.app_usercontrols_ucheaderinclude_ascx __BuildControlUcHeaderInclude1() {
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeaderInclude1";
            return @__ctrl;
        }
        
        /// <summary>
        /// The head is created with the tag name "head" and gets two children in order: the title
        /// first, then the header include control.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = this.__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::ASP.app_usercontrols_ucheaderinclude_ascx UcHeaderInclude1;
            UcHeaderInclude1 = this.__BuildControlUcHeaderInclude1();
            @__parser.AddParsedSubObject(UcHeaderInclude1);
            return @__ctrl;
        }
        
        private global::ASP.app_usercontrols_ucheader_ascx __BuildControlUcHeader1() {
            global::ASP.app_usercontrols_ucheader_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucheader_ascx();
            this.UcHeader1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeader1";
            return @__ctrl;
        }
        
        private global::ASP.app_usercontrols_ucleftnavforum_ascx __BuildControlUcLeftNavForum1() {
            global::ASP.app_usercontrols_ucleftnavforum_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucleftnavforum_ascx();
            this.UcLeftNavForum1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcLeftNavForum1";
            return @__ctrl;
        }
        
        private global::ASP.app_usercontrols_ucbreadcrumb_ascx __BuildControlUcBreadCrumb1() {
            global::ASP.app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcBreadCrumb1";
            return @__ctrl;
        }
        
        /// <summary>
        /// The literal starts out empty; InitFlds fills it from the current site map node's title
        /// on a first, non-postback request.
        /// </summary>
        private System.Web.UI.WebControls.Literal __BuildControllblPageTitle() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            this.lblPageTitle = @__ctrl;
            @__ctrl.ID = "lblPageTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Wraps lblPageTitle in a panel so the title is styled through the PnlPageTitle CSS class;
        /// the panel is child 3 of the form.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlPnlTitle() {
            System.Web.UI.WebControls.Panel @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.PnlTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "PnlPageTitle";
            @__ctrl.ID = "PnlTitle";
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            System.Web.UI.WebControls.Literal lblPageTitle;
            lblPageTitle = this.__BuildControllblPageTitle();
            @__parser.AddParsedSubObject(lblPageTitle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty until InitFlds fills it with the formatted contents of the site map node's .inc
        /// file.
        /// </summary>
        private System.Web.UI.WebControls.Literal __BuildControllblPageTitleDesc() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = @__ctrl;
            @__ctrl.ID = "lblPageTitleDesc";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Panel __BuildControlPnlDesc() {
            System.Web.UI.WebControls.Panel @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.PnlDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "PnlPageTitleDesc";
            @__ctrl.ID = "PnlDesc";
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            System.Web.UI.WebControls.Literal lblPageTitleDesc;
            lblPageTitleDesc = this.__BuildControllblPageTitleDesc();
            @__parser.AddParsedSubObject(lblPageTitleDesc);
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts hidden; BtnSubmit_OnClick makes it visible and sets its text for both success and
        /// error.
        /// </summary>
        private System.Web.UI.WebControls.Label __BuildControllblMsg() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblMsg";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "Status";
            return @__ctrl;
        }
        
        /// <summary>
        /// rfvFullDesc is set to Display None, so this summary is the only place on the page where
        /// its error message appears.
        /// </summary>
        private System.Web.UI.WebControls.ValidationSummary __BuildControlValidationSummary1() {
            System.Web.UI.WebControls.ValidationSummary @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ValidationSummary1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Read-only display of the forum name. Unit.Parse reads "350" with no unit as 350 pixels,
        /// using the invariant culture so the server locale has no effect. MaxLength caps it at 50
        /// characters.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControltxtName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtName";
            @__ctrl.CssClass = "FldReadOnly";
            @__ctrl.ReadOnly = true;
            @__ctrl.MaxLength = 50;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350", System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Shows the thread description, read-only and 350 pixels wide like txtName, but with no
        /// MaxLength.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControltxtThread() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtThread = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtThread";
            @__ctrl.CssClass = "FldReadOnly";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350", System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Has no child controls; its whole content comes from the __RenderRadGridHdrDesc delegate,
        /// which replaces the panel's default child rendering.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlRadGridHdrDesc() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.RadGridHdrDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadGridHdrDesc";
            @__ctrl.CssClass = "GridTitle";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderRadGridHdrDesc));
            return @__ctrl;
        }
        
        /// <summary>
        /// imagePath is joined straight to the file name, so it must end with a separator. For
        /// example, "/img/" gives "/img/required.gif", while "/img" would give "/imgrequired.gif".
        /// </summary>
        private void __RenderRadGridHdrDesc(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n                                                <img src=\"");
            __w.Write(this.imagePath);
            __w.Write("required.gif\" border=\"0\">&nbsp;Full Description");
        }
        
        /// <summary>
        /// Editor for the post body, 545 pixels wide. InitFlds loads its Html and sets its Skin;
        /// BtnSubmit_OnClick reads its Html and Text.
        /// </summary>
        private Telerik.WebControls.RadEditor __BuildControlRadEditorDesc() {
            Telerik.WebControls.RadEditor @__ctrl;
            @__ctrl = new Telerik.WebControls.RadEditor();
            this.RadEditorDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadEditorDesc";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("545", System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// The editor sits between two whitespace literals, so the panel has three children and the
        /// editor is not child 0.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlpnlForumPost() {
            System.Web.UI.WebControls.Panel @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlForumPost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlForumPost";
            @__ctrl.CssClass = "PnlForumPost";
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            Telerik.WebControls.RadEditor RadEditorDesc;
            RadEditorDesc = this.__BuildControlRadEditorDesc();
            @__parser.AddParsedSubObject(RadEditorDesc);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                                                            \r\n                                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// ControlToValidate refers to the editor by its ID string, "RadEditorDesc", which must
        /// match the ID assigned in __BuildControlRadEditorDesc. The error message text is set
        /// later, in InitFlds.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator __BuildControlrfvFullDesc() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvFullDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvFullDesc";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.ControlToValidate = "RadEditorDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// The Click handler is wired here at build time, so BtnSubmit_OnClick runs on postbacks
        /// from this button without any wiring in the code-behind.
        /// </summary>
        private System.Web.UI.WebControls.Button __BuildControlbtnSubmit() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSubmit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSubmit";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Submit";
            @__ctrl.ToolTip = "Save Modified Post";
            @__ctrl.Click += new System.EventHandler(this.BtnSubmit_OnClick);
            return @__ctrl;
        }
        
        private global::ASP.app_usercontrols_ucfooter_ascx __BuildControlUcFooter1() {
            global::ASP.app_usercontrols_ucfooter_ascx @__ctrl;
            @__ctrl = new global::ASP.app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcFooter1";
            return @__ctrl;
        }
        
        /// <summary>
        /// The hidden field that carries the encrypted user id between InitFlds and
        /// BtnSubmit_OnClick; the type attribute is set on the element itself.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtCCID() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtCCID = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "txtCCID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Children are added in this order and take indexes 0 to 14: UcHeader1, UcLeftNavForum1,
        /// UcBreadCrumb1, PnlTitle, PnlDesc, lblMsg, ValidationSummary1, txtName, txtThread,
        /// RadGridHdrDesc, pnlForumPost, rfvFullDesc, btnSubmit, UcFooter1, txtCCID. Adding,
        /// removing or moving one here shifts the Controls[n] positions used in __Renderform1.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            global::ASP.app_usercontrols_ucheader_ascx UcHeader1;
            UcHeader1 = this.__BuildControlUcHeader1();
            @__parser.AddParsedSubObject(UcHeader1);
            global::ASP.app_usercontrols_ucleftnavforum_ascx UcLeftNavForum1;
            UcLeftNavForum1 = this.__BuildControlUcLeftNavForum1();
            @__parser.AddParsedSubObject(UcLeftNavForum1);
            global::ASP.app_usercontrols_ucbreadcrumb_ascx UcBreadCrumb1;
            UcBreadCrumb1 = this.__BuildControlUcBreadCrumb1();
            @__parser.AddParsedSubObject(UcBreadCrumb1);
            System.Web.UI.WebControls.Panel PnlTitle;
            PnlTitle = this.__BuildControlPnlTitle();
            @__parser.AddParsedSubObject(PnlTitle);
            System.Web.UI.WebControls.Panel PnlDesc;
            PnlDesc = this.__BuildControlPnlDesc();
            @__parser.AddParsedSubObject(PnlDesc);
            System.Web.UI.WebControls.Label lblMsg;
            lblMsg = this.__BuildControllblMsg();
            @__parser.AddParsedSubObject(lblMsg);
            System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
            ValidationSummary1 = this.__BuildControlValidationSummary1();
            @__parser.AddParsedSubObject(ValidationSummary1);
            System.Web.UI.WebControls.TextBox txtName;
            txtName = this.__BuildControltxtName();
            @__parser.AddParsedSubObject(txtName);
            System.Web.UI.WebControls.TextBox txtThread;
            txtThread = this.__BuildControltxtThread();
            @__parser.AddParsedSubObject(txtThread);
            System.Web.UI.WebControls.Panel RadGridHdrDesc;
            RadGridHdrDesc = this.__BuildControlRadGridHdrDesc();
            @__parser.AddParsedSubObject(RadGridHdrDesc);
            System.Web.UI.WebControls.Panel pnlForumPost;
            pnlForumPost = this.__BuildControlpnlForumPost();
            @__parser.AddParsedSubObject(pnlForumPost);
            System.Web.UI.WebControls.RequiredFieldValidator rfvFullDesc;
            rfvFullDesc = this.__BuildControlrfvFullDesc();
            @__parser.AddParsedSubObject(rfvFullDesc);
            System.Web.UI.WebControls.Button btnSubmit;
            btnSubmit = this.__BuildControlbtnSubmit();
            @__parser.AddParsedSubObject(btnSubmit);
            global::ASP.app_usercontrols_ucfooter_ascx UcFooter1;
            UcFooter1 = this.__BuildControlUcFooter1();
            @__parser.AddParsedSubObject(UcFooter1);
            System.Web.UI.HtmlControls.HtmlInputHidden txtCCID;
            txtCCID = this.__BuildControltxtCCID();
            @__parser.AddParsedSubObject(txtCCID);
            // With this delegate set, the form does not render its children on its own;
            // __Renderform1 decides where each one goes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the page's table layout, calling RenderControl on parameterContainer.Controls by
        /// index inside chosen cells. parameterContainer is the form, so index n is the nth child
        /// added in __BuildControlform1.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=760>\r\n            <tr>\r\n                <td colspan=2>\r\n                    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\" width=\"200\">\r\n                    <table border=0 cellpadding=0 cellspacing=0 width=\"100%\">\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                        <tr>\r\n                            <td>\r\n                            ");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("</td>\r\n                        </tr>\r\n                    </table>\r\n                <td valign=\"top\" width=\"560\">\r\n                    <table border=0 cellpadding=0 cellspacing=0 width=\"560\">\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                        <tr>\r\n                            <td valign=\"top\" width=\"560\">\r\n                                ");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("</td>\r\n                        </tr>\r\n                        <tr><td valign=\"top\"><img src=\"");
            __w.Write(this.imagePath);
            // Resource reads are given as (offset, length), and the ranges follow each other
            // without gaps: 0+312=312, 312+288=600, 600+256=856, 856+406=1262, 1262+257=1519,
            // 1519+287=1806. Changing one length moves the text written by all the reads after it.
            this.WriteUTF8ResourceString(__w, 0, 312, true);
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("</td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td>");
            parameterContainer.Controls[4].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 312, 288, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=1 width=200></td>\r\n                <td>\r\n                    <table border=0 cellpadding=0 cellspacing=0 width=560>\r\n                        <tr>\r\n                            <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=15></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>");
            // lblMsg (index 5) and ValidationSummary1 (index 6) are written one after the other in
            // the same cell, so status text and validation errors appear together.
            parameterContainer.Controls[5].RenderControl(__w);
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("</td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n                        <tr><td>Note: Fields indicated with an asterisk (<img src=\"");
            __w.Write(this.imagePath);
            __w.Write("required.gif\" border=0>) are required.</td></tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n                        <tr>\r\n                            <td>Forum:</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                            ");
            // Index 7 is txtName, placed under the "Forum:" caption written just above.
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("\r\n                            </td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 600, 256, true);
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("</td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 856, 406, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 1262, 257, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                        <td>\r\n                                            ");
            // Index 9 is the RadGridHdrDesc panel, which writes the required marker and the "Full
            // Description" heading.
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("\r\n                                        </td>\r\n                                        <td class=\"GridTitleBox\" width=\"1\">\r\n                                            <img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 1519, 287, true);
            // The editor panel (index 10) is followed by rfvFullDesc (index 11), which renders no
            // visible message because its Display is None.
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("\r\n                                ");
            parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("\r\n                            </td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"15\"></td></tr>\r\n                        <tr>\r\n                            <td align=\"center\">");
            // Index 12 is the submit button, written in a centered cell.
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("</td></tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    ");
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            // Index 14, the hidden txtCCID input, is written after the closing table tag but still
            // inside the form, so its value is posted back.
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("\r\n    ");
        }
        
        /// <summary>
        /// Assembles the page's top-level children in document order: doctype and opening html
        /// literal, head, body-opening literal, form, closing literal.
        /// </summary>
        private void __BuildControlTree(home_forum_postmodify_aspx __ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlHead __ctrl1;
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            // Set here, during FrameworkInitialize, which runs before PreInit; Theme can only be
            // assigned up to PreInit. InitFlds later reads this value as Page.Theme for the editor
            // skin.
            __ctrl.Theme = "ThemeDefault";
            // Runs before any child is built, so culture settings from the code-behind are already
            // in place when the controls are created.
            this.InitializeCulture();
            @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"ht" +
                        "tp://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n" +
                        "<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            __ctrl1 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            __ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl2);
            // This closing literal opens a second div with class mainPage and writes no closing
            // tag for either div before the body ends.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<div class=\"mainPage\">\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        protected override void FrameworkInitialize() {
            // The base setup runs first; the resource pointer is then set before the tree is
            // built, so it is ready when __Renderform1 later calls WriteUTF8ResourceString.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.home_forum_postmodify_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            // Attaches the shared dependency list captured by the first instance to this page.
            this.AddWrappedFileDependencies(global::ASP.home_forum_postmodify_aspx.@__fileDependencies);
            // Turns on request validation for this request, so the form, query string and cookie
            // values are checked when they are read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        public override int GetTypeHashCode() {
            // Returns a fixed constant; it does not depend on any instance state.
            return 1220074805;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        public override void ProcessRequest(HttpContext context) {
            // Only delegates to the base handler, which runs the page lifecycle.
            base.ProcessRequest(context);
        }
        
        #pragma warning restore 1591
    }
}
