/*
 * Lets a user with mark-delete permission flag one forum post for deletion. Page_Load reads the
 * forum, thread and post ids from the query string and checks permission. On the first load,
 * InitFlds fills the page with the forum name, the thread description and the post's HTML. The
 * poster's id is encrypted into a hidden field and decrypted on submit, then passed with the three
 * ids to MarkPostDelete. Page_Unload disposes the forum bus.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Forum_PostDelete : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavForum UcLeftNavForum1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected TextBox txtName;
    protected TextBox txtThread;
    protected Panel RadGridHdrDesc;
    protected Label lblMsgHTML;
    protected Panel pnlForumPost;
    protected Button btnSubmit;
    protected Panel Panel2;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtCCID;
    protected HtmlForm form1;

    /// <summary>
    /// Both bus objects are created in each Page_Load and released in Page_Unload, so they last for
    /// one request only.
    /// </summary>
    private ForumBus _forumBus = null;
    private int _ForumID;
    private int _ThreadID;
    private int _PostID;
    /// <summary>
    /// Set on every request in Page_Load. BtnSubmit_OnClick checks it again because ASP.NET still
    /// runs the click handler after Page_Load returns early.
    /// </summary>
    private bool _bHasPermission = false;
    protected CryptoBus _cryptoBus = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _forumBus = new ForumBus();
        _cryptoBus = new CryptoBus();

        _ForumID = Qs.getInt32("fID");
        _ThreadID = Qs.getInt32("tID");
        _PostID = Qs.getInt32("pID");

        _bHasPermission = _forumBus.VerifyPostMarkDeletePermissions;

        if (!_bHasPermission)
        {
            // this should NOT happen so log to DB for inspection
            new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] with fID=[" + _ForumID + "], tID=[" + _ThreadID + "] and pID=[" + _PostID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);

            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            // Hiding Panel2 removes the delete form, so a user without permission gets only the
            // error text.
            Panel2.Visible = false;

            return;
        }

        // one time fill
        if (!this.Page.IsPostBack)
            InitFlds();
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_forumBus != null)
        {
            _forumBus.Dispose();
            _forumBus = null;
        }

        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            // ResourceKey names an .inc file under incPath. Its contents, run through
            // IncUtils.FormatParams, become the page description.
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // incPath found in config file
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Delete Post");

        string sForumName = _forumBus.GetForumNm(_ForumID);
        txtName.Text = sForumName;

        string sThreadDesc = _forumBus.GetThreadDesc(_ForumID, _ThreadID);
        txtThread.Text = sThreadDesc;

        string sPostText = String.Empty;
        int nPostBy = 0;

        // GetPostInfo returns the post text and poster id through out parameters. A poster id of 0
        // here makes the submit handler refuse the delete.
        _forumBus.GetPostInfo(_PostID, out sPostText, out nPostBy);

        // The stored text is HTML-decoded into a Label, so the post's markup renders as HTML.
        lblMsgHTML.Text = HttpUtility.HtmlDecode(sPostText);

        // The poster id makes the round trip in the hidden field through SetHidden, and
        // BtnSubmit_OnClick reads it back with GetHidden.
        txtCCID.Value = _cryptoBus.SetHidden(JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(nPostBy));
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        if (!_bHasPermission)
            return;

        if (this.Page.IsValid)
        {
            string sRetMsg = String.Empty;
            int nPostBy = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCCID.Value));

            // Stops the delete when the decoded poster id converts to 0.
            if (nPostBy == 0)
            {
                lblMsg.Text = "Error: page data incorrect.";
                lblMsg.Visible = true;

                return;
            }

            // sRetMsg is shown only on failure. On success Panel2 is hidden, so the form cannot be
            // submitted again from this page.
            bool bSuccess = _forumBus.MarkPostDelete(_ForumID, _ThreadID, _PostID, nPostBy, out sRetMsg);
            lblMsg.Visible = true;

            if (bSuccess)
            {
                lblMsg.Text = "Successfully marked Post for deletion.";
                Panel2.Visible = false;
            }
            else
            {
                lblMsg.Text = sRetMsg;
            }
        }
    }
}
