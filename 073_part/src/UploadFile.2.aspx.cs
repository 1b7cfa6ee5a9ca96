/*
 * Uploads a file against a file-information record identified by the page's IDs and routes the
 * user onward. On first load it checks the file ID, shows a link to the earlier version when a
 * master file ID is present, binds a file grid for document transactions, and hides the upload
 * inputs for completed outgoing tracking transactions the user did not send. On every load it
 * registers a Ctrl+Enter shortcut that posts back through the submit button, replaces apostrophes
 * in the description, relabels the button and sets focus. The submit handler may switch the
 * transaction action, uploads through UploadFileManagement, notifies, and picks a redirect from
 * the action and the user's track.
 */
using System;
using System.Web;
using System.Text;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.BUS.file;
using JALMETO.TEAMLINK.DATA;

public partial class Members_Files_UploadFile : System.Web.UI.Page
{
    /// <summary>
    /// Loaded in btnSubmit_Click from the ID that the upload returns.
    /// </summary>
    FileInfo iFileInfo;
    #region Page_LoadMethods
    protected void Page_Load(object sender, EventArgs e)
    {
        // ScriptTimeout is in seconds, so a long upload is not ended by the server's request time
        // limit.
        this.Server.ScriptTimeout = 30000000;

        if (!IsPostBack)
        {
            SetPageTitle("Upload File");

            // IDs below 1, or IDs with no related rows, only show an error; the document panel is
            // made visible only in the else branch.
            if(IntFileInfoID<1 || (FileManagement.GetFileRelatedInfo(IntFileInfoID)).Rows.Count==0)
                CommonFunction.ShowErrorMSG(lblMsg,"False File Information ID");
            else
            {
                // A value of -1 means there is no earlier version to link to.
                if (IntMasterFileInfoID != -1)
                {                                        
                    FileViewerFile();
                }


                pnlDocContainer.Visible = true;
               
            }

            if (tran.Type == EnumTransType.Document)
            {
                showGrid(tran);
            }
            // For a completed TrackingOut transaction viewed by anyone but its sender, the submit
            // button, description and upload inputs are hidden. The validator is disabled so the
            // hidden, empty description cannot fail validation.
            if (tran.Type == EnumTransType.TrackingOut && (tran.FromTrack.UserTrackID != ((JALMETOUser)Session["UserDetails"]).UserTrackID && tran.TransStatus == EnumTransStatus.Completed))
            {
                btnSubmit.Visible = false;
                revDescription.Enabled = false;
                txtDescription.Visible = false;
                lblFileDesc.Visible = false;
                RadUpload1.MaxFileInputsCount = 0;
            }
        }

        #region Default Button code

        // Setting keyCode to 9 turns the Enter press into a Tab before the script calls the submit
        // button's postback.
        StringBuilder sbb = new StringBuilder();

        /////////////Ctrl key + Enter Key to trigger Submit button as a default button.        
        sbb.Append("javascript:function onkeydown() " + "{ ");
        sbb.Append("if((window.event.ctrlKey) && (window.event.keyCode ==13))");
        sbb.Append("{ window.event.keyCode=9;");
        sbb.Append(Page.ClientScript.GetPostBackEventReference(btnSubmit, null));
        sbb.Append("; } } document.onkeydown=onkeydown;");

        Page.ClientScript.RegisterStartupScript(this.GetType(), "DefaultButtonScript", sbb.ToString(), true);
        



        // This runs before click handlers on a postback, so btnSubmit_Click already receives the
        // text with backticks in place of apostrophes.
        if(txtDescription.Text.IndexOf("'")>=0)
        {
            txtDescription.Text = txtDescription.Text.Replace("'","`");
        }

        #endregion

        // This applies to upload-to-track actions when the user is a course leader but not the
        // sender. It runs on every load, so the label survives postbacks.
        if ((tran.Action == EnumTransAction.UploadFileToTrock || tran.Action==EnumTransAction.UploadStudentFileToTrock) &&
            ((JALMETOUser)Session["UserDetails"]).UserTrackID != tran.FromTrack.UserTrackID &&
            tran.IfUserCourseLeader(((JALMETOUser)Session["UserDetails"]).UserTrackID))
        {
            btnSubmit.Text = "Submit and Assign back";
        }

        // When a message is shown, focus goes to its title; otherwise it goes to the description
        // box.
        if (lblMsg.Visible == true)
        {
            Get.GrabKeyFocus(this, lblMsgTitle);
        }
        else
        {
            Get.GrabKeyFocus(this,txtDescription);
        }

    }
    protected void Page_Error(object sender, EventArgs e)
    {
        //If we get a runtime error, show a message.

        Exception exc = Server.GetLastError();

        // Only request-validation failures get a message here; other exceptions are not handled in
        // this method.
        if (exc is HttpRequestValidationException)
        {
            lblMsg.Text = "Error Occured";
            lblMsg.Text += "A potentially unsafe input has been detected on this page. " ;
            lblMsg.Text += "Please click back on your browser to Continue.";
            lblMsg.Visible = true;
            lblMsg.ForeColor = System.Drawing.Color.Red;
        }
    }
    protected void Page_PreRender(Object o, EventArgs e)
    {

    }
    #endregion

    #region ShowPreviousVersion
    /// <summary>
    /// Reads MFID straight from the query string, so int.Parse throws if it is missing or not
    /// numeric. The links find the popup window by the name GenerateObjectName("winPop") returns,
    /// so they work only if each call returns the same name.
    /// </summary>
    protected void FileViewerFile()
    {
        StringBuilder sb = new StringBuilder();

        Hashtable hReturnPath = this.GetFilePath(int.Parse(Request.QueryString["MFID"]));
        string sFile = (string)hReturnPath["FileName"];
        string sFileExtension = (string)hReturnPath["FileAdditional4402"];

        sb.Append("<script language=\"javascript\">");
        sb.Append("var " + CommonFunction.GenerateObjectName("winPop") + "=GetFileWindow('/FileViewer/FileViewer.aspx?FileInfo=" + Server.UrlEncode(CommonFunction.EncryptText(IntFileInfoID.ToString())) + "&c=" + lblPageTitle.Text + "&pk=" + ClientScript.GetPostBackEventReference(this, null).Replace("\'", "&lsquo;") + "','" + CommonFunction.GenerateObjectName("FV") + "'," + InstitutionVar.WindowClientSizing() + ");");
        sb.Append("</script>");
        sb.Append("<table border=0 cellpadding=0 cellspacing=0>");				
        sb.Append("<tr><td><img src=\"" + imagePath + "spacer.gif\" width=17 height=1><a href=\"javascript:" + CommonFunction.GenerateObjectName("winPop") + ".location='/FileViewer/FileViewer.aspx?FileInfo=" + Server.UrlEncode(CommonFunction.EncryptText(IntFileInfoID.ToString())) + "'; void(0); " + CommonFunction.GenerateObjectName("winPop") + ".focus();\" class=\"NormalLink\">");

        // File name and extension are HTML-encoded before they go into the markup.
        sb.Append("<img src=\"" + imagePath + "FileDetailsIcon/" + Server.HtmlEncode(sFileExtension) + ".gif\" title=\"" + Server.HtmlEncode(sFileExtension) + "\" border=0 align=baseline></a>&nbsp;");
        sb.Append("<a href=\"javascript:" + CommonFunction.GenerateObjectName("winPop") + ".location='/FileViewer/FileViewer.aspx?FileInfo=" + Server.UrlEncode(CommonFunction.EncryptText(IntFileInfoID.ToString())) + "'; void(0); " + CommonFunction.GenerateObjectName("winPop") + ".focus();\" class=\"NormalLink\">" + Server.HtmlEncode(sFile) + "</a></td></tr>");
        sb.Append("</table>");

        phPrevFileInfo.Controls.Add(new LiteralControl(sb.ToString()));
        phPrevFileInfo.Visible = true;
    }
    #endregion

    #region PreviousVersion
    private void showGrid(JALMETOTransaction tran)
    {
        // The grid's rows come from IntTransID.
        RadGrid1.DataSource = FileManagement.GetFileInfoByTransID(IntTransID);
        RadGrid1.DataBind();
    }

    #endregion

    #region Event
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int iUserTrackID = ((JALMETOUser)Session["UserDetails"]).UserTrackID;

        // Example: the user is the receiving track and a course leader, and the action is
        // UploadFileToTrock. The action becomes UploadFileToTrockLeader, and the upload, the
        // notification and the redirect below all see the leader action.
        if (tran.ToTrack.UserTrackID == ((JALMETOUser)Session["UserDetails"]).UserTrackID
             && tran.IfUserCourseLeader(((JALMETOUser)Session["UserDetails"]).UserTrackID)
             && (tran.Action == EnumTransAction.UploadFileToTrock || tran.Action == EnumTransAction.UploadFileToTrockLeader || tran.Action == EnumTransAction.UploadStudentFileToTrock))
        {
            tran.Action = EnumTransAction.UploadFileToTrockLeader;
        }

        // Input that IsOkInput rejects is not uploaded; only the message is shown.
        if (CommonFunction.IsOkInput(txtDescription.Text))
        {
            UploadFileManagement u = new UploadFileManagement();
            u.DoUploadStudentValidation = UploadFileManagement.CheckIfNeedStudentValidation(tran);
            // The status is passed as the enum's name string.
            int retFileInfoID = u.UploadFile(this.RadUpload1, IntFileInfoID, txtDescription.Text.Trim(),
                EnumTransStatus.Completed.ToString(), ((JALMETOUser)Session["UserDetails"]).UserTrackID, tran,
                IntMasterFileInfoID, 200000000);

            TransactionManagement.AddAutoNotification(tran);

            iFileInfo = FileManagement.GetFileInfo(retFileInfoID);
            
            // Leader uploads go to one of two pages, chosen by whether the course has a floating
            // track.
            if (tran.Action == EnumTransAction.UploadFileToTrockLeader)
            {
                JALMETOTrack nextTrack = TransactionManagement.GetCourseFloatingTrack(tran.CourseOffering.CourseID);

                if (nextTrack.IsNull())
                    CommonFunction.Redirect("/home/TransactionSentNowStudLeaderNoCF.aspx");
                else
                    CommonFunction.Redirect("/home/TransactionSentNowStudLeader.aspx");
            }
            else if (tran.Action == EnumTransAction.UploadStudentFileToTrock)
            {
                // When a duplicate submission was detected, no redirect happens and the page
                // renders again.
                if (u.LastUploadHadNoDuplicateSubmission)
                {
                    CommonFunction.Redirect("/home/TransactionSentNowAllNoCF.aspx");
                }
            }
            else if (tran.ToTrack.IsNull() && tran.FromTrack.UserTrackID == iUserTrackID)
            {
                if (u.LastUploadHadNoDuplicateSubmission)
                {
                    CommonFunction.Redirect("/home/TransactionSentNowStud.aspx");
                }
            }
            else if (tran.ToTrack.UserTrackID == iUserTrackID)
            {
                if (u.LastUploadHadNoDuplicateSubmission)
                {
                    CommonFunction.Redirect("/home/TransactionSentNowAll.aspx?TransType=" + EnumTransType.TrackingOut);
                }
            }
            else
            {
                // Any remaining case goes to the sent page, which receives the new
                // file-information ID.
                CommonFunction.Redirect("UploadFileSent.aspx?RowID=" + retFileInfoID + "");
            }
        }
        else
        {
            CommonFunction.ShowMSG(lblMsg, "Unable to process transaction. Please contact administrator.");
        }
    }
    #endregion
}
