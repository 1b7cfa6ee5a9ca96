/*
 * Lets a user with post-create permission reply to the thread named by the fID and tID query
 * values. Page_Load checks the permission on every request and fills the page only on the first;
 * the submit handler saves the encoded editor contents through the ForumBus that Page_Unload
 * disposes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Replies to a thread (QS fID, tID): the post is saved by ForumBus.AddPost, which also mails the
/// forum's subscribers. Modelled on PostModify.
/// </summary>
public partial class Home_Forum_PostAdd : BasePage
{
    private ForumBus _forumBus = null;

    int _ForumID = 0;
    int _ThreadID = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        _forumBus = new ForumBus();

        // Read again on each postback, since the submit handler needs both ids and the fields are
        // not kept between requests.
        _ForumID = Qs.getInt32("fID");
        _ThreadID = Qs.getInt32("tID");

        if (!_forumBus.VerifyPostCreatePermissions)
        {
            ActionReturn ret = new ActionReturn(false, "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] with fID=[" + _ForumID + "] and tID=[" + _ThreadID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
            // Throwing a 403 ends the request before InitFlds or the submit handler can run for a
            // refused user.
            throw new HttpException(403, "Access denied.");
        }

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
    }

    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Save New Post");

        txtName.Text = _forumBus.GetForumNm(_ForumID);
        txtThread.Text = _forumBus.GetThreadDesc(_ForumID, _ThreadID);

        rfvFullDesc.ErrorMessage = "Must enter a post full description.";

        RadEditorDesc.Skin = this.Page.Theme;
    }

    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        if (this.Page.IsValid)
        {
            string _ReturnMsg = string.Empty;

            // Both the editor's HTML and its plain text are HTML-encoded before saving; _ReturnMsg
            // receives the forum layer's message, which the failure branch shows.
            bool isSuccessful = _forumBus.AddPost(_ForumID, _ThreadID, HttpUtility.HtmlEncode(RadEditorDesc.Html), HttpUtility.HtmlEncode(RadEditorDesc.Text), out _ReturnMsg);

            lblMsg.Visible = true;
            if (isSuccessful)
            {
                lblMsg.Text = "Successfully created new Post";
                // Hiding the button keeps the same reply from being saved again from this page.
                btnSubmit.Visible = false;
            }
            else
            {
                lblMsg.Text = _ReturnMsg;
            }
        }
    }
}
