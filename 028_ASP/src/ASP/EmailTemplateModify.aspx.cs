/*
 * Serves an admin page for editing an email template. The page type builds a fixed control tree:
 * header, navigation and breadcrumb user controls, title panels, a status label and validation
 * summary, a block of template fields with validators, a rich-text editor, a submit button, a
 * footer and three hidden inputs. Render delegates then write that tree out, mixing static markup
 * with child controls picked by position. The static markup comes from inline strings and from
 * slices of one string resource that the first instance reads into a static field. Image URLs are
 * built by prefixing file names with the inherited imagePath. FrameworkInitialize is the entry
 * point; it sets the resource pointer, builds the tree, registers file dependencies and turns on
 * request validation.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Telerik.WebControls;
    using System.Web.Caching;
    
    
    /// <summary>
    /// Page handler class: it inherits the code-behind type, which supplies the control fields,
    /// imagePath and BtnSubmit_OnClick, and it adds the construction and rendering of the markup on
    /// top.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_admin_email_emailtemplatemodify_aspx : Home_Admin_Email_EmailTemplateModify, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance; the first constructor to see it false fills the
        /// two static caches below, and later constructors skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the page's static markup as one resource; every WriteUTF8ResourceString call below
        /// reads a slice of it by offset and length.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the twelve dependency paths, built once and handed to
        /// AddWrappedFileDependencies on every request in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the page's app-relative path on each instance, fills the shared caches on first
        /// use, and sets the script timeout.
        /// </summary>
        public home_admin_email_emailtemplatemodify_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Home/Admin/Email/EmailTemplateModify.aspx";
            // One-time block: both static caches are filled here before the flag flips, so later
            // instances can use them without repeating the read.
            if ((ASP.home_admin_email_emailtemplatemodify_aspx.__initialized == false)) {
                ASP.home_admin_email_emailtemplatemodify_aspx.__stringResource = this.ReadStringResource();
                // Twelve entries at indices 0 to 11: each of the five user controls appears as
                // both its .ascx and .ascx.cs file, plus the page's own markup and code-behind
                // pair.
                dependencies = new string[12];
                dependencies[0] = "~/App_UserControls/ucLeftNavAdmin.ascx";
                dependencies[1] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[4] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[5] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[6] = "~/App_UserControls/ucHeader.ascx";
                dependencies[7] = "~/App_UserControls/ucLeftNavAdmin.ascx.cs";
                dependencies[8] = "~/App_UserControls/ucFooter.ascx";
                dependencies[9] = "~/Home/Admin/Email/EmailTemplateModify.aspx.cs";
                dependencies[10] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[11] = "~/Home/Admin/Email/EmailTemplateModify.aspx";
                // Wraps the plain path array into the form that FrameworkInitialize passes to
                // AddWrappedFileDependencies.
                ASP.home_admin_email_emailtemplatemodify_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so the flag only turns true once both the resource and the dependency
                // list are in place.
                ASP.home_admin_email_emailtemplatemodify_aspx.__initialized = true;
            }
            // Sits outside the one-time block, so it runs on every instance and therefore on every
            // request's Server object.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the title element with its fixed literal text; __BuildControl__control2 adds it
        /// as the first child of head.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Untitled Page"));
            return __ctrl;
        }
        
        /// <summary>
        /// User-control pattern used for each of the five controls: create it, store it in the
        /// inherited field, attach it to this page with InitializeAsUserControl, then give it the
        /// ID that other code looks it up by.
        /// </summary>
        private app_usercontrols_ucheaderinclude_ascx __BuildControlUcHeaderInclude1() {
            app_usercontrols_ucheaderinclude_ascx __ctrl;
            __ctrl = new app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcHeaderInclude1";
            return __ctrl;
        }
        
        /// <summary>
        /// Head element with no render delegate, so it renders its two children in the order they
        /// are added: the title first, then the header-include control.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1;
            app_usercontrols_ucheaderinclude_ascx __ctrl2;
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlUcHeaderInclude1();
            __parser.AddParsedSubObject(__ctrl2);
            return __ctrl;
        }
        
        /// <summary>
        /// Page header control; it becomes child 0 of form1 and is rendered first inside the outer
        /// table.
        /// </summary>
        private app_usercontrols_ucheader_ascx __BuildControlUcHeader1() {
            app_usercontrols_ucheader_ascx __ctrl;
            __ctrl = new app_usercontrols_ucheader_ascx();
            this.UcHeader1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcHeader1";
            return __ctrl;
        }
        
        /// <summary>
        /// Left admin navigation control; it becomes child 1 of form1 and is rendered in the left
        /// table cell.
        /// </summary>
        private app_usercontrols_ucleftnavadmin_ascx __BuildControlUcLeftNavAdmin1() {
            app_usercontrols_ucleftnavadmin_ascx __ctrl;
            __ctrl = new app_usercontrols_ucleftnavadmin_ascx();
            this.UcLeftNavAdmin1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcLeftNavAdmin1";
            return __ctrl;
        }
        
        /// <summary>
        /// Breadcrumb control; it becomes child 2 of form1 and is rendered at the top of the
        /// right-hand cell.
        /// </summary>
        private app_usercontrols_ucbreadcrumb_ascx __BuildControlUcBreadCrumb1() {
            app_usercontrols_ucbreadcrumb_ascx __ctrl;
            __ctrl = new app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcBreadCrumb1";
            return __ctrl;
        }
        
        /// <summary>
        /// Literal with no text of its own; the text it shows is whatever is assigned to
        /// lblPageTitle before rendering.
        /// </summary>
        private System.Web.UI.WebControls.Literal __BuildControllblPageTitle() {
            System.Web.UI.WebControls.Literal __ctrl;
            __ctrl = new System.Web.UI.WebControls.Literal();
            this.lblPageTitle = __ctrl;
            __ctrl.ID = "lblPageTitle";
            return __ctrl;
        }
        
        /// <summary>
        /// Title panel with no render delegate, so the default panel rendering wraps its single
        /// literal child in the PnlPageTitle class.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlPnlTitle() {
            System.Web.UI.WebControls.Panel __ctrl;
            System.Web.UI.WebControls.Literal __ctrl1;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.PnlTitle = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.CssClass = "PnlPageTitle";
            __ctrl.ID = "PnlTitle";
            __ctrl1 = this.__BuildControllblPageTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            return __ctrl;
        }
        
        /// <summary>
        /// Literal for the page description; it is empty unless lblPageTitleDesc.Text is set before
        /// render.
        /// </summary>
        private System.Web.UI.WebControls.Literal __BuildControllblPageTitleDesc() {
            System.Web.UI.WebControls.Literal __ctrl;
            __ctrl = new System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = __ctrl;
            __ctrl.ID = "lblPageTitleDesc";
            return __ctrl;
        }
        
        /// <summary>
        /// Description panel built the same way as PnlTitle, wrapping lblPageTitleDesc in the
        /// PnlPageTitleDesc class.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlPnlDesc() {
            System.Web.UI.WebControls.Panel __ctrl;
            System.Web.UI.WebControls.Literal __ctrl1;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.PnlDesc = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.CssClass = "PnlPageTitleDesc";
            __ctrl.ID = "PnlDesc";
            __ctrl1 = this.__BuildControllblPageTitleDesc();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            return __ctrl;
        }
        
        /// <summary>
        /// Status label that starts hidden; it renders nothing unless something sets Visible to
        /// true during the request.
        /// </summary>
        private System.Web.UI.WebControls.Label __BuildControllblMsg() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.lblMsg = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblMsg";
            __ctrl.Visible = false;
            __ctrl.CssClass = "Status";
            return __ctrl;
        }
        
        /// <summary>
        /// Collects the error messages of the validators below, which all use Display None, so
        /// their messages appear only here.
        /// </summary>
        private System.Web.UI.WebControls.ValidationSummary __BuildControlValidationSummary1() {
            System.Web.UI.WebControls.ValidationSummary __ctrl;
            __ctrl = new System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "ValidationSummary1";
            return __ctrl;
        }
        
        /// <summary>
        /// Shows the template type in a read-only field; the user cannot type into it.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControltxtTemplateType() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTemplateType = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtTemplateType";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(220D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.CssClass = "FldReadOnly";
            __ctrl.ReadOnly = true;
            return __ctrl;
        }
        
        /// <summary>
        /// Team dropdown with no items added here; it renders an empty list unless items are bound
        /// or added before render.
        /// </summary>
        private System.Web.UI.WebControls.DropDownList __BuildControlcboTeamNm() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.cboTeamNm = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "cboTeamNm";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(220D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.CssClass = "Lst";
            return __ctrl;
        }
        
        /// <summary>
        /// Wraps the team dropdown and starts hidden; a hidden panel is not rendered, so
        /// __RenderpnlTeam only runs once Visible is set to true.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlpnlTeam() {
            System.Web.UI.WebControls.Panel __ctrl;
            System.Web.UI.WebControls.DropDownList __ctrl1;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlTeam = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlTeam";
            __ctrl.Visible = false;
            __ctrl1 = this.__BuildControlcboTeamNm();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // The delegate replaces the panel's default child rendering, so the dropdown appears
            // only where __RenderpnlTeam calls it.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderpnlTeam));
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the team row: a spacer row, a label cell taken from resource slice 0 to 360, then
        /// the dropdown.
        /// </summary>
        private void __RenderpnlTeam(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n                                                                        <tr><td><img src=\"");
            // imagePath is written directly before file names such as spacer.gif, so it must carry
            // its own trailing separator.
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=5></td></tr>\r\n                                                                        <tr>\r\n                                                                            <td class=\"FldText\" valign=\"bottom\"><img src=\"");
            __w.Write(this.imagePath);
            // First slice of the resource: offset 0, length 360, ending at 360, which is where
            // __RenderpnlTeamInfo's first slice starts.
            this.WriteUTF8ResourceString(__w, 0, 360, true);
            // Index 0 is cboTeamNm, the panel's only child.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("                                                                                \r\n                                                                            </td>\r\n                                                                        </tr>");
        }
        
        /// <summary>
        /// Description text box limited to 255 characters on the client through MaxLength; it is
        /// checked by both rfvTemplateDesc and revTemplateDesc.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControltxtTemplateDesc() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTemplateDesc = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtTemplateDesc";
            __ctrl.MaxLength = 255;
            __ctrl.CssClass = "Fld";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(500D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// Rejects an empty description; its message shows only in ValidationSummary1 because
        /// Display is None.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator __BuildControlrfvTemplateDesc() {
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl;
            __ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvTemplateDesc = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "rfvTemplateDesc";
            __ctrl.ErrorMessage = "Must enter the Template Description.";
            __ctrl.ControlToValidate = "txtTemplateDesc";
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            return __ctrl;
        }
        
        /// <summary>
        /// Pattern validator on the description, reporting through the summary.
        /// </summary>
        private System.Web.UI.WebControls.RegularExpressionValidator __BuildControlrevTemplateDesc() {
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl;
            __ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.revTemplateDesc = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "revTemplateDesc";
            __ctrl.ControlToValidate = "txtTemplateDesc";
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            __ctrl.ErrorMessage = "Template Description contains invalid data";
            return __ctrl;
        }
        
        /// <summary>
        /// Subject text box, limited to 100 characters through MaxLength.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControltxtTemplateSubject() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTemplateSubject = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtTemplateSubject";
            __ctrl.MaxLength = 100;
            __ctrl.CssClass = "Fld";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// Pattern validator on the subject; unlike the description, the subject has no
        /// required-field check, so an empty subject is not blocked here.
        /// </summary>
        private System.Web.UI.WebControls.RegularExpressionValidator __BuildControlrevTemplateSubject() {
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl;
            __ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.revTemplateSubject = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "revTemplateSubject";
            __ctrl.ControlToValidate = "txtTemplateSubject";
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            __ctrl.ErrorMessage = "Template Subject contains invalid data";
            return __ctrl;
        }
        
        /// <summary>
        /// Reply address text box, limited to 100 characters; like the subject, it has no
        /// required-field validator.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControltxtReplyEmailAddress() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtReplyEmailAddress = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtReplyEmailAddress";
            __ctrl.MaxLength = 100;
            __ctrl.CssClass = "Fld";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// Pattern validator on the reply address, reporting through the summary.
        /// </summary>
        private System.Web.UI.WebControls.RegularExpressionValidator __BuildControlrevReplyEmailAddress() {
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl;
            __ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.revReplyEmailAddress = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "revReplyEmailAddress";
            __ctrl.ControlToValidate = "txtReplyEmailAddress";
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            __ctrl.ErrorMessage = "ReplyEmailAddress contains invalid data";
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the template field block; the order in which the nine children are added fixes
        /// their indexes 0 to 8, which __RenderpnlTeamInfo relies on.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlpnlTeamInfo() {
            System.Web.UI.WebControls.Panel __ctrl;
            System.Web.UI.WebControls.TextBox __ctrl1;
            System.Web.UI.WebControls.Panel __ctrl2;
            System.Web.UI.WebControls.TextBox __ctrl3;
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl4;
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl5;
            System.Web.UI.WebControls.TextBox __ctrl6;
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl7;
            System.Web.UI.WebControls.TextBox __ctrl8;
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl9;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlTeamInfo = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlTeamInfo";
            __ctrl.CssClass = "Pnl";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(546D, System.Web.UI.WebControls.UnitType.Pixel);
            // Children in index order: 0 txtTemplateType, 1 pnlTeam, 2 txtTemplateDesc, 3
            // rfvTemplateDesc, 4 revTemplateDesc, 5 txtTemplateSubject, 6 revTemplateSubject, 7
            // txtReplyEmailAddress, 8 revReplyEmailAddress.
            __ctrl1 = this.__BuildControltxtTemplateType();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // pnlTeam is nested here, so the team row is emitted inside this block's table when it
            // is visible.
            __ctrl2 = this.__BuildControlpnlTeam();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControltxtTemplateDesc();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControlrfvTemplateDesc();
            __parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControlrevTemplateDesc();
            __parser.AddParsedSubObject(__ctrl5);
            __ctrl6 = this.__BuildControltxtTemplateSubject();
            __parser.AddParsedSubObject(__ctrl6);
            __ctrl7 = this.__BuildControlrevTemplateSubject();
            __parser.AddParsedSubObject(__ctrl7);
            __ctrl8 = this.__BuildControltxtReplyEmailAddress();
            __parser.AddParsedSubObject(__ctrl8);
            __ctrl9 = this.__BuildControlrevReplyEmailAddress();
            __parser.AddParsedSubObject(__ctrl9);
            // From here on, the delegate, not the panel's child order alone, decides where each
            // child appears among the static markup.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderpnlTeamInfo));
            return __ctrl;
        }
        
        /// <summary>
        /// Renders the field table; reordering the AddParsedSubObject calls in
        /// __BuildControlpnlTeamInfo would make these indexes point at the wrong controls.
        /// </summary>
        private void __RenderpnlTeamInfo(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Slices follow each other with no gaps: 360 plus 501 gives 861, and 861 plus 578
            // gives 1439, where the next slice begins.
            this.WriteUTF8ResourceString(__w, 360, 501, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 861, 578, true);
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n                                                                            </td>\r\n                                                                        </tr>");
            // Index 1 is the nested pnlTeam; while it is hidden this writes nothing and the next
            // spacer row follows directly.
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n                                                                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=10></td></tr>\r\n                                                                        <tr>\r\n                                                                            <td class=\"FldText\" valign=\"bottom\"><img src=\"");
            __w.Write(this.imagePath);
            // Slice 1439 plus 300 ends at 1739, the start of the slice used for the subject row.
            this.WriteUTF8ResourceString(__w, 1439, 300, true);
            // Indexes 2, 3 and 4 put the description box and both of its validators in the same
            // table cell.
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\r\n                                                                                ");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\r\n                                                                                ");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("</td>\r\n                                                                        </tr>                                                            \r\n                                                                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            // Slice 1739 plus 500 ends at 2239; it precedes the subject box at index 5 and its
            // validator at index 6.
            this.WriteUTF8ResourceString(__w, 1739, 500, true);
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n                                                                            ");
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("</td>\r\n                                                                        </tr>\r\n                                                                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            // Slice 2239 plus 506 ends at 2745, which is where the first slice in __Renderform1
            // starts.
            this.WriteUTF8ResourceString(__w, 2239, 506, true);
            // Indexes 7 and 8 are the reply address box and its validator; the closing markup
            // after them ends the table.
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("\r\n                                                                            ");
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("</td>\r\n                                                                        </tr>\r\n                                                                    </table>\r\n                                                                    ");
        }
        
        /// <summary>
        /// Heading panel for the editor; its delegate writes the required-field image and the label
        /// text, and it has no child controls.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlPanel1() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "Panel1";
            __ctrl.CssClass = "GridTitle";
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderPanel1));
            return __ctrl;
        }
        
        private void __RenderPanel1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n                                                                        <img src=\"");
            // Same imagePath prefix rule as elsewhere: the value is joined straight to
            // required.gif.
            __w.Write(this.imagePath);
            __w.Write("required.gif\" border=\"0\">&nbsp;Email Template");
        }
        
        /// <summary>
        /// Telerik rich-text editor holding the template body; its ID must stay equal to
        /// rfvEmailTemplate's ControlToValidate.
        /// </summary>
        private Telerik.WebControls.RadEditor __BuildControlRadEditorEmailTemplate() {
            Telerik.WebControls.RadEditor __ctrl;
            __ctrl = new Telerik.WebControls.RadEditor();
            this.RadEditorEmailTemplate = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "RadEditorEmailTemplate";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(545D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// Editor panel with no render delegate; it renders three children in order: a whitespace
        /// literal, the editor, and another whitespace literal.
        /// </summary>
        private System.Web.UI.WebControls.Panel __BuildControlpnlEmailTemplate() {
            System.Web.UI.WebControls.Panel __ctrl;
            Telerik.WebControls.RadEditor __ctrl1;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlEmailTemplate = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlEmailTemplate";
            __ctrl.CssClass = "PnlEmail";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                            "));
            __ctrl1 = this.__BuildControlRadEditorEmailTemplate();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                                                            \r\n                                                        "));
            return __ctrl;
        }
        
        /// <summary>
        /// Requires a value in the editor, found through the ID RadEditorEmailTemplate; it is built
        /// outside the panel but sits in the same form.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator __BuildControlrfvEmailTemplate() {
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl;
            __ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvEmailTemplate = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "rfvEmailTemplate";
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            __ctrl.ControlToValidate = "RadEditorEmailTemplate";
            return __ctrl;
        }
        
        /// <summary>
        /// Submit button; a click on postback runs the inherited BtnSubmit_OnClick.
        /// </summary>
        private System.Web.UI.WebControls.Button __BuildControlbtnSubmit() {
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            this.btnSubmit = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnSubmit";
            __ctrl.CssClass = "defaultbutton";
            __ctrl.Text = "Submit";
            __ctrl.ToolTip = "Save Modified Email Template";
            // Handler is attached at build time, so each request's button has it wired before
            // postback events are raised.
            __ctrl.Click += new System.EventHandler(this.BtnSubmit_OnClick);
            return __ctrl;
        }
        
        /// <summary>
        /// Footer control, child 12 of form1, rendered after the submit button.
        /// </summary>
        private app_usercontrols_ucfooter_ascx __BuildControlUcFooter1() {
            app_usercontrols_ucfooter_ascx __ctrl;
            __ctrl = new app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcFooter1";
            return __ctrl;
        }
        
        /// <summary>
        /// Hidden input; its value travels in the posted form, so whatever is written to txtCCID
        /// comes back on the next postback.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtCCID() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtCCID = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtCCID";
            return __ctrl;
        }
        
        /// <summary>
        /// Second hidden input, txtEID, round-tripping its value through the posted form in the
        /// same way.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtEID() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtEID = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtEID";
            return __ctrl;
        }
        
        /// <summary>
        /// Third hidden input, txtType; it is the last child of form1, index 15.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtType() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtType = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtType";
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the form; the order of these sixteen additions fixes the indexes 0 to 15 that
        /// __Renderform1 uses.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            app_usercontrols_ucheader_ascx __ctrl1;
            app_usercontrols_ucleftnavadmin_ascx __ctrl2;
            app_usercontrols_ucbreadcrumb_ascx __ctrl3;
            System.Web.UI.WebControls.Panel __ctrl4;
            System.Web.UI.WebControls.Panel __ctrl5;
            System.Web.UI.WebControls.Label __ctrl6;
            System.Web.UI.WebControls.ValidationSummary __ctrl7;
            System.Web.UI.WebControls.Panel __ctrl8;
            System.Web.UI.WebControls.Panel __ctrl9;
            System.Web.UI.WebControls.Panel __ctrl10;
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl11;
            System.Web.UI.WebControls.Button __ctrl12;
            app_usercontrols_ucfooter_ascx __ctrl13;
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl14;
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl15;
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl16;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = __ctrl;
            __ctrl.ID = "form1";
            // Index map: 0 header, 1 nav, 2 breadcrumb, 3 PnlTitle, 4 PnlDesc, 5 lblMsg, 6
            // summary, 7 pnlTeamInfo, 8 Panel1, 9 pnlEmailTemplate, 10 rfvEmailTemplate, 11
            // btnSubmit, 12 footer, 13 to 15 the hidden inputs.
            __ctrl1 = this.__BuildControlUcHeader1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlUcLeftNavAdmin1();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControlUcBreadCrumb1();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControlPnlTitle();
            __parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControlPnlDesc();
            __parser.AddParsedSubObject(__ctrl5);
            __ctrl6 = this.__BuildControllblMsg();
            __parser.AddParsedSubObject(__ctrl6);
            __ctrl7 = this.__BuildControlValidationSummary1();
            __parser.AddParsedSubObject(__ctrl7);
            __ctrl8 = this.__BuildControlpnlTeamInfo();
            __parser.AddParsedSubObject(__ctrl8);
            __ctrl9 = this.__BuildControlPanel1();
            __parser.AddParsedSubObject(__ctrl9);
            __ctrl10 = this.__BuildControlpnlEmailTemplate();
            __parser.AddParsedSubObject(__ctrl10);
            __ctrl11 = this.__BuildControlrfvEmailTemplate();
            __parser.AddParsedSubObject(__ctrl11);
            __ctrl12 = this.__BuildControlbtnSubmit();
            __parser.AddParsedSubObject(__ctrl12);
            __ctrl13 = this.__BuildControlUcFooter1();
            __parser.AddParsedSubObject(__ctrl13);
            __ctrl14 = this.__BuildControltxtCCID();
            __parser.AddParsedSubObject(__ctrl14);
            __ctrl15 = this.__BuildControltxtEID();
            __parser.AddParsedSubObject(__ctrl15);
            __ctrl16 = this.__BuildControltxtType();
            __parser.AddParsedSubObject(__ctrl16);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return __ctrl;
        }
        
        /// <summary>
        /// Lays out the page: a 760-wide table with the header across three columns, nav on the
        /// left, a spacer cell, and the content cell on the right.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=760>\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            // Index 0 is UcHeader1, which fills the top row.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr><td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\" /></td></tr>\r\n            <tr>\r\n                <td valign=\"top\">\r\n                    ");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("</td>\r\n                <td>\r\n                    <img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"10\" height=\"5\" /></td>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[2].RenderControl(__w);
            // Slice 2745 plus 352 ends at 3097; it opens the content layout between the breadcrumb
            // and PnlTitle.
            this.WriteUTF8ResourceString(__w, 2745, 352, true);
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("</td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td>");
            // Index 4 is PnlDesc, placed in the row below the title.
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("</td>\r\n                                    </tr>\r\n                                </table>\r\n                            </td>\r\n                        </tr>\r\n                        <tr><td><img src=\"");
            __w.Write(this.imagePath);
            // Slice 3097 plus 452 ends at 3549; lblMsg and ValidationSummary1 follow it in the
            // same cell.
            this.WriteUTF8ResourceString(__w, 3097, 452, true);
            parameterContainer.Controls[5].RenderControl(__w);
            // The summary is written right after the status label, so validation errors and status
            // text appear together.
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("</td></tr>\r\n                                                <tr><td>&nbsp;</td></tr>\r\n                                                <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=5>Note: Fields indicated with an asterisk (<img src=\"");
            __w.Write(this.imagePath);
            // Slice 3549 plus 553 ends at 4102; the field block at index 7 follows it.
            this.WriteUTF8ResourceString(__w, 3549, 553, true);
            parameterContainer.Controls[7].RenderControl(__w);
            // Three slices in a row, 4102 to 4488, 4488 to 5034 and 5034 to 5387, each followed by
            // imagePath for the next image URL.
            this.WriteUTF8ResourceString(__w, 4102, 386, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 4488, 546, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 5034, 353, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                                                <td>\r\n                                                                    ");
            // Index 8 is Panel1, the editor heading.
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("\r\n                                                                </td>\r\n                                                                <td class=\"GridTitleBox\" width=\"1\">\r\n                                                                    <img src=\"");
            __w.Write(this.imagePath);
            // Slice 5387 plus 455 ends at 5842; the editor panel and its validator follow it.
            this.WriteUTF8ResourceString(__w, 5387, 455, true);
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("\r\n                                                        ");
            // Index 10 is rfvEmailTemplate; with Display None it writes no visible message here.
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr><td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\"></td></tr>\r\n                                                <tr><td align=\"center\">\r\n                                                    ");
            parameterContainer.Controls[11].RenderControl(__w);
            // Last slice: 5842 plus 408 ends at 6250, placed between the submit button and the
            // footer.
            this.WriteUTF8ResourceString(__w, 5842, 408, true);
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            // The hidden inputs at indexes 13 to 15 are written after the layout table but still
            // inside the form, so they post back.
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("\r\n        ");
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("\r\n        ");
            parameterContainer.Controls[15].RenderControl(__w);
            __w.Write("\r\n    ");
        }
        
        /// <summary>
        /// Builds the page's top level: the doctype and html literal, the head, a body and div
        /// literal, the form, and a closing literal.
        /// </summary>
        private void __BuildControlTree(home_admin_email_emailtemplatemodify_aspx __ctrl) {
            // Theme is assigned before any child is built, so the theme is in place before the
            // ApplyStyleSheetSkin calls in the builders run.
            __ctrl.Theme = "ThemeDefault";
            // Culture is set up before controls are created, so anything that depends on culture
            // during construction sees the request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Sets up the page on each request; the steps run in a fixed order.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before any rendering, since every WriteUTF8ResourceString call reads from
            // this pointer.
            this.SetStringResourcePointer(ASP.home_admin_email_emailtemplatemodify_aspx.__stringResource, 0);
            // Builds the whole control tree into this page.
            this.__BuildControlTree(this);
            // Reuses the static dependency list that the first constructor filled.
            this.AddWrappedFileDependencies(ASP.home_admin_email_emailtemplatemodify_aspx.__fileDependencies);
            // Turns on request validation, so posted form values, query string and cookies are
            // checked when the page reads them.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type; the framework uses it to identify the type
        /// across requests, so it should stay stable.
        /// </summary>
        public override int GetTypeHashCode() {
            return 1684525835;
        }
        
        /// <summary>
        /// Hands the request to the base page, which runs the page lifecycle, including the
        /// FrameworkInitialize above.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    /// <summary>
    /// Factory holder; its private constructor means it cannot be instantiated, so it is reached
    /// only through its static method.
    /// </summary>
    internal class FastObjectFactory_app_web_emailtemplatemodify_aspx_65799ece {
        
        private FastObjectFactory_app_web_emailtemplatemodify_aspx_65799ece() {
        }
        
        /// <summary>
        /// Returns a new page instance on every call, running the constructor above each time.
        /// </summary>
        private static object Create_ASP_home_admin_email_emailtemplatemodify_aspx() {
            return new ASP.home_admin_email_emailtemplatemodify_aspx();
        }
    }
}
