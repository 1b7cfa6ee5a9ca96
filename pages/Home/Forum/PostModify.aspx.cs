/*
 * Handles loading and saving an edit of one forum post. Page_Load sets up the bus objects, takes
 * the forum, thread and post ids, and stops with a 403 if the permission check fails. On a first
 * load, InitFlds fills the read-only forum and thread fields and the editor, and stores the post's
 * user id encrypted in the hidden txtCCID field. On submit, the id is decrypted back and the
 * encoded editor content is passed to UpdatePost. Page_Unload releases the buses.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Supplies the handlers and protected control fields that the page class in namespace ASP fills
/// while it builds the tree.
/// </summary>
public class Home_Forum_PostModify : BasePage, IRequiresSessionState
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavForum UcLeftNavForum1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    protected System.Web.UI.WebControls.Panel PnlTitle;
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected System.Web.UI.WebControls.Panel PnlDesc;
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.TextBox txtThread;
    protected System.Web.UI.WebControls.Panel RadGridHdrDesc;
    protected Telerik.WebControls.RadEditor RadEditorDesc;
    protected System.Web.UI.WebControls.Panel pnlForumPost;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvFullDesc;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtCCID;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Created anew in Page_Load on every request, including postbacks, and disposed in
    /// Page_Unload.
    /// </summary>
    private ForumBus _forumBus = null;

    /// <summary>
    /// These ids stay 0 until Page_Load assigns them. Page_Load runs before postback events, so
    /// BtnSubmit_OnClick sees this request's values.
    /// </summary>
    int _ForumID = 0;
    int _ThreadID = 0;
    int _PostID = 0;

    /// <summary>
    /// Encrypts the user id into txtCCID and decrypts it from there on postback.
    /// </summary>
    protected CryptoBus _cryptoBus = null;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Click events run after this method, so the permission check also guards every submit.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        _forumBus = new ForumBus();
        _cryptoBus = new CryptoBus();

        _ForumID = Qs.getInt32("fID");
        _ThreadID = Qs.getInt32("tID");
        _PostID = Qs.getInt32("pID");

        if (!_forumBus.VerifyPostModifyPermissions)
        {
            // The message names the script and the three ids; the request then ends with the 403
            // thrown on the next line.
            ActionReturn ret = new ActionReturn(false, "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] with fID=[" + _ForumID + "], tID=[" + _ThreadID + "] and pID=[" + _PostID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);    
            throw new HttpException(403, "Access denied.");
        }

        // Fields are filled only on the first request; a postback keeps what the user typed in the
        // editor instead of reloading it.
        if (!IsPostBack)
        {
            InitFlds();
        }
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
        //Page Header
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The path is incPath + ResourceKey + ".inc". For example, a key of "post" gives
                // "<incPath>post.inc".
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + @SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Save Modified Post");


        string forumNm = _forumBus.GetForumNm(_ForumID);
        txtName.Text = forumNm;

        string threadDesc = _forumBus.GetThreadDesc(_ForumID, _ThreadID);
        txtThread.Text = threadDesc;

        string postDesc = string.Empty;
        int uid = 0;
        _forumBus.GetPostInfo(_PostID, out postDesc, out uid);
        // The stored text is HTML-encoded, so it is decoded for the editor; for example
        // "&lt;b&gt;" becomes "<b>". BtnSubmit_OnClick encodes it again before saving.
        RadEditorDesc.Html = HttpUtility.HtmlDecode(postDesc);
        // The uid travels in the page encrypted and is recovered by GetHidden in
        // BtnSubmit_OnClick.
        txtCCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(uid));

        rfvFullDesc.ErrorMessage = "Must enter a thread full description.";

        // Page.Theme is the "ThemeDefault" value set while the tree was built.
        RadEditorDesc.Skin = this.Page.Theme;
    }


    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        // If rfvFullDesc fails, for example because the editor is empty, nothing is saved and
        // ValidationSummary1 shows the message.
        if (this.Page.IsValid)
        {

            string _ReturnMsg = string.Empty;
            int uid = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCCID.Value));
            // A uid that converts to 0 means the hidden value did not decrypt to a usable id, so
            // the update is skipped.
            if (uid == 0)
            {
                lblMsg.Text = "Error: page data incorrect.";
                lblMsg.Visible = true;
                return;
            }

            // Both the HTML and the plain text are encoded before the call, matching the decode in
            // InitFlds; on failure, _ReturnMsg carries the text shown to the user.
            bool isSuccessful = _forumBus.UpdatePost(_PostID, HttpUtility.HtmlEncode(RadEditorDesc.Html), HttpUtility.HtmlEncode(RadEditorDesc.Text), uid, out _ReturnMsg);

            lblMsg.Visible = true;
            if (isSuccessful)
            {
                lblMsg.Text = "Successfully updated Post";
                return;
            }
            else
            {
                lblMsg.Text = _ReturnMsg;
                return;
            }
        }
    }
}
