/*
 * Lets an administrator edit a stored invitation, preview the resulting email and send it again.
 * Page_Load creates the business objects and reads the invitation ID from the query string on
 * every request. On the first load only, InitFlds fills the form from the stored record and keeps
 * values the user does not edit in hidden inputs written through _cryptoBus.SetHidden. Preview
 * validates the template and login ID, fills in the body placeholders and swaps the edit panels
 * for the view panel. Submit then updates the record and sends the invitation, and shows the
 * success panel only when both calls succeed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using System.Net.Mail;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Fields are rebuilt on each request, so anything that must survive a postback is kept in controls
/// or in the hidden inputs declared below.
/// </summary>
public class Home_Admin_Invite_InviteModify : BasePage
{
    #region CONTROLS

    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected TextBox txtFirstName;
    protected RequiredFieldValidator rfvFirstName;
    protected RegularExpressionValidator revFirstName;
    protected TextBox txtMI;
    protected RegularExpressionValidator revMI;
    protected TextBox txtLastName;
    protected RequiredFieldValidator rfvLastName;
    protected RegularExpressionValidator revLastName;
    protected TextBox txtLoginID;
    protected RequiredFieldValidator rfvLoginID;
    protected RegularExpressionValidator revLoginID;
    protected TextBox txtEmail;
    protected RequiredFieldValidator rfvEmail;
    protected RegularExpressionValidator revEmail;
    protected RegularExpressionValidator rev2Email;
    protected TextBox txtSubject;
    protected RequiredFieldValidator rfvSubject;
    protected RegularExpressionValidator revSubject;
    protected Panel pnlBasicInfo;
    protected Panel Panel1;
    protected Telerik.WebControls.RadEditor RadEditorEmailTemplate;
    protected Panel pnlEmailTemplate;
    protected RequiredFieldValidator rfvEmailTemplate;
    protected Button Btn_RefreshEmailTemplate;
    protected Button Btn_Preview;
    protected Panel pnlEdit;
    protected TextBox txtOrigInviteDt;
    protected TextBox txtLastInviteDt;
    protected Panel pnlLastInvite;
    protected TextBox txtToView;
    protected TextBox txtSubjectView;
    protected Literal litBodyHtml;
    protected Panel pnlViewEmail;
    protected Button Btn_Submit;
    protected Button Btn_Edit;
    protected Panel pnlView;
    protected Panel pnlSuccess;
    protected App_UserControls_ucFooter UcFooter1;
    /// <summary>
    /// Each hidden input is written with _cryptoBus.SetHidden and must be read back with
    /// _cryptoBus.GetHidden, so the two calls are always used as a pair.
    /// </summary>
    protected HtmlInputHidden txtLinkUrl;
    protected HtmlInputHidden txtUserMI;
    protected HtmlInputHidden txtUserGuid;
    protected HtmlInputHidden txtReplyEmail;
    protected HtmlInputHidden txtSavedLoginID;
    protected HtmlInputHidden txtUIID;
    protected HtmlInputHidden txtCCID;
    protected HtmlInputHidden txtCreateWhen;
    protected HtmlInputHidden txtLastChangedWho;
    protected HtmlInputHidden txtLastChangedWhen;
    protected Panel pnlEdit2;
    protected HtmlForm form1;

    #endregion

    #region DECLARATIONS

    /// <summary>
    /// Created in Page_Load and disposed in Page_Unload; the click handlers depend on it because
    /// Page_Load runs before postback events.
    /// </summary>
    protected InvitedUsersBus _invitedUsersBus;
    /// <summary>
    /// Used only by InitFlds to load the record; Submit takes the ID from the hidden txtUIID
    /// instead.
    /// </summary>
    protected Int32 _UserInvitedID;
    protected CryptoBus _cryptoBus;

    #endregion

    #region PAGE LOAD

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        _invitedUsersBus = new InvitedUsersBus();
        _cryptoBus = new CryptoBus();

        _UserInvitedID = Qs.getInt32("uID");

        // Loading only on the first request keeps postbacks from overwriting what the user has
        // edited.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
    }

    #endregion

    #region PAGE UNLOAD

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Disposed and then set to null, so a second unload does not dispose it again.
        if (_invitedUsersBus != null)
        {
            _invitedUsersBus.Dispose();
            _invitedUsersBus = null;
        }

        if (_cryptoBus != null)
            _cryptoBus = null;
    }

    #endregion

    #region INITIALIZE

    /// <summary>
    /// Initializes the data.
    /// </summary>
    private void InitFlds()
    {
        // CurrentNode is null when the page is not in the site map; the title and description then
        // keep their markup values.
        if (System.Web.SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
            if (System.Web.SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text is read from an .inc file named after the node's
                // ResourceKey, inside the folder that ConvertPaths returns for "incPath".
                String vFileName = ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + ".inc";
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(vFileName));
            }
        }
        // The goLite and goDim hover scripts must be defined on the client page.
        Btn_Submit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        Btn_Submit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        Btn_Submit.Attributes.Add("Title", "Send Invitation");

        Btn_Preview.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        Btn_Preview.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        Btn_Preview.Attributes.Add("Title", "Preview Email and Send Invitation");

        Btn_Edit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        Btn_Edit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        Btn_Edit.Attributes.Add("Title", "Back to Invitation");

        Btn_RefreshEmailTemplate.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        Btn_RefreshEmailTemplate.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        Btn_RefreshEmailTemplate.Attributes.Add("Title", "Refresh this Email Template with saved default Email Template");

        // A new GUID is made only on the first load, so Preview and Submit postbacks reuse the
        // same value from the hidden input; it is passed to both Update and SendInvitation.
        Guid vUserGuid = Guid.NewGuid();
        txtUserGuid.Value = _cryptoBus.SetHidden(vUserGuid.ToString());

        UserUIValidation vUserUIValidation = new UserUIValidation();

        revEmail.ValidationExpression = vUserUIValidation.revEmail_ValidationExpression;
        rev2Email.ValidationExpression = vUserUIValidation.rev2Email_ValidationExpression;
        revLoginID.ValidationExpression = vUserUIValidation.revLoginID_ValidationExpression;
        revMI.ValidationExpression = vUserUIValidation.revMI_ValidationExpression;
        revFirstName.ValidationExpression = vUserUIValidation.revFirstName_ValidationExpression;
        revLastName.ValidationExpression = vUserUIValidation.revLastName_ValidationExpression;
        // Appending {1,100} makes the pattern from ValidationStringTicks repeat 1 to 100 times,
        // which caps the subject's length.
        revSubject.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,100}";

        revFirstName.ErrorMessage = vUserUIValidation.revFirstName_ErrorMessage;
        revLastName.ErrorMessage = vUserUIValidation.revLastName_ErrorMessage;
        revLoginID.ErrorMessage = vUserUIValidation.revLoginID_ErrorMessage;
        revMI.ErrorMessage = vUserUIValidation.revMI_ErrorMessage;
        revEmail.ErrorMessage = vUserUIValidation.revEmail_ErrorMessage;
        rev2Email.ErrorMessage = vUserUIValidation.rev2Email_ErrorMessage;
        revSubject.ErrorMessage = "Email Subject contains invalid data";

        rfvEmail.ErrorMessage = vUserUIValidation.rfvEmail_ErrorMessage;
        rfvFirstName.ErrorMessage = vUserUIValidation.rfvFirstName_ErrorMessage;
        rfvLastName.ErrorMessage = vUserUIValidation.rfvLastName_ErrorMessage;
        rfvLoginID.ErrorMessage = vUserUIValidation.rfvLoginID_ErrorMessage;
        rfvEmailTemplate.ErrorMessage = "Email Template is required.";
        rfvSubject.ErrorMessage = "Email Subject is required.";

        // If Get returns null or no rows, the form and the hidden record values stay empty.
        System.Data.DataTable vDtbl = _invitedUsersBus.Get(_UserInvitedID);
        if (vDtbl != null)
        {
            if (vDtbl.Rows.Count > 0)
            {
                txtFirstName.Text = Db.getString(vDtbl, 0, "FirstNm");
                txtMI.Text = Db.getString(vDtbl, 0, "MiddleNm");
                txtLastName.Text = Db.getString(vDtbl, 0, "LastNm");
                txtLoginID.Text = Db.getString(vDtbl, 0, "LoginID");
                // The saved login ID lets Preview skip the uniqueness check when the login ID has
                // not changed.
                txtSavedLoginID.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "LoginID"));
                txtEmail.Text = Db.getString(vDtbl, 0, "EmailAddress");
                txtSubject.Text = Db.getString(vDtbl, 0, "TemplateSubject");
                // The body is stored HTML-encoded and is decoded before it goes into the editor.
                RadEditorEmailTemplate.Html = System.Web.HttpUtility.HtmlDecode(Db.getString(vDtbl, 0, "TemplateBodyHtml"));
                txtReplyEmail.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "ReplyEmailAddress"));
                txtUIID.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "UserInvitedID"));
                // The concurrency ID is sent back to Update unchanged along with the record ID.
                txtCCID.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "ConcurrencyID"));
                txtCreateWhen.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "CreateWhen"));
                txtLastChangedWho.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "LastChangedWho"));
                txtLastChangedWhen.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "LastChangedWhen"));
            }
        }
        // The editor's skin follows the page theme.
        RadEditorEmailTemplate.Skin = this.Page.Theme;
    }

    #endregion

    #region REFRESH EMAIL TEMPLATE

    /// <summary>
    /// Replaces the body, subject and reply address with the default invitation template. Name,
    /// login and email fields are left as they are.
    /// </summary>
    protected void BtnRefreshEmailTemplate_OnClick(object sender, EventArgs e)
    {
        EmailTemplatesBus _et = new EmailTemplatesBus();
        System.Data.DataTable vDtbl = _et.Get(EmailTemplateTypes.AppUserInvitation);
        if (vDtbl.Rows.Count > 0)
        {
            RadEditorEmailTemplate.Html = System.Web.HttpUtility.HtmlDecode(Db.getString(vDtbl, 0, "TemplateBodyHtml"));
            txtSubject.Text = Db.getString(vDtbl, 0, "TemplateSubject");
            txtReplyEmail.Value = _cryptoBus.SetHidden(Db.getString(vDtbl, 0, "ReplyEmailAddress"));
        }
    }

    #endregion

    #region SEND

    /// <summary>
    /// Update runs first, and SendInvitation runs only if Update succeeds. Both calls write to
    /// vMsg, so the message shown comes from whichever call failed, or falls back to a generic text
    /// when that call left it empty.
    /// </summary>
    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        String vMsg = String.Empty;

        // The record ID and concurrency ID come from the hidden inputs, not from _UserInvitedID.
        if (_invitedUsersBus.Update(ConvertNull.ToInt32(_cryptoBus.GetHidden(txtUIID.Value)), txtFirstName.Text
                                    , txtMI.Text, txtLastName.Text, txtLoginID.Text
                                    , txtEmail.Text, txtSubject.Text
                                    , RadEditorEmailTemplate.Html
                                    , _cryptoBus.GetHidden(txtUserGuid.Value)
                                    , ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCCID.Value))
                                    , out vMsg))
        {
            // The reply address comes from the hidden input set by InitFlds or by Refresh.
            if (_invitedUsersBus.SendInvitation(txtFirstName.Text, txtLastName.Text
                                                , txtEmail.Text, _cryptoBus.GetHidden(txtReplyEmail.Value)
                                                , txtSubject.Text
                                                , RadEditorEmailTemplate.Html
                                                , _cryptoBus.GetHidden(txtUserGuid.Value)
                                                , out vMsg))

            {
                // On success every edit and view panel is hidden, so only the confirmation
                // remains.
                pnlEdit.Visible = false;

                pnlEdit2.Visible = false;
                pnlView.Visible = false;
                pnlSuccess.Visible = true;
            }
            else
            {
                // On failure the user goes back to the edit panels with their input kept, so they
                // can correct it and try again.
                pnlEdit.Visible = true;
                pnlEdit2.Visible = true;
                pnlView.Visible = false;
                if (vMsg != String.Empty)
                    lblMsg.Text = vMsg;
                else
                    lblMsg.Text = "Error sending invitation.";

                lblMsg.Visible = true;
            }
        }
        else
        {
            pnlEdit.Visible = true;
            pnlEdit2.Visible = true;
            pnlView.Visible = false;
            if (vMsg != String.Empty)
                lblMsg.Text = vMsg;
            else
                lblMsg.Text = "Error sending invitation.";

            lblMsg.Visible = true;
        }
    }

    #endregion

    #region PREVIEW

    /// <summary>
    /// The edit panels are shown first, so any early return leaves the user on the edit form.
    /// </summary>
    protected void BtnPreview_OnClick(object sender, EventArgs e)
    {
        if (lblMsg.Visible)
            lblMsg.Visible = false;

        pnlEdit.Visible = true;
        pnlEdit2.Visible = true;
        pnlView.Visible = false;

        EmailTemplateValidation vET = new EmailTemplateValidation();

        String vMsg = String.Empty;
        if (vET.ValidateEmailTemplate(RadEditorEmailTemplate.Html, out vMsg))
        {
            // The comparison ignores case, so changing "JSmith" to "jsmith" counts as unchanged
            // and skips VerifyUniqueLoginID.
            if (_cryptoBus.GetHidden(txtSavedLoginID.Value).ToLower() != txtLoginID.Text.ToLower())
            {
                if (!_invitedUsersBus.VerifyUniqueLoginID(txtLoginID.Text))
                {
                    lblMsg.Text = "This LoginID is already being used by another User, please select another LoginID.";
                    lblMsg.Visible = true;
                    return;
                }
            }

            // If the validators fail, the edit panels stay visible and the validation summary
            // shows the errors.
            if (Page.IsValid)
            {
                txtUserMI.Value = _cryptoBus.SetHidden(txtMI.Text);
                // The preview shows fixed link text in place of the real invitation URL.
                String vLinkCode = "<FONT COLOR=\"#0000FF\"><U>CLICK HERE</U></FONT>";

                String vBody = RadEditorEmailTemplate.Html;
                // Placeholders are replaced literally and are case-sensitive. The invitee name
                // comes from user input, so it is HTML-encoded; the invitor and team name are
                // inserted as returned.
                vBody = vBody.Replace("[Invitor]", _invitedUsersBus.GetInvitor());
                vBody = vBody.Replace("[Invitie]", System.Web.HttpUtility.HtmlEncode(txtFirstName.Text + " " + txtLastName.Text));
                vBody = vBody.Replace("[TeamNm]", _invitedUsersBus.GetTeamNm());
                vBody = vBody.Replace("[LinkUrl]", vLinkCode);
                litBodyHtml.Text = vBody;

                // The subject is HTML-encoded before it is shown in the read-only view.
                txtSubjectView.Text = System.Web.HttpUtility.HtmlEncode(txtSubject.Text);

                txtToView.Text = txtEmail.Text;

                txtOrigInviteDt.Text = _cryptoBus.GetHidden(txtCreateWhen.Value);

                // The last-invite date is shown only when LastChangedWho is non-empty.
                if (_cryptoBus.GetHidden(txtLastChangedWho.Value) != String.Empty)
                {
                    txtLastInviteDt.Text = _cryptoBus.GetHidden(txtLastChangedWhen.Value);
                    pnlLastInvite.Visible = true;
                }

                pnlEdit.Visible = false;
                pnlEdit2.Visible = false;
                pnlView.Visible = true;

            }
        }
        else
        {
            // The message comes from ValidateEmailTemplate, and the edit panels set above stay
            // visible.
            lblMsg.Text = vMsg;
            lblMsg.Visible = true;
        }
    }

    #endregion

    #region EDIT

    /// <summary>
    /// Returns from the preview to the edit panels; the entered values are still there from the
    /// earlier postback.
    /// </summary>
    protected void BtnEdit_OnClick(object sender, EventArgs e)
    {
        pnlView.Visible = false;
        pnlEdit.Visible = true;
        pnlEdit2.Visible = true;
    }

    #endregion
}
