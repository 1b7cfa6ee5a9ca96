/*
 * Builds the login page's control tree in code and writes its HTML. The constructor reads a string
 * resource and a file dependency list once per type into static fields. FrameworkInitialize then
 * points the page at that resource, builds the tree from the top builder down, and turns on
 * request validation. Each builder creates one control, stores it in a page field, sets its
 * properties and adds its children in a fixed order. Panels and the form get render delegates that
 * mix literal HTML, slices of the resource and the inherited imagePath prefix with their children,
 * which they pick by index. A second namespace holds a small factory that constructs the page.
 */
namespace ASP {
    using System;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Page class that takes its behaviour from Login, including OnLogIn, imagePath and the control
    /// fields assigned below, since none of these is declared here. It adds the markup-defined tree
    /// and is itself the handler for its requests.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class login_aspx : global::Login, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true after the first construction, so the resource read and the dependency
        /// wrapping run once for the type rather than once per request. Every later instance reuses
        /// the two static objects below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle to the page's string resource. FrameworkInitialize passes it to
        /// SetStringResourcePointer so the WriteUTF8ResourceString calls in the render delegates
        /// can copy slices of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list built once in the constructor and attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs on every instance. Only the first instance fills the static fields, and every
        /// instance sets the virtual path and the script timeout.
        /// </summary>
        public login_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Login.aspx";
            if ((ASP.login_aspx.@__initialized == false)) {
                ASP.login_aspx.@__stringResource = this.ReadStringResource();
                // The page and both user controls, each listed with its .cs file. Adding another
                // user control to the markup means adding its two paths here and growing the array
                // size to match.
                dependencies = new string[6];
                dependencies[0] = "~/Login.aspx";
                dependencies[1] = "~/Login.aspx.cs";
                dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[3] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[4] = "~/App_UserControls/ucFooter.ascx";
                dependencies[5] = "~/App_UserControls/ucFooter.ascx.cs";
                ASP.login_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.login_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction. 30000000 seconds is
            // about 347 days (30000000 / 86400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the head's title element with the fixed text Untitled Page as its only child.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Untitled Page"));
            return @__ctrl;
        }

        /// <summary>
        /// InitializeAsUserControl ties the header control to this page and builds the user
        /// control's own tree. The ID is assigned afterwards, so it is set before the control is
        /// added to the head.
        /// </summary>
        private global::ASP.app_usercontrols_ucheaderinclude_ascx @__BuildControlUcHeaderInclude1() {
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl;
            
            @__ctrl = @__ctrl = new global::ASP.app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = @__ctrl;
            ((global::System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeaderInclude1";
            
            return @__ctrl;
        }

        /// <summary>
        /// Builds the head element. The title is added before the header user control, so the
        /// header's output follows the title inside the head.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            // Order matters here: children render in the order they are added, because the head
            // has no render delegate.
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::ASP.app_usercontrols_ucheaderinclude_ascx @__ctrl2 = this.@__BuildControlUcHeaderInclude1();
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }

        /// <summary>
        /// Empty literal stored in litHdr. It is rendered by the form delegate as Controls[0] and
        /// has no text of its own here.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllitHdr() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litHdr = @__ctrl;
            @__ctrl.ID = "litHdr";
            
            return @__ctrl;
        }

        /// <summary>
        /// Empty literal stored in litMiddle, rendered as the form's Controls[1] right after
        /// litHdr.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllitMiddle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litMiddle = @__ctrl;
            @__ctrl.ID = "litMiddle";
            
            return @__ctrl;
        }

        /// <summary>
        /// Status label that starts hidden. It is also inside pnlMsg, which starts hidden, so both
        /// the panel and this label must be visible before its text appears.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblStatusMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblStatusMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblStatusMsg";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "ErrMsg";
            
            return @__ctrl;
        }

        /// <summary>
        /// Second message label, with the same ErrMsg style as the status label. It starts hidden
        /// with empty text and renders as pnlMsg's Controls[1].
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblMsg";
            @__ctrl.Text = "";
            @__ctrl.CssClass = "ErrMsg";
            @__ctrl.Visible = false;
            
            return @__ctrl;
        }

        /// <summary>
        /// Message panel holding the two labels. Hiding the panel skips its whole render delegate,
        /// so neither label nor the table and spacer around them is written.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlMsg() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlMsg";
            @__ctrl.Visible = false;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The add order fixes the indices used in the render delegate: lblStatusMsg is
            // Controls[0] and lblMsg is Controls[1].
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllblStatusMsg();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControllblMsg();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlMsg));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the two message labels into one cell of a centred 280px table, followed by a 20px
        /// spacer row. The image src is imagePath followed by spacer.gif, so an imagePath of
        /// "images/" gives "images/spacer.gif". If imagePath is null, nothing is written for it and
        /// the bare file name remains.
        /// </summary>
        private void @__RenderpnlMsg(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                                        <table id=\"Table2\" cellspacing=\"0\" cellpadding=\"0\" align=\"center\" border=\"0\" width=\"280px\">\r\n                                                            <tr><td>");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                                                            ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td></tr>\r\n                                                            <tr><td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 width=1 height=20 /></td></tr>\r\n                                                        </table>\r\n                                                        ");
        }

        /// <summary>
        /// With every validator set to Display None, this summary is the only place their
        /// ErrorMessage texts appear. It renders as pnlLogin's Controls[1].
        /// </summary>
        private global::System.Web.UI.WebControls.ValidationSummary @__BuildControlValidationSummary1() {
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ValidationSummary1";
            
            return @__ctrl;
        }

        /// <summary>
        /// Login ID box. Its 50-character MaxLength matches the {1,50} upper bound in revLoginID,
        /// so browser input cannot exceed what the pattern allows.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtLoginID() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtLoginID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtLoginID";
            @__ctrl.MaxLength = 50;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(250);
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Needed because the regular expression validator does not check an empty box. Of the
        /// three required-field validators, only this one sets SetFocusOnError, so a missing login
        /// ID moves focus back to txtLoginID.
        /// </summary>
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlrfvLoginID() {
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvLoginID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvLoginID";
            @__ctrl.ErrorMessage = "Must enter a Login ID before pressing Submit.";
            @__ctrl.ControlToValidate = "txtLoginID";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.CssClass = "Fld";
            @__ctrl.SetFocusOnError = true;
            
            return @__ctrl;
        }

        /// <summary>
        /// RegularExpressionValidator accepts a value only if the pattern matches the whole text.
        /// In the pattern, the escaped hyphen and the double backslash are literal characters. For
        /// example, bob.smith_01 passes, while bob@example fails because @ is not in the set.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevLoginID() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revLoginID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "revLoginID";
            @__ctrl.ControlToValidate = "txtLoginID";
            @__ctrl.ErrorMessage = "Login ID contains invalid data.";
            @__ctrl.ValidationExpression = "[a-zA-Z0-9*?$/\\-_ .\'~#%\\\\]{1,50}";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Password box. Password mode means the entered value is not written back into the page
        /// when it renders again after a postback.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtPWD() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtPWD = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtPWD";
            @__ctrl.MaxLength = 50;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(250);
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Required-field check for the password, whose message appears only in the summary. Unlike
        /// the login ID validator, it does not move focus.
        /// </summary>
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlrfvPassword() {
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvPassword = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvPassword";
            @__ctrl.ErrorMessage = "Must enter a Password before pressing Submit.";
            @__ctrl.ControlToValidate = "txtPWD";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Uses the same character set and 1 to 50 length as the login ID. A password containing a
        /// character outside the set, such as ! or @, fails here before OnLogIn runs.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevPassword() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revPassword = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "revPassword";
            @__ctrl.ControlToValidate = "txtPWD";
            @__ctrl.ErrorMessage = "Password contains invalid data.";
            @__ctrl.ValidationExpression = "[a-zA-Z0-9*?$/\\-_ .\'~#%\\\\]{1,50}";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Static hint label, rendered as pnlLogin's Controls[8] between the password row and the
        /// security panel.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControlLblPwd() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.LblPwd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblPwd";
            @__ctrl.CssClass = "LblHint";
            @__ctrl.Text = "Note: Password is case sensitive.";
            
            return @__ctrl;
        }

        /// <summary>
        /// The tilde path is resolved against the application root when the image renders, so the
        /// image is fetched from CaptchaImage.aspx in the application root.
        /// </summary>
        private global::System.Web.UI.WebControls.Image @__BuildControlimgCaptcha() {
            global::System.Web.UI.WebControls.Image @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Image();
            this.imgCaptcha = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "imgCaptcha";
            @__ctrl.ImageUrl = "~/CaptchaImage.aspx";
            
            return @__ctrl;
        }

        /// <summary>
        /// Box for the image text, rendered as pnlSecurity's Controls[1] with the same width and
        /// MaxLength as the other fields.
        /// </summary>
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtCaptcha() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtCaptcha = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtCaptcha";
            @__ctrl.MaxLength = 50;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(250);
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Required check for the image text. It is in the same default validation group as the
        /// login fields, so submitting needs all three boxes filled.
        /// </summary>
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlrfvCaptcha() {
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.rfvCaptcha = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvCaptcha";
            @__ctrl.ErrorMessage = "Must enter the image text before pressing Submit.";
            @__ctrl.ControlToValidate = "txtCaptcha";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Allows only letters, digits, spaces and hyphens. The hyphen just before the closing
        /// bracket is literal, not a range. For example, "Ab 3-x" passes and "Ab_3" fails.
        /// </summary>
        private global::System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlrevCaptcha() {
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.RegularExpressionValidator();
            this.revCaptcha = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "revCaptcha";
            @__ctrl.ControlToValidate = "txtCaptcha";
            @__ctrl.ErrorMessage = "Image Text contains invalid data.";
            @__ctrl.ValidationExpression = "[a-zA-Z0-9 -]{1,50}";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            @__ctrl.CssClass = "Fld";
            
            return @__ctrl;
        }

        /// <summary>
        /// Panel holding the image, its text box and both of its validators. Validators skip
        /// validation while they are not visible, so hiding this panel also lifts the image-text
        /// checks.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlSecurity() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlSecurity = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlSecurity";
            @__ctrl.CssClass = "Pnl";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Add order sets the render indices: imgCaptcha is Controls[0], txtCaptcha is [1],
            // rfvCaptcha is [2] and revCaptcha is [3].
            global::System.Web.UI.WebControls.Image @__ctrl1 = this.@__BuildControlimgCaptcha();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtCaptcha();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl3 = this.@__BuildControlrfvCaptcha();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl4 = this.@__BuildControlrevCaptcha();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlSecurity));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lays out the security block by interleaving resource slices and imagePath with the four
        /// children. Each slice starts where the one before it ends: 0+594=594, 594+433=1027, and
        /// so on up to 2625+856=3481, where pnlLogin's first slice begins. Editing a length means
        /// shifting every later offset.
        /// </summary>
        private void @__RenderpnlSecurity(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                                                                                <table border=0 cellpadding=0 cellspacing=0 align=\"center\">\r\n                                                                                    <tr><td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 0, 594, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 594, 433, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 1027, 290, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 1317, 709, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 2026, 273, true);
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 height=2></td></tr>\r\n                                                                                                <tr>\r\n                                                                                                    <td>");
            // The text box and both validators sit in one cell, so the validators' output lands
            // next to the box.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                                                                                                        ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                                                                                                        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 2299, 326, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 2625, 856, true);
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 height=10></td></tr>\r\n                                                                                </table>\r\n                                                                                ");
        }

        /// <summary>
        /// Main login panel. It is the form's Controls[2], and it holds the message panel, the
        /// summary, both field groups, the hint and the nested security panel.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlLogin() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlLogin = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlLogin";
            @__ctrl.CssClass = "Pnl";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Ten children are added in this order. The render delegate addresses them as
            // Controls[0] to Controls[9], so inserting or removing a child here shifts every later
            // index there.
            global::System.Web.UI.WebControls.Panel @__ctrl1 = this.@__BuildControlpnlMsg();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.ValidationSummary @__ctrl2 = this.@__BuildControlValidationSummary1();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControltxtLoginID();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl4 = this.@__BuildControlrfvLoginID();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl5 = this.@__BuildControlrevLoginID();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtPWD();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.RequiredFieldValidator @__ctrl7 = this.@__BuildControlrfvPassword();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.RegularExpressionValidator @__ctrl8 = this.@__BuildControlrevPassword();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.Label @__ctrl9 = this.@__BuildControlLblPwd();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.Panel @__ctrl10 = this.@__BuildControlpnlSecurity();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpnlLogin));
            return @__ctrl;
        }
        
        /// <summary>
        /// Index map: [0] pnlMsg, [1] ValidationSummary1, [2] to [4] the login ID box and its two
        /// validators, [5] to [7] the password box and its two validators, [8] LblPwd, and [9]
        /// pnlSecurity. Resource slices continue the chain from 3481, ending at 5458+547=6005,
        /// where the form's delegate starts.
        /// </summary>
        private void @__RenderpnlLogin(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 3481, 293, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 3774, 271, true);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 width=1 height=10 /></td></tr>\r\n                                                            <tr>\r\n                                                                <td valign=\"bottom\"><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 4045, 256, true);
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 width=1 height=2 /></td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td>");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                                                                ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                                                                    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 4301, 275, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 4576, 262, true);
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 width=1 height=2 /></td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td>");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n                                                                ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                                                                    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td>");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("</td></tr>\r\n                                                            <tr>\r\n                                                                <td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 4838, 620, true);
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                                                                            </td>\r\n                                                                        </tr>\r\n                                                                        <tr><td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            // Literal note about asterisk-marked fields. Its required.gif image uses the same
            // imagePath prefix as the spacers.
            @__w.Write("spacer.gif\" border=0 width=1 height=10 /></td></tr>\r\n                                                                        <tr><td>Note: Fields indicated with an asterisk (<img src=\"");
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("required.gif\" border=0>) are required.</td></tr>\r\n                                                                        <tr><td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 5458, 547, true);
        }

        /// <summary>
        /// Submit button rendered as the form's Controls[3]. The inline style fixes its size
        /// regardless of the defaultbutton class.
        /// </summary>
        private global::System.Web.UI.WebControls.Button @__BuildControlBtnLogin() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.BtnLogin = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "BtnLogin";
            @__ctrl.Text = "Submit";
            @__ctrl.CssClass = "defaultbutton";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height:25px;width:80px;");
            // OnLogIn runs on postback after the page's validators have been checked, because the
            // button's CausesValidation is left at its default of true.
            @__ctrl.Click += new System.EventHandler(this.OnLogIn);
            
            return @__ctrl;
        }

        /// <summary>
        /// Empty footer literal, rendered as the form's Controls[4] just before the closing layout
        /// tables.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllitFooter() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litFooter = @__ctrl;
            @__ctrl.ID = "litFooter";
            
            return @__ctrl;
        }

        /// <summary>
        /// Visible by default. Its script focuses txtLoginID through document.form1, which works
        /// only while the form ID stays form1 and the text box's name equals its ID, as it does
        /// with no naming container in between.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlLoginID() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlLoginID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlLoginID";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t<script language=\"Javascript\">\r\n\t\t\tdocument.form1.txtLoginID.focus();\r\n\t" +
                        "    </script>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Starts hidden. It carries the same kind of focus script aimed at txtPWD, and since only
        /// visible panels render, at most one of the two scripts reaches the browser in the default
        /// state.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlPassword() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlPassword = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlPassword";
            @__ctrl.Visible = false;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t<script language=\"Javascript\">\r\n\t\t\tdocument.form1.txtPWD.focus();\r\n\t    </s" +
                        "cript>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the form. Its seven children map to the delegate's Controls[0] to [6] in this
        /// order: litHdr, litMiddle, pnlLogin, BtnLogin, litFooter, pnlLoginID and pnlPassword.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.WebControls.Literal @__ctrl1 = this.@__BuildControllitHdr();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.Literal @__ctrl2 = this.@__BuildControllitMiddle();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.Panel @__ctrl3 = this.@__BuildControlpnlLogin();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlBtnLogin();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.Literal @__ctrl5 = this.@__BuildControllitFooter();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Panel @__ctrl6 = this.@__BuildControlpnlLoginID();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.Panel @__ctrl7 = this.@__BuildControlpnlPassword();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the page layout around the form's children. Resource slices run from 6005 to
        /// 8571+488=9059. The two focus-script panels are written last, after the layout tables
        /// close, so their scripts run once the text boxes already exist in the document.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 6005, 265, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 6270, 505, true);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 6775, 385, true);
            @__w.Write(((string)(this.imagePath)));
            @__w.Write("spacer.gif\" border=0 width=1 height=10 /></td></tr>\r\n                                    <tr>\r\n                                        <td>\r\n                                            ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                                        </td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 7160, 400, true);
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</td>\r\n                                                    <td><img src=\"");
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 7560, 668, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 8228, 343, true);
            @__w.Write(((string)(this.imagePath)));
            this.WriteUTF8ResourceString(@__w, 8571, 488, true);
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n        ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n\t    ");
        }

        /// <summary>
        /// Root builder, called once per instance from FrameworkInitialize. The head and the form
        /// are placed between literal blocks for the doctype, the html and body tags, and the
        /// mainPage div.
        /// </summary>
        private void @__BuildControlTree(ASP.login_aspx @__ctrl) {
            // Theme is assigned before any child is built or added, and InitializeCulture runs
            // before the tree exists.
            @__ctrl.Theme = "ThemeDefault";
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                        "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org" +
                        "/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters: the base setup comes first, the resource pointer must be set before any
        /// delegate calls WriteUTF8ResourceString, and the static fields read here are already
        /// filled by the constructor.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.login_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.login_aspx.@__fileDependencies);
            // Marks the request's collections for validation, so suspicious content in the form,
            // query string or cookies raises an error when they are read, for example when OnLogIn
            // reads the text boxes.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant for this page type instead of computing one; the page framework uses
        /// it when handling view state.
        /// </summary>
        public override int GetTypeHashCode() {
            return -745552310;
        }
        
        /// <summary>
        /// Delegates straight to the base page's request pipeline, which runs the lifecycle,
        /// including FrameworkInitialize above.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Factory that constructs the page without reflection. The private constructor means the class
    /// itself is never instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_login_aspx_cdcab7d2 {
        
        private FastObjectFactory_app_web_login_aspx_cdcab7d2() {
        }
        
        /// <summary>
        /// Each call returns a fresh page, so the constructor's per-instance steps run again while
        /// its static one-time block does not.
        /// </summary>
        private static object Create_ASP_login_aspx() {
            return new ASP.login_aspx();
        }
    }
}
