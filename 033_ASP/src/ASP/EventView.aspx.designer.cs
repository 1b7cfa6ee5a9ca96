namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// home_events_eventview_aspx class.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class home_events_eventview_aspx : global::Home_Events_EventView, IHttpHandler {
        
        private static bool initialized;
        
        private static object stringResource;
        
        private static object fileDependencies;
        
        public home_events_eventview_aspx() {
            AppRelativeVirtualPath = "~/Home/Events/EventView.aspx";
            if (!initialized) {
                stringResource = ReadStringResource();
                string[] dependencies = new string[] {
                    "~/App_UserControls/ucFooter.ascx.cs",
                    "~/App_UserControls/ucHeaderInclude.ascx.cs",
                    "~/App_UserControls/ucBreadCrumb.ascx.cs",
                    "~/App_UserControls/ucHeaderInclude.ascx",
                    "~/App_UserControls/ucBreadCrumb.ascx",
                    "~/Home/Events/EventView.aspx",
                    "~/App_UserControls/ucHeader.ascx",
                    "~/App_UserControls/ucFooter.ascx",
                    "~/App_UserControls/ucHeader.ascx.cs",
                    "~/Home/Events/EventView.aspx.cs"
                };
                fileDependencies = GetWrappedFileDependencies(dependencies);
                initialized = true;
            }
            Server.ScriptTimeout = 30000000;
        }
        
        private static void InitializeUserControl(UserControl control, Page page, string id) {
            control.InitializeAsUserControl(page);
            control.ID = id;
        }
        
        private TextBox CreateReadOnlyTextBox(string id, int width) {
            TextBox textBox = new TextBox();
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = id;
            textBox.CssClass = "FldReadOnly";
            textBox.ReadOnly = true;
            textBox.Width = new Unit(width, UnitType.Pixel);
            return textBox;
        }
        
        private Button CreateButton(string id, string text, bool visible, EventHandler onClick) {
            Button button = new Button();
            button.ApplyStyleSheetSkin(this);
            button.ID = id;
            button.CssClass = "defaultbutton";
            button.Text = text;
            if (!visible) {
                button.Visible = false;
            }
            button.Click += onClick;
            return button;
        }
        
        private static HtmlInputHidden CreateHiddenInput(string id) {
            HtmlInputHidden hidden = new HtmlInputHidden();
            hidden.ID = id;
            ((IAttributeAccessor)hidden).SetAttribute("type", "hidden");
            return hidden;
        }
        
        private HtmlHead BuildHead() {
            HtmlHead head = new HtmlHead("head");
            HtmlTitle title = new HtmlTitle();
            ((IParserAccessor)title).AddParsedSubObject(new LiteralControl("Untitled Page"));
            IParserAccessor parser = head;
            parser.AddParsedSubObject(title);
            UcHeaderInclude1 = new app_usercontrols_ucheaderinclude_ascx();
            InitializeUserControl(UcHeaderInclude1, Page, "UcHeaderInclude1");
            parser.AddParsedSubObject(UcHeaderInclude1);
            return head;
        }
        
        private Panel BuildTitlePanel() {
            PnlTitle = new Panel();
            PnlTitle.ApplyStyleSheetSkin(this);
            PnlTitle.CssClass = "PnlPageTitle";
            PnlTitle.ID = "PnlTitle";
            lblPageTitle = new Literal();
            lblPageTitle.ID = "lblPageTitle";
            ((IParserAccessor)PnlTitle).AddParsedSubObject(lblPageTitle);
            return PnlTitle;
        }
        
        private Panel BuildDescriptionPanel() {
            PnlDesc = new Panel();
            PnlDesc.ApplyStyleSheetSkin(this);
            PnlDesc.CssClass = "PnlPageTitleDesc";
            PnlDesc.ID = "PnlDesc";
            lblPageTitleDesc = new Literal();
            lblPageTitleDesc.ID = "lblPageTitleDesc";
            ((IParserAccessor)PnlDesc).AddParsedSubObject(lblPageTitleDesc);
            return PnlDesc;
        }
        
        private Label BuildMessageLabel() {
            lblMsg = new Label();
            lblMsg.ApplyStyleSheetSkin(this);
            lblMsg.ID = "lblMsg";
            lblMsg.Visible = false;
            lblMsg.CssClass = "Status";
            return lblMsg;
        }
        
        private ValidationSummary BuildValidationSummary() {
            ValidationSummary1 = new ValidationSummary();
            ValidationSummary1.ApplyStyleSheetSkin(this);
            ValidationSummary1.ID = "ValidationSummary1";
            return ValidationSummary1;
        }
        
        private Panel BuildTeamMembersPanel() {
            pnlListTeamMembers = new Panel();
            pnlListTeamMembers.ApplyStyleSheetSkin(this);
            pnlListTeamMembers.ID = "pnlListTeamMembers";
            pnlListTeamMembers.Visible = false;
            txtTeamMember = CreateReadOnlyTextBox("txtTeamMember", 200);
            ((IParserAccessor)pnlListTeamMembers).AddParsedSubObject(txtTeamMember);
            pnlListTeamMembers.SetRenderMethodDelegate(new RenderMethod(RenderTeamMembersPanel));
            return pnlListTeamMembers;
        }
        
        private void RenderTeamMembersPanel(HtmlTextWriter writer, Control container) {
            WriteUTF8ResourceString(writer, 0, 415, true);
            container.Controls[0].RenderControl(writer);
            writer.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            ");
        }
        
        private DropDownList BuildTimeZoneList() {
            cboTimeZone = new DropDownList();
            cboTimeZone.ApplyStyleSheetSkin(this);
            cboTimeZone.ID = "cboTimeZone";
            cboTimeZone.CssClass = "Lst";
            cboTimeZone.AutoPostBack = true;
            cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_OnSelectedIndexChanged);
            return cboTimeZone;
        }
        
        private TextBox BuildDescriptionTextBox() {
            txtDesc = new TextBox();
            txtDesc.ApplyStyleSheetSkin(this);
            txtDesc.ID = "txtDesc";
            txtDesc.ReadOnly = true;
            txtDesc.CssClass = "FldReadOnly";
            txtDesc.Columns = 45;
            txtDesc.Rows = 5;
            txtDesc.TextMode = TextBoxMode.MultiLine;
            return txtDesc;
        }
        
        private HtmlForm BuildForm() {
            form1 = new HtmlForm();
            form1.ID = "form1";
            IParserAccessor parser = form1;
            
            UcHeader1 = new app_usercontrols_ucheader_ascx();
            InitializeUserControl(UcHeader1, Page, "UcHeader1");
            parser.AddParsedSubObject(UcHeader1);
            
            UcBreadCrumb1 = new app_usercontrols_ucbreadcrumb_ascx();
            InitializeUserControl(UcBreadCrumb1, Page, "UcBreadCrumb1");
            parser.AddParsedSubObject(UcBreadCrumb1);
            
            parser.AddParsedSubObject(BuildTitlePanel());
            parser.AddParsedSubObject(BuildDescriptionPanel());
            parser.AddParsedSubObject(BuildMessageLabel());
            parser.AddParsedSubObject(BuildValidationSummary());
            parser.AddParsedSubObject(BuildTeamMembersPanel());
            
            txtEventType = CreateReadOnlyTextBox("txtEventType", 200);
            parser.AddParsedSubObject(txtEventType);
            txtEventViewType = CreateReadOnlyTextBox("txtEventViewType", 200);
            parser.AddParsedSubObject(txtEventViewType);
            txtReminder = CreateReadOnlyTextBox("txtReminder", 200);
            parser.AddParsedSubObject(txtReminder);
            txtHomePageFlag = CreateReadOnlyTextBox("txtHomePageFlag", 200);
            parser.AddParsedSubObject(txtHomePageFlag);
            
            parser.AddParsedSubObject(BuildTimeZoneList());
            
            txtStartDt = CreateReadOnlyTextBox("txtStartDt", 200);
            parser.AddParsedSubObject(txtStartDt);
            txtEndDt = CreateReadOnlyTextBox("txtEndDt", 200);
            parser.AddParsedSubObject(txtEndDt);
            txtEventTitle = CreateReadOnlyTextBox("txtEventTitle", 250);
            parser.AddParsedSubObject(txtEventTitle);
            txtLocation = CreateReadOnlyTextBox("txtLocation", 250);
            parser.AddParsedSubObject(txtLocation);
            parser.AddParsedSubObject(BuildDescriptionTextBox());
            
            btnModify = CreateButton("btnModify", "Modify", false, new EventHandler(btnModify_OnClick));
            parser.AddParsedSubObject(btnModify);
            btnDelete = CreateButton("btnDelete", "Delete", false, new EventHandler(btnDelete_OnClick));
            parser.AddParsedSubObject(btnDelete);
            btnNew = CreateButton("btnNew", "Add New Event", false, new EventHandler(btnNew_OnClick));
            parser.AddParsedSubObject(btnNew);
            btnReturn = CreateButton("btnReturn", "Return", true, new EventHandler(btnReturn_OnClick));
            parser.AddParsedSubObject(btnReturn);
            
            UcFooter1 = new app_usercontrols_ucfooter_ascx();
            InitializeUserControl(UcFooter1, Page, "UcFooter1");
            parser.AddParsedSubObject(UcFooter1);
            
            txtEID = CreateHiddenInput("txtEID");
            parser.AddParsedSubObject(txtEID);
            txtStartUtcDt = CreateHiddenInput("txtStartUtcDt");
            parser.AddParsedSubObject(txtStartUtcDt);
            txtEndUtcDt = CreateHiddenInput("txtEndUtcDt");
            parser.AddParsedSubObject(txtEndUtcDt);
            
            form1.SetRenderMethodDelegate(new RenderMethod(RenderForm));
            return form1;
        }
        
        private void RenderForm(HtmlTextWriter writer, Control container) {
            writer.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            container.Controls[0].RenderControl(writer);
            WriteUTF8ResourceString(writer, 415, 453, true);
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\" width=10>\r\n                                        <img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"200\" height=1></td>\r\n                                        <td valign=\"top\" width=\"100%\">\r\n                                            ");
            container.Controls[1].RenderControl(writer);
            WriteUTF8ResourceString(writer, 868, 444, true);
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 height=\"10\"></td></tr>\r\n                                    <tr>\r\n                                        <td valign=\"top\"><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 1312, 322, true);
            container.Controls[2].RenderControl(writer);
            writer.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td>");
            container.Controls[3].RenderControl(writer);
            WriteUTF8ResourceString(writer, 1634, 651, true);
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 2285, 418, true);
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 height=15></td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td align=\"left\">");
            container.Controls[4].RenderControl(writer);
            container.Controls[5].RenderControl(writer);
            writer.Write("</td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td align=\"left\"><img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=5>Note: Fields indicated with an asterisk (<img src=\"");
            writer.Write(imagePath);
            writer.Write("required.gif\" border=0>) are required.</td>\r\n                                                </tr>\r\n                                                <tr><td><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 2703, 343, true);
            container.Controls[6].RenderControl(writer);
            WriteUTF8ResourceString(writer, 3046, 553, true);
            container.Controls[7].RenderControl(writer);
            writer.Write("</td>\r\n                                                                <td></td>\r\n                                                                <td>");
            container.Controls[8].RenderControl(writer);
            writer.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 3599, 318, true);
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 3917, 373, true);
            container.Controls[9].RenderControl(writer);
            writer.Write("</td>\r\n                                                                <td></td>\r\n                                                                <td>");
            container.Controls[10].RenderControl(writer);
            writer.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 4290, 463, true);
            container.Controls[11].RenderControl(writer);
            writer.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 4753, 798, true);
            container.Controls[12].RenderControl(writer);
            WriteUTF8ResourceString(writer, 5551, 454, true);
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 6005, 797, true);
            container.Controls[13].RenderControl(writer);
            WriteUTF8ResourceString(writer, 6802, 530, true);
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            <tr><td colspan=3 class=\"FldText\">Title:</td></tr>\r\n                                                            <tr><td colspan=3>");
            container.Controls[14].RenderControl(writer);
            writer.Write("</td></tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                                                            <tr><td colspan=3 class=\"FldText\">Location:</td></tr>\r\n                                                            <tr><td colspan=3>");
            container.Controls[15].RenderControl(writer);
            writer.Write("</td></tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 7332, 455, true);
            container.Controls[16].RenderControl(writer);
            writer.Write("</td>\r\n                                                            </tr>\r\n                                                            <tr><td colspan=3><img src=\"");
            writer.Write(imagePath);
            WriteUTF8ResourceString(writer, 7787, 284, true);
            container.Controls[17].RenderControl(writer);
            writer.Write("\r\n                                                                    <img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"15\" height=\"1\">\r\n                                                                    ");
            container.Controls[18].RenderControl(writer);
            writer.Write("\r\n                                                                    <img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"15\" height=\"1\">\r\n                                                                    ");
            container.Controls[19].RenderControl(writer);
            writer.Write("\r\n                                                                    <img src=\"");
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"15\" height=\"1\">\r\n                                                                    ");
            container.Controls[20].RenderControl(writer);
            WriteUTF8ResourceString(writer, 8071, 616, true);
            writer.Write(imagePath);
            writer.Write("spacer.gif\" border=0 width=\"1\" height=\"15\"></td></tr>\r\n                        <tr>\r\n                            <td>\r\n                                ");
            container.Controls[21].RenderControl(writer);
            writer.Write("\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            container.Controls[22].RenderControl(writer);
            writer.Write("\r\n        ");
            container.Controls[23].RenderControl(writer);
            writer.Write("\r\n        ");
            container.Controls[24].RenderControl(writer);
            writer.Write("\r\n    ");
        }
        
        private void BuildControlTree(home_events_eventview_aspx page) {
            page.Theme = "ThemeDefault";
            InitializeCulture();
            IParserAccessor parser = page;
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            parser.AddParsedSubObject(BuildHead());
            parser.AddParsedSubObject(new LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            parser.AddParsedSubObject(BuildForm());
            parser.AddParsedSubObject(new LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree(this);
            AddWrappedFileDependencies(fileDependencies);
            Request.ValidateInput();
        }
        
        public override int GetTypeHashCode() {
            return -2138485062;
        }
        
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
