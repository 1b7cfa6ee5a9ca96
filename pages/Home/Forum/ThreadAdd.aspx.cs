/*
 * Lets a user with thread-create permission start a thread in the forum named by the fID query
 * value. Every request checks the permission; the first also fills the page text, forum name,
 * button hover script and validator messages, and a valid submit saves the thread through the
 * ForumBus that Page_Unload disposes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Starts a new thread in a forum (QS fID): a brief description and the first post, saved by
/// ForumBus.AddThread, which also mails the forum's subscribers. Modelled on ThreadModify.
/// </summary>
public partial class Home_Forum_ThreadAdd : BasePage
{
    private ForumBus _forumBus = null;
    int _ForumID;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.PageInit();
        this._forumBus = new ForumBus();
        _ForumID = Qs.getInt32("fID");
        if (!this._forumBus.VerifyThreadCreatePermissions)
        {
            ActionReturn ar = new ActionReturn(false, "Error: User attempted to access page [" + this.Request.ServerVariables["SCRIPT_NAME"] + "] and fID=[" + _ForumID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
            // The 403 ends the request before InitFlds or BtnSubmit_OnClick can run.
            throw new HttpException(403, "Access denied.");
        }
        if (!(this.Page.IsPostBack))
        {
            this.InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (this._forumBus != null)
        {
            this._forumBus.Dispose();
            this._forumBus = null;
        }
    }

    private void InitFlds()
    {
        if (System.Web.SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
            if (System.Web.SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        txtName.Text = this._forumBus.GetForumNm(_ForumID);

        this.btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        this.btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        this.btnSubmit.Attributes.Add("Title", "Save New Thread");
        // The {1,300} quantifier is appended to whatever pattern ValidationStringTicks returns, so
        // if that pattern ends in a single-character class, the brief description must be 1 to 300
        // allowed characters long.
        this.revDesc.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,300}";
        this.revDesc.ErrorMessage = "Thread Description contains invalid data.";
        this.rfvDesc.ErrorMessage = "Must enter an thread description.";
        this.rfvFullDesc.ErrorMessage = "Must enter a thread full description.";
        this.RadEditorDesc.Skin = this.Page.Theme;
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        // Nothing is saved unless every validator on the page, including rfvDesc, revDesc and
        // rfvFullDesc, has passed.
        if (this.Page.IsValid)
        {
            string strMsg = string.Empty;
            // The brief description is passed as typed, checked only by its validators, while the
            // editor's HTML and plain text are both HTML-encoded.
            bool ActionResult = this._forumBus.AddThread(_ForumID,
                txtDesc.Text,
                HttpUtility.HtmlEncode(RadEditorDesc.Html),
                HttpUtility.HtmlEncode(RadEditorDesc.Text),
                out strMsg);
            this.lblMsg.Visible = true;
            if (ActionResult == true)
            {
                this.lblMsg.Text = "Successfully created new Thread";
                // Hiding the button keeps the thread from being created twice from this page.
                this.btnSubmit.Visible = false;
            }
            else
            {
                this.lblMsg.Text = strMsg;
            }
        }
    }
}
