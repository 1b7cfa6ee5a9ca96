/*
 * Shows the user's teams in one grid and the members of their current team in a second, paged
 * grid, with a letter menu that filters members by last-name initial. Each request creates fresh
 * Teams and UserPreferences objects in Page_Load, and Page_Unload disposes them. The first load
 * sets up the titles, the menu and both grids; later postbacks rebind only through the grid and
 * picker handlers. Picking a team changes it and then redirects back with a hashed "tID", which
 * Page_Load applies again before showing the result. The members grid pages on the data side, and
 * its page size is kept in user preferences.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Teams_Default : BasePage
{
    /// <summary>
    /// Created on every request and disposed in Page_Unload; every binding method below reads from
    /// it.
    /// </summary>
    private Teams _teams;
    /// <summary>
    /// Cached current team, compared against each row in RadGrid1_OnItemDataBound to highlight it;
    /// it must be re-read after a successful ChangeMyTeam or the old row stays highlighted.
    /// </summary>
    private int _MyTeamID;
    protected UserPreferences _userPreferences;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();
        _teams = new Teams();
        _MyTeamID = _teams.GetMyTeamID();
        _userPreferences = new UserPreferences();
        // Postbacks skip InitFlds, so the grids are bound only by the handlers below.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
        // trap for immediate selection of team
        if (Page.Request.QueryString["tID"] != null)
        {
            // Checked on every request, postbacks included, whenever "tID" is present in the query
            // string.
            if (_teams.ChangeMyTeam(ConvertNull.ToInt32(Page.Request.QueryString["tID"])))
            {
                _MyTeamID = _teams.GetMyTeamID();
                // Page sizes are re-read from the pickers so the rebind for the new team keeps the
                // chosen sizes.
                RadGrid2.PageSize = Convert.ToInt32(cboMembersPerPage.SelectedValue);
                BindDataMembers();
                RadGrid1.PageSize = Convert.ToInt32(cboTeamsPerPage.SelectedValue);
                BindDataTeams();
                lblMsg.Text = "*** Successfully changed your Team ***";
                lblMsg.Visible = true; 
            }
            else
            {
                lblMsg.Text = "*** Your Team was NOT changed due to an error ***";
                lblMsg.Visible = true;
            }
        }
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        // Each field is set to null after disposal, so a repeated unload call does nothing.
        if (_teams != null)
        {
            _teams.Dispose();
            _teams = null;
        }
        if (_userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
    }

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from a ".inc" file named by the node's ResourceKey,
                // in the folder that ConvertPaths returns for "incPath".
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        lblMsg.Visible = false; 

        // RAD MENU ALPHA FILTER
        RadMenuAlphaFilter.Skin = this.Page.Theme;     // skin the menu to the current theme.
        // The menu items must exist before ShowPath searches them by URL.
        CreateAlphaFilter();
        ShowPath(RadMenuAlphaFilter);

        // TEAM GRID
        RadGrid1.Skin = this.Page.Theme;     // skin the grid to the current theme.
        RadGrid1.PageSize = Convert.ToInt32(cboTeamsPerPage.SelectedValue);
        BindDataTeams();

        // MEMBER GRID
        RadGrid2.Skin = this.Page.Theme;     // skin the grid to the current theme.
        int MemPageSz = 10;
        // A stored size that is missing or is not one of the list's values leaves the picker on
        // its default, and the size is read back from the picker; a failing read falls back to
        // the picker's default too, so the page still loads.
        try
        {
            MemPageSz = ConvertNull.ToInt32(_userPreferences.Get("TeamsDefault_MemPgSz"));
            cboMembersPerPage.SelectedValue = MemPageSz.ToString();
            MemPageSz = Convert.ToInt32(cboMembersPerPage.SelectedValue);
        }
        catch
        {
            MemPageSz = Convert.ToInt32(cboMembersPerPage.SelectedValue);
        }
        RadGrid2.PageSize = MemPageSz;
        BindDataMembers();
    }

    #region RadGrid TEAM functions
    protected void cboTeamsPerPage_SelectedIndexChanged(Object sender, System.EventArgs e)
    {
        // Resetting to the first page keeps the current page index within range when the page size
        // grows.
        RadGrid1.PageSize = ConvertNull.ToInt32(cboTeamsPerPage.SelectedValue);
        RadGrid1.CurrentPageIndex = 0;
        BindDataTeams();
    }

    protected void RadGrid1_OnItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem dataBoundItem = e.Item as GridDataItem;
            // The cell text is parsed as an integer, so the TeamID column must hold a number.
            if (Convert.ToInt32(dataBoundItem["TeamID"].Text) == _MyTeamID)
            {
                e.Item.Selected = true;
            }
        }
    }

    protected void RadGrid1_PageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        RadGrid1.CurrentPageIndex = e.NewPageIndex;
        BindDataTeams();
    }

    protected void RadGrid1_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (RadGrid1.SelectedItems.Count > 0)
        {
            if (RadGrid1.SelectedItems[0].ItemIndex >= 0)
            {
                if (_teams == null)
                {
                    _teams = new Teams();
                }
                // The TeamID comes from the grid's data keys at the selected row's ItemIndex, read
                // as a Hashtable.
                int teamID = ConvertNull.ToInt32(((Hashtable)RadGrid1.SelectedItems[0].OwnerTableView.DataKeyValues[RadGrid1.SelectedItems[0].ItemIndex])["TeamID"]);
                if (_teams.ChangeMyTeam(teamID))
                {
                    // On the target page, the hashed "tID" query value makes Page_Load run
                    // ChangeMyTeam and show the success message.
                    Response.Redirect("default.aspx?" + tamperProof.HashQueryString("tID=" + teamID));
                }
                else
                {
                    lblMsg.Text = "*** Your Team was NOT changed due to an error ***";
                    lblMsg.Visible = true;
                }
            }
        }
    }

    private void BindDataTeams()
    {
        // The whole team table is bound, and the grid pages it itself, unlike the members grid.
        DataTable dt = _teams.GetMyTeams();
        if (dt != null)
        {
            this.RadGrid1.DataSource = dt;
            this.RadGrid1.DataBind();
            // The size picker appears only when there are more rows than its first option; with a
            // first option of 10, eight teams hide it.
            if (dt.Rows.Count > Convert.ToInt32(cboTeamsPerPage.Items[0].Value))
            {
                divTeamsPerPage.Visible = true;
            }
            else
            {
                divTeamsPerPage.Visible = false;
            }
        }
    }

    #endregion /RadGrid TEAM functions

    #region RadGrid MEMBERS functions

    protected void RadGrid2_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (RadGrid2.SelectedItems.Count > 0)
        {
            if (RadGrid2.SelectedItems[0].ItemIndex >= 0)
            {
                int userID = ConvertNull.ToInt32(((Hashtable)RadGrid2.SelectedItems[0].OwnerTableView.DataKeyValues[RadGrid2.SelectedItems[0].ItemIndex])["UserID"]);
                // Passing true ends the current response after the redirect.
                Response.Redirect("UserView.aspx?" + tamperProof.HashQueryString("uID="+userID), true);
            }
        }
    }


    protected void cboMembersPerPage_SelectedIndexChanged(Object sender, System.EventArgs e)
    {
        // A failure to save the preference is ignored, so the new size still applies for this
        // request.
        try
        {
            _userPreferences.Set("TeamsDefault_MemPgSz", cboMembersPerPage.SelectedValue);
        }
        catch
        {
        }
        RadGrid2.PageSize = ConvertNull.ToInt32(cboMembersPerPage.SelectedValue);
        RadGrid2.CurrentPageIndex = 0;
        BindDataMembers();
    }


    protected void RadGrid2_PageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        RadGrid2.CurrentPageIndex = e.NewPageIndex;
        BindDataMembers();
    }

    private void BindDataMembers()
    {
        // With no "f" query value the filter stays empty.
        string as1 = string.Empty;
        int totalRows = 0;
        if (Request.QueryString["f"] != null)
        {
            // The "f" value is read through Qs.getString with the pattern "[A-Z]".
            as1 = Qs.getString("f", "[A-Z]");
        }
        // Only the current page is fetched; the call returns that page's rows and gives back the
        // full row count through totalRows.
        DataTable dt = _teams.GetMyTeamMembersFiltered(as1, RadGrid2.CurrentPageIndex, RadGrid2.PageSize, out totalRows);
        // The total is set before binding so the pager counts pages from all rows; for example, 47
        // rows at a page size of 10 give 5 pages.
        RadGrid2.VirtualItemCount = totalRows;
        if (dt != null)
        {
            this.RadGrid2.DataSource = dt;
            this.RadGrid2.DataBind();
            // The check uses the total row count, not the rows on the current page.
            if (totalRows > Convert.ToInt32(cboMembersPerPage.Items[0].Value))
            {
                divMembersPerPage.Visible = true;
            }
            else
            {
                divMembersPerPage.Visible = false;
            }
        }
    }

    #endregion /RadGrid MEMBERS functions


    #region RadaMenu Alpha Filter

    private void ShowPath(RadMenu radMenu)
    {
        RadMenuItem menuItem = null;
        string url = this.Page.Request.Url.AbsoluteUri;
        // The search uses the request's full absolute URL; when no item matches, the menu styling
        // is left as created.
        menuItem = radMenu.FindItemByUrl(url);
        if (menuItem != null)
        {
            RadMenuItem[] items = menuItem.Menu.GetAllItems();
            foreach (RadMenuItem item in items)
            {
                // Spacers keep their own class; every other item is reset before the matching one
                // is highlighted.
                if (item.CssClass != "Spacer")
                {
                    item.CssClass = "AlphaCss";
                }
            }
            menuItem.CssClass = "AlphaCssSelected";
        }
    }

    /// <summary>
    /// Adds an "ALL" item and a spacer, then the letters A to Z with a spacer between each pair,
    /// giving 1 + 1 + 26 + 25 = 53 items.
    /// </summary>
    private void CreateAlphaFilter()
    {
        string vDir = ConvertPaths.VirDir();
        char[] target = new char[] {'A', 'B', 'C', 'D', 'E',
      'F', 'G', 'H', 'I', 'J',
      'K', 'L', 'M', 'N', 'O',
      'P', 'Q', 'R', 'S', 'T',
      'U', 'V', 'W', 'X', 'Y',
      'Z'
          };

        RadMenuAlphaFilter.Items.Add(NewMenuItem(vDir + "/home/teams/default.aspx", "ALL", "All Users - No Filter ", 35));
        RadMenuAlphaFilter.Items.Add(NewSpacer());

        for (int i = 0; i < target.Length; i++)
        {
            // Each letter links back to this page with a hashed lower-case "f" value, which
            // BindDataMembers reads as the filter.
            RadMenuAlphaFilter.Items.Add(NewMenuItem(
                vDir + "/home/teams/default.aspx?" + tamperProof.HashQueryString("f=" + target[i].ToString().ToLower()),
                target[i].ToString(),
                "Filter Users Last Names starting with " + target[i].ToString(),
                25));
            // No spacer is added after the last letter.
            if (i < target.Length - 1)
            {
                RadMenuAlphaFilter.Items.Add(NewSpacer());
            }
        }
    }

    private RadMenuItem NewSpacer()
    {
        RadMenuItem item = new RadMenuItem();
        item.NavigateUrl = "none.aspx";
        item.ImageUrl = imagePath + "SpacerImgSm.jpg";
        // ShowPath uses this class name to tell spacers from letter items.
        item.CssClass = "Spacer";
        return item;
    }

    /// <summary>
    /// Creates a menu item with the given link, text, tooltip and pixel width, plus the normal and
    /// focused CSS classes that ShowPath later resets or replaces.
    /// </summary>
    private RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip, int p_Width)
    {
        RadMenuItem item = new RadMenuItem();
        item.NavigateUrl = p_Href;
        item.ToolTip = p_ToolTip;
        item.Text = p_Text;
        item.FocusedCssClass = "AlphaFocusedCss";
        item.CssClass = "AlphaCss";
        item.Width = Unit.Pixel(p_Width);
        return item;
    }

    #endregion /RadaMenu Alpha Filter

}
