#pragma warning disable 1591

using System;
using System.Data;
using System.Text;
using System.Web;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Home_Admin_Invite_InviteAdd class.
/// </summary>
public class Home_Admin_Invite_InviteAdd : BasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// UcHeaderInclude1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    
    /// <summary>
    /// UcHeader1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::App_Controls_ucHeader UcHeader1;
    
    /// <summary>
    /// UcLeftNavAdmin1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    
    /// <summary>
    /// UcBreadCrumb1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    
    /// <summary>
    /// lblPageTitle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    
    /// <summary>
    /// PnlTitle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    
    /// <summary>
    /// lblPageTitleDesc control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    
    /// <summary>
    /// PnlDesc control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    
    /// <summary>
    /// lblMsg control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// ValidationSummary1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    /// <summary>
    /// txtFirstName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtFirstName;
    
    /// <summary>
    /// rfvFirstName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFirstName;
    
    /// <summary>
    /// revFirstName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revFirstName;
    
    /// <summary>
    /// txtMI control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtMI;
    
    /// <summary>
    /// revMI control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revMI;
    
    /// <summary>
    /// txtLastName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLastName;
    
    /// <summary>
    /// rfvLastName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLastName;
    
    /// <summary>
    /// revLastName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revLastName;
    
    /// <summary>
    /// txtLoginID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLoginID;
    
    /// <summary>
    /// rfvLoginID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLoginID;
    
    /// <summary>
    /// revLoginID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revLoginID;
    
    /// <summary>
    /// txtEmail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    
    /// <summary>
    /// rfvEmail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
    
    /// <summary>
    /// revEmail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
    
    /// <summary>
    /// rev2Email control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator rev2Email;
    
    /// <summary>
    /// txtSubject control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    
    /// <summary>
    /// rfvSubject control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSubject;
    
    /// <summary>
    /// revSubject control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revSubject;
    
    /// <summary>
    /// pnlBasicInfo control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlBasicInfo;
    
    /// <summary>
    /// Panel1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel Panel1;
    
    /// <summary>
    /// RadEditorEmailTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::Telerik.WebControls.RadEditor RadEditorEmailTemplate;
    
    /// <summary>
    /// pnlEmailTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlEmailTemplate;
    
    /// <summary>
    /// rfvEmailTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmailTemplate;
    
    /// <summary>
    /// Btn_Preview control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Btn_Preview;
    
    /// <summary>
    /// pnlEdit control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlEdit;

    /// <summary>
    /// pnlEdit2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlEdit2;

    /// <summary>
    /// txtToView control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtToView;
    
    /// <summary>
    /// txtSubjectView control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtSubjectView;
    
    /// <summary>
    /// litBodyHtml control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litBodyHtml;
    
    /// <summary>
    /// pnlViewEmail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlViewEmail;
    
    /// <summary>
    /// Btn_Submit control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Btn_Submit;
    
    /// <summary>
    /// Btn_Edit control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Btn_Edit;
    
    /// <summary>
    /// pnlView control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlView;
    
    /// <summary>
    /// pnlSuccess control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnlSuccess;
    
    /// <summary>
    /// UcFooter1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::App_UserControls_ucFooter UcFooter1;
    
    /// <summary>
    /// txtLinkUrl control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLinkUrl;
    
    /// <summary>
    /// txtUserMI control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserMI;
    
    /// <summary>
    /// txtReplyEmail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtReplyEmail;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// InvitedUsers Business Object.
    /// </summary>
    protected global::JALMETO.TEAMLINK.BUS.InvitedUsersBus _invitedUsersBus;
    
    /// <summary>
    /// Crypto Business Object.
    /// </summary>
    protected global::JALMETO.TEAMLINK.BUS.CryptoBus _cryptoBus;

    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    public Home_Admin_Invite_InviteAdd() {
    }

    protected void Page_Load(object sender, EventArgs e) {
        // PageInit runs before the business objects are created and before any first-request
        // setup.
        base.PageInit();
        _invitedUsersBus = new InvitedUsersBus();
        _cryptoBus = new CryptoBus();
        // Field setup and template loading happen only on the first request; on postbacks the
        // controls keep the values the administrator edited, so reloading here would overwrite the
        // edited template.
        if (!this.Page.IsPostBack) {
            InitFlds();
        }
    }

    /// <summary>
    /// The invited-users object is disposed at the end of every request and recreated in Page_Load
    /// on the next one, so no instance is carried across requests.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e) {
        if (_invitedUsersBus != null) {
            _invitedUsersBus.Dispose();
            _invitedUsersBus = null;
        }
        if (_cryptoBus != null) {
            _cryptoBus = null;
        }
    }

    private void InitFlds() {
        SiteMapNode currentNode = SiteMap.CurrentNode;
        if (currentNode != null) {
            lblPageTitle.Text = currentNode.Title;
            if (currentNode.ResourceKey != null) {
                // The page description is read from an include file named after the site map
                // node's resource key, under the configured incPath folder; pages without a
                // resource key keep the title only.
                string incFile = ConvertPaths.GetPath("incPath") + currentNode.ResourceKey + ".inc";
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(incFile));
            }
        }

        AddButtonAttributes(Btn_Submit, "Send Invitation");
        AddButtonAttributes(Btn_Edit, "Back To Invitation");
        AddButtonAttributes(Btn_Preview, "Preview Email and Send Invitation");

        UserUIValidation validation = new UserUIValidation();
        revEmail.ValidationExpression = validation.revEmail_ValidationExpression;
        rev2Email.ValidationExpression = validation.rev2Email_ValidationExpression;
        revLoginID.ValidationExpression = validation.revLoginID_ValidationExpression;
        revMI.ValidationExpression = validation.revMI_ValidationExpression;
        revFirstName.ValidationExpression = validation.revFirstName_ValidationExpression;
        revLastName.ValidationExpression = validation.revLastName_ValidationExpression;
        // The subject must be 1 to 100 characters from the character set returned by
        // ValidationStringTicks; the other expressions and messages come from UserUIValidation so
        // they match the rest of the user forms.
        revSubject.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,100}";

        revFirstName.ErrorMessage = validation.revFirstName_ErrorMessage;
        revLastName.ErrorMessage = validation.revLastName_ErrorMessage;
        revLoginID.ErrorMessage = validation.revLoginID_ErrorMessage;
        revMI.ErrorMessage = validation.revMI_ErrorMessage;
        revEmail.ErrorMessage = validation.revEmail_ErrorMessage;
        rev2Email.ErrorMessage = validation.rev2Email_ErrorMessage;
        revSubject.ErrorMessage = "Email Subject contains invalid data";
        rfvEmail.ErrorMessage = validation.rfvEmail_ErrorMessage;
        rfvFirstName.ErrorMessage = validation.rfvFirstName_ErrorMessage;
        rfvLastName.ErrorMessage = validation.rfvLastName_ErrorMessage;
        rfvLoginID.ErrorMessage = validation.rfvLoginID_ErrorMessage;
        rfvEmailTemplate.ErrorMessage = "Email Template is required.";
        rfvSubject.ErrorMessage = "Email Subject is required.";

        EmailTemplatesBus templatesBus = new EmailTemplatesBus();
        DataTable templates = templatesBus.Get(EmailTemplateTypes.AppUserInvitation);
        if (templates.Rows.Count > 0) {
            // The stored template body is HTML-decoded before it is placed in the editor, so the
            // editor receives markup rather than escaped text. Only the first row of the result is
            // used; when no invitation template exists, the editor, subject and reply address stay
            // empty and the required-field validators block the preview.
            RadEditorEmailTemplate.Html = HttpUtility.HtmlDecode(Db.getString(templates, 0, "TemplateBodyHtml"));
            txtSubject.Text = Db.getString(templates, 0, "TemplateSubject");
            // The reply address from the template is stored in a hidden field only in the form
            // produced by SetHidden; submit reads it back with GetHidden, so both sides must use
            // the same pair of calls.
            txtReplyEmail.Value = _cryptoBus.SetHidden(Db.getString(templates, 0, "ReplyEmailAddress"));
        }
        // The editor skin follows the page theme so it matches the surrounding page.
        RadEditorEmailTemplate.Skin = this.Page.Theme;
    }

    /// <summary>
    /// Adds the hover highlight handlers and the tooltip text to a button; goLite and goDim are
    /// client-side functions expected on the page.
    /// </summary>
    private static void AddButtonAttributes(global::System.Web.UI.WebControls.Button button, string title) {
        button.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        button.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        button.Attributes.Add("Title", title);
    }

    /// <summary>
    /// Shows both edit panels and hides the preview panel; submit and preview both start from this
    /// state.
    /// </summary>
    private void ShowEditPanels() {
        pnlEdit.Visible = true;
        pnlEdit2.Visible = true;
        pnlView.Visible = false;
    }

    protected void BtnSubmit_OnClick(object sender, EventArgs e) {
        string errorMessage = string.Empty;
        string inviteCode = string.Empty;
        string replyEmail = _cryptoBus.GetHidden(txtReplyEmail.Value);

        // The invitation is recorded first and sent only if recording succeeds, because the insert
        // produces the invite code that the send step needs. If the insert succeeds and the send
        // fails, the record stays and the error message from the send is shown.
        bool success = _invitedUsersBus.Insert(txtFirstName.Text, txtMI.Text, txtLastName.Text, txtLoginID.Text, txtEmail.Text, txtSubject.Text, RadEditorEmailTemplate.Html, replyEmail, out inviteCode, out errorMessage);
        if (success) {
            // The reply address is read again from the hidden field rather than reusing
            // replyEmail; both calls read the same value, so changing one without the other would
            // let the stored and sent reply addresses differ.
            success = _invitedUsersBus.SendInvitation(txtFirstName.Text, txtLastName.Text, txtEmail.Text, _cryptoBus.GetHidden(txtReplyEmail.Value), txtSubject.Text, RadEditorEmailTemplate.Html, inviteCode, out errorMessage);
        }

        // After submit the page always returns to the edit panels, whether the invitation
        // succeeded or failed.
        ShowEditPanels();
        if (success) {
            // Only the name, login and e-mail fields are cleared on success; the middle initial,
            // subject and template stay so another invitation can be sent with the same message.
            txtFirstName.Text = string.Empty;
            txtLastName.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtLoginID.Text = string.Empty;
            pnlSuccess.Visible = true;
            return;
        }

        // A failure with no message from either step falls back to a general error text.
        lblMsg.Text = (errorMessage != string.Empty) ? errorMessage : "Error sending invitation.";
        lblMsg.Visible = true;
    }

    protected void BtnPreview_OnClick(object sender, EventArgs e) {
        lblMsg.Visible = false;
        ShowEditPanels();

        string templateHtml = RadEditorEmailTemplate.Html;
        // The template must still contain all four placeholders before a preview is built; each is
        // later replaced by a Replace call below, so a missing one would leave that value out of
        // the sent message. The check is case-sensitive and uses the exact spellings, including
        // "[Invitie]", so the template text and these literals must match character for character.
        if (templateHtml.IndexOf("[Invitor]") == -1 || templateHtml.IndexOf("[Invitie]") == -1 || templateHtml.IndexOf("[TeamNm]") == -1 || templateHtml.IndexOf("[LinkUrl]") == -1) {
            StringBuilder message = new StringBuilder();
            message.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
            message.Append("<br>");
            message.Append("<br>");
            message.Append("The person extending the invitation: \"[Invitor]\"<br>");
            message.Append("<br>");
            message.Append("The person being invited to join: \"[Invitie]\"<br>");
            message.Append("<br>");
            message.Append("The Team Name where the person will be invited to: \"[TeamNm]\"<br>");
            message.Append("<br>");
            message.Append("The URL Link to accept the invitation: \"[LinkUrl]\"<br>");
            lblMsg.Text = message.ToString();
            lblMsg.Visible = true;
            return;
        }

        // The login uniqueness check runs before Page.IsValid and before the placeholder check
        // passes through, so a duplicate login is reported even when other fields still fail
        // validation; the placeholder message takes precedence over both.
        if (!_invitedUsersBus.VerifyUniqueLoginID(txtLoginID.Text)) {
            lblMsg.Text = "This LoginID is already being used by another User, please select another LoginID.";
            lblMsg.Visible = true;
            return;
        }

        // Preview stops here on any failed validator, leaving the edit panels visible with the
        // validation summary, so an invalid entry never reaches the preview panel or the submit
        // button.
        if (!this.Page.IsValid) {
            return;
        }

        // The middle initial is kept in a hidden field in the hidden-value form produced by
        // SetHidden, carried across the preview postback alongside the visible text box.
        txtUserMI.Value = _cryptoBus.SetHidden(txtMI.Text);
        string linkText = "<FONT COLOR=\"#0000FF\"><U>CLICK HERE</U></FONT>";
        // Only the invitee name is HTML-encoded here because it comes straight from the text
        // boxes; the invitor and team name are inserted as returned. The link placeholder becomes
        // fixed display text in the preview only, since the real invitation link depends on the
        // invite code that exists only after the insert on submit.
        string bodyHtml = templateHtml
            .Replace("[Invitor]", _invitedUsersBus.GetInvitor())
            .Replace("[Invitie]", HttpUtility.HtmlEncode(txtFirstName.Text + " " + txtLastName.Text))
            .Replace("[TeamNm]", _invitedUsersBus.GetTeamNm())
            .Replace("[LinkUrl]", linkText);
        litBodyHtml.Text = bodyHtml;
        txtSubjectView.Text = HttpUtility.HtmlEncode(txtSubject.Text);
        txtToView.Text = txtEmail.Text;
        pnlEdit.Visible = false;
        pnlEdit2.Visible = false;
        pnlView.Visible = true;
    }

    /// <summary>
    /// Returns from the preview to the edit panels without clearing any entered values.
    /// </summary>
    protected void BtnEdit_OnClick(object sender, EventArgs e) {
        pnlView.Visible = false;
        pnlEdit.Visible = true;
        pnlEdit2.Visible = true;
    }
}
