/*
 * Shows one email template read-only and deletes it when the user confirms. Page_Load first ends
 * the response unless the user holds at least one of the two template delete permissions. On the
 * first request it reads the template ID from the query string, sets the title and button, and
 * fills the fields. The ID is then carried encrypted in a hidden field, so the postback click
 * handler reads it from there rather than from the query string. Page_Unload disposes the business
 * object created for each request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class Home_Admin_Email_EmailTemplateDelete : BasePage
{
    private EmailTemplatesBus _EmailTemplateBus;
    /// <summary>
    /// Set only on the first, non-postback request, so it keeps its default value during the delete
    /// postback.
    /// </summary>
    private int _emailTemplateID;

    protected CryptoBus _cryptoBus;
    /// <summary>
    /// Holds the HTML-decoded template body after LoadFlds runs and stays empty otherwise.
    /// </summary>
    protected string _EmailTemplate = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.PageInit();

        _EmailTemplateBus = new EmailTemplatesBus();
        _cryptoBus = new CryptoBus();
        if ((!_EmailTemplateBus.VerifyEmailAppTemplateDeletePermissions) && (!_EmailTemplateBus.VerifyEmailTeamTemplateDeletePermissions))
        {
            ActionReturn _empty = new ActionReturn(false, "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "], but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
            // Ending here stops the field loading and the click handler from running for users
            // without either permission.
            Response.End();
        }

        if (!Page.IsPostBack)
        {
            _emailTemplateID = Qs.getInt32("eID");
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_EmailTemplateBus != null) { _EmailTemplateBus.Dispose(); _EmailTemplateBus = null; ;}
        if (_cryptoBus != null) { _cryptoBus = null; };
    }

    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from a .inc file named after the site map node's
                // ResourceKey under the "incPath" folder.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Delete this Email Template");

        LoadFlds();
    }

    protected void LoadFlds()
    {
        System.Data.DataTable dt = _EmailTemplateBus.Get(_emailTemplateID);
        if (dt != null && dt.Rows.Count > 0)
        {
            // The team panel is shown only for TeamCustom templates and is hidden for every other
            // type.
            if (Db.getInt32(dt, 0, "TemplateType") == (int)EmailTemplateTypes.TeamCustom)
            {
                pnlTeam.Visible = true;
            }
            else
            {
                pnlTeam.Visible = false;
            }

            txtTemplateType.Text = _EmailTemplateBus.GetTypeDesc(Db.getInt32(dt, 0, "TemplateType"));
            txtTemplateSubject.Text = Db.getString(dt, 0, "TemplateSubject");
            txtTemplateDesc.Text = Db.getString(dt, 0, "TemplateDesc");
            txtReplyEmailAddress.Text = Db.getString(dt, 0, "ReplyEmailAddress");
            _EmailTemplate = HttpUtility.HtmlDecode(Db.getString(dt, 0, "TemplateBodyHtml"));
            // SetHidden encrypts the ID, and BtnSubmit_OnClick reverses it with GetHidden.
            txtEID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt, 0, "EmailTemplateID")));

            DataTable ddlTeamsdt = _EmailTemplateBus.GetTeamsCbo();
            // This is a linear search for the option matching the template's TeamID. If none
            // matches, txtTeamNm keeps its existing text.
            for (int i = 0; i < ddlTeamsdt.Rows.Count; i++)
            {
                if (Db.getInt32(dt, 0, "TeamID") == Db.getInt32(ddlTeamsdt, i, "OptionValue"))
                {
                    txtTeamNm.Text = Db.getString(ddlTeamsdt, i, "OptionText");
                    break;
                }
            }
        }
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        int emailTemplateID = ConvertNull.ToInt32(_cryptoBus.GetHidden(this.txtEID.Value));

        string errMsg = string.Empty;
        bool retValue = _EmailTemplateBus.Delete(emailTemplateID, out errMsg);

        // The label is shown in both outcomes, but its text is set only on failure.
        lblMsg.Visible = true;
        if (retValue)
        {
            pnlView.Visible = false;
            pnlSuccess.Visible = true;
        }
        else
        {
            // When Delete fails without giving a reason, a generic message is shown instead.
            if (errMsg == string.Empty)
            {
                lblMsg.Text = "Error deleting Email Template.";
            }
            else
            {
                lblMsg.Text = errMsg;
            }
        }
    }
}
