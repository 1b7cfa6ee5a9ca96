/*
 * Code-behind for a page that creates a forum. Page_Load builds a ForumBus that the handlers
 * share, and runs field setup on the first request only. Setup fills in the page title, button
 * attributes, spell-checker settings and validator rules. The submit handler passes the name and
 * description to AddForum and shows the result. Page_Unload disposes the ForumBus.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Forum_ForumAdd : BasePage
{
    /// <summary>
    /// Created anew on every request in Page_Load, so BtnSubmit_OnClick can use it on postback;
    /// released in Page_Unload.
    /// </summary>
    private ForumBus _forumBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _forumBus = new ForumBus();

        // Attempts to catch the hacker when attempt tampering with the admin module
        if (!_forumBus.VerifyForumCreatePermissions)
        {
            ActionReturn actReturn = new ActionReturn(false, "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
        }

        // Setup runs only on the first request, not on postbacks.
        if (!Page.IsPostBack) { InitFlds(); }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Setting the field to null after disposing means a second call skips the dispose.
        if (_forumBus != null) { _forumBus.Dispose(); _forumBus = null; }
    }

    private void InitFlds()
    {
        // Set Page Title for Content
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description comes from an .inc file named after the node's ResourceKey in
                // the incPath folder; for example, key "ForumAdd" reads incPath + "ForumAdd.inc".
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Save New Forum");

        RadSpell1.Skin = Page.Theme;
        RadSpell1.ButtonType = Telerik.WebControls.ButtonType.PushButton;

        RadSpell2.Skin = Page.Theme;
        RadSpell2.ButtonType = Telerik.WebControls.ButtonType.PushButton;

        // The appended quantifiers allow a name of 1–50 characters and a description of 1–2000
        // characters from the pattern's character set.
        revName.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        revDesc.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,2000}";

        revName.ErrorMessage = "Forum Name contains invalid data.";
        revDesc.ErrorMessage = "Forum Description contains invalid data.";
        rfvName.ErrorMessage = "Must enter an forum name.";
        rfvDesc.ErrorMessage = "Must enter an forum description.";
    }
    // BUTTON CLICK EVENTS =======================================
    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        // Acts only when all validators passed; otherwise no message is shown.
        if (Page.IsValid)
        {
            string sFailureReason = string.Empty;

            bool bStatus = _forumBus.AddForum(txtName.Text, txtDesc.Text, out sFailureReason);

            lblMsg.Visible = true;

            if (bStatus)
            {
                lblMsg.Text = "Successfully created new Forum";
            }
            else
            {
                // On failure, the label shows the reason that AddForum returned through its out
                // parameter.
                lblMsg.Text = sFailureReason;
            }
        }
    }
}
