/*
 * Renders an email composition page and sends the message that members write on it. Page_Load
 * creates the email, template and crypto bus objects on every request, and Page_Unload releases
 * them. On the first load, InitFlds fills the member and template lists, prefills To and Subject
 * from the query string, and stores the sender's address in a hidden field through _cryptoBus. On
 * postback, that address is read back so that BtnSubmit_OnClick can pass it to SendEmail as the
 * sender. BtnEmailTemplate_OnClick copies a stored template's subject and body into the form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class Home_Email_Default : BasePage
{
    protected EmailBus _emailBus = null;
    protected EmailTemplatesBus _emailTemplateBus = null;
    /// <summary>
    /// Filled by GetMemberList on first load and restored from the hidden field on each postback,
    /// because page fields do not survive between requests.
    /// </summary>
    protected String _CurrentUserEmailAddress = "";
    protected CryptoBus _cryptoBus = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        _emailBus = new EmailBus();
        _emailTemplateBus = new EmailTemplatesBus();
        _cryptoBus = new CryptoBus();

        if (!Page.IsPostBack)
        {
            InitFlds();
        }
        else
        {
            // Shown on every postback; BtnEmailTemplate_OnClick hides it again after it loads a
            // template.
            ValidationSummary1.Visible = true;
            _CurrentUserEmailAddress = _cryptoBus.GetHidden(txtCurrentUserEmailAddress.Value);
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_emailBus != null)
        {
            _emailBus.Dispose();
            _emailBus = null;
        }
        if (_emailTemplateBus != null)
        {
            _emailTemplateBus.Dispose();
            _emailTemplateBus = null;
        }
        // The crypto bus is only dropped here, while the other two buses are disposed first.
        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    private void InitFlds()
    {
        if (System.Web.SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (System.Web.SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        this.btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        this.btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        this.btnSubmit.Attributes.Add("Title", "Send Email Message");

        this.btnEmailTemplate.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        this.btnEmailTemplate.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        this.btnEmailTemplate.Attributes.Add("Title", "Use Email Template");

        // The out parameter also supplies the current user's address, which is kept as the sender.
        DataTable dt = _emailBus.GetMemberList(out _CurrentUserEmailAddress);

        lstMembers.DataSource = dt;
        lstMembers.DataTextField = "DataText";
        lstMembers.DataValueField = "DataValue";
        lstMembers.DataBind();
        lstMembers.SelectedIndex = 0;

        DataTable dt2 = _emailTemplateBus.GetEmailDropDownList();
        // The template list stays unbound when no templates come back, leaving its SelectedIndex
        // at -1, which BtnEmailTemplate_OnClick checks.
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            lstEmailTemplates.DataSource = dt2;
            lstEmailTemplates.DataTextField = "OptionText";
            lstEmailTemplates.DataValueField = "OptionValue";
            lstEmailTemplates.DataBind();
            lstEmailTemplates.SelectedIndex = 0;
        }

        rfvTo.ErrorMessage = "Must enter an email address [To].";
        rfvSub.ErrorMessage = "Must enter an email Subject.";
        rfvMsg.ErrorMessage = "Must enter an email Message.";

        // Passes the address through SetHidden so that Page_Load can recover it with GetHidden on
        // postback.
        txtCurrentUserEmailAddress.Value = _cryptoBus.SetHidden(_CurrentUserEmailAddress);

        if (Request.QueryString["gID"] != null)
        {
            // Appends to any text already in the box rather than replacing it.
            txtTo.Text += _emailBus.GetEmailAddressByGuid(Request.QueryString["gID"]);
        }

        if (Request.QueryString["tdID"] != null)
        {
            // A non-numeric tdID makes int.Parse throw, so this branch expects a numeric id.
            int id = int.Parse(Request.QueryString["tdID"]);
            txtSub.Text += HttpUtility.HtmlEncode(_emailBus.GetForumThreadDesc(id));
        }

        RadEditorMsg.Skin = Page.Theme;
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        // Sends nothing unless the To, Subject and Message validators pass.
        if (Page.IsValid)
        {
            String mErrorMsg = String.Empty;

            Boolean isSuccess = _emailBus.SendEmail(txtTo.Text, txtCc.Text, txtBcc.Text, txtSub.Text, RadEditorMsg.Html, nsoftware.IPWorks.HtmlmailerPriorities.hpxNormal, _CurrentUserEmailAddress, out mErrorMsg);
            if (isSuccess)
            {
                lblMsg.Text = "Successfully sent email message.";
                lblMsg.Visible = true;
            }
            else
            {
                lblMsg.Text = mErrorMsg;
                lblMsg.Visible = true;
            }
        }
    }

    protected void BtnEmailTemplate_OnClick(Object sender, EventArgs e)
    {
        if (lstEmailTemplates.SelectedIndex != -1)
        {
            // Looks up the selected template by its id and uses only the first returned row.
            DataTable dt = _emailTemplateBus.Get(ConvertNull.ToInt32(lstEmailTemplates.SelectedValue));

            if (dt != null && dt.Rows.Count > 0)
            {
                String mTemplateSubject = Db.getString(dt, 0, "TemplateSubject");
                // An empty template subject leaves whatever the user already typed.
                if (mTemplateSubject != String.Empty)
                {
                    txtSub.Text = mTemplateSubject;
                }

                String mTemplateBodyHtml = Db.getString(dt, 0, "TemplateBodyHtml");
                if (mTemplateBodyHtml != String.Empty)
                {
                    // The body is decoded from its stored HTML-encoded form before it goes into
                    // the editor.
                    RadEditorMsg.Html = HttpUtility.HtmlDecode(mTemplateBodyHtml);
                }
                ValidationSummary1.Visible = false;
            }
        }
    }
}
