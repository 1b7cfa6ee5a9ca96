/*
 * Runs a forgot-password form protected by a captcha word kept in session. On the first load it
 * stores a new word and fills the page with header, middle and footer include text, the
 * password-hint list and the validator patterns. On submit, once the validators pass, the typed
 * text is compared with the stored word, ignoring case, and a new word is stored whether or not it
 * matched. Only on a match are the email, hint and answer passed to ForgotPwdBus.RequestLink, and
 * its result picks the message shown. A CaptchaBus is created in each Page_Load and disposed in
 * Page_Unload.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class ForgotPassword : BaseExtPage
{
    #region Declarations
    /// <summary>
    /// Lives only for one request, so the click handler relies on Page_Load having created it
    /// earlier in the same request.
    /// </summary>
    protected CaptchaBus _captchaBus = null;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        #region Set base.PageInit
        PageInit();
        #endregion
        _captchaBus = new CaptchaBus();
        // The word is stored only on the first load; on postback the session must still hold the
        // word the user saw so the click handler can check it.
        if (!Page.IsPostBack)
        {
            Context.Session["CaptchaImageText"] = _captchaBus.SelectWord();
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_captchaBus != null)
        {
            _captchaBus.Dispose();
            _captchaBus = null;
        }
    }

    #region Events
    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            string captchaText = string.Empty;
            // With no session entry captchaText stays empty, and the Length check below then
            // treats the input as wrong.
            if (Context.Session["CaptchaImageText"] != null)
            {
                captchaText = Convert.ToString(Context.Session["CaptchaImageText"]);
            }
            // Both sides are lowered, so "AbC" typed against a stored "abc" matches.
            if (captchaText.Length > 0 && string.Compare(captchaText.ToLower(), Convert.ToString(txtCaptcha.Text).ToLower()) == 0)
            {
                txtCaptcha.Text = string.Empty;
                // Replacing the word after a correct answer lets each word pass only one
                // submission.
                Context.Session["CaptchaImageText"] = _captchaBus.SelectWord();
                ForgotPwdBus oBus = new ForgotPwdBus();
                bool _ret = oBus.RequestLink(txtEmail.Text, ConvertNull.ToString(cboPasswordHint.SelectedValue), txtPasswordHintAnswer.Text);
                if (_ret)
                {
                    lblMsg.Text = "An email was sent to your email address that will allow you to reset your password. Please check your email account.";
                    lblMsg.Visible = true;
                }
                else
                {
                    lblMsg.Text = "An error occurred while validating the information you submitted. Please try again or contact an administrator.";
                    lblMsg.Visible = true;
                }
            }
            else
            {
                lblMsg.Text = "Security Validation Text incorrect.";
                lblMsg.Visible = true;
                txtCaptcha.Text = string.Empty;
                // A wrong answer also gets a new word, so a retry faces a new challenge.
                Context.Session["CaptchaImageText"] = _captchaBus.SelectWord();
            }
        }
    }
    #endregion

    #region Private Functions

    protected void InitFlds()
    {
        BtnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnSubmit.Attributes.Add("Title", "Submit");

        // Each include is read from the "incPath" folder and run through IncUtils.FormatParams
        // before display.
        litHdr.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "ForgotPassword_Header.inc"));
        litMiddle.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "ForgotPassword_Middle.inc"));
        litFooter.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "ForgotPassword_Footer.inc"));

        Combo oCombo = new Combo();
        cboPasswordHint.DataSource = oCombo.GetPasswordHint();
        // These names must match the fields of the data returned by GetPasswordHint, or DataBind
        // fails.
        cboPasswordHint.DataTextField = "OptionText";
        cboPasswordHint.DataValueField = "OptionValue";
        cboPasswordHint.DataBind();

        // UI Validation objects
        UserUIValidation oValidation = new UserUIValidation();
        revEmail.ValidationExpression = oValidation.revEmail_ValidationExpression;
        rev2Email.ValidationExpression = oValidation.rev2Email_ValidationExpression;
        revPasswordHintAnswer.ValidationExpression = oValidation.revPasswordHintAnswer_ValidationExpression;
        revEmail.ErrorMessage = oValidation.revEmail_ErrorMessage;
        rev2Email.ErrorMessage = oValidation.rev2Email_ErrorMessage;
        revPasswordHintAnswer.ErrorMessage = oValidation.revPasswordHintAnswer_ErrorMessage;
    }
    #endregion
}
