/*
 * Lets a user mark a whole forum thread for deletion. Page_Load reads the forum and thread IDs
 * from the query string and checks permission through ForumBus. On first load it fills the titles,
 * stores both IDs in hidden fields through CryptoBus and binds the thread grid. On submit, the IDs
 * come back from those hidden fields, not the query string, and go to MarkWholeThreadDelete, whose
 * outcome is shown in lblMsg. Page_Unload disposes the ForumBus.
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
using Telerik.WebControls;

public partial class Home_Forum_ThreadDelete : BasePage
{

    protected ForumBus _forumBus;
    protected int _ForumID;
    protected int _ThreadID;

    protected CryptoBus _cryptoBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        _forumBus = new ForumBus();
        _cryptoBus = new CryptoBus();

        _ForumID = Qs.getInt32("fID");
        _ThreadID = Qs.getInt32("tID");

        // When the check fails, an ActionReturn is built whose message records the script name and
        // both query-string IDs.
        if (_forumBus.VerifyThreadMarkDeletePermissions == false)
        {
            new ActionReturn(false, "Error: User attempted to access page [" +
                Request.ServerVariables["SCRIPT_NAME"] +
                "] with fID=[" + _ForumID +
                "] and tID=[" + _ThreadID +
                "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
        }

        // On postback the fields and grid are not rebuilt, so the submit handler relies on the
        // hidden-field values posted back with the form.
        if (!this.Page.IsPostBack)
        {
            InitFlds();
            CreateGrid();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // ForumBus is disposed and cleared, while CryptoBus is only cleared.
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
            if (SiteMap.CurrentNode.ResourceKey != null)
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }

        RadGridForum.Skin = Page.Theme;

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Delete Thread");

        // Each ID is stored through SetHidden, and BtnSubmit_OnClick reads it back with GetHidden
        // and ConvertNull.ToInt32.
        txtFID.Value = _cryptoBus.SetHidden(_ForumID.ToString());
        txtTID.Value = _cryptoBus.SetHidden(_ThreadID.ToString());
    }

    private void CreateGrid()
    {
        // The grid rows are fetched for the current user's time zone number as well as the forum
        // and thread IDs.
        DataTable dtReport = _forumBus.GetThreadDeleteGrid(_ForumID, _ThreadID, _forumBus.GetThisUserTimeZoneNum);

        RadGridForum.DataSource = dtReport;
        RadGridForum.DataBind();
    }

    protected void RadGridForum_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // The grid is bound only on first load, so a page change must move to the new page and
        // then fetch and bind the data again.
        RadGridForum.CurrentPageIndex = e.NewPageIndex;
        CreateGrid();
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        string errMsg = string.Empty;
        //here call the  bus save marking 
        if (_forumBus.MarkWholeThreadDelete(ConvertNull.ToInt32(_cryptoBus.GetHidden(txtFID.Value)), ConvertNull.ToInt32(_cryptoBus.GetHidden(txtTID.Value)), out errMsg))
        {
            lblMsg.Text = "Successfully marked entire Thread for deletion.<br><br>";
            // After a successful mark, the delete panel is hidden so the button is not offered
            // again.
            pnlDelete.Visible = false;
        }
        else
        {
            // An empty or whitespace-only error message falls back to the generic failure text.
            if (errMsg.Trim() != string.Empty)
            {
                lblMsg.Text = errMsg;
            }
            else
            {
                lblMsg.Text = "An Error occurred while marking entire Thread for deletion.<br><br>";
            }
        }
        lblMsg.Visible = true;
    }

}
