/*
 * Lets a user set a new password through a one-time link given by the LinkID query value. On first
 * load the page parses the link GUID and checks it with ForgotPwdBus.ValidateLinkID. If the link
 * maps to a non-empty user value, it stores that value and the link GUID in hidden fields through
 * CryptoBus.SetHidden; otherwise it redirects to ErrDefault.aspx. On submit the hidden fields are
 * read back, the link is validated again, the password is changed with ChgPwd and, on success, the
 * link is finalized. A ForgotPwdBus is created on each load and disposed on unload.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class PasswordResetOTL : BaseExtPage
{

    /// <summary>
    /// Parsed from the query string on first load only; postbacks do not set it, so the submit
    /// handler reads the link from the txtLinkGuid hidden field instead.
    /// </summary>
    protected Guid _LinkGuid;
    /// <summary>
    /// Created in every Page_Load, postbacks included, so BtnSubmit_OnClick has an instance to use;
    /// it is released in Page_Unload.
    /// </summary>
    protected ForgotPwdBus _forgotPwdBus;

    #region Custom properties of this page
    protected new DefaultProfile Profile
    {
        get
        {
            // The cast throws if the request's profile is not a DefaultProfile.
            return (DefaultProfile)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _forgotPwdBus = new ForgotPwdBus();

        if (!IsPostBack)
        {
            if (Request.QueryString["LinkID"] != null)
            {
                string strLinkID = ConvertNull.ToString(Request.QueryString["LinkID"]);
                if (strLinkID != string.Empty)
                {
                    if (DataValidation.VerifyValidGuid(strLinkID))
                    {
                        _LinkGuid = new Guid(strLinkID);
                    }
                }
            }

            if (_LinkGuid.ToString() == "00000000-0000-0000-0000-000000000000")
            {
                Response.Redirect("ErrDefault.aspx", true);
            }

            // VerifyLink redirects with endResponse set to true when the link fails, which stops
            // the request, so InitFlds only runs for a link that validated with a non-empty user
            // value.
            VerifyLink();
            InitFlds();
        }
    }
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_forgotPwdBus != null)
        {
            _forgotPwdBus.Dispose();
            _forgotPwdBus = null;
        }
    }

    protected void InitFlds()
    {
        BtnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnSubmit.Attributes.Add("Title", "Submit");

        BtnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnReturn.Attributes.Add("Title", "Return");

        // Header, middle and footer text are read from .inc files under the incPath setting and
        // passed through IncUtils.FormatParams.
        litHdr.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "PasswordResetOTL_Header.inc"));
        litMiddle.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "PasswordResetOTL_Middle.inc"));
        litFooter.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "PasswordResetOTL_Footer.inc"));

        UserUIValidation UIVal = new UserUIValidation();

        // Validator patterns and messages are taken from UserUIValidation.
        revLoginID.ValidationExpression = UIVal.revLoginID_ValidationExpression;
        revPwd.ValidationExpression = UIVal.revPwd_ValidationExpression;

        revLoginID.ErrorMessage = UIVal.revLoginID_ErrorMessage;
        revPwd.ErrorMessage = UIVal.revPwd_ErrorMessage;
        rfvPwd.ErrorMessage = UIVal.rfvPwd_ErrorMessage;
        cvPwd.ErrorMessage = UIVal.cvPwd_ErrorMessage;
    }

    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        string strDesc = string.Empty;

        if (Page.IsValid)
        {
            CryptoBus CBUS = new CryptoBus();
            // The user value comes back from the hidden field that VerifyLink filled; an empty
            // result stops the change with an error message.
            string strUG = ConvertNull.ToGuidString(CBUS.GetHidden(txtUG.Value));

            if (strUG.Trim() == string.Empty)
            {
                lblMsg.Text = "Error: page data incorrect.";
                lblMsg.Visible = true;
                return;
            }

            string strLnkGuid = ConvertNull.ToGuidString(CBUS.GetHidden(txtLinkGuid.Value));

            string strLinkUG = string.Empty;
            // The link is validated again at submit time, since its state may have changed after
            // the page was loaded.
            if (!_forgotPwdBus.ValidateLinkID(strLnkGuid, out strLinkUG))
            {
                lblMsg.Text = "Error: this link is no longer valid.";
                lblMsg.Visible = true;
                return;
            }

            // ChgPwd gets the typed login ID together with the user value tied to the link;
            // strDesc holds its message when it fails.
            bool IsSuccess = _forgotPwdBus.ChgPwd(txtLoginID.Text, strUG, txtPwd.Text, out strDesc);

            if (IsSuccess)
            {
                // FinalizeLink is called only after a successful change, so a failed attempt does
                // not finalize the link.
                _forgotPwdBus.FinalizeLink(strLnkGuid);
                lblMsg.Text = "Successfully Changed Your Password.";

                // With validators disabled and Submit hidden, the only action left is Return,
                // which goes to Login.aspx.
                rfvLoginID.Enabled = false;
                rfvPwd.Enabled = false;
                revLoginID.Enabled = false;
                revPwd.Enabled = false;
                cvPwd.Enabled = false;
                lblMsg.Visible = true;

                BtnReturn.Visible = true;
                BtnSubmit.Visible = false;
            }
            else
            {
                // An empty description falls back to a generic message; otherwise the text from
                // ChgPwd is shown as is.
                if (strDesc == string.Empty)
                {
                    lblMsg.Text = "An error occurred while changing your password. Please try again or contact an administrator.";
                    lblMsg.Visible = true;
                }
                else
                {
                    lblMsg.Text = strDesc;
                    lblMsg.Visible = true;
                }
            }

            if (CBUS != null)
            {
                CBUS = null;
            }
        }
    }
    protected void BtnReturn_OnClick(object sender, EventArgs e)
    {
        Response.Redirect("Login.aspx", true);
    }

    protected void VerifyLink()
    {
        string strUG = string.Empty;

        // Uses a local ForgotPwdBus, separate from the page field, and disposes it at the end of
        // this method.
        ForgotPwdBus _forgotPwdBus = new ForgotPwdBus();
        bool IsSuccess = _forgotPwdBus.ValidateLinkID(_LinkGuid.ToString(), out strUG);

        if (IsSuccess)
        {
            // A valid link must also map to a non-empty user value; both that value and the link
            // GUID are encoded into hidden fields for BtnSubmit_OnClick to read back.
            if (strUG != string.Empty)
            {
                CryptoBus CBUS = new CryptoBus();
                txtUG.Value = CBUS.SetHidden(strUG);
                txtLinkGuid.Value = CBUS.SetHidden(_LinkGuid.ToString());
            }
            else
            {
                Response.Redirect("ErrDefault.aspx", true);
            }
        }
        else
        {
            Response.Redirect("ErrDefault.aspx", true);
        }

        if (_forgotPwdBus != null)
        {
            _forgotPwdBus.Dispose();
            _forgotPwdBus = null;
        }
    }
}
