/*
 * Lets an invited person finish signing up from the invitation link, whose LinkID query value must
 * be a GUID naming an invitation that GetLink still returns. The first request prefills the form
 * from that invitation's row, binds the lookup lists and time zones, and keeps the ID in a hidden
 * field in the form CryptoBus.SetHidden gives it. On submit, the ID is read back with GetHidden,
 * the invitation is looked up again, and the form values plus the invitation's login ID go to
 * InvitedUser2Bus.Insert. Both bus objects are created in Page_Load on every request, which
 * ASP.NET runs before the click handler, and are released in Page_Unload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;

/// <summary>
/// The page the invitation mail links to (InvitedUsersBus.SendInvitation, LinkID = the invitation's
/// UserGuid). The invited person completes the details and a password; InvitedUser2Bus.Insert makes
/// the member of the inviting team and removes the invitation, so the link works once.
/// </summary>
public partial class InvitedUserOTL : BaseExtPage
{
    /// <summary>
    /// Created per request in Page_Load and used by the submit handler in the same request;
    /// Page_Unload disposes it.
    /// </summary>
    protected InvitedUser2Bus _invitedUser2Bus;
    protected CryptoBus _cryptoBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();
        _invitedUser2Bus = new InvitedUser2Bus();
        _cryptoBus = new CryptoBus();

        // Filling only on the first request keeps what the user typed and picked; rebinding the
        // lists on a postback would drop the posted selections.
        if (!IsPostBack)
        {
            string strLinkID = ConvertNull.ToString(Request.QueryString["LinkID"]);
            // A missing, malformed, withdrawn or used link (registering deletes the invitation)
            // ends on the error page.
            DataTable dt = DataValidation.VerifyValidGuid(strLinkID) ? _invitedUser2Bus.GetLink(strLinkID) : null;
            // Redirect with true ends the response by throwing ThreadAbortException, so nothing
            // below runs with a null table.
            if (dt == null)
            {
                Response.Redirect("ErrDefault.aspx", true);
            }
            // The submit handler reads the ID from this field through GetHidden, not from the
            // query string.
            txtLinkGuid.Value = _cryptoBus.SetHidden(strLinkID);
            InitFlds(dt);
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Unload runs after rendering on every request, so the bus is disposed even when a
        // redirect has ended the page.
        if (_invitedUser2Bus != null)
        {
            _invitedUser2Bus.Dispose();
            _invitedUser2Bus = null;
        }
        _cryptoBus = null;
    }

    private void InitFlds(DataTable p_Invitation)
    {
        // Pages missing from the site map get no title; otherwise the description is read from
        // incPath plus the node's ResourceKey plus ".inc", so a ResourceKey of "Invite" reads
        // "Invite.inc".
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }

        // Row 0 of the invitation prefills these editable fields.
        txtFirstName.Text = Db.getString(p_Invitation, 0, "FirstNm");
        txtMI.Text = Db.getString(p_Invitation, 0, "MiddleNm");
        txtLastName.Text = Db.getString(p_Invitation, 0, "LastNm");
        txtEmail.Text = Db.getString(p_Invitation, 0, "EmailAddress");
        // A Literal does not encode its text, hence HtmlEncode; the login ID is shown but not
        // editable, and submit takes it from the invitation again.
        litLoginID.Text = HttpUtility.HtmlEncode(Db.getString(p_Invitation, 0, "LoginID"));

        BindList(cboSalutation, _invitedUser2Bus.GetSalutation());
        BindList(cboPasswordHint, _invitedUser2Bus.GetPasswordHint());
        BindList(cboState, _invitedUser2Bus.GetStates());
        BindList(cboCountry, _invitedUser2Bus.GetCountry());
        BindList(cboCompanyState, _invitedUser2Bus.GetStates());
        BindList(cboCompanyCountry, _invitedUser2Bus.GetCountry());

        // Needs a TimeZoneSource stored under "tzs" in application state; without one the cast
        // gives null and GetTimeZoneList throws.
        TimeZoneSource tzs = (TimeZoneSource)HttpContext.Current.Application["tzs"];
        cboTimeZone.DataSource = tzs.GetTimeZoneList();
        cboTimeZone.DataTextField = "TimeZone_Name";
        cboTimeZone.DataValueField = "TimeZone_Code";
        cboTimeZone.DataBind();

        // Set only on the first request; validators keep these properties in view state, which the
        // Page.IsValid check on submit relies on.
        UserUIValidation UIVal = new UserUIValidation();
        revFirstName.ValidationExpression = UIVal.revFirstName_ValidationExpression;
        revMI.ValidationExpression = UIVal.revMI_ValidationExpression;
        revLastName.ValidationExpression = UIVal.revLastName_ValidationExpression;
        revEmail.ValidationExpression = UIVal.revEmail_ValidationExpression;
        revPwd.ValidationExpression = UIVal.revPwd_ValidationExpression;
        revPasswordHintAnswer.ValidationExpression = UIVal.revPasswordHintAnswer_ValidationExpression;
        revFirstName.ErrorMessage = UIVal.revFirstName_ErrorMessage;
        revMI.ErrorMessage = UIVal.revMI_ErrorMessage;
        revLastName.ErrorMessage = UIVal.revLastName_ErrorMessage;
        revEmail.ErrorMessage = UIVal.revEmail_ErrorMessage;
        revPwd.ErrorMessage = UIVal.revPwd_ErrorMessage;
        revPasswordHintAnswer.ErrorMessage = UIVal.revPasswordHintAnswer_ErrorMessage;
        rfvFirstName.ErrorMessage = UIVal.rfvFirstName_ErrorMessage;
        rfvLastName.ErrorMessage = UIVal.rfvLastName_ErrorMessage;
        rfvEmail.ErrorMessage = UIVal.rfvEmail_ErrorMessage;
        rfvPwd.ErrorMessage = UIVal.rfvPwd_ErrorMessage;
        cvPwd.ErrorMessage = UIVal.cvPwd_ErrorMessage;
        rfvPasswordHintAnswer.ErrorMessage = UIVal.rfvPasswordHintAnswer_ErrorMessage;
    }

    /// <summary>
    /// The table must have OptionText and OptionValue columns, or DataBind throws.
    /// </summary>
    private static void BindList(DropDownList p_List, DataTable p_Options)
    {
        p_List.DataSource = p_Options;
        p_List.DataTextField = "OptionText";
        p_List.DataValueField = "OptionValue";
        p_List.DataBind();
    }

    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        // A failed validator leaves the form shown with its messages and stops before Insert.
        if (!Page.IsValid)
        {
            return;
        }

        string strLinkID = _cryptoBus.GetHidden(txtLinkGuid.Value);
        // Checked again because the invitation may have been used or withdrawn after the form was
        // shown.
        DataTable dt = _invitedUser2Bus.GetLink(strLinkID);
        if (dt == null)
        {
            Response.Redirect("ErrDefault.aspx", true);
        }

        string strMsg;
        // The login ID is the one the invitation holds: Insert stores that one and hashes the
        // password with the one given here, so they must be the same.
        bool IsSuccess = _invitedUser2Bus.Insert(strLinkID,
            cboSalutation.SelectedValue, txtFirstName.Text, txtMI.Text, txtLastName.Text, ConvertNull.ToInt32(cboTimeZone.SelectedValue),
            string.Empty, string.Empty, txtEmail.Text, Db.getString(dt, 0, "LoginID"), txtPwd.Text, cboPasswordHint.SelectedValue, txtPasswordHintAnswer.Text, false,
            string.Empty, string.Empty, string.Empty, cboState.SelectedValue, string.Empty, cboCountry.SelectedValue, string.Empty, string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, cboCompanyState.SelectedValue, string.Empty, cboCompanyCountry.SelectedValue,
            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty, out strMsg);

        if (IsSuccess)
        {
            // Swapping panels hides the form, so the same page cannot be submitted again.
            lblMsg.Text = "Welcome to the team. You may now log in with your Login ID and password.";
            pnlForm.Visible = false;
            pnlSuccess.Visible = true;
        }
        else
        {
            // On failure the form stays visible with Insert's message, so the user can correct it
            // and resubmit.
            lblMsg.Text = strMsg;
        }
        lblMsg.Visible = true;
    }
}
