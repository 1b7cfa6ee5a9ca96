/*
 * Loads a forum thread into an edit form and saves the changes. On first load, Page_Load reads the
 * forum and thread ids from the query string. InitFlds then fills the time zone list, the forum
 * name, the first post's HTML, the thread description and two concurrency ids. It keeps the ids in
 * hidden fields through CryptoBus.SetHidden. On postback, Page_Load restores the ids from those
 * fields, and BtnSubmit_OnClick sends them with the edited text to ForumBus.UpdateThread.
 * Page_Unload releases the per-request business objects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Web.Profile;
using TimeZoneSourceCode;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;

public partial class Home_Forum_ThreadModify : BasePage
{
    /// <summary>
    /// The three business objects are created anew on every request in Page_Load and released in
    /// Page_Unload.
    /// </summary>
    private ForumBus _forumBus = null;
    int _ForumID;
    int _ThreadID;
    protected UserPreferences _userPreferences = null;
    protected CryptoBus _cryptoBus = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.PageInit();
        this._forumBus = new ForumBus();
        this._userPreferences = new UserPreferences();
        this._cryptoBus = new CryptoBus();
        _ForumID = Qs.getInt32("fID");
        _ThreadID = Qs.getInt32("tID");
        // On a failed check, an ActionReturn is built whose message names the script and both ids.
        if(!this._forumBus.VerifyThreadModifyPermissions)
        {
            ActionReturn ar = new ActionReturn(false,"Error: User attempted to access page [" + this.Request.ServerVariables["SCRIPT_NAME"] + "] and fID=[" + _ForumID + "] and tID=[" + _ThreadID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)",true);
        }
        // Query string ids are used only on first load.
        if (!(this.Page.IsPostBack))
        {
            this.InitFlds();
        }
        else
        {
            // On postback the ids are read back from the hidden fields written by InitFlds. They
            // replace the query string values, so the save uses the ids rendered with the form.
            _ThreadID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txttID.Value));
            _ForumID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtfID.Value));
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (this._forumBus != null)
        {
            this._forumBus.Dispose();
            this._forumBus = null;
        }
        if (this._userPreferences != null)
        {
            this._userPreferences.Dispose();
            this._userPreferences = null;
        }
        if (this._cryptoBus != null)
        {
            this._cryptoBus = null;
        }

     }

    private void InitFlds()
    {
        if (System.Web.SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
            if (System.Web.SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        // The time zone source is a shared object held in application state under "tzs".
        TimeZoneSource TZSClient = (TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
        try
        {
            cboTimeZone.DataSource = TZSClient.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            string tzPref = this._userPreferences.Get("TimeZonePref");
            // An empty saved preference falls back to the user's time zone number from ForumBus.
            if (tzPref == string.Empty)
            {
                cboTimeZone.SelectedValue = ConvertNull.ToString(this._forumBus.GetThisUserTimeZoneNum);
            }
            else
            {
                cboTimeZone.SelectedValue = tzPref;
            }
            this.cboTimeZone.DataBind();
        }
        catch (Exception exc)
        {
            string excMsg = exc.Message;
            cboTimeZone.DataSource = TZSClient.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }

        // The forum name comes from row 0, and the selected time zone is passed through to the
        // query. No rows or a null table only builds an ActionReturn error.
        DataTable dt = this._forumBus.GetForumInfo(_ForumID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                txtName.Text = Db.getString(dt, 0, "ForumNm");
            }
            else
            {
                ActionReturn ar = new ActionReturn(false, "Error: User attempted to go to page [ThreadModify.aspx] but User supplied an invalid fID (ForumID). Possible QueryString Tampering.", true);
            }
        }
        else
        {
            ActionReturn ar = new ActionReturn(false, "Error: User attempted to go to page [ThreadModify.aspx] but an error occurred.", true);
        }

        dt = this._forumBus.GetThreadInfo(_ThreadID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                // A thread whose ForumID differs from the requested fID sends the user to
                // default.aspx.
                if (Db.getInt32(dt, 0, "ForumID") != _ForumID)
                {
                    Response.Redirect("default.aspx");
                    Response.Flush();
                    Response.End();
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The row with SortIdx 0 supplies the editor HTML and the post's concurrency
                    // id. If several rows match, the last one wins.
                    if (Db.getInt32(dt, i, "SortIdx") == 0)
                    {
                        RadEditorDesc.Html = System.Web.HttpUtility.HtmlDecode(Db.getString(dt, i, "MsgHtml"));
                        txtFPCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt, i, "ConcurrencyID")));
                    }
                }
                string strThreadDesc = string.Empty;
                int intPostCID = 0;
                // Both out values are set by ForumBus. The id goes into txtFTCID, and
                // BtnSubmit_OnClick passes it back as the thread concurrency value.
                this._forumBus.GetThreadDescWithCID(_ForumID, _ThreadID, out strThreadDesc, out intPostCID);
                txtDesc.Text = strThreadDesc;
                this.txtFTCID.Value = this._cryptoBus.SetHidden(ConvertNull.ToString(intPostCID));
            }
        }
        else
        {
            ActionReturn ar = new ActionReturn(false, "Error: User attempted to go to page [ThreadModify.aspx] but an error occurred.", true);
        }

        // Writing the ids here lets the postback branch of Page_Load recover them.
        txttID.Value = this._cryptoBus.SetHidden(ConvertNull.ToString(_ThreadID));
        txtfID.Value = this._cryptoBus.SetHidden(ConvertNull.ToString(_ForumID));
        this.btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        this.btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        this.btnSubmit.Attributes.Add("Title", "Save Modified Thread");
        this.RadSpell1.Skin = this.Page.Theme;
        this.RadSpell1.ButtonType = Telerik.WebControls.ButtonType.ImageButton;
        // The pattern allows 1 to 300 characters from the set given by ValidationStringTicks.
        this.revDesc.ValidationExpression = JALMETO.TEAMLINK.COMMON.DataValidation.ValidationStringTicks() + "{1,300}";
        this.revDesc.ErrorMessage = "Thread Description contains invalid data.";
        this.rfvDesc.ErrorMessage = "Must enter an thread description.";
        this.rfvFullDesc.ErrorMessage = "Must enter a thread full description.";
        this.RadEditorDesc.Skin = this.Page.Theme;
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        // The save runs only when every validator on the page passes.
        if (this.Page.IsValid)
        {
            string strMsg = string.Empty;
            // The editor HTML and plain text are HTML-encoded before storage, while the
            // description is passed as typed. Both concurrency ids come from the hidden fields set
            // at first load.
            bool ActionResult = this._forumBus.UpdateThread(_ForumID, _ThreadID,
                txtDesc.Text,
                HttpUtility.HtmlEncode(RadEditorDesc.Html),
                HttpUtility.HtmlEncode(RadEditorDesc.Text),
                ConvertNull.ToInt32(_cryptoBus.GetHidden(txtFTCID.Value)),
                ConvertNull.ToInt32(_cryptoBus.GetHidden(txtFPCID.Value)),
                out strMsg);
            this.lblMsg.Visible = true;
            if (ActionResult == true)
            {
                this.lblMsg.Text = "Successfully updated Thread";
            }
            else
            {
                // On failure the label shows the message returned by UpdateThread.
                this.lblMsg.Text = strMsg;
            }
        }
    }
}
