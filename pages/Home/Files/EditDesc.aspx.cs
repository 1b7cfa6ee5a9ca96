/*
 * Lets a user edit one file's description. On every request Page_Load reads fID and Action from
 * the query string and checks the FileChangeComments permission. On the first load it binds a
 * one-row grid and fills the description box. It also stores the file's ConcurrencyID and
 * FileInfoID in hidden fields encoded with CryptoBus.SetHidden. On submit, btnSubmit_Click decodes
 * both values with GetHidden and passes them to UpdateFileDesc, then redirects back here with a
 * hashed query string carrying Action=success, which InitFlds turns into a message.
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
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Files_EditDesc : BasePage
{
    #region Variables

    protected string _Action = string.Empty;
    protected FilesBus _filesBus;
    protected int _FileID;
    protected CryptoBus _cryptoBus;
    #endregion

    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        //register javascript files
        ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");
        _filesBus = new FilesBus();
        _cryptoBus = new CryptoBus();

        if (Request.QueryString["fID"] != null)
        {
            // int.Parse throws on a non-numeric fID; when fID is absent, _FileID stays 0, which
            // also suppresses the page title in InitFlds.
            _FileID = int.Parse(Request.QueryString["fID"]);
        }
        if (Request.QueryString["Action"] != null)
        {
            _Action = Request.QueryString["Action"];
        }

        // The permission check runs on postbacks too, before any grid or field is loaded.
        if (!_filesBus.VerifyFileChangeCommentsPermissions)
        {
            new ActionReturn(false,
                "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] +
                "] with a fID [" + _FileID + "] but this user does not have FileChangeComments permissions. (Possible QueryString Parameter Tampering)", true);
        }

        // On postback the grid and text box are not rebound, so the description the user typed is
        // what the submit handler reads.
        if (!Page.IsPostBack)
        {
            //display Document in RADGrid
            pnlDocContainer.Visible = true;
            DataTable dtFile = _filesBus.CreateSingleFileGrid(_FileID);
            if (dtFile != null)
            {
                RadGrid1.DataSource = dtFile;
                RadGrid1.DataBind();

                // populate fields
                txtDescription.Text = Db.getString(dtFile, 0, "FileDescText");
                // The concurrency ID is carried to the postback in encoded form and handed to
                // UpdateFileDesc alongside the new text.
                txtCCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dtFile, 0, "ConcurrencyID")));
                txtFileInfoID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dtFile, 0, "FileInfoID")));
            }
        }

        InitFlds();
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
        if (_filesBus != null)
        {
            // The FilesBus created in Page_Load is disposed here at the end of each request.
            _filesBus.Dispose();
            _filesBus = null;
        }
    }
    #endregion

    #region Functions

    /// <summary>
    /// Initializes the page fields
    /// </summary>
    private void InitFlds()
    {
        // populate title from web.sitemap
        if (_FileID > 0)
        {
            if (SiteMap.CurrentNode != null)
            {
                lblPageTitle.Text = SiteMap.CurrentNode.Title;
                // ResourceKey names an include file, so a key of "x" reads incPath + "x.inc" and
                // formats its contents as the subtitle.
                if (SiteMap.CurrentNode.ResourceKey != null) lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        //messages
        lblMsgTitle.Text = "Additional Information";
        lblMsgDesc.Text = "Note: You are editing the file's description.";

        //Apply Skin
        RadGrid1.Skin = Page.Theme;

        //buttons
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");

        btnCancel.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnCancel.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnCancel.Attributes.Add("Title", "Cancel");

        //load success message
        if (_Action.ToLower() == "success")
        {
            // Action=success only arrives through the redirect that follows a successful update.
            lblMsg.Text = "Updated File Description successfully.";
            lblMsg.Visible = true;
        }

        // Appends a {1,2000} quantifier to the pattern from DataValidation.ValidationString,
        // bounding the match to 1 to 2000 repetitions of it.
        revDescription.ValidationExpression = DataValidation.ValidationString() + "{1,2000}";
        revDescription.ErrorMessage = "File Description contain invalid data.";
    }

    #endregion

    #region Button Events
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("default.aspx");
    }
    
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            int _FileInfoID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtFileInfoID.Value));
            int _CC = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCCID.Value));

            // If either decoded value is not positive, nothing is updated and the page simply
            // re-renders.
            if (_FileInfoID > 0 && _CC > 0)
            {
                // A false result leaves the user on the page with no message shown.
                bool isSuccess = _filesBus.UpdateFileDesc(_FileInfoID, txtDescription.Text, _CC);

                if (isSuccess)
                {
                    //on success go back to this page with a success message
                    Response.Redirect(Request.ServerVariables["SCRIPT_NAME"] + "?" + tamperProof.HashQueryString("fID=" + _FileID + "&Action=success"));
                }
            }
        }
    }
    #endregion
}
