/*
 * Shows a paged grid of teams and, for the team selected in it, a paged grid of that team's
 * members, which an alphabet menu can filter. On first load, GetCurrentTeamID decides the mode. If
 * the user has a current team, team sorting is turned off and page sizes come from session or
 * stored settings. Otherwise the team grid sorts by TeamNm. PopulateGrids binds the team grid and
 * calls GetData only when a team row is selected; with no selection it hides the member grid, its
 * panels and the alphabet menu. Per-user state is kept in session and view-state keys that end
 * with the UserID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;

public partial class Home_Teams_Default : PageBase
{
    #region Page Methods
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {        
            if (!IsPostBack)
            {
                ViewState.Add(Constants.SORTEXPRESSION, "TeamNm ASC");

                // Session["UserID"] must hold an integer here; if it is missing or not numeric,
                // the catch below redirects to the error page.
                if (GetCurrentTeamID(int.Parse(Session["UserID"].ToString())) != 0)
                {
                    RadGrid1.MasterTableView.AllowSorting = false;
                    divTeamsPerPage.Visible = true;

                    ViewState.Add(Constants.SORTEXPRESSION + Session["UserID"].ToString(), "");

                    cboTeamsPerPage.Items[0].Selected = true;
                    cboMembersPerPage.Items[0].Selected = true;
                    // Runs after the first items are selected, so a saved or stored page size
                    // replaces that default.
                    GetAllValues();
                }
                else
                {
                    RadGrid1.MasterTableView.AllowSorting = true;
                    ViewState.Add(Constants.SORTEXPRESSION + Session["UserID"].ToString(), "TeamNm ASC");                    
                }                
                // Runs in both modes, so the grids are bound on first load whether or not the user
                // has a current team.
                PopulateGrids(true);
            }
            // Runs on every request, postbacks included, so any earlier message is hidden.
            lblMsg.Visible = false;
        }
        catch (Exception ex)
        {
            //Redirect to Error Page
            Response.Redirect("~/Error.aspx");
        }
    }
    #endregion
    #region Methods

    protected void PopulateGrids(bool CalledOnPageLoad)
    {
        // Sorting is off only in the current-team mode, so only that mode takes the team page size
        // from the combo box.
        if (RadGrid1.MasterTableView.AllowSorting == false)
           RadGrid1.MasterTableView.PageSize = int.Parse(cboTeamsPerPage.SelectedItem.Value);
        RadGrid1.DataBind();
        
        RadGrid2.MasterTableView.AllowSorting = false;
            RadGrid2.MasterTableView.AllowPaging = true;
            // Overrides any member page size set earlier in the same request.
            RadGrid2.MasterTableView.PageSize = int.Parse(cboMembersPerPage.SelectedItem.Value);
            if (RadGrid1.SelectedItems.Count > 0)
                GetData(); 
            
            // if user is not an member/admin/or owner of a team, hide the team members grid and filter sections. 
            if (RadGrid1.SelectedItems.Count == 0)
            {
                Panel1.Visible = false;
                RadGrid2.Visible = false;
                Panel2.Visible = false;
                RadMenuAlphaFilter.Visible = false;
            }
    }
   
    /// <summary>
    /// A page size saved in the session takes precedence. Otherwise the size comes from
    /// BusPageSetting and falls back to Constants.PAGESIZEGRID when the combo box does not list
    /// that value.
    /// </summary>
    protected void GetAllValues()
    {        
        //Get people per grid
        if (Session["PageSize"] == null)
        {
            System.Data.DataTable dtPG = null;
            BusPageSetting busPS = new BusPageSetting();
            dtPG = busPS.GetAllPageSize(Constants.PAGESIZEGRID);

            int pagesize = busPS.GetAdminPageSize(Session["UserID"].ToString(), dtPG);

            if (!busPS.PageSizeInPageSizeList(Convert.ToString(pagesize), cboTeamsPerPage))
            {
                pagesize = Convert.ToInt32(Constants.PAGESIZEGRID);
            }

            cboTeamsPerPage.ClearSelection();
            cboTeamsPerPage.Items.FindByValue(pagesize.ToString()).Selected = true;
            RadGrid1.PageSize = pagesize;
        }
        else
        {
            cboTeamsPerPage.ClearSelection();
            // FindByValue returns null for a value the combo box does not list, and setting
            // Selected on null throws.
            cboTeamsPerPage.Items.FindByValue(Session["PageSize"].ToString()).Selected = true;
            RadGrid1.PageSize = int.Parse(Session["PageSize"].ToString());
        }

        if (Session["Page" + Session["UserID"].ToString()] != null)
        {
            // Restores the member grid page this user last viewed.
            int currentPage = int.Parse(Session["Page" + Session["UserID"].ToString()].ToString());
            RadGrid2.CurrentPageIndex = currentPage;
        }   
                    
        if (Session["Letter" + Session["UserID"].ToString()] == null )
        {
            // With no saved letter for this user, the member filter starts at "All".
            RadMenuAlphaFilter.FindItemByText("All").Selected = true;     
        }
      
    }
    /// <summary>
    /// Team ID comes from the third cell of the first selected team row, so a team must be selected
    /// before this runs.
    /// </summary>
    private void GetData()
    {
            BusTeam busTeam = new BusTeam();
            DataTable dt = new DataTable();

            // If no menu item is selected, the query uses Constants.ALL and sorts by last name. A
            // chosen letter filters the members and switches the sort to first name.
            if (RadMenuAlphaFilter.SelectedIndex == -1)
            {
                ViewState[Constants.SORTEXPRESSION + Session["UserID"].ToString()] = Constants.SORTLASTNMASC;
                dt = busTeam.GetOneTeam(int.Parse(RadGrid1.SelectedItems[0].Cells[2].Text), Constants.ALL, ViewState[Constants.SORTEXPRESSION + Session["UserID"].ToString()].ToString(),
                    RadGrid2.CurrentPageIndex + 1, int.Parse(cboMembersPerPage.SelectedItem.Value));
            }
            else
            {
                ViewState[Constants.SORTEXPRESSION + Session["UserID"].ToString()] = Constants.SORTFIRSTNMASC;
                dt = busTeam.GetOneTeam(int.Parse(RadGrid1.SelectedItems[0].Cells[2].Text), RadMenuAlphaFilter.SelectedItem.Text.ToString(), ViewState[Constants.SORTEXPRESSION + Session["UserID"].ToString()].ToString(),
                    RadGrid2.CurrentPageIndex + 1, int.Parse(cboMembersPerPage.SelectedItem.Value));
            }
            RadGrid2.DataSource = dt;
            //only display the count of the dataset is greater than 0
            if (dt.Rows.Count == 0)
            {
                RadGrid2.AllowPaging = false;
                // With no rows, paging is turned off and the member grid shows the same no-records
                // template as the team grid.
                RadGrid2.MasterTableView.NoRecordsTemplate = RadGrid1.MasterTableView.NoRecordsTemplate;
            }
            else
            {
               RadGrid2.AllowPaging=true;
            }
    }
    #endregion

    #region GridEvents
    protected void RadGrid1_OnItemDataBound(object sender, GridItemEventArgs e)
    {
        //Changes the color of the selected item, to have a non grey background.
        if (e.Item.ItemType == GridItemType.SelectedItem)
        {
            e.Item.BackColor = System.Drawing.Color.Wheat;
        }
    }
    protected void RadGrid1_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
        RadGrid1.CurrentPageIndex = e.NewPageIndex;
        // Only the team grid is rebound here; the member grid keeps the data it had before.
        RadGrid1.DataBind();
        ViewState[Constants.CHANGEPAGE] = null;
    }
    protected void RadGrid1_OnSelectedIndexChanged(object Sender, EventArgs e)
    {
        // Filter reset happens only in the current-team mode; in any other case the
        // members-per-page box is hidden.
        if (RadGrid1.MasterTableView.AllowSorting == false && GetCurrentTeamID(int.Parse(Session["UserID"].ToString())) != 0)
        {
            //Check if Change my Current Project was called.  Then Show Options for Filters

            //make sure that the value is not null before you access cboTeamsPerPage
            if (Session["PageSize"] != null)
                cboTeamsPerPage.Items.FindByValue(Session["PageSize"].ToString()).Selected = true;
                RadGrid2.MasterTableView.PageSize = int.Parse(cboTeamsPerPage.SelectedItem.Value);
            cboMembersPerPage.ClearSelection();
            cboMembersPerPage.Items[0].Selected = true;
            // Clears the saved page and letter so the newly selected team opens on its first page
            // with "All" selected.
            Session.Remove("Page" + Session["UserID"].ToString());
            Session.Remove("Letter" + Session["UserID"].ToString());
            RadMenuAlphaFilter.FindItemByText("All").Selected = true;
            // Index 0 is passed to GetData as page 1.
            RadGrid2.MasterTableView.CurrentPageIndex = 0;
            divMembersPerPage.Visible = true;
        }
        else
        {
            divMembersPerPage.Visible = false;
        }
        // Rebinds the team grid and, if a row is still selected, loads its members.
        PopulateGrids(false);
        lblMsg.Visible = false;
    }
    #endregion
    #region GridEvents2
    protected void RadGrid2_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
        // GetData reads CurrentPageIndex, so it is set before the call.
        RadGrid2.CurrentPageIndex = e.NewPageIndex;
        GetData();
        lblMsg.Visible = false;
    }
    protected void RadGrid2_OnSelectedIndexChanged(object Sender, EventArgs e)
    {
        //user can only view the selected row.
        lblMsg.Visible = false;
    }
    #endregion
    protected void cboTeamsPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        ApplyGridPageSize();
        // Cleared here just as when the team grid changes page.
        ViewState[Constants.CHANGEPAGE] = null;
        lblMsg.Visible = false;
    }
    protected void cboMembersPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        ApplyGrid2PageSize();
        ViewState[Constants.CHANGEPAGE] = null;
        lblMsg.Visible = false;
    }
}
