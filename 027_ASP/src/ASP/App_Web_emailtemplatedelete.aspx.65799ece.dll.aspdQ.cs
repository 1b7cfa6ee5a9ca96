/*
 * Builds and renders an admin page that shows one email template's fields as read-only boxes and
 * offers a single "Yes" button to delete it. The constructor fills shared static state once: a
 * block of static markup and a list of watched files. FrameworkInitialize then points the page at
 * that block and calls __BuildControlTree, which calls one builder per control; each builder
 * stores its control in an inherited field and nests its children with AddParsedSubObject. Panels
 * with a render delegate write their own markup and emit children by position, so each builder's
 * add order fixes the indices its render method uses. The view panel starts shown and the success
 * panel hidden.
 */
namespace ASP {

    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class home_admin_email_emailtemplatedelete_aspx : global::Home_Admin_Email_EmailTemplateDelete, System.Web.IHttpHandler {

        /// <summary>
        /// Guards the one-time static setup in the constructor. It is set only after both static
        /// fields below hold values, and once it is true every later instance reuses them instead
        /// of reading the resource again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the page's block of static markup, loaded once by ReadStringResource. Render
        /// methods and CreateResourceBasedLiteralControl address slices of it by byte offset and
        /// length, for example offset 0 for 360 bytes, so these numbers and the block's content
        /// must stay in step.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the twelve paths listed in the constructor; FrameworkInitialize attaches
        /// it to each instance with AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets per-instance values on every construction, and on the first construction only also
        /// loads the shared markup block and builds the dependency list.
        /// </summary>
        public home_admin_email_emailtemplatedelete_aspx() {
            string[] dependencies;
            // Assigned on every instance, before the static check, so each page knows its own
            // application-relative path even when the shared setup is skipped.
            this.AppRelativeVirtualPath = "~/Home/Admin/Email/EmailTemplateDelete.aspx";
            // Only the first instance takes this branch. The flag is set last, after the resource
            // and the dependency list both exist, so a later instance never sees it true while
            // either field is still empty.
            if ((global::ASP.home_admin_email_emailtemplatedelete_aspx.@__initialized == false)) {
                // The markup block is read once here and shared by every instance through the
                // static field.
                global::ASP.home_admin_email_emailtemplatedelete_aspx.@__stringResource = this.ReadStringResource();
                // The array length must match the assignments below: twelve slots, indices 0 to
                // 11. Adding a watched file means growing the array, or the extra assignment
                // throws IndexOutOfRangeException.
                dependencies = new string[12];
                // Each user control used on this page is listed with its .cs file, followed by the
                // page and its own .cs file, so a change to any of these files counts as a change
                // to this page type.
                dependencies[0] = "~/App_UserControls/ucLeftNavAdmin.ascx";
                dependencies[1] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[4] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[5] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[6] = "~/App_UserControls/ucHeader.ascx";
                dependencies[7] = "~/App_UserControls/ucLeftNavAdmin.ascx.cs";
                dependencies[8] = "~/App_UserControls/ucFooter.ascx";
                dependencies[9] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[10] = "~/Home/Admin/Email/EmailTemplateDelete.aspx";
                dependencies[11] = "~/Home/Admin/Email/EmailTemplateDelete.aspx.cs";
                // The wrapped list is kept in the static field, so FrameworkInitialize can attach
                // the same object to every instance.
                global::ASP.home_admin_email_emailtemplatedelete_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.home_admin_email_emailtemplatedelete_aspx.@__initialized = true;
            }
            // Runs for every instance, unlike the static block above.
            // HttpServerUtility.ScriptTimeout is measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the title element with the fixed text "Untitled Page" as its only child.
        /// __BuildControl__control2 adds it to the head before the header-include control.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            #line 7 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            #line default
            #line hidden
            // The literal text is added through IParserAccessor, the same route the page itself
            // uses for its children, so it becomes the title's child control.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line 7 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Untitled Page"));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Creates the header-include user control and stores it in the inherited UcHeaderInclude1
        /// field so page code can reach it. It is then initialized against this page before it is
        /// given its ID. Unlike most controls here, it gets no stylesheet skin.
        /// </summary>
        private global::ASP.app_usercontrols_ucheaderinclude_ascx @__BuildControlUcHeaderInclude1() {
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl;
            #line 8 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::ASP.app_usercontrols_ucheaderinclude_ascx();
            #line default
            #line hidden
            #line 8 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.UcHeaderInclude1 = @__ctrl;
            #line default
            #line hidden
            #line 8 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            #line default
            #line hidden
            #line 8 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "UcHeaderInclude1";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the head element with tag name "head". Its children, in order, are the title and
        /// then the header-include control. No render delegate is set, so the head renders these
        /// children in the order they are added.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            #line 5 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            #line default
            #line hidden
            #line 7 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The title is built and added first, so it comes before whatever the header-include
            // control writes inside the head.
            @__ctrl1 = this.@__BuildControl__control3();
            #line default
            #line hidden
            #line 5 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line 8 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Added through the same parser accessor, so this control becomes the head's second
            // child.
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl2 = this.@__BuildControlUcHeaderInclude1();
            #line default
            #line hidden
            #line 5 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Same pattern as the header-include builder: create the control, keep it in UcHeader1,
        /// initialize it as a user control of this page, then set its ID. It becomes child 0 of
        /// form1 and spans the full width of the layout table.
        /// </summary>
        private global::ASP.app_usercontrols_ucheader_ascx @__BuildControlUcHeader1() {
            global::ASP.app_usercontrols_ucheader_ascx @__ctrl;
            #line 13 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::ASP.app_usercontrols_ucheader_ascx();
            #line default
            #line hidden
            #line 13 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.UcHeader1 = @__ctrl;
            #line default
            #line hidden
            #line 13 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            #line default
            #line hidden
            #line 13 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "UcHeader1";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the left navigation user control with the same create, store, initialize and ID
        /// sequence. It becomes child 1 of form1 and is written into the top-aligned left column.
        /// </summary>
        private global::ASP.app_usercontrols_ucleftnavadmin_ascx @__BuildControlUcLeftNavAdmin1() {
            global::ASP.app_usercontrols_ucleftnavadmin_ascx @__ctrl;
            #line 14 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::ASP.app_usercontrols_ucleftnavadmin_ascx();
            #line default
            #line hidden
            #line 14 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.UcLeftNavAdmin1 = @__ctrl;
            #line default
            #line hidden
            #line 14 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            #line default
            #line hidden
            #line 14 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "UcLeftNavAdmin1";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the breadcrumb user control the same way. As child 2 of form1 it is written at
        /// the top of the content column.
        /// </summary>
        private global::ASP.app_usercontrols_ucbreadcrumb_ascx @__BuildControlUcBreadCrumb1() {
            global::ASP.app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            #line 15 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::ASP.app_usercontrols_ucbreadcrumb_ascx();
            #line default
            #line hidden
            #line 15 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.UcBreadCrumb1 = @__ctrl;
            #line default
            #line hidden
            #line 15 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            #line default
            #line hidden
            #line 15 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "UcBreadCrumb1";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the Literal that sits inside PnlTitle. It gets no skin and no text here, so it
        /// writes nothing unless its Text is set later in the request.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            #line 21 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            #line default
            #line hidden
            #line 21 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.lblPageTitle = @__ctrl;
            #line default
            #line hidden
            #line 21 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "lblPageTitle";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Wraps lblPageTitle in a panel with class PnlPageTitle. The panel has no render delegate,
        /// so it renders its one child inside its own tag. It becomes child 3 of form1.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlTitle() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.Literal @__ctrl1;
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.PnlTitle = @__ctrl;
            #line default
            #line hidden
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The skin is applied before CssClass and ID are assigned, so the values set here
            // override any matching values from the skin.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "PnlPageTitle";
            #line default
            #line hidden
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "PnlTitle";
            #line default
            #line hidden
            #line 21 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl1 = this.@__BuildControllblPageTitle();
            #line default
            #line hidden
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Literal for the page description text. Like lblPageTitle it gets no skin and no text
        /// here, so it is empty until its Text is set.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitleDesc() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            #line 25 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            #line default
            #line hidden
            #line 25 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.lblPageTitleDesc = @__ctrl;
            #line default
            #line hidden
            #line 25 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "lblPageTitleDesc";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Wraps lblPageTitleDesc in a panel with class PnlPageTitleDesc. It uses the same
        /// skin-then-properties order as PnlTitle and becomes child 4 of form1.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.Literal @__ctrl1;
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.PnlDesc = @__ctrl;
            #line default
            #line hidden
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "PnlPageTitleDesc";
            #line default
            #line hidden
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "PnlDesc";
            #line default
            #line hidden
            #line 25 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl1 = this.@__BuildControllblPageTitleDesc();
            #line default
            #line hidden
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Status label, hidden at first. As child 0 of pnlView it is drawn through RenderControl,
        /// which writes nothing while Visible is false, so the render method can call it
        /// unconditionally.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.lblMsg = @__ctrl;
            #line default
            #line hidden
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "lblMsg";
            #line default
            #line hidden
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The starting visibility is set after the skin is applied, so a skin cannot make the
            // label show by default.
            @__ctrl.Visible = false;
            #line default
            #line hidden
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "Status";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds child 1 of pnlView, which is written straight after lblMsg in the same table
        /// cell. Only the skin and the ID are set, so its look comes from the stylesheet skin or
        /// from the control's own defaults.
        /// </summary>
        private global::System.Web.UI.WebControls.ValidationSummary @__BuildControlValidationSummary1() {
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl;
            #line 31 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.ValidationSummary();
            #line default
            #line hidden
            #line 31 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.ValidationSummary1 = @__ctrl;
            #line default
            #line hidden
            #line 31 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 31 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "ValidationSummary1";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the read-only 220-pixel box for the template type. It is child 0 of pnlTeamInfo,
        /// and __RenderpnlTeamInfo places it in the first labelled row.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTemplateType() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.txtTemplateType = @__ctrl;
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "txtTemplateType";
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Width is given as a Unit of 220 pixels rather than a string, so it renders as a
            // 220px width in the control's style.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(220D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "FldReadOnly";
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // ReadOnly makes the rendered input read-only, and the TextBox ignores posted changes
            // to its text while the flag is set.
            @__ctrl.ReadOnly = true;
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the read-only 220-pixel box for the team name. It is the only child of pnlTeam,
        /// so it can appear only when that hidden panel is made visible.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTeamNm() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.txtTeamNm = @__ctrl;
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "txtTeamNm";
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "FldReadOnly";
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(220D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ReadOnly = true;
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds a panel that starts hidden and holds txtTeamNm as child 0. Its render delegate
        /// replaces normal child rendering, so the box appears only where __RenderpnlTeam calls
        /// Controls[0]. As child 1 of pnlTeamInfo, the whole block, table rows included, is left
        /// out while Visible is false.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlTeam() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.TextBox @__ctrl1;
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.pnlTeam = @__ctrl;
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "pnlTeam";
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Hidden at first. Because the panel's render delegate also writes the surrounding
            // table rows, keeping it hidden removes the rows as well as the box.
            @__ctrl.Visible = false;
            #line default
            #line hidden
            #line 54 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl1 = this.@__BuildControltxtTeamNm();
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // From here on, rendering this panel calls __RenderpnlTeam and writes no child on its
            // own.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlTeam));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes two table rows: a 5-pixel spacer row, then a labelled row whose cell ends with
        /// the team-name box. imagePath is written directly in front of file names such as
        /// spacer.gif, so any folder separator must already be at its end. The markup between the
        /// second image path and the box comes from the resource.
        /// </summary>
        private void @__RenderpnlTeam(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                                                        <tr><td><img src=\"");
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=0 height=5></td></tr>\r\n                                                                        <tr>\r\n                                                                            <td class=\"FldText\" valign=\"bottom\"><img src=\"");
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 55 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Copies 360 bytes starting at offset 0 of the shared block. The final true argument
            // tells the writer that the slice holds only ASCII text.
            this.WriteUTF8ResourceString(@__w, 0, 360, true);
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[0] is txtTeamNm, the panel's only child.
            parameterContainer.Controls[0].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                        </tr>");
        }

        /// <summary>
        /// Builds the read-only description box, wider than the others at 500 pixels. It is child 2
        /// of pnlTeamInfo.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTemplateDesc() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.txtTemplateDesc = @__ctrl;
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "txtTemplateDesc";
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "FldReadOnly";
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(500D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ReadOnly = true;
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the read-only 200-pixel subject box, child 3 of pnlTeamInfo.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTemplateSubject() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.txtTemplateSubject = @__ctrl;
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "txtTemplateSubject";
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "FldReadOnly";
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ReadOnly = true;
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the read-only 200-pixel reply-address box, child 4 of pnlTeamInfo and the last
        /// row in its table.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtReplyEmailAddress() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.txtReplyEmailAddress = @__ctrl;
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "txtReplyEmailAddress";
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "FldReadOnly";
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ReadOnly = true;
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the 546-pixel panel with class Pnl that holds the read-only fields. Children are
        /// added in a fixed order that __RenderpnlTeamInfo relies on: 0 type box, 1 pnlTeam, 2
        /// description, 3 subject, 4 reply address. Reordering these calls without changing the
        /// indices in the render method would put boxes under the wrong labels.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlTeamInfo() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.TextBox @__ctrl1;
            global::System.Web.UI.WebControls.Panel @__ctrl2;
            global::System.Web.UI.WebControls.TextBox @__ctrl3;
            global::System.Web.UI.WebControls.TextBox @__ctrl4;
            global::System.Web.UI.WebControls.TextBox @__ctrl5;
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.pnlTeamInfo = @__ctrl;
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "pnlTeamInfo";
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "Pnl";
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(546D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 51 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Built and added first, so the template type box is Controls[0].
            @__ctrl1 = this.@__BuildControltxtTemplateType();
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The hidden team panel is added second, making it Controls[1]. Its visibility decides
            // whether its own rows appear between the type row and the description row.
            @__ctrl2 = this.@__BuildControlpnlTeam();
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl3 = this.@__BuildControltxtTemplateDesc();
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl3);
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl4 = this.@__BuildControltxtTemplateSubject();
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl4);
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl5 = this.@__BuildControltxtReplyEmailAddress();
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl5);
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Rendering of this panel now goes through __RenderpnlTeamInfo, which writes both the
            // table markup and the children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlTeamInfo));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes the table around the read-only fields, interleaving resource slices, imagePath
        /// prefixes and children by index. The slices run back to back: 360 for 501 bytes ends at
        /// 861, then 861 for 375 ends at 1236, 1236 for 300 ends at 1536, 1536 for 500 ends at
        /// 2036, and 2036 for 506 ends at 2542.
        /// </summary>
        private void @__RenderpnlTeamInfo(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Starts at offset 360, right where the 360-byte slice used by __RenderpnlTeam ends.
            this.WriteUTF8ResourceString(@__w, 360, 501, true);
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            // This spacer row and labelled cell follow the same pattern as __RenderpnlTeam, but
            // here the cell ends with Controls[0], the template type box, and they are written
            // whether or not pnlTeam is visible.
            @__w.Write("spacer.gif\" border=0 height=5></td></tr>\r\n                                                                        <tr>\r\n                                                                            <td class=\"FldText\" valign=\"bottom\"><img src=\"");
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 55 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 861, 375, true);
            #line default
            #line hidden
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[0] is txtTemplateType, placed at the end of the labelled cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                        </tr>");
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[1] is pnlTeam: it writes nothing while hidden, and otherwise runs
            // __RenderpnlTeam, which adds its own two rows here.
            parameterContainer.Controls[1].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("\r\n                                                                        <tr><td><img src=\"");
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            // This spacer row is 10 pixels tall, twice the 5-pixel rows around it, and separates
            // the type and team rows from the description row.
            @__w.Write("spacer.gif\" border=0 height=10></td></tr>\r\n                                                                        <tr>\r\n                                                                            <td class=\"FldText\" valign=\"bottom\"><img src=\"");
            #line 53 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 55 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The 300-byte slice at 1236 holds the markup that leads into the description cell.
            this.WriteUTF8ResourceString(@__w, 1236, 300, true);
            #line default
            #line hidden
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[2] is the 500-pixel description box.
            parameterContainer.Controls[2].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                        </tr>                                                            \r\n                                                                        <tr><td><img src=\"");
            #line 57 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 55 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The 500-byte slice at 1536 finishes the image tag opened by the string before
            // imagePath and leads into the subject cell.
            this.WriteUTF8ResourceString(@__w, 1536, 500, true);
            #line default
            #line hidden
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[3] is the subject box.
            parameterContainer.Controls[3].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                        </tr>\r\n                                                                        <tr><td><img src=\"");
            #line 67 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 55 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The 506-byte slice at 2036 leads into the reply-address cell; it ends at 2542, where
            // __RenderPanel2 starts reading.
            this.WriteUTF8ResourceString(@__w, 2036, 506, true);
            #line default
            #line hidden
            #line 70 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[4] is the reply-address box. The write after it closes the row and the
            // table.
            parameterContainer.Controls[4].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                                                        </tr>\r\n                                                                    </table>\r\n                                                                    ");
        }

        /// <summary>
        /// Builds the title-bar panel with class GridTitle. It has no children; its render delegate
        /// writes an icon and a fixed caption, so only those appear inside the panel's tag.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.Panel1 = @__ctrl;
            #line default
            #line hidden
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "Panel1";
            #line default
            #line hidden
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "GridTitle";
            #line default
            #line hidden
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Without this delegate the panel would render an empty tag, since no children were
            // added.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderPanel1));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes the required-field icon found under imagePath, followed by the caption "Email
        /// Template".
        /// </summary>
        private void @__RenderPanel1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                                                        <img src=\"");
            #line 76 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            @__w.Write("required.gif\" border=\"0\">&nbsp;Email Template");
        }

        /// <summary>
        /// Builds a panel with class PnlEmail and no children. Its whole content comes from
        /// _EmailTemplate through __RenderpnlEmailTemplate.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlEmailTemplate() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.pnlEmailTemplate = @__ctrl;
            #line default
            #line hidden
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "pnlEmailTemplate";
            #line default
            #line hidden
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "PnlEmail";
            #line default
            #line hidden
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The delegate is bound here, at build time, but _EmailTemplate is read only when the
            // panel renders, so a value set at any point before rendering is the one shown.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlEmailTemplate));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes the _EmailTemplate field between whitespace strings and adds nothing else to the
        /// panel.
        /// </summary>
        private void @__RenderpnlEmailTemplate(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                                            ");
            #line 84 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The field is written as-is with no HTML encoding, so any markup it holds reaches the
            // browser as markup and must already be in the form that should be displayed.
            @__w.Write(this._EmailTemplate);
            #line default
            #line hidden
            @__w.Write("                                                            \r\n                                                        ");
        }

        /// <summary>
        /// Builds the confirmation button labelled "Yes" with class defaultbutton and a fixed
        /// 60-pixel width given as a raw style attribute. Its Click event is wired to
        /// BtnSubmit_OnClick from the base class, the only event handler this class wires.
        /// </summary>
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnSubmit() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.btnSubmit = @__ctrl;
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "btnSubmit";
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "defaultbutton";
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The visible caption is "Yes", and the tooltip below carries the full action text.
            @__ctrl.Text = "Yes";
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:60px;");
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Tooltip text, rendered as the button's title attribute.
            @__ctrl.ToolTip = "Delete Email Template";
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Subscribed while the tree is built, so the handler is in place before the page
            // raises postback events for this button.
            @__ctrl.Click += new System.EventHandler(this.BtnSubmit_OnClick);
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds a panel with class PnlDeleteMsg that holds btnSubmit as child 0. Its render
        /// delegate wraps that single button in markup drawn from the resource.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel2() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.Button @__ctrl1;
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.Panel2 = @__ctrl;
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "PnlDeleteMsg";
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "Panel2";
            #line default
            #line hidden
            #line 89 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The button is the panel's only child, so it is always Controls[0] in __RenderPanel2.
            @__ctrl1 = this.@__BuildControlbtnSubmit();
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderPanel2));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes 529 bytes from offset 2542, then the image path, 310 bytes from 3071, the button,
        /// and finally 581 bytes from 3381. Each offset is the previous offset plus its length
        /// (2542+529=3071, 3071+310=3381), and the last slice ends at 3962, where __RenderpnlView
        /// continues.
        /// </summary>
        private void @__RenderPanel2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 2542, 529, true);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 3071, 310, true);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[0] is btnSubmit, set between the two resource slices that surround it.
            parameterContainer.Controls[0].RenderControl(@__w);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 3381, 581, true);
            #line default
            #line hidden
        }

        /// <summary>
        /// Builds the main view panel, which holds everything shown before a delete. Its children,
        /// in order, are 0 lblMsg, 1 ValidationSummary1, 2 pnlTeamInfo, 3 Panel1, 4
        /// pnlEmailTemplate and 5 Panel2. __RenderpnlView writes them by these positions, so the
        /// add order below and the indices there must change together.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlView() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.Label @__ctrl1;
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl2;
            global::System.Web.UI.WebControls.Panel @__ctrl3;
            global::System.Web.UI.WebControls.Panel @__ctrl4;
            global::System.Web.UI.WebControls.Panel @__ctrl5;
            global::System.Web.UI.WebControls.Panel @__ctrl6;
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.pnlView = @__ctrl;
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "pnlView";
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Shown at first, while pnlSuccess is hidden, so a request that leaves the flags alone
            // shows the fields and the Yes button rather than the success message.
            @__ctrl.Visible = true;
            #line default
            #line hidden
            #line 33 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // lblMsg is added first and is therefore Controls[0], followed by the validation
            // summary at index 1.
            @__ctrl1 = this.@__BuildControllblMsg();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            #line 31 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl2 = this.@__BuildControlValidationSummary1();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            #line default
            #line hidden
            #line 50 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl3 = this.@__BuildControlpnlTeamInfo();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl3);
            #line default
            #line hidden
            #line 75 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl4 = this.@__BuildControlPanel1();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl4);
            #line default
            #line hidden
            #line 80 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl5 = this.@__BuildControlpnlEmailTemplate();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl5);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl6 = this.@__BuildControlPanel2();
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl6);
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // After this call the panel writes nothing on its own; all of its output comes from
            // __RenderpnlView.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlView));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Lays the view out as one outer table: the message and validation summary share the first
        /// cell, followed by a note row, the read-only fields, a title row with Panel1, the
        /// template panel, and the button panel. Resource slices continue the single pass from
        /// 3962: 553 to 4515, 386 to 4901, 536 to 5437, 353 to 5790, 455 to 6245, 406 to 6651, and
        /// 420 to 7071.
        /// </summary>
        private void @__RenderpnlView(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                            <table border=0 cellpadding=0 cellspacing=0>\r\n                                                <tr><td>");
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // lblMsg and ValidationSummary1 are written back to back in the same cell; while
            // lblMsg is hidden it adds nothing there.
            parameterContainer.Controls[0].RenderControl(@__w);
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            parameterContainer.Controls[1].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td></tr>\r\n                                                <tr><td>&nbsp;</td></tr>\r\n                                                <tr><td><img src=\"");
            #line 73 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            // This string ends inside an img tag, so the imagePath write and the 553-byte slice
            // after it complete the tag and the rest of the note.
            @__w.Write("spacer.gif\" border=0 width=5>Note: Fields indicated with an asterisk (<img src=\"");
            #line 73 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 3962, 553, true);
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[2] is pnlTeamInfo, the panel with the read-only fields.
            parameterContainer.Controls[2].RenderControl(@__w);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 4515, 386, true);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Each imagePath write in this run begins an image src attribute that the following
            // slice completes. Because the slices and paths alternate, a slice's length cannot
            // change without its neighbours being checked as well.
            this.WriteUTF8ResourceString(@__w, 4901, 536, true);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 5437, 353, true);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            // Closes a 1-pixel image cell; the next cell holds the title bar.
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                                                <td>\r\n                                                                    ");
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[3] is Panel1, the "Email Template" title bar, placed between two 1-pixel
            // GridTitleBox cells.
            parameterContainer.Controls[3].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("\r\n                                                                </td>\r\n                                                                <td class=\"GridTitleBox\" width=\"1\">\r\n                                                                    <img src=\"");
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 5790, 455, true);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[4] is pnlEmailTemplate, which writes the _EmailTemplate content.
            parameterContainer.Controls[4].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("                                                        \r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr><td><img src=\"");
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 6245, 406, true);
            #line default
            #line hidden
            #line 88 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[5] is Panel2 with the Yes button. The final 420-byte slice closes the outer
            // table and ends at 7071, where pnlSuccess's literal begins.
            parameterContainer.Controls[5].RenderControl(@__w);
            #line default
            #line hidden
            #line 77 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 6651, 420, true);
            #line default
            #line hidden
        }

        /// <summary>
        /// Builds the label with the fixed success text and class ErrMsg. It is the only control
        /// child of pnlSuccess, so it appears only when that panel is visible.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblSuccess() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.lblSuccess = @__ctrl;
            #line default
            #line hidden
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "lblSuccess";
            #line default
            #line hidden
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.CssClass = "ErrMsg";
            #line default
            #line hidden
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Text = "The Email Template was successfully deleted.";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden success panel. It has no render delegate, so its children render in
        /// the order added: a 275-byte literal from offset 7071, then lblSuccess, then a literal
        /// that closes the cell, row and table. Since the first literal is created while the tree
        /// is built, FrameworkInitialize must set the resource pointer before calling
        /// __BuildControlTree.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlSuccess() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            global::System.Web.UI.WebControls.Label @__ctrl1;
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            #line default
            #line hidden
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.pnlSuccess = @__ctrl;
            #line default
            #line hidden
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "pnlSuccess";
            #line default
            #line hidden
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Hidden at first; it is written as child 6 of form1, right after pnlView, and
            // produces no output until it is made visible.
            @__ctrl.Visible = false;
            #line default
            #line hidden
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Reads 275 bytes at offset 7071, straight after the last slice __RenderpnlView uses
            // (6651+420=7071). It ends at 7346, where __Renderform1 starts reading.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7071, 275, true));
            #line default
            #line hidden
            #line 94 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // lblSuccess sits between the opening and closing literals, so the success text lands
            // inside the table cell they form.
            @__ctrl1 = this.@__BuildControllblSuccess();
            #line default
            #line hidden
            #line 91 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            // This closing markup matches the tags opened by the resource literal above. Both live
            // in the same panel, so the whole table appears or disappears together.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</td>\r\n                                                </tr>\r\n                                            </table>"));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the footer user control with the usual create, store, initialize and ID sequence.
        /// It becomes child 7 of form1, written at the bottom of the content column.
        /// </summary>
        private global::ASP.app_usercontrols_ucfooter_ascx @__BuildControlUcFooter1() {
            global::ASP.app_usercontrols_ucfooter_ascx @__ctrl;
            #line 96 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::ASP.app_usercontrols_ucfooter_ascx();
            #line default
            #line hidden
            #line 96 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.UcFooter1 = @__ctrl;
            #line default
            #line hidden
            #line 96 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            #line default
            #line hidden
            #line 96 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "UcFooter1";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden input that is the last child of form1. As a form field its value is
        /// posted back with the form, including when the Yes button is clicked.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtEID() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line 103 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            #line default
            #line hidden
            #line 103 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.txtEID = @__ctrl;
            #line default
            #line hidden
            #line 103 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            #line default
            #line hidden
            #line 103 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The ID is assigned after the type attribute; the control is later written after the
            // layout table closes, still inside the form.
            @__ctrl.ID = "txtEID";
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the server form that holds every interactive part of the page. Its children, in
        /// order, are 0 UcHeader1, 1 UcLeftNavAdmin1, 2 UcBreadCrumb1, 3 PnlTitle, 4 PnlDesc, 5
        /// pnlView, 6 pnlSuccess, 7 UcFooter1 and 8 txtEID, and __Renderform1 places them by these
        /// indices.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            global::ASP.app_usercontrols_ucheader_ascx @__ctrl1;
            global::ASP.app_usercontrols_ucleftnavadmin_ascx @__ctrl2;
            global::ASP.app_usercontrols_ucbreadcrumb_ascx @__ctrl3;
            global::System.Web.UI.WebControls.Panel @__ctrl4;
            global::System.Web.UI.WebControls.Panel @__ctrl5;
            global::System.Web.UI.WebControls.Panel @__ctrl6;
            global::System.Web.UI.WebControls.Panel @__ctrl7;
            global::ASP.app_usercontrols_ucfooter_ascx @__ctrl8;
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl9;
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Stored in the inherited form1 field before any child is built, so the field already
            // points at the form while the children are added.
            this.form1 = @__ctrl;
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.ID = "form1";
            #line default
            #line hidden
            #line 13 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl1 = this.@__BuildControlUcHeader1();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            #line 14 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl2 = this.@__BuildControlUcLeftNavAdmin1();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            #line default
            #line hidden
            #line 15 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl3 = this.@__BuildControlUcBreadCrumb1();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl3);
            #line default
            #line hidden
            #line 20 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl4 = this.@__BuildControlPnlTitle();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl4);
            #line default
            #line hidden
            #line 24 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl5 = this.@__BuildControlPnlDesc();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl5);
            #line default
            #line hidden
            #line 32 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl6 = this.@__BuildControlpnlView();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl6);
            #line default
            #line hidden
            #line 93 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl7 = this.@__BuildControlpnlSuccess();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl7);
            #line default
            #line hidden
            #line 95 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl8 = this.@__BuildControlUcFooter1();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl8);
            #line default
            #line hidden
            #line 103 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl9 = this.@__BuildControltxtEID();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl9);
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The form's children are now written only through __Renderform1, which supplies all
            // of the table markup around them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Writes a 760-pixel layout table: the header across three columns, a 10-pixel spacer row,
        /// then the left navigation, a 10-pixel gap column, and a content column holding the
        /// breadcrumb, the titles, the view or success panel, and the footer. Slices go 7346 for
        /// 352 to 7698, 7698 for 304 to 8002, and 8002 for 344 to 8346.
        /// </summary>
        private void @__Renderform1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=760>\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            #line 13 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[0] is UcHeader1, inside the three-column header cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr><td colspan=3><img src=\"");
            #line 17 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\" /></td></tr>\r\n            <tr>\r\n                <td valign=\"top\">\r\n                    ");
            #line 19 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[1] is the left navigation, in the top-aligned first column.
            parameterContainer.Controls[1].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                <td>\r\n                    <img src=\"");
            #line 21 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            @__w.Write("spacer.gif\" border=\"0\" width=\"10\" height=\"5\" /></td>\r\n                <td>\r\n                    ");
            #line 23 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[2] is the breadcrumb; the slice after it opens the nested table that holds
            // the titles.
            parameterContainer.Controls[2].RenderControl(@__w);
            #line default
            #line hidden
            #line 23 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 7346, 352, true);
            #line default
            #line hidden
            #line 93 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[3] is PnlTitle; the row that follows holds PnlDesc at index 4.
            parameterContainer.Controls[3].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td>");
            #line 95 "Home/Admin/Email/EmailTemplateDelete.aspx"
            parameterContainer.Controls[4].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("</td>\r\n                                    </tr>\r\n                                </table>\r\n                            </td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            #line 95 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__w.Write(this.imagePath);
            #line default
            #line hidden
            #line 23 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 7698, 304, true);
            #line default
            #line hidden
            #line 95 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[5] is pnlView and Controls[6] is pnlSuccess, written one after the other in
            // the same place. They start with opposite Visible values, so only one of them
            // produces output unless the flags are changed.
            parameterContainer.Controls[5].RenderControl(@__w);
            #line default
            #line hidden
            #line 95 "Home/Admin/Email/EmailTemplateDelete.aspx"
            parameterContainer.Controls[6].RenderControl(@__w);
            #line default
            #line hidden
            #line 23 "Home/Admin/Email/EmailTemplateDelete.aspx"
            this.WriteUTF8ResourceString(@__w, 8002, 344, true);
            #line default
            #line hidden
            #line 23 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[7] is the footer. The write after it closes the outer layout table.
            parameterContainer.Controls[7].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            #line 103 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Controls[8] is txtEID, written after the layout table but still inside the form.
            parameterContainer.Controls[8].RenderControl(@__w);
            #line default
            #line hidden
            @__w.Write("\r\n    ");
        }

        /// <summary>
        /// Builds the page's own children: a doctype and html opening literal, the head, a body and
        /// div literal, the form, and a closing literal. Theme is assigned before anything else
        /// because ASP.NET accepts a Theme change only up to PreInit; InitializeCulture then runs
        /// before any control is created.
        /// </summary>
        private void @__BuildControlTree(global::ASP.home_admin_email_emailtemplatedelete_aspx @__ctrl) {
            #line 4 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__ctrl.Theme = "ThemeDefault";
            #line default
            #line hidden
            // Called before the first control is built, so culture settings are applied before any
            // control exists.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/x" +
                        "html1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/x" +
                        "html\" >\r\n"));
            #line 5 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // The head is built and added before the form, so the title and header include are
            // written ahead of the body markup.
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            #line default
            #line hidden
            #line 5 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            // Building the form builds every nested panel and control, and fills all of the
            // inherited control fields as it goes.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            #line default
            #line hidden
            #line 11 "Home/Admin/Email/EmailTemplateDelete.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }

        /// <summary>
        /// Order matters here. The base runs first; the resource pointer is set next, so builders
        /// that read slices, such as pnlSuccess's literal, find it; then the tree is built; then
        /// the shared dependency list is attached.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means every slice offset used above is counted from the very start of the
            // shared block.
            this.SetStringResourcePointer(global::ASP.home_admin_email_emailtemplatedelete_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.home_admin_email_emailtemplatedelete_aspx.@__fileDependencies);
            // Turns on request validation for this request, so the form, query string and cookie
            // values are checked when they are next read.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Returns a fixed number for this page type. It is the same for every instance and does
        /// not depend on any state.
        /// </summary>
        public override int GetTypeHashCode() {
            return -563635875;
        }

        /// <summary>
        /// Passes the context straight to the base page, which runs the page lifecycle:
        /// FrameworkInitialize, postback events such as the button click, and rendering through the
        /// delegates bound above.
        /// </summary>
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {

    /// <summary>
    /// Holds a static method that creates the page. The private constructor means no instance of
    /// this class can be made with new from outside it.
    /// </summary>
    internal class FastObjectFactory_app_web_emailtemplatedelete_aspx_65799ece {

        private FastObjectFactory_app_web_emailtemplatedelete_aspx_65799ece() {
        }

        /// <summary>
        /// Returns a new page on each call, with no caching; any shared setup happens in the page
        /// constructor.
        /// </summary>
        private static object Create_ASP_home_admin_email_emailtemplatedelete_aspx() {
            return new global::ASP.home_admin_email_emailtemplatedelete_aspx();
        }
    }
}
