/*
 * Confirms and deletes one file folder, picked by the nid query value. Page_Load checks the
 * delete-folder permission on every request and fills the title, description and folder name only
 * on the first. The submit handler deletes only a folder without files and returns to the list,
 * and the return button reopens the same folder; both use the FilesBus made in Page_Load, which
 * Page_Unload disposes.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;

/// <summary>
/// The files page's Delete Folder target (new: the first commit has no page for it), modelled on
/// FolderAdd for the nid query and on the task and forum delete pages for the confirmation.
/// </summary>
public class Members_Files_FolderDelete : BasePage
{
   #region Control Declarations
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Literal lblPageTitleDesc;
    protected Label lblMsg;
    protected Literal lblFolderNm;
    protected Button btnSubmit;
    protected Button btnReturn;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;
    protected FilesBus _filesBus;
	protected int _NodeID;
   #endregion

   protected void Page_Load(object sender, System.EventArgs e)
    {
       PageInit();
       _filesBus = new FilesBus();
       // Read again on every request, postbacks included, because the click handlers need it and
       // the field does not keep its value between requests.
       _NodeID = Qs.getInt32("nid");

        if (!_filesBus.VerifyFileDeleteEmptyFolderPermissions)
        {
            ActionReturn rtn = new ActionReturn(false, "User attempted to access [FolderDelete.aspx?nid=" + _NodeID + "] page but does not have folder delete permissions. Possible query string tampering.", true);
			// Ends the response here, so neither the page setup below nor a click handler runs for
			// a user without the permission.
			Response.End();
        }

        if (!Page.IsPostBack)
        {
            if (SiteMap.CurrentNode != null)
            {
                lblPageTitle.Text = SiteMap.CurrentNode.Title;
                if (SiteMap.CurrentNode.ResourceKey != null)
                    lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
            // Encoded because the name comes from stored data and the Literal writes its text out
            // as raw markup.
            lblFolderNm.Text = HttpUtility.HtmlEncode(_filesBus.GetFolderName(_NodeID));
        }
	}

   protected void Page_Unload (object sender, EventArgs e)
    {
        if (_filesBus != null)
        {
            _filesBus.Dispose();
            _filesBus = null;
        }
    }

   protected void btnSubmit_OnClick(Object sender, EventArgs e)
   {
        // DeleteFolder itself refuses the root, folders with sub-folders and other teams' folders.
        if (_filesBus.FolderHasFiles(_NodeID))
        {
            lblMsg.Text = "The folder still holds files and can't be deleted.<br><br>";
            lblMsg.Visible = true;
            return;
        }
        _filesBus.DeleteFolder(_NodeID);
        Response.Redirect("default.aspx");
   }

   protected void btnReturn_OnClick(Object sender, EventArgs e)
   {
        // The nid is hashed into the query string so the list page reopens on this same folder.
        Response.Redirect("default.aspx?" + tamperProof.HashQueryString("nid=" + _NodeID));
   }
}
