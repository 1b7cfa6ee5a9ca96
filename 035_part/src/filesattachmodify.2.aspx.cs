/*
 * Lets a user move files between an 'Attached' grid and an 'Available' grid for one project
 * folder. On the first request, Page_Load reads IDs from the query string, looks up the project
 * row and its latest revision, saves the project and folder IDs in ViewState and binds both grids.
 * Later postbacks restore only those two IDs. Each grid row can expand into a table of that file's
 * other versions, filled from Tables[1] of the same query. The Add and Remove buttons send each
 * checked row to PFIR_InsUpdByMerge, log once and rebind both grids.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Projects_FilesAttachModify : CalrimexFormPage
{
    /// <summary>
    /// These fields last for one request only, so dsAvailable and dsAttached are null on a postback
    /// until a load method or a detail handler fills them.
    /// </summary>
    private DataSet dsAvailable;
    private DataSet dsAttached;
    private DataTable tblFileVersions;
    private DataSet dsFolders;
    private DataTable tblFolders;
    private DataRow nrwFolders;

    /// <summary>
    /// Only znProjectID and znFolderID survive postbacks, through ViewState. The others go back to
    /// 0 or empty on every postback.
    /// </summary>
    decimal znPTArea = 0;
    int znProjectID = 0;
    int znProjectMasterID = 0;
    int znProjectWorkID = 0;
    int znFolderID = 0;
    int znCategoryID = 0;

    string zsPTAddress = "";
    string zsPTType = "";
    string zsPTPhase = "";
    string zsMode = "";
    string zsPageTitle = "";
    string zsPageTitleDesc = "";
    string zsURL = "";
    string zsTab = "";
    string zsAlertArgs = "";
    string zsIsRightCritical = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        zsURL = Request.Url.AbsoluteUri;
        if (!IsPostBack)
        {
            // The path is compared in upper case, so a path containing 'modify' in any case gives
            // Modify and every other path gives Add.
            if (Request.Url.AbsolutePath.ToUpper().IndexOf("MODIFY") >= 0)
            {
                zsMode = "Modify";
            }
            else
            {
                zsMode = "Add";
            }

            // A numeric query value that is present but not a number, such as 'abc', makes
            // int.Parse throw FormatException. An absent value leaves the field at 0.
            if (Request.QueryString["ProjectMasterID"] != null)
            {
                znProjectMasterID = int.Parse(Request.QueryString["ProjectMasterID"].ToString());
            }
            if (Request.QueryString["ProjectWorkID"] != null)
            {
                znProjectWorkID = int.Parse(Request.QueryString["ProjectWorkID"].ToString());
            }
            if (Request.QueryString["FolderID"] != null)
            {
                znFolderID = int.Parse(Request.QueryString["FolderID"].ToString());
            }
            if (Request.QueryString["CategoryID"] != null)
            {
                znCategoryID = int.Parse(Request.QueryString["CategoryID"].ToString());
            }
            if (Request.QueryString["URL"] != null)
            {
                zsURL = Request.QueryString["URL"].ToString();
            }
            if (Request.QueryString["PageTitle"] != null)
            {
                zsPageTitle = Request.QueryString["PageTitle"].ToString();
            }
            if (Request.QueryString["PageTitleDesc"] != null)
            {
                zsPageTitleDesc = Request.QueryString["PageTitleDesc"].ToString();
            }
            if (Request.QueryString["Tab"] != null)
            {
                zsTab = Request.QueryString["Tab"].ToString();
            }
            if (Request.QueryString["AlertArgs"] != null)
            {
                zsAlertArgs = Request.QueryString["AlertArgs"].ToString();
            }
            if (Request.QueryString["IsRightCritical"] != null)
            {
                zsIsRightCritical = Request.QueryString["IsRightCritical"].ToString();
                // Only the exact string 'Yes' hides the title, message and validation controls;
                // 'yes' or 'true' leaves them visible.
                if (zsIsRightCritical == "Yes")
                {
                    PnlTitle.Visible = false;
                    PnlDesc.Visible = false;
                    Panel2.Visible = false;
                    Panel4.Visible = false;
                    lblMsg.Visible = false;
                    ValidationSummary1.Visible = false;
                }
            }

            DataSet dsData;

            // Rows[0] below needs at least one row, so an empty result throws before either grid
            // is bound.
            dsData = ProjectSummary.SelListItemsByMasterFileID(zsPTType, zsPTPhase, znProjectMasterID);
            zsPTAddress = (string)dsData.Tables[0].Rows[0]["Address_Street"];
            znPTArea = (decimal)dsData.Tables[0].Rows[0]["Area"];

            // The query-string ProjectWorkID is replaced by the row's MasterFileCode. That value
            // selects the latest revision, which becomes znProjectID for every later query and
            // update.
            znProjectWorkID = (int)dsData.Tables[0].Rows[0]["MasterFileCode"];

            znProjectID = SystemData.ProjectWork_LatestRevisionNumber(znProjectWorkID);

            if (znCategoryID == AppSettings.Project.ProjectRef_AD)
            {
                znCategoryID = AppSettings.Project.ProjectRef_AD;
                zsIsRightCritical = Request.QueryString["IsRightCritical"] ?? "";
            }
            else
            {
                zsIsRightCritical = "No";
            }

            dsFolders = ProjectFileAccess.PTF_SelListByPK(
                znProjectID,
                znCategoryID,
                znFolderID);

            tblFolders = dsFolders.Tables[0];
            // As with the project lookup, Rows[0] throws if no folder row comes back.
            nrwFolders = tblFolders.Rows[0];

            // The grid events and buttons on later postbacks depend on these two values being
            // restored in the else branch below.
            ViewState["ProjectID"] = znProjectID;
            ViewState["FolderID"] = znFolderID;

            LoadGridAttached();
            LoadGridAvailable();
        }
        else
        {
            // A missing key leaves the field at 0, so the queries and updates then run with ID 0.
            if (ViewState["ProjectID"] != null)
            {
                znProjectID = (int)ViewState["ProjectID"];
            }
            if (ViewState["FolderID"] != null)
            {
                znFolderID = (int)ViewState["FolderID"];
            }
        }
    }


    /// <summary>
    /// Reloads both file lists after files were attached or removed.
    /// </summary>
    void ExecuteSQLDataSource()
    {
        dsAvailable = ProjectFileAccess.PFIR_SelListAvailableByMerge(znProjectID, znFolderID, -1);

        RadGridAvailable.DataSource = dsAvailable;
        RadGridAvailable.DataBind();

        dsAttached = ProjectFileAccess.PFIR_SelListAttachedByMerge(znProjectID, znFolderID, -1);

        RadGridAttached.DataSource = dsAttached;
        RadGridAttached.DataBind();
    }

    void LoadGridAvailable()
    {
        // The page size is set before each bind so the newly queried rows are paged by the
        // configured size.
        RadGridAvailable.PageSize = AppSettings.Project.FileManage_PageSize;

        dsAvailable = ProjectFileAccess.PFIR_SelListAvailableByMerge(znProjectID, znFolderID, -1);

        RadGridAvailable.DataSource = dsAvailable;
        RadGridAvailable.DataBind();
    }

    void LoadGridAttached()
    {
        RadGridAttached.PageSize = AppSettings.Project.FileManage_PageSize;

        dsAttached = ProjectFileAccess.PFIR_SelListAttachedByMerge(
            znProjectID,
            znFolderID,
            -1);

        RadGridAttached.DataSource = dsAttached;
        RadGridAttached.DataBind();
    }

    /// <summary>
    /// Looks up the MasterFileInfoID of the expanded row through the grid's data keys, then filters
    /// Tables[1] of the available result by it.
    /// </summary>
    protected void RadGridAvailable_OnDetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
    {
        GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;

        int intMasterFileInfoID = int.Parse(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["MasterFileInfoID"].ToString());

        // When a row is expanded on a postback, dsAvailable is still null, so the list is queried
        // again.
        if (dsAvailable == null)
        {
            dsAvailable = ProjectFileAccess.PFIR_SelListAvailableByMerge(znProjectID, znFolderID, -1);
        }

        DataRow[] nrwData = dsAvailable.Tables[1].Select("MasterFileInfoID = " + intMasterFileInfoID);

        // Clone copies only the columns, giving an empty table with the right schema for
        // ImportRow.
        tblFileVersions = dsAvailable.Tables[1].Clone();

        foreach (DataRow row in nrwData)
        {
            // Leaves out the master row itself. For example, master 42 with rows FileInfoID 42, 57
            // and 61 shows only 57 and 61, and a file with no other versions shows the no-records
            // text.
            if(row["MasterFileInfoID"].ToString() != row["FileInfoID"].ToString()) 
            {
            tblFileVersions.ImportRow(row);
            }
        }

        e.DetailTableView.DataSource = tblFileVersions;

    }

    protected void RadGridAvailable_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // The grid keeps no rows between requests, so the new index is set and the data is queried
        // and bound again.
        RadGridAvailable.CurrentPageIndex = e.NewPageIndex;
        LoadGridAvailable();
    }


    /// <summary>
    /// Same steps as the available-list handler, run against the attached query result.
    /// </summary>
    protected void RadGridAttached_OnDetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
    {
        GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
        
        int intMasterFileInfoID = int.Parse(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["MasterFileInfoID"].ToString());

        if (dsAttached == null)
        {
            dsAttached = ProjectFileAccess.PFIR_SelListAttachedByMerge(znProjectID, znFolderID, -1);
        }

        DataRow[] nrwData = dsAttached.Tables[1].Select("MasterFileInfoID = " + intMasterFileInfoID);

        tblFileVersions = dsAttached.Tables[1].Clone();

        foreach (DataRow row in nrwData)
        {
            if(row["MasterFileInfoID"].ToString() != row["FileInfoID"].ToString()) 
            {
            tblFileVersions.ImportRow(row);
            }
        }

        e.DetailTableView.DataSource = tblFileVersions;

    }

    protected void RadGridAttached_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        RadGridAttached.CurrentPageIndex = e.NewPageIndex;
        LoadGridAttached();
    }

    protected void BtnRemove_OnClick(object source, System.EventArgs e)
    {
        int iCount = 0;
        // MasterTableView.Items holds only the current page's rows, so boxes checked on other
        // pages are not seen.
        foreach (GridItem gridItem in RadGridAttached.MasterTableView.Items)
        {
            switch (gridItem.ItemType)
            {
                // Only data rows carry the chkFileSet template. Header, footer and pager items are
                // skipped, since FindControl would find nothing in them.
                case GridItemType.Item:
                case GridItemType.AlternatingItem:
                    if (((CheckBox)gridItem.FindControl("chkFileSet")).Checked == true)
                    {
                        ProjectFileAccess.PFIR_InsUpdByMerge(
                            znProjectID, 
                            znFolderID, 
                            int.Parse(gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["MasterFileInfoID"].ToString()),
                            AppSettings.GetCurrentUserID(),
                            0,
                            0);

                        iCount += 1;
                    }
                    break;
            }
        }
        // When no box is checked, nothing is written or logged. Otherwise one log entry covers
        // every row sent, however many there were.
        if (iCount == 0)
        {
            ShowStatus("No files have been marked for removal. Select 1 or more files from the 'Attached Files' list and try again.");
        }
        else
        {
            ProjectLog.Activity_Ins(AppSettings.GetCurrentUserID(), znProjectID, 0, AppSettings.Project.ProcessGroup_Project, "File Attachment", "Attached file set removed.");
            ExecuteSQLDataSource();
        }
    }

    protected void BtnAdd_OnClick(object source, System.EventArgs e)
    {

        int iCount = 0;
        // Mirrors BtnRemove_OnClick over the available grid, passing the same arguments for each
        // checked master ID.
        foreach (GridItem gridItem in RadGridAvailable.MasterTableView.Items)
        {
            switch (gridItem.ItemType)
            {
                case GridItemType.Item:
                case GridItemType.AlternatingItem:
                    if (((CheckBox)gridItem.FindControl("chkFileSet")).Checked == true)
                    {
                        ProjectFileAccess.PFIR_InsUpdByMerge(
                            znProjectID, 
                            znFolderID, 
                            int.Parse(gridItem.OwnerTableView.DataKeyValues[gridItem.ItemIndex]["MasterFileInfoID"].ToString()),
                            AppSettings.GetCurrentUserID(), 
                            0,
                            0);
                        iCount += 1;
                    }
                    break;
            }
        }
        if (iCount == 0)
        {
            ShowStatus("No files have been marked for update. Select 1 or more files from the 'Available Files' list and try again.");
        }
        else
        {
            ProjectLog.Activity_Ins(AppSettings.GetCurrentUserID(), znProjectID, 0, AppSettings.Project.ProcessGroup_Project, "File Attachment", "Available file set attached.");
            ExecuteSQLDataSource();
        }


    }

    protected void cboTimeZone_OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        // Stores the selected value in a cookie, then queries and binds both grids again.
        Utility.CreateCookie(CookieItem.GridInputLocaleCookie, cboTimeZone.SelectedValue);
        ExecuteSQLDataSource();

    }

}
