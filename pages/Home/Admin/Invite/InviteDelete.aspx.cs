/*
 * Shows an admin a read-only preview of one team invitation email and lets them confirm deleting
 * that invitation. On the first request, Page_Load reads the invitation id from the query string,
 * and InitFlds fills the preview and stores the id in a hidden field through CryptoBus. On the Yes
 * postback, btnYes_OnClick reads that hidden id back, requires it to be nonzero and equal to the
 * query-string id, and then asks InvitedUsersBus to delete the invitation. Both bus objects are
 * created in Page_Load and released in Page_Unload, so they are only usable between those two
 * events.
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
using System.Security.Cryptography;

public class Home_Admin_Invite_InviteDelete : BasePage
{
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
    protected TextBox txtOrigInviteDt;
    protected TextBox txtLastInviteDt;
    protected Panel pnlLastInvite;
    protected TextBox txtToView;
    protected TextBox txtSubjectView;
    protected Literal litBodyHtml;
    protected Panel pnlViewEmail;
    protected Button btnYes;
    protected Panel Panel2;
    protected Panel pnlDelete;
    protected Panel pnlReturn;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtUID;
    protected HtmlForm form1;

    protected InvitedUsersBus _invitedUsersBus;
    /// <summary>
    /// Set from the "uID" query-string value on every request, including postbacks, so the click
    /// handler can compare it with the hidden field.
    /// </summary>
    protected int _UserInvitedID;
    protected CryptoBus _cryptoBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();
        _invitedUsersBus = new InvitedUsersBus();
        _cryptoBus = new CryptoBus();
        _UserInvitedID = Qs.getInt32("uID");

        // The preview is only filled on the first GET; on postbacks the controls keep their values
        // from view state.
        if (!IsPostBack)
            InitFlds();
    }
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_invitedUsersBus != null)
        {
            _invitedUsersBus.Dispose();
            _invitedUsersBus = null;
        }
        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    private void InitFlds()
    {
        //Page title & description
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }
        
        //Hyperlink to accept team invitation
        string _sHyperlink = "<FONT COLOR=\"#0000FF\"><U>CLICK HERE</U></FONT>";

        // If no row comes back, the preview stays empty, but the hidden id is still written below.
        System.Data.DataTable _dt = _invitedUsersBus.Get(_UserInvitedID);
        if (_dt != null && _dt.Rows.Count > 0)
        {
            //Replace lableded text in invitation email with actual values
            string _sEmailBody = System.Web.HttpUtility.HtmlDecode(Db.getString(_dt, 0, "TemplateBodyHtml"));
            // Placeholders are replaced in this order on the decoded template. Only the invitee
            // name is HTML-encoded here, and the link placeholder gets fixed display markup
            // instead of a working URL.
            _sEmailBody = _sEmailBody.Replace("[Invitor]", _invitedUsersBus.GetInvitor(_UserInvitedID));
            _sEmailBody = _sEmailBody.Replace("[Invitie]", System.Web.HttpUtility.HtmlEncode(Db.getString(_dt, 0, "FirstNm") + " " + Db.getString(_dt, 0, "LastNm")));
            _sEmailBody = _sEmailBody.Replace("[TeamNm]", _invitedUsersBus.GetTeamNm(Db.getInt32(_dt, 0, "TeamID")));
            _sEmailBody = _sEmailBody.Replace("[LinkUrl]", _sHyperlink);
            litBodyHtml.Text = _sEmailBody;
            
            //Populate Email Meta Data for viewing.
            txtSubjectView.Text = System.Web.HttpUtility.HtmlEncode(Db.getString(_dt, 0, "TemplateSubject"));
            txtToView.Text = Db.getString(_dt, 0, "EmailAddress");
            txtOrigInviteDt.Text = Db.getString(_dt, 0, "CreateWhen").ToString();
            // An empty LastChangedWho is taken to mean the invitation was never re-sent, so the
            // last-invite panel stays hidden.
            if (Db.getString(_dt, 0, "LastChangedWho") != string.Empty)
            {
                txtLastInviteDt.Text = Db.getString(_dt, 0, "LastChangedWhen").ToString();
                pnlLastInvite.Visible = true;
            }
        }
        
        // Round-trips the id through the form so the Yes handler can check it against the query
        // string.
        txtUID.Value = _cryptoBus.SetHidden(_UserInvitedID.ToString());
    }
    

    protected void btnYes_OnClick(Object sender, EventArgs e)
    {
        lblMsg.Visible = true;
        int _nUID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtUID.Value));

        // A result of 0 means the hidden value could not be read as an id.
        if (_nUID == 0)
        {
            lblMsg.Text = "Error: Page data Error.";
            return;
        }
        // Blocks deleting when the hidden id and the current "uID" query value differ, for example
        // if the URL was changed after the page loaded.
        if (_nUID != _UserInvitedID)
        {
            lblMsg.Text = "Error: Page data Error.";
            return;
        }

        bool _bSuccess = _invitedUsersBus.DeleteInvitedUser(_nUID);
        if (_bSuccess == true)
        {
            lblMsg.Text = "Successfully deleted User invitation.";
            // On success, the confirm panel is replaced by the return panel so the delete cannot
            // be submitted again from this view.
            pnlDelete.Visible = false;
            pnlReturn.Visible = true;
            return;
        }
        else
        {
            lblMsg.Text = "Error deleting User Invitation.";
            return;
        }
    }
}
