/*
 * Lets a signed-in user upload either a new file or, when the query string carries fID, a new
 * version of an existing file. Page_Load builds a FilesBus for the request and checks the matching
 * permission on every request. It binds the revised file's grid only on the first request, then
 * calls InitFlds, which sets up the upload control and the quota figures. btnSubmit_Click passes
 * each accepted file to FilesBus.FileUploadStateMachine and reports rejected ones. Page_Unload
 * disposes the bus, so the bus is only usable between Page_Load and unload.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Text;
using System.IO;

using Telerik.WebControls;

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Members_Files_UploadFile : BasePage, IRequiresSessionState {
	protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
	protected App_Controls_ucHeader UcHeader1;
	protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
	protected System.Web.UI.WebControls.Literal lblPageTitle;
	protected System.Web.UI.WebControls.Panel PnlTitle;
	protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
	protected System.Web.UI.WebControls.Panel PnlDesc;
	protected System.Web.UI.WebControls.Label lblMsg;
	protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
	protected System.Web.UI.WebControls.PlaceHolder phPrevFileInfo;
	protected System.Web.UI.WebControls.Literal lblMsgTitle;
	protected System.Web.UI.WebControls.Panel Panel1;
	protected System.Web.UI.WebControls.Literal lblMsgDesc;
	protected System.Web.UI.WebControls.Panel Panel4;
	protected Telerik.WebControls.RadGrid RadGrid1;
	protected System.Web.UI.WebControls.Panel pnlDocContainer;
	protected Telerik.WebControls.RadUpload RadUpload1;
	protected System.Web.UI.WebControls.Label lblMaxSize;
	protected System.Web.UI.WebControls.Label lblUsedSize;
	protected System.Web.UI.WebControls.Label lblAvailSize;
	protected System.Web.UI.WebControls.Panel pnlStats;
	protected Telerik.WebControls.RadProgressManager RadProgressManager1;
	protected Telerik.WebControls.RadProgressArea RadUploadProgressArea1;
	protected System.Web.UI.WebControls.TextBox txtDescription;
	protected System.Web.UI.WebControls.RegularExpressionValidator revDescription;
	protected System.Web.UI.WebControls.Label lblFileDesc;
	protected System.Web.UI.WebControls.Button btnSubmit;
	protected App_UserControls_ucFooter UcFooter1;
	protected System.Web.UI.HtmlControls.HtmlForm form1;

	/// <summary>
	/// Stays 0 for a new upload; otherwise it is parsed from fID on every request, before click
	/// handlers run, so btnSubmit_Click sees it. A non-numeric fID makes int.Parse throw.
	/// </summary>
	protected int _RevisedFileID;
	protected FilesBus _filesBus;	

    #region Event Handlers

    protected void Page_Load(object sender, System.EventArgs e) {
		PageInit();
        this.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");		
		// Created fresh per request; InitFlds and btnSubmit_Click both rely on it being set here
		// first.
		_filesBus = new FilesBus();

        if (!Page.IsPostBack) {

            // Output a message if we just finished an Upload Process
            if (Page.Request.QueryString["Action"] != null && Page.Request.QueryString["Action"].ToString().ToLower() == "success") {

                // Shown after btnSubmit_Click redirects back with Action=success. The stats panel
                // is hidden on that response.
                lblMsg.Text = "Successfully uploaded the file to the server.<br><br>The file will be available after a short delay. " +
                    "The file will be scanned by the server anti-virus application and then zipped into an encrypted password protected library. " +
                    "We will send you an email when the file is available.<br><br>You may contine using the application.<br/><br/>";
                lblMsg.Visible = true;
                pnlStats.Visible = false;
            }


            // Uploading a NEW file
            if (Request.QueryString["fID"] == null) {
				// Failure only builds an ActionReturn with the message. Nothing in this method
				// returns early.
				if (! _filesBus.VerifyFileUploadNewFilePermissions) {
					new ActionReturn(false, "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] +
							"] but this user does not have FileUploadNewFile permissions. (Possible QueryString Parameter Tampering)", true);
				}
            }
            else {
                //#62 - Add permission check to Revise Files
				_RevisedFileID = int.Parse(Request.QueryString["fID"]);
				if (_filesBus.VerifyFileUploadRevisedFilePermissions) {
					// File Path Container
					pnlDocContainer.Visible = true;

					// Get the file path
					DataTable dt = _filesBus.CreateUploadRevisedFileGrid(_RevisedFileID);

					// A null table leaves the grid unbound, but the container panel stays visible.
					if (dt != null) {
						RadGrid1.DataSource = dt;
						RadGrid1.DataBind();
					}
				}
				else {
					new ActionReturn(false, "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] +
							"] with a fID [" + _RevisedFileID +
							"] but this user does not have FileUploadRevisedFile permissions. (Possible QueryString Parameter Tampering)", true);
				}
            }
        }
        else {

            // Uploading a NEW file
            if (Request.QueryString["fID"] == null) {
				// The same checks repeat on postback so a submit is also covered. The grid is not
				// rebound here.
				if (! _filesBus.VerifyFileUploadNewFilePermissions) {
					new ActionReturn(false, "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] +
							"] but this user does not have FileUploadNewFile permissions. (Possible QueryString Parameter Tampering)", true);
				}
			}
            else {
                //#62 - Add permission check to Revise Files
				_RevisedFileID = int.Parse(Request.QueryString["fID"]);
				if (_filesBus.VerifyFileUploadRevisedFilePermissions) {
					// File Path Container
					pnlDocContainer.Visible = true;
				}
				else {
					new ActionReturn(false, "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] +
							"] with a fID [" + _RevisedFileID +
							"] but this user does not have FileUploadRevisedFile permissions. (Possible QueryString Parameter Tampering)", true);
				}
			}

        }

        // Runs on every request, including postbacks, so quota and upload limits are recomputed
        // before any click handler.
        InitFlds();
    }
    protected void Page_Unload(object sender, System.EventArgs e) {
		if (_filesBus != null) {
			_filesBus.Dispose();
			_filesBus = null;
		}
	}

    #endregion

    #region Page Methods
    private void InitFlds() {
		if (SiteMap.CurrentNode != null) {
		    lblPageTitle.Text = SiteMap.CurrentNode.Title;
		    if (SiteMap.CurrentNode.ResourceKey != null) {
			    // The description text comes from an .inc file named after the site map node's
			    // ResourceKey under the incPath folder.
			    lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
		    }
		}
       	
		lblMsgTitle.Text = "Additional Information";
        lblMsgDesc.Text = "By uploading a new file, you are adding a new file version to this file container.";

        RadGrid1.Skin = Page.Theme;
        RadUpload1.Skin = Page.Theme;
        RadUploadProgressArea1.Skin = Page.Theme;
        
		btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");


		RadUpload1.ControlObjectsVisibility = ControlObjectsVisibility.None;
        

        // validation props
		revDescription.ValidationExpression = DataValidation.ValidationString() + "{1,2000}";
        revDescription.ErrorMessage = "File Description contain invalid data.";


		// Determine Avail Upload Space
        double dblMaxSize      = _filesBus.MaxTotalFileSizeUpload;
		// Converts bytes to whole megabytes. For example, 5,242,880 / 1,048,576 = 5. Anything
		// under 1 MB is forced to 0 rather than rounded up to 1.
		double dblUploadSpaceAvail = (dblMaxSize / Math.Pow(1024, 2));
		if (dblUploadSpaceAvail < 1) {
			dblUploadSpaceAvail = 0;
		}
		dblUploadSpaceAvail = Math.Round(dblUploadSpaceAvail);

		double dblCurrentUsedFileSizes = _filesBus.GetTotalFileSizeUsed();
		double dblUploadSpaceUsed = (dblCurrentUsedFileSizes / Math.Pow(1024, 2));
		if (dblUploadSpaceUsed < 1) {
			dblUploadSpaceUsed = 0;
		}
		dblUploadSpaceUsed = Math.Round(dblUploadSpaceUsed);


		// Works on the rounded MB figures. For example, a 100 MB limit with 99.6 MB used gives 100
		// − 100 = 0. Negative results are clamped to 0.
		double dblUploadSpaceRemaining = dblUploadSpaceAvail - dblUploadSpaceUsed;
		if (dblUploadSpaceRemaining < 0) {
			dblUploadSpaceRemaining = 0;
		}

		// Less than 1 MB left disables the submit button, even if a small file would still fit.
		if (dblUploadSpaceRemaining < 1) {
			lblMsg.Text = "Exceeded available file upload space. Contact Your Administrator for more file upload space.<br/><br/>";
			lblMsg.Visible = true;
			btnSubmit.Enabled = false;
            lblAvailSize.ForeColor = System.Drawing.Color.Red;
		}

		// The pattern adds thousands separators and prints a single 0 for zero.
		lblMaxSize.Text = dblUploadSpaceAvail.ToString("#,###,###,###,###,###,##0");
		lblUsedSize.Text = dblUploadSpaceUsed.ToString("#,###,###,###,###,###,##0");
        lblAvailSize.Text = dblUploadSpaceRemaining.ToString("#,###,###,###,###,###,##0");

        try {
		    string theExt = "";
		    string[] theUploadAllowedFileExtensions;
		
		    // Entries are split on commas only and not trimmed, so "a, b" keeps a leading space on
		    // the second one.
		    if (ConfigurationManager.AppSettings["UploadAllowedFileExtensions"] != null && ConfigurationManager.AppSettings["UploadAllowedFileExtensions"].Trim() != string.Empty) {
			    // Restrict the files that can be uploaded
			    theExt = ConfigurationManager.AppSettings["UploadAllowedFileExtensions"];
			    theUploadAllowedFileExtensions = theExt.Split(',');
			    RadUpload1.AllowedFileExtensions = theUploadAllowedFileExtensions;
		    }
		
		    string theFile;
		    string[] theAllowMimeTypes;
		    if (ConfigurationManager.AppSettings["UploadAllowMimeTypes"] != null && ConfigurationManager.AppSettings["UploadAllowMimeTypes"].Trim() != string.Empty) {
			    theFile = ConfigurationManager.AppSettings["UploadAllowMimeTypes"];
			    theAllowMimeTypes = theFile.Split(',');
			    RadUpload1.AllowedMimeTypes = theAllowMimeTypes;
		    }
		
		    // A missing, blank or zero UploadMaxFileSize means the per-file limit is the whole
		    // quota. Otherwise the smaller of the two is used. For example, a 10,485,760-byte
		    // quota with a setting of 2,097,152 gives 2,097,152.
		    int theMaxFileSize = 0;
		    if (ConfigurationManager.AppSettings["UploadMaxFileSize"] != null && ConfigurationManager.AppSettings["UploadMaxFileSize"].Trim() != string.Empty) {
			    theMaxFileSize = ConvertNull.ToInt32(ConfigurationManager.AppSettings["UploadMaxFileSize"]);
		    }
		    if (theMaxFileSize == 0) {
			    RadUpload1.MaxFileSize = (int)dblMaxSize;
		    }
		    else {
			    if ((int)dblMaxSize > theMaxFileSize) {
				    RadUpload1.MaxFileSize = theMaxFileSize;
			    }
			    else {
				    RadUpload1.MaxFileSize = (int)dblMaxSize;
			    }
		    }

	    }
	    catch (Exception ex) {
		    // Limits already assigned before the exception stay in effect on the control.
		    new ActionReturn(false, "Error loading Upload filters from Web.Config. Error=" + ex.Message);
	    }
    }
    protected void btnSubmit_Click(object sender, System.EventArgs e) {
        if (!Page.IsValid) {
            return;
        }
        // Only files that passed the control's filters appear here. A successful file redirects,
        // and Response.Redirect(string) ends the response, so files after it are not processed.
        foreach (UploadedFile a in RadUpload1.UploadedFiles) {
	        string theMessage = string.Empty;
	        // _RevisedFileID decides new versus revised upload. theMessage carries any failure
	        // text back from the bus.
	        bool theResult = _filesBus.FileUploadStateMachine(_RevisedFileID, a.GetNameWithoutExtension(),
		        a.ContentLength, a.GetExtension(), a.ContentType, a.GetHashCode().ToString(),
		        txtDescription.Text, out theMessage);

			if (theResult) {
				// Redirects to this same page. Page_Load reads the Action value to show the
				// success message.
				Response.Redirect(Request.ServerVariables["SCRIPT_NAME"] + "?" + tamperProof.HashQueryString("Action=success"));
			}
			else {
				// Falls back to a generic text when the bus gives no reason.
				if (theMessage != string.Empty) {
					lblMsg.Text = theMessage;
					lblMsg.Visible = true;
				}
				else {
					lblMsg.Text = "File Upload Failed.";
					lblMsg.Visible = true;
				}
			}				
        }


        // Files rejected by the extension, MIME type or size limits. The saved copy in uploadPath
        // is deleted only for plain names, so path separators and "."/".." never reach the
        // combined path.
        foreach (UploadedFile a in RadUpload1.InvalidFiles) {
            string theInvalidName = a.GetName();
            if (IsPlainFileName(theInvalidName)) {
                File.Delete(ConvertPaths.GetPath("uploadPath") + theInvalidName);
            }
            
            StringBuilder sb = new StringBuilder();
            // The name is HTML-encoded because the label renders markup. The config lists are
            // appended as they are.
            sb.Append("Upload Failed. Invalid File Name:[" + HttpUtility.HtmlEncode(theInvalidName) + "]");

            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["UploadAllowedFileExtensions"])) {
                sb.Append("<br><br>Valid File Extensions are: ");
                sb.Append(ConfigurationManager.AppSettings["UploadAllowedFileExtensions"]);
            }

            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["UploadAllowMimeTypes"])) {
                sb.Append("<br><br>Valid File Mime Types are: ");
                sb.Append(ConfigurationManager.AppSettings["UploadAllowMimeTypes"]);
            }
     
			// Each invalid file overwrites the label, so only the last one's message shows,
			// replacing any failure text from the first loop.
			lblMsg.Text = sb.ToString();
            lblMsg.Visible = true;
            sb = null;
        }
    }

    /// <summary>
    /// True when the name is non-empty, has none of the platform's invalid file-name characters
    /// (which include the directory separators) and is not "." or "..".
    /// </summary>
    private static bool IsPlainFileName(string name) {
        return !string.IsNullOrEmpty(name)
            && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
            && name != "." && name != "..";
    }

    #endregion
}
