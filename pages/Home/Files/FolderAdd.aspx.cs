/*
 * Lets a user with folder-create permission add a subfolder under a folder chosen from a tree of
 * all folders. The target folder's ID travels in the "nid" query string value. Each request reads
 * it in Page_Load, checks permissions and, on the first load, builds the tree and labels. Clicking
 * a tree node reloads the page with that node's ID. Submitting adds the folder under the current
 * ID and redirects back with a success flag. The FilesBus created on every load is disposed in
 * Page_Unload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;

using System.Text;

public class Members_Files_FolderAdd : BasePage
{
   #region Control Declarations
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected RadTreeView RadTreeView1;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected Literal lblMsgTitle;
    protected Panel Panel2;
    protected Literal lblMsgDesc;
    protected Panel Panel3;
    protected TextBox txtFolder;
    protected Button btnSubmit;
    protected App_UserControls_ucFooter UcFooter1;
    protected RegularExpressionValidator revFolder;
    protected RequiredFieldValidator rfvFolder;
    protected HtmlForm form1;
    protected FilesBus _filesBus;
	protected int _NodeID;
   #endregion

   #region Event Handlers

   //    On Page_Load
   //    Call Common Page Functions
   //    Populate Skin and UserName
   //    Set fields to know state
   protected void Page_Load(object sender, System.EventArgs e)
    {
       PageInit();
       _filesBus = new FilesBus();
		// Without "nid" the ID stays 0, which the submit handler treats as having no target
		// folder.
		if(Request.QueryString["nid"] != null)
        {
            // Get the Passed NodeID
			_NodeID = int.Parse(Request.QueryString["nid"]);
		}

        // The check runs before any control setup, so a user without permission gets an ended
        // response with no page content.
        if (!_filesBus.VerifyFileCreateFolderPermissions)
        {
            // The ActionReturn carries a message naming the page and node ID.
            ActionReturn rtn = new ActionReturn(false, "User attempted to access [FolderAdd.aspx?nid=" + _NodeID + "] page but does not have folder add permissions. Possible query string tampering.", true);
			Response.End();
        }

        // The tree and labels are built only on the first GET; on postbacks the controls keep
        // their state, and only the status message is cleared.
        if (!Page.IsPostBack) 
        {
            // Set controls default states using database field values
            InitFlds();
            CreateTreeView();
        }
        else
        {
            // Turn off status messages
            lblMsg.Text = String.Empty;
            lblMsg.Visible=false;
        }
	}

   protected void Page_Unload (object sender, EventArgs e)
    {
        // Setting the field to null after disposing it means a second unload call does not dispose
        // it again.
        if (_filesBus != null)
        {
            _filesBus.Dispose();
            _filesBus = null;
        }
    }
  
   /// <summary>
   /// Only the first row returned by GetRoot becomes the tree's single root; its children are then
   /// filled in recursively.
   /// </summary>
   private void CreateTreeView()
   {
      // Get the Roots in the system
		DataTable dt = _filesBus.GetRoot();
        if (dt != null && dt.Rows.Count > 0)
        {
            // Add the Root Node
            RadTreeNode trndRoot = new RadTreeNode();
            int intFolderID = Db.getInt32(dt, 0, "FolderID");
            
            trndRoot.Value = Db.getString(dt, 0, "FolderID");
            trndRoot.Text = Db.getString(dt, 0, "FolderNm");
			trndRoot.ImageUrl = "folder.gif";
			trndRoot.ImageExpandedUrl = "FolderOpen.gif";
            trndRoot.Expanded = true;
            if(Request.QueryString["nid"] != null)
            {
                // The comparison is between strings, so nid=12 selects the node whose FolderID
                // text is "12", but "012" selects nothing.
                if(Request.QueryString["nid"].ToString() == trndRoot.Value)
                    trndRoot.Selected = true;
            }
            else
                trndRoot.Selected = true;

            // The tree is cleared before the root is added, so rebuilding it never leaves
            // duplicate roots.
            RadTreeView1.Nodes.Clear();
            RadTreeView1.Nodes.Add(trndRoot);

			// Manipulate the Children
            GetChildren(intFolderID, trndRoot);
        }
	}

   /// <summary>
   /// Walks depth-first, with one GetChildren query per folder; the recursion stops at folders that
   /// return no rows.
   /// </summary>
   private void GetChildren(int p_ParentID, RadTreeNode p_parentNode)
   {
      DataTable dt = _filesBus.GetChildren(p_ParentID);

        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Add a NODE
                RadTreeNode trnd = new RadTreeNode();

                int intFolderID = Db.getInt32(dt, i, "FolderID");
                
                trnd.Value = Db.getString(dt, i, "FolderID");
                trnd.Text = Db.getString(dt, i, "FolderNm");
                trnd.ImageUrl = "folder.gif";
                trnd.ImageExpandedUrl = "FolderOpen.gif";
                // Every node is expanded, so the whole folder tree is visible and the selected
                // node is never hidden.
                trnd.Expanded = true;

                if (Request.QueryString["nid"] != null)
                    if (Request.QueryString["nid"].ToString() == trnd.Value)
                        trnd.Selected = true;

                p_parentNode.Nodes.Add(trnd);

                // Go Get Children
                GetChildren(intFolderID, trnd);
            }
        }
   }
   /// <summary>
   /// Handles the click event for the Submit button.  Adds the new folder under the selected folder and
   /// redirects back with a success flag.  If the folder cannot be added, a status message is shown to the user.
   /// </summary>
   protected void btnSubmit_OnClick(Object sender, EventArgs e)
   {
        if (Page.IsValid)
        {
            // Appending String.Empty turns a null Text into "", so the Trim below cannot throw.
            String l_searchName = txtFolder.Text + String.Empty;
            // A blank name or a zero node ID does nothing and shows no message.
            if ((l_searchName.Trim() != String.Empty) && (_NodeID != 0))
            {
                String l_message = String.Empty;
                // The untrimmed text is passed to FolderAdd, which reports failures through
                // l_message.
                bool l_result = _filesBus.FolderAdd(txtFolder.Text, _NodeID, out l_message);
                if (!l_result)
                {
                    lblMsg.Visible = true;
                    // The message is HTML-encoded because the label renders its Text as raw
                    // markup.
                    lblMsg.Text = HttpUtility.HtmlEncode(l_message) + "<br><br>";
                }
                else
                {
                    StringBuilder l_responseStr = new StringBuilder();
                    l_responseStr.Append(Request.ServerVariables["SCRIPT_NAME"]);
                    l_responseStr.Append("?");
                    // The redirect goes through HashQueryString, for example with
                    // "nid=12&Action=success". This lands on a fresh GET, where InitFlds shows the
                    // success text.
                    l_responseStr.Append(tamperProof.HashQueryString("nid=" + _NodeID + "&Action=success"));
                    Response.Redirect(l_responseStr.ToString());
                    Response.End();
                }
            }
        }
   }
   #endregion
   /// <summary>
   /// Invoked to initialize the controls on the page: titles, button attributes, validators and messages.
   /// </summary>
   protected void InitFlds()
   {
       // The page title comes from the site map. The description is read from a .inc file named
       // after the node's ResourceKey in the "incPath" folder.
       if (SiteMap.CurrentNode != null)
       {
           lblPageTitle.Text = SiteMap.CurrentNode.Title;
           if (SiteMap.CurrentNode.ResourceKey != null)
           {
               lblPageTitleDesc.Text = 
                   IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath")
                   + SiteMap.CurrentNode.ResourceKey + ".inc"));
          }
       }

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");

        // ToLower makes the "success" check case-insensitive.
        if (Request.QueryString["Action"] != null && Request.QueryString["Action"].ToLower() == "success")
        {
            lblMsg.Text = "Successfully added folder.<br><br>";
            lblMsg.Visible = true;
        }

        // Appends the quantifier {1,20} to the shared pattern, so its final element must occur
        // between 1 and 20 times.
        revFolder.ValidationExpression = DataValidation.ValidationString() + "{1,20}";
	    revFolder.ErrorMessage="Folder Name contains invalid data";

	    rfvFolder.ErrorMessage="Must Enter a Folder Name.";

        lblMsgTitle.Text = "Additional Information";
        // The folder name is HTML-encoded because the Literal writes it out unescaped.
        lblMsgDesc.Text = "The new folder will be added under the folder [" + HttpUtility.HtmlEncode(_filesBus.GetFolderName(_NodeID)) + "].";

        // Apply Skin to TreeView
        RadTreeView1.Skin = this.Page.Theme;
    }

   
   /// <summary>
   /// Redirects to this page with the clicked node's ID, so that folder becomes the parent for the
   /// next submit and is selected when the tree is rebuilt.
   /// </summary>
   protected void RadTreeView1_OnNodeClick(Object o, RadTreeNodeEventArgs e)
   {
      RadTreeView treeView = (RadTreeView) o;
      Response.Redirect(Request.ServerVariables["SCRIPT_NAME"] + "?" + tamperProof.HashQueryString("nid=" + treeView.SelectedNode.Value));
      Response.End();
   }
}
