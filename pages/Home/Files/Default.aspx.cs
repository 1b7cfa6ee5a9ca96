/*
 * Renders a file-library page with three parts: a folder tree built from one folder table, a grid
 * of the files in the chosen folder, and drop-downs for moving files, running file actions and
 * picking a display time zone. Page_Load fetches the folder table on every request, but it builds
 * the tree, grid and lists only on the first request. The chosen folder comes either from the
 * hashed "nid" query string that tree node links produce or from the tree's selected node.
 * FolderChanged tells FilesBus which folder is current. The grid, move list and action list all
 * depend on permission checks on the same FilesBus instance, which Page_Unload disposes.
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
using TimeZoneSourceCode;


public partial class Home_Files_Default : BasePage
{
	/// <summary>
	/// Created anew in each Page_Load and disposed in Page_Unload, so it is valid only within one
	/// request.
	/// </summary>
	protected FilesBus _filesBus;
	/// <summary>
	/// Id of the folder shown in the grid, held as text; it is set while the tree is built or the
	/// grid is filled.
	/// </summary>
	public string _FolderID;
	/// <summary>
	/// All folders, with FolderID, ParentFolderID and FolderNm columns; both the tree and the
	/// move-to list are filtered from it.
	/// </summary>
	DataTable _dtFolders; 
	protected UserPreferences _userPreferences;

	protected void Page_Load(object sender, EventArgs e)
	{
		PageInit();
		ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");
		_filesBus = new FilesBus();
		_userPreferences = new UserPreferences();
		_dtFolders = _filesBus.GetFolders();
		
		// The tree is built before CreateGrid because, when there is no nid query string, the grid
		// reads its folder from the tree's selected node.
		if (!(Page.IsPostBack))
		{
			InitFlds();
			CreateTreeView();
			CreateGrid();
			LoadLst();
		}
		// Runs on postbacks as well, so the folder caption follows whichever node is selected.
		if (RadTreeView1.SelectedNode != null)
		{
			lblFolderNm.Text = RadTreeView1.SelectedNode.Text;
		}
	}

	protected void Page_Unload(object sender, EventArgs e)
	{
        // Fields are set to null after disposal so a second unload does not dispose them again.
        if (_filesBus != null)
        {
            _filesBus.Dispose();
            _filesBus = null;
        }
        if (_userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
	}

	private void InitFlds()
	{
		if (SiteMap.CurrentNode != null)
		{
			lblPageTitle.Text = SiteMap.CurrentNode.Title;
			if (SiteMap.CurrentNode.ResourceKey != null)
			{
                    // The site map node's ResourceKey names a .inc file in the configured include
                    // folder, and that file's formatted text becomes the page description; for
                    // ResourceKey "Files" the file read is Files.inc.
                    lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") +
																  SiteMap.CurrentNode.ResourceKey + ".inc"));
			}
		}
		// goLite and goDim are client-side hover handlers; the same three attributes are added to
		// each of the four buttons.
		btnAddFolder.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
		btnAddFolder.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
		btnAddFolder.Attributes.Add("Title", "Add Folder");

		btnDeletFolder.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
		btnDeletFolder.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
		btnDeletFolder.Attributes.Add("Title", "Delete Folder");

		btnMove.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
		btnMove.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
		btnMove.Attributes.Add("Title", "Move checked files to this folder");

		btnAction.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
		btnAction.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
		btnAction.Attributes.Add("Title", "Perform this action");

		TimeZoneSourceCode.TimeZoneSource tzs;
		// The time zone source is shared application state stored under the key "tzs".
		tzs = (TimeZoneSourceCode.TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
		try
		{
			cboTimeZone.DataSource = tzs.GetTimeZoneList();
			cboTimeZone.DataTextField = "TimeZone_Name";
			cboTimeZone.DataValueField = "TimeZone_Code";

			// A saved preference wins; an empty preference falls back to the time zone FilesBus
			// holds for the user.
			string strTempTimeZone = _userPreferences.Get("TimeZonePref");
			if (strTempTimeZone == string.Empty)
			{
				cboTimeZone.SelectedValue = ConvertNull.ToString(_filesBus.GetThisUserTimeZoneNum);
			}
			else
			{
				cboTimeZone.SelectedValue = strTempTimeZone;
			}
			cboTimeZone.DataBind();
		}
		catch (Exception ex)
		{
			// If binding fails, for instance because the chosen value is not in the list, the list
			// is bound again with value "0" selected.
			string S = ex.Message;
			cboTimeZone.DataSource = tzs.GetTimeZoneList();
			cboTimeZone.DataTextField = "TimeZone_Name";
			cboTimeZone.DataValueField = "TimeZone_Code";
			cboTimeZone.SelectedValue = "0";
			cboTimeZone.DataBind();
		}

		// The Telerik controls take the page's theme name as their skin.
		RadGrid1.Skin = Page.Theme;
		RadTreeView1.Skin = Page.Theme;

		// Buttons stay visible but disabled when a permission is missing. The upload button is raw
		// HTML that navigates to uploadFile.aspx without posting back.
		if (_filesBus.VerifyFileCreateFolderPermissions == false)
			btnAddFolder.Enabled = false;
		if (_filesBus.VerifyFileUploadNewFilePermissions)
			lblUploadButton.Text = "<input type=\"button\" name=\"BtnUpload\" onclick=\"document.location.href='uploadFile.aspx'\"" +
				" class=\"defaultbutton\" style=\"width:59px\" value=\"Upload\" title=\"Upload a new file\"" +
				"  onMouseOver=\"goLite(this.form.name,this.name)\" onMouseOut=\"goDim(this.form.name,this.name)\">";
		else
			lblUploadButton.Text = "<input type=\"button\" name=\"BtnUpload\" disabled=\"disabled\" onclick=\"document.location.href='uploadFile.aspx'\"" +
				" class=\"defaultbutton\" style=\"width:59px\" value=\"Upload\"" +
				"  title=\"Upload a new file\"  onMouseOver=\"goLite(this.form.name,this.name)\" onMouseOut=\"goDim(this.form.name,this.name)\">";
	}

	/// <summary>
	/// Fills the grid for the current folder and decides whether Delete Folder is enabled. It is
	/// called on first load and again after actions, paging and time-zone changes.
	/// </summary>
	private void CreateGrid()
	{
		// Disabled first, so it ends up enabled only when the folder is empty, has no subfolders
		// and the user may delete empty folders.
		btnDeletFolder.Enabled = false;
		// A nid query string takes priority over the tree selection.
		string strNode = ConvertNull.ToString(Request.QueryString["nid"]);
		if (strNode != string.Empty)
		{
			//show files for specified folder via query string link navigation
			DataTable dtFolderList = _filesBus.CreateGrid(Convert.ToInt32(strNode), ConvertNull.ToInt32(cboTimeZone.SelectedValue));
			// The selected time zone is passed so that listed times are shown in that zone.
			if (dtFolderList != null)
			{
				//now can we delete empty folders?
				if (dtFolderList.Rows.Count == 0 && (_filesBus.FolderHasChildren(Convert.ToInt32(strNode)) == false) && _filesBus.VerifyFileDeleteEmptyFolderPermissions)
					btnDeletFolder.Enabled = true;
					
				RadGrid1.DataSource = dtFolderList;
				RadGrid1.DataBind();
			}
		}
		else
		{
			//show folders for default navigation route
			RadTreeNode trnTmp = RadTreeView1.SelectedNode;
			if (trnTmp != null)
			{
				int intFolderId = Convert.ToInt32(trnTmp.Value);
				// A folder value of 0 leaves the grid unbound.
				if (intFolderId != 0)
				{
					_FolderID = intFolderId.ToString();
					DataTable dtFolderList = _filesBus.CreateGrid(intFolderId, ConvertNull.ToInt32(cboTimeZone.SelectedValue));

					// Unlike the query-string branch, this branch also keeps the button disabled
					// for the root folder.
					if (dtFolderList != null)
					{
						//now can we delete empty folders?
						if((dtFolderList.Rows.Count == 0) && 
							(_filesBus.FolderHasChildren(intFolderId) == false) && 
							(_filesBus.FolderIsRoot(intFolderId) == false) && 
							_filesBus.VerifyFileDeleteEmptyFolderPermissions)
							btnDeletFolder.Enabled = true;
					
						RadGrid1.DataSource = dtFolderList;
						RadGrid1.DataBind();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Takes the first row whose ParentFolderID is 0 as the single root; GetChildren then adds
	/// every descendant under it.
	/// </summary>
	private void CreateTreeView()
	{
		if( (_dtFolders != null) && (_dtFolders.Rows.Count >0) )
		{
			DataRow[] dr = _dtFolders.Select("ParentFolderID = 0");
			if (dr.Length > 0)
			{ 
				RadTreeNode RootNode = new RadTreeNode();
				int intParentFolderID = Dbr.getInt32(dr, 0, "FolderID");
				RootNode.Value = Dbr.getString(dr, 0, "FolderID");
				// With no nid, the root is both the current and the selected folder, so the grid
				// shows the root.
				if (Page.Request.QueryString["nid"] == null)
				{
                    _filesBus.FolderChanged(Dbr.getInt32(dr, 0, "FolderID"));
				}
                RootNode.Text = Dbr.getString(dr, 0, "FolderNm");
				RootNode.ImageUrl = "folder.gif";
				RootNode.ImageExpandedUrl = "FolderOpen.gif";
				RootNode.Expanded = true;
                // Node links carry the folder id in a hashed query string, which is how a clicked
                // node reaches CreateGrid as nid.
                RootNode.NavigateUrl = "default.aspx?" + tamperProof.HashQueryString("nid=" + RootNode.Value);
				if ( Page.Request.QueryString["nid"] != null )
				{
					// The query value is compared as text with the FolderID string, so "5" matches
					// folder 5 but "05" does not.
					if ( ((string)(Page.Request.QueryString["nid"])) == RootNode.Value )
					{
						RootNode.Selected = true;
						_FolderID = RootNode.Value;
						_filesBus.FolderChanged(intParentFolderID);
					}
				}
				else
				{
					RootNode.Selected = true;
				}
				RadTreeView1.Nodes.Add(RootNode);
				GetChildren(intParentFolderID, RootNode);
			}
		}
	}

    /// <summary>
    /// Depth-first: each child row becomes a node under p_parentNode, and its own children are
    /// added before moving on to the next sibling.
    /// </summary>
    private void GetChildren(int p_ParentID, RadTreeNode p_parentNode)
	{
		DataRow[] dr = _dtFolders.Select("ParentFolderID = " + p_ParentID);
		if (dr.Length > 0)
		{
			for (int i = 0; i < dr.Length;i++)
			{
				RadTreeNode trnTempRadTreeNode = new RadTreeNode();

                int intFolderID = Dbr.getInt32(dr, i, "FolderID");

				trnTempRadTreeNode.Value = Dbr.getString(dr, i, "FolderID");
                trnTempRadTreeNode.Text = Dbr.getString(dr, i, "FolderNm");
				trnTempRadTreeNode.ImageUrl = "folder.gif";
				trnTempRadTreeNode.ImageExpandedUrl = "FolderOpen.gif";
				trnTempRadTreeNode.Expanded = true;
                trnTempRadTreeNode.NavigateUrl = "default.aspx?" + tamperProof.HashQueryString("nid=" + trnTempRadTreeNode.Value);
				// The node matching nid becomes selected and current; the root handles the case
				// with no nid.
				if ( (Page.Request.QueryString["nid"] != null) && ( ((string)(Page.Request.QueryString["nid"])) == trnTempRadTreeNode.Value ) )
				{
					trnTempRadTreeNode.Selected = true;
					_FolderID = trnTempRadTreeNode.Value;
					_filesBus.FolderChanged(intFolderID);
				}
				p_parentNode.Nodes.Add(trnTempRadTreeNode);

				GetChildren(intFolderID, trnTempRadTreeNode);
			}
		}
	}

	/// <summary>
	/// Fills the move-to and action drop-downs; Page_Load calls it only on the first request.
	/// </summary>
	protected void LoadLst()
	{
		//do stuff in move to select items
		DataTable dtNew = new DataTable();
		dtNew.Columns.Add("FolderNm", typeof(string));
		dtNew.Columns.Add("FolderID", typeof(int));

		// Every folder except the user's current one is a move target. For example, folders 1
		// (root), 4 and 9 with current folder 4 give targets 1 and 9.
		DataRow[] drTmp = _dtFolders.Select("FolderID <> " + _filesBus.GetUserStateFolderID());

		// With no other folder, or with only one folder in total, a single placeholder with value
		// 0 is shown and Move is disabled.
		if (drTmp.Length == 0)
		{
			btnMove.Enabled = false;
			DataRow drDrop = dtNew.NewRow();
			drDrop["FolderNm"] = "No sub-folders exist";
			drDrop["FolderID"] = "0";
			dtNew.Rows.Add(drDrop);
			lstMoveToFolder.DataSource = dtNew;
			lstMoveToFolder.DataTextField = "FolderNm";
			lstMoveToFolder.DataValueField = "FolderID";
			lstMoveToFolder.DataBind();
		}
		else if ((drTmp.Length == 1) && (_dtFolders.Rows.Count == 1))
		{
			btnMove.Enabled = false;
			DataRow drDrop = dtNew.NewRow();
			drDrop["FolderNm"] = "No sub-folders exist";
			drDrop["FolderID"] = "0";
			dtNew.Rows.Add(drDrop);
			lstMoveToFolder.DataSource = dtNew;
			lstMoveToFolder.DataTextField = "FolderNm";
			lstMoveToFolder.DataValueField = "FolderID";
			lstMoveToFolder.DataBind();
		}
		else
		{
			for (int intCount = 0; intCount < drTmp.Length; intCount++)
			{
				DataRow drDrop = dtNew.NewRow();
				drDrop["FolderNm"] = Dbr.getString(drTmp, intCount, "FolderNm");
				drDrop["FolderID"] = Dbr.getInt32(drTmp, intCount, "FolderID");
				dtNew.Rows.Add(drDrop);
			}
			lstMoveToFolder.DataSource = dtNew;
			lstMoveToFolder.DataTextField = "FolderNm";
			lstMoveToFolder.DataValueField = "FolderID";
			lstMoveToFolder.DataBind();
		}

		//do stuff in action select items
		DataTable dtAction = new DataTable();
		dtAction.Columns.Add("DataText", typeof(string));
		dtAction.Columns.Add("DataValue", typeof(string));

		// Each permitted action adds one entry. With neither permission the list holds only
		// "None", which btnAction_OnClick passes to its default case.
		if (_filesBus.VerifyFileChangeCommentsPermissions)
		{
			DataRow drTmp1;
			drTmp1 = dtAction.NewRow();
			drTmp1["DataText"] = "Edit Description";
			drTmp1["DataValue"] = "EditDesc";
			dtAction.Rows.Add(drTmp1);
		}
		if (_filesBus.VerifyFileDeleteMarkFilePermissions)
		{
			DataRow drTmp1;
			drTmp1 = dtAction.NewRow();
			drTmp1["DataText"] = "Delete File(s)";
			drTmp1["DataValue"] = "DeleteFile";
			dtAction.Rows.Add(drTmp1);
		}
		if (_filesBus.VerifyFileDeleteMarkFilePermissions == false && _filesBus.VerifyFileChangeCommentsPermissions == false)
		{
			DataRow drTmp1;
			drTmp1 = dtAction.NewRow();
			drTmp1["DataText"] = "None Available";
			drTmp1["DataValue"] = "None";
			dtAction.Rows.Add(drTmp1);
		}

		lstAction.DataSource = dtAction;
		lstAction.DataTextField = "DataText";
		lstAction.DataValueField = "DataValue";
		lstAction.DataBind();
	}

	/// <summary>
	/// Reports the clicked folder to FilesBus as current; the grid is not refilled here.
	/// </summary>
	protected void RadTreeView1_NodeClick(object o, RadTreeNodeEventArgs e)
	{
		RadTreeView Tree = (RadTreeView)o;
		_filesBus.FolderChanged(Convert.ToInt32(Tree.SelectedNode.Value));
	}

	protected void BtnUploadNew_Click(object sender, EventArgs e)
	{
		if (_filesBus.VerifyFileUploadNewFilePermissions)
			Response.Redirect("UploadFile.aspx");
	}

	/// <summary>
	/// Child rows are loaded only when a file row is expanded, using that row's MasterFileInfoID
	/// cell and the selected folder.
	/// </summary>
	protected void RadGrid1_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
	{
		e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
		GridDataItem gridEditedItem = (GridDataItem)e.DetailTableView.ParentItem;
		int intMasterFileInfoID = ConvertNull.ToInt32(((GridEditableItem)gridEditedItem)["MasterFileInfoID"].Text);
		
		RadTreeNode trnTmp = RadTreeView1.SelectedNode;
		if (trnTmp != null)
		{
			int intFolderId = Convert.ToInt32(trnTmp.Value);
			if (intFolderId != 0)
			{
				DataTable dtFolderGridDetail = _filesBus.CreateDetailsGrid(intMasterFileInfoID, intFolderId,ConvertNull.ToInt32(cboTimeZone.SelectedValue));
				if (dtFolderGridDetail != null)
				{
					e.DetailTableView.DataSource = (DataTable)dtFolderGridDetail;
				}
			}
		}
	}

	/// <summary>
	/// Replaces the header text of the View and FileDescription columns with icons from imagePath.
	/// </summary>
	protected void RadGrid1_OnItemCreated(object sender, GridItemEventArgs e)
	{
		if (e.Item is GridHeaderItem) 
		{ 
			GridHeaderItem headerItem = (GridHeaderItem)e.Item; 
			headerItem["View"].Text = "<img src=\"" + imagePath + "download_hdr.gif\""
				+" border=\"0\" alt=\"Download\">";
			headerItem["FileDescription"].Text = "<img src=\"" + imagePath + "icon_info_i.gif\""
				+" border=\"0\" alt=\"Comments\">";
		} 
	}

	protected void btnAction_OnClick(object sender, EventArgs e)
	{
		#region Define variables
		// Checked files are found through the chkFileSet box in cell 2 of each row. intGridRowNum
		// counts rows that have the box and indexes the grid's data keys.
		int intTemCol = 2;
		int intGridRowNum = 0;
		int intDependentHitCt = 0;
		int intDependent = 0;
		#endregion

		switch (lstAction.SelectedValue.ToString().ToLower())
		{
			case "deletefile":
				#region Delete File(s)
				bool blnSelectedFiles = false;
				bool blnDeleteOk = true;
				string strTmpMsg = string.Empty;
				for (int intCount = 0; intCount < RadGrid1.Items.Count; intCount++)
				{
					CheckBox cbTmp = (CheckBox)RadGrid1.Items[intCount].Cells[intTemCol].FindControl("chkFileSet");
					if (cbTmp != null)
					{
						if (cbTmp.Checked)
						{
							blnSelectedFiles = true;
							// Stops at the first failure so the message shown belongs to that
							// file; files marked before it stay marked.
							blnDeleteOk = _filesBus.MarkFilesForDelete((int)((System.Collections.Hashtable)RadGrid1.Items[intCount].OwnerTableView.DataKeyValues[intGridRowNum])["MasterFileInfoID"], out strTmpMsg);
							if (!(blnDeleteOk))
							{
								break;
							}
						}
						intGridRowNum += 1;
					}
				}

				if (blnSelectedFiles)
				{
					// The grid is refilled so the marked files and the Delete Folder button
					// reflect the change.
					CreateGrid();
					if (blnDeleteOk)
					{
						lblMsg.Text = "Successfully marked selected file(s) for deletion.<br><br>";
						lblMsg.Visible = true;
					}
					else
					{
						if (strTmpMsg == string.Empty)
							lblMsg.Text = "An error occurred while marking selected file(s) for deletion.<br><br>";
						else
							lblMsg.Text = strTmpMsg;
						lblMsg.Visible = true;
					}
				}
				#endregion
				break;
			case "editdesc":
				#region Edit Description Selected

				for (int intCount = 0; intCount < RadGrid1.Items.Count; intCount++)
				{
					CheckBox cbTmp = (CheckBox)RadGrid1.Items[intCount].Cells[intTemCol].FindControl("chkFileSet");
					if (cbTmp != null)
					{
						if (cbTmp.Checked)
						{
							// Remembers the last checked row's FileInfoID and counts the checks.
							// Exactly one check with a positive id redirects to the edit page,
							// more than one shows a message, and none does nothing.
							intDependent = (int)((System.Collections.Hashtable)RadGrid1.Items[intCount].OwnerTableView.DataKeyValues[intGridRowNum])["FileInfoID"];
							intDependentHitCt += 1;
						}
						intGridRowNum += 1;
					}
				}

				if (intDependentHitCt > 1)
				{
					lblMsg.Text = "You can ONLY edit one File Description at a time. Please choose only one file to edit description.<br><br>";
					lblMsg.Visible = true;
				}
				if ((intDependentHitCt == 1) && (intDependent > 0))
				{
					Response.Redirect("EditDesc.aspx?" + tamperProof.HashQueryString("fid=" + intDependent));
				}
				#endregion
				break;
			default:
				break;

		}
	}

	/// <summary>
	/// Moves each checked file to the folder chosen in lstMoveToFolder, stopping at the first
	/// failure and showing its message.
	/// </summary>
	protected void btnMove_OnClick(object sender, EventArgs e)
	{
		bool blnMoveOk = false;
		string strTmpMsg;
		int intFolderId = 0;
		int intDependent;
		int intTemCol = 2;

		// int.Parse throws on a non-numeric value; the placeholder entry parses to 0, but Move is
		// disabled whenever it is shown.
		intFolderId = int.Parse(lstMoveToFolder.SelectedValue);

		for (int intCount = 0; intCount < RadGrid1.Items.Count; intCount++)
		{
			CheckBox cbTmp = (CheckBox)RadGrid1.Items[intCount].Cells[intTemCol].FindControl("chkFileSet");
			if (cbTmp != null)
			{
				if (cbTmp.Checked)
				{
					intDependent = (int)((System.Collections.Hashtable)RadGrid1.Items[intCount].OwnerTableView.DataKeyValues[intCount])["MasterFileInfoID"];
					blnMoveOk = _filesBus.MoveFilesToFolder(intDependent, intFolderId, out strTmpMsg);
					if (!(blnMoveOk))
					{
						lblMsg.Text = strTmpMsg;
						lblMsg.Visible = true;
						break;
					}
				}
			}
		}

		// Success is judged from the last move attempted; with nothing checked it stays false and
		// no message appears.
		if (blnMoveOk)
		{
			CreateGrid();
			lblMsg.Text = "Successfully moved selected file(s) to new folder.<br><br>";
			lblMsg.Visible = true;
		}
	}

	protected void btnAddFolder_OnClick(object sender, EventArgs e)
	{
		// The selected folder's id is passed to FolderAdd.aspx as a hashed nid.
		if (_filesBus.VerifyFileCreateFolderPermissions)
            Response.Redirect("FolderAdd.aspx?" + tamperProof.HashQueryString("nid=" + RadTreeView1.SelectedNode.Value));
	}

	protected void btnDeleteFolder_OnClick(object sender, EventArgs e)
	{
        // The selected folder's id is passed to FolderDelete.aspx as a hashed nid.
        Response.Redirect("FolderDelete.aspx?" + tamperProof.HashQueryString("nid=" + RadTreeView1.SelectedNode.Value));
	}

	protected void RadGrid1_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
	{
		// The page index is set first and the grid rebound afterwards, so the requested page is
		// shown.
		//need to reset current page index for new grid
		RadGrid1.CurrentPageIndex = e.NewPageIndex;
		CreateGrid();
	}

	protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
	{
		// The choice is saved as a preference, so InitFlds selects it on later visits, and the
		// grid is refilled with times in the new zone.
		_userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);
		CreateGrid();
	}
}
