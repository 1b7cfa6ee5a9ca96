/*
 * Builds a home page of dockable panels (welcome text, news, events, teams and team-member logins)
 * and lets the user rearrange them and keep that layout. On the first request, Page_Load calls
 * InitFlds, which restores any saved layout with LoadDockMgr, locks the zones with
 * HideDockingManager, reads the team's settings object from application state, and fills each
 * panel. The edit, save, cancel and clear handlers switch between the view and edit panels, turn
 * zone editing on or off, and read, write or delete the saved layout string under the single
 * preference key "HomePageDockingManager". _userPreferences and _homePageBus are created again on
 * every request in Page_Load, which runs before the click handlers that use them.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public class Home_Default : BasePage
{
	/// <summary>
	/// Casts the request's profile to DefaultProfile; a profile of another type makes the cast
	/// throw InvalidCastException.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}

	/// <summary>
	/// Casts the running application object to the site's global_asax type, so members of that
	/// class can be reached without a cast at each use.
	/// </summary>
	protected global::ASP.global_asax ApplicationInstance
	{
		get
		{
			return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}

    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    #region WebControls

    protected Telerik.WebControls.RadDockingManager RadDockingManager1;

    protected global::App_Controls_ucHeader UcHeader1;

    protected Telerik.WebControls.RadDockableObject RadDockableObjNews;

    protected Telerik.WebControls.RadDockableObject RadDockableObjTeams;

    protected Telerik.WebControls.RadDockingZone RadDockingZone1;

    protected Telerik.WebControls.RadDockableObject RadDockableObjWelcome;

    protected Telerik.WebControls.RadDockingZone RadDockingZone2;

    protected Telerik.WebControls.RadDockableObject RadDockableObjEvents;

    protected Telerik.WebControls.RadDockableObject RadDockableObjTeamMembers;

    protected Telerik.WebControls.RadDockingZone RadDockingZone3;

    protected System.Web.UI.WebControls.ImageButton BtnEdit;

    protected System.Web.UI.WebControls.Panel pnlView;

    protected System.Web.UI.WebControls.Button BtnSave;

    protected System.Web.UI.WebControls.Button BtnCancel;

    protected System.Web.UI.WebControls.Button BtnClear;

    protected System.Web.UI.WebControls.Panel pnlEdit;

    #endregion

    protected global::App_UserControls_ucFooter UcFooter1;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Holds the saved dock layout under the key "HomePageDockingManager"; a fresh instance is made
    /// on every request in Page_Load.
    /// </summary>
    private JALMETO.TEAMLINK.BUS.UserPreferences _userPreferences;

    /// <summary>
    /// Filled from the request's browser capabilities in InitFlds and read only there, for the
    /// teams-panel check.
    /// </summary>
    private string _Browser = String.Empty;
    private string _BrowserVer = string.Empty;

    protected JALMETO.TEAMLINK.BUS.HomePageBus _homePageBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        // Created on postbacks too, because the button handlers call Get, Set and Delete on these
        // objects.
        _userPreferences = new JALMETO.TEAMLINK.BUS.UserPreferences();
        _homePageBus = new JALMETO.TEAMLINK.BUS.HomePageBus();

        // Panels are filled only on the first request; on a postback, BtnSave_OnClick refills only
        // the events panel.
        if (!this.Page.IsPostBack)
        {
            InitFlds();
        }

    }

    protected void InitFlds()
    {
        RadDockingManager1.Skin = this.Page.Theme;
        // The saved layout must be loaded before the Init methods run, because each of them skips
        // a panel whose Closed flag the restored state has set.
        LoadDockMgr();
        HideDockingManager(true) ;

        // The application-state key is "Team" followed by the current team ID, so team 7 reads
        // "Team7"; if no such entry exists the cast yields null and reading FunctionNews below
        // throws NullReferenceException.
        JALMETO.TEAMLINK.DATA.TeamStateDTO oApplicationTeamState = (JALMETO.TEAMLINK.DATA.TeamStateDTO)System.Web.HttpContext.Current.Application["Team" + _homePageBus.GetMyTeamID()];

        // Welcome text is set only when the site map node has a resource key; the file read is
        // incPath plus that key plus "_welcome.inc", so key "home" reads "home_welcome.inc" in
        // that folder.
        if (System.Web.SiteMap.CurrentNode != null && System.Web.SiteMap.CurrentNode.ResourceKey != null)
        {
            Literal lblWelcome = (Literal)RadDockingManager1.DockableObjects["RadDockableObjWelcome"].FindControl("lblWelcome");
            lblWelcome.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + "_welcome.inc"));
        }
        
        _Browser = this.Request.Browser.Browser.ToString();
        _BrowserVer = this.Request.Browser.Version.ToString();
        
        InitNews(oApplicationTeamState.FunctionNews);

        InitEvents(oApplicationTeamState.FunctionEvents);
        // Lower-casing makes the match case-insensitive; a matching browser gets the teams panel
        // closed here, so InitTeams, which checks Closed, leaves that panel unfilled.
        if (_Browser.ToLower().IndexOf("applemac") >= 0)
        {
            RadDockingManager1.DockableObjects["RadDockableObjTeams"].Closed = true;
        } 
        InitTeams();

        InitTeamMemberLogins();

        // Adds client-side hover handlers that call goLite and goDim with the form and button
        // names, plus a tooltip through the Title attribute.
        BtnSave.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnSave.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnSave.Attributes.Add("Title", "Save any changes");

        BtnCancel.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnCancel.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnCancel.Attributes.Add("Title", "Cancel any changes");

        BtnClear.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnClear.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnClear.Attributes.Add("Title", "Clear settings");
        // imagePath is not declared in this class and comes from BasePage.
        BtnEdit.ImageUrl = imagePath + "icon_edit.gif";
    }

    /// <summary>
    /// When news is on and the panel is open, binds this month's news to the rotator; a null or
    /// empty result hides the rotator, shows "No News Stories Found." and shrinks the panel to 40
    /// pixels. When news is off, the whole panel is hidden. When news is on but the panel is
    /// closed, nothing is changed.
    /// </summary>
    protected void InitNews(bool p_ShowNews)
    {
        if (p_ShowNews)
        {
            if (!RadDockingManager1.DockableObjects["RadDockableObjNews"].Closed)
            {
                RadDockingManager1.DockableObjects["RadDockableObjNews"].Visible = true;
                JALMETO.TEAMLINK.BUS.News oNews = new JALMETO.TEAMLINK.BUS.News();
                // Month and year come from the server clock, so a request on the last evening of a
                // month in the server's time zone still reads that month.
                System.Data.DataTable dtDetails = oNews.GetMyNewsByMonthHomePage(DateTime.Now.Month, DateTime.Now.Year);
                if (dtDetails != null)
                {
                    if (dtDetails.Rows.Count > 0)
                    {
                        Telerik.WebControls.RadRotator RadRotatorNews = (Telerik.WebControls.RadRotator)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("RadRotatorNews");
                        RadRotatorNews.DataSource = dtDetails;
                        RadRotatorNews.DataBind();
                    }
                    else
                    {
                        Telerik.WebControls.RadRotator RadRotatorNews = (Telerik.WebControls.RadRotator)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("RadRotatorNews");
                        // Binding an empty table leaves the rotator with no items before it is
                        // hidden.
                        RadRotatorNews.DataSource = new DataTable();
                        RadRotatorNews.DataBind();
                        RadRotatorNews.Visible = false;

                        Literal litNoNews = (Literal)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("litNoNews");
                        litNoNews.Visible = true;
                        litNoNews.Text = "No News Stories Found.";
                        RadDockingManager1.DockableObjects["RadDockableObjNews"].Height = Unit.Pixel(40);
                    }
                }
                else
                {
                    Telerik.WebControls.RadRotator RadRotatorNews = (Telerik.WebControls.RadRotator)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("RadRotatorNews");
                    RadRotatorNews.DataSource = new DataTable();
                    RadRotatorNews.DataBind();
                    RadRotatorNews.Visible = false;

                    Literal litNoNews = (Literal)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("litNoNews");
                    litNoNews.Visible = true;
                    litNoNews.Text = "No News Stories Found.";
                    RadDockingManager1.DockableObjects["RadDockableObjNews"].Height = Unit.Pixel(40);
                }
            }
        }
        else
        {
            RadDockingManager1.DockableObjects["RadDockableObjNews"].Visible = false;
            Telerik.WebControls.RadRotator RadRotatorNews = (Telerik.WebControls.RadRotator)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("RadRotatorNews");
            RadRotatorNews.DataSource = new DataTable();
            RadRotatorNews.DataBind();
            RadRotatorNews.Height = Unit.Pixel(40);
            RadRotatorNews.Visible = false;

            Literal litNoNews = (Literal)RadDockingManager1.DockableObjects["RadDockableObjNews"].FindControl("litNoNews");
            litNoNews.Visible = true;
            litNoNews.Text = "No News Stories Found.";
            RadDockingManager1.DockableObjects["RadDockableObjNews"].Height = Unit.Pixel(40);
        }
    }

    /// <summary>
    /// Follows the same pattern as InitNews, but fills a menu with today's events. A null result
    /// leaves the menu empty and the no-events label unchanged, while zero rows hide the menu, show
    /// the label and shrink the panel to 40 pixels.
    /// </summary>
    protected void InitEvents(bool p_ShowEvents)
    {
        if (p_ShowEvents)
        {
            if (!RadDockingManager1.DockableObjects["RadDockableObjEvents"].Closed)
            {
                RadDockingManager1.DockableObjects["RadDockableObjEvents"].Visible = true;
                Telerik.WebControls.RadMenu RadMenuEvents = (Telerik.WebControls.RadMenu)RadDockingManager1.DockableObjects["RadDockableObjEvents"].FindControl("RadMenuEvents");
                // Clearing first keeps a second call, such as the one from BtnSave_OnClick, from
                // adding the same events twice.
                RadMenuEvents.Items.Clear();
                Label lblNoEvents = (Label)RadDockingManager1.DockableObjects["RadDockableObjEvents"].FindControl("lblNoEvents");
                // The CSS class depends on the width of the zone the panel sits in: exactly 200
                // pixels gives "HomePageMnuOut", and any other width, such as 300 pixels, gives
                // "HomePageMnuIn".
                Unit oDockWidth = RadDockingManager1.DockableObjects["RadDockableObjEvents"].ParentDockingZone.Width;
                string _MnuClass;
                if (oDockWidth == Unit.Pixel(200))
                    _MnuClass = "HomePageMnuOut";
                else
                    _MnuClass = "HomePageMnuIn";

                RadMenuEvents.Skin = this.Page.Theme;
                RadMenuEvents.CssClass = "HomePageMnu";
                RadMenuEvents.DefaultGroupSettings.Flow = Telerik.WebControls.ItemFlow.Vertical;


                JALMETO.TEAMLINK.BUS.EventsBus oEvents = new JALMETO.TEAMLINK.BUS.EventsBus();
                DataTable dtDetails = oEvents.GetTodayHomePage();
                if (dtDetails != null)
                {
                    if (dtDetails.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtDetails.Rows.Count; i++)
                        {
                            // Each row becomes one item, whose link is eventHref and whose text
                            // and tooltip are both EventText.
                            RadMenuEvents.Items.Add(NewMenuItem(JALMETO.TEAMLINK.DATA.Db.getString(dtDetails, i, "eventHref"), JALMETO.TEAMLINK.DATA.Db.getString(dtDetails, i, "EventText"), JALMETO.TEAMLINK.DATA.Db.getString(dtDetails, i, "EventText"), _MnuClass));
                        }
                        lblNoEvents.Visible = false;
                    }
                    else
                    {
                        RadMenuEvents.Visible = false;
                        lblNoEvents.Visible = true;
                        RadDockingManager1.DockableObjects["RadDockableObjEvents"].Height = Unit.Pixel(40);

                    }
                }
            }
        }
        else
        {
            RadDockingManager1.DockableObjects["RadDockableObjEvents"].Visible = false;
            RadDockingManager1.DockableObjects["RadDockableObjEvents"].Height = Unit.Pixel(40);
        }
    }

    /// <summary>
    /// Builds the teams menu the same way InitEvents builds the events menu, with links to each
    /// team's page. With zero rows the label is shown and the panel shrinks, but the empty menu is
    /// not hidden. A closed panel is left untouched.
    /// </summary>
    protected void InitTeams()
    {
        if (!RadDockingManager1.DockableObjects["RadDockableObjTeams"].Closed)
        {
            RadDockingManager1.DockableObjects["RadDockableObjTeams"].Visible = true;
            Telerik.WebControls.RadMenu RadMenuTeams = (Telerik.WebControls.RadMenu)RadDockingManager1.DockableObjects["RadDockableObjTeams"].FindControl("RadMenuTeams");
            RadMenuTeams.Items.Clear();
            Label lblNoTeams = (Label)RadDockingManager1.DockableObjects["RadDockableObjTeams"].FindControl("lblNoTeams");
            Unit oDockWidth = RadDockingManager1.DockableObjects["RadDockableObjTeams"].ParentDockingZone.Width;
            string _MnuClass;
            if (oDockWidth == Unit.Pixel(200))
                _MnuClass = "HomePageMnuOut";
            else
                _MnuClass = "HomePageMnuIn";

            RadMenuTeams.Skin = this.Page.Theme;
            RadMenuTeams.CssClass = "HomePageMnu";
            RadMenuTeams.DefaultGroupSettings.Flow = Telerik.WebControls.ItemFlow.Vertical;


            JALMETO.TEAMLINK.BUS.Teams oTeams = new JALMETO.TEAMLINK.BUS.Teams();
            DataTable dtDetails = oTeams.GetMyTeams();
            if (dtDetails != null)
            {
                if (dtDetails.Rows.Count > 0)
                {
                    for (int i = 0; i < dtDetails.Rows.Count; i++)
                    {
                        // The link's query string is whatever HashQueryString returns for "tID="
                        // plus the team ID. For ID 12, that is the call's result for "tID=12".
                        RadMenuTeams.Items.Add(NewMenuItem("teams/default.aspx?" + JALMETO.TEAMLINK.COMMON.tamperProof.HashQueryString("tID=" + JALMETO.TEAMLINK.DATA.Db.getString(dtDetails, i, "TeamID")),
                            JALMETO.TEAMLINK.DATA.Db.getString(dtDetails, i, "TeamNm"),
                            JALMETO.TEAMLINK.DATA.Db.getString(dtDetails, i, "TeamDesc"), _MnuClass));
                    }
                    lblNoTeams.Visible = false;
                }
                else
                {
                    lblNoTeams.Visible = true;
                    RadDockingManager1.DockableObjects["RadDockableObjTeams"].Height = Unit.Pixel(40);

                }
            }
        }
    }

    /// <summary>
    /// Binds the login list to the grid only when the panel is open and the result is not null; an
    /// empty table is bound as is, with no message of its own.
    /// </summary>
    protected void InitTeamMemberLogins()
    {
        if (!RadDockingManager1.DockableObjects["RadDockableObjTeamMembers"].Closed)
        {
            RadDockingManager1.DockableObjects["RadDockableObjTeamMembers"].Visible = true;
            JALMETO.TEAMLINK.BUS.LoginTimes loginTimes = new JALMETO.TEAMLINK.BUS.LoginTimes();
            DataTable dtDetails = loginTimes.Get();
            if (dtDetails != null)
            {
                GridView gvLogins = (GridView)RadDockingManager1.DockableObjects["RadDockableObjTeamMembers"].FindControl("gvLogins");
                gvLogins.DataSource = dtDetails;
                gvLogins.DataBind();
            }
        }
    }
    /// <summary>
    /// Builds a vertical menu item whose focused class is the given class plus "Focused", so
    /// "HomePageMnuIn" gives "HomePageMnuInFocused".
    /// </summary>
    private Telerik.WebControls.RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip, string p_Css)
    {
        Telerik.WebControls.RadMenuItem _Mnu = new Telerik.WebControls.RadMenuItem();
        _Mnu.NavigateUrl = p_Href;
        _Mnu.ToolTip = p_ToolTip;
        _Mnu.Text = p_Text;
        _Mnu.FocusedCssClass = p_Css + "Focused";
        _Mnu.CssClass = p_Css;
        _Mnu.GroupSettings.Flow = Telerik.WebControls.ItemFlow.Vertical;


        return _Mnu;
    }

    #region buttons

    /// <summary>
    /// handles the Docking loading, by loading any saved profiles
    /// </summary>
    protected void LoadDockMgr()
    {
        string _DockState = _userPreferences.Get("HomePageDockingManager");
        // An empty string means no layout is saved, and the designer layout stays. A saved string
        // that LoadState rejects is reset to empty, so later loads skip it rather than fail again.
        if (_DockState != string.Empty)
        {
            try
            {
                RadDockingManager1.LoadState(_DockState);
            }
            catch
            {
                _userPreferences.Set("HomePageDockingManager", string.Empty);
            }
        }
    }


    /// <summary>
    /// set the docking manager components to visible, and show the edit panel
    /// </summary>
    protected void BtnEdit_OnClick(object sender, EventArgs e)
    {
        pnlEdit.Visible = true;
        pnlView.Visible = false;
        // Zones are expanded and docking is enabled so that panels can be dragged while the edit
        // panel is shown.
        HideDockingManager(false) ;
    }

    protected void BtnSave_OnClick(object sender, EventArgs e)
    {
        //loop thru the Dock Objects and see if any are floating .. if so dont save them
        for (int i = 0; i < RadDockingManager1.DockableObjects.Count; i++)
        {
            if (RadDockingManager1.DockableObjects[i].IsFloating)
            {
                // Response.Redirect with a URL alone ends the response, so the rest of the loop
                // and the save never run, and the page reloads with the layout saved earlier.
                Response.Redirect("Default.aspx");
            }
        }
        //save the state of the manager   
        string _DockState = RadDockingManager1.SaveState();
        // The whole layout is stored as the single string that SaveState returns, and LoadDockMgr
        // later passes that same string back to LoadState.
        _userPreferences.Set("HomePageDockingManager", _DockState);

        pnlEdit.Visible = false;
        pnlView.Visible = true;

        // Uses the same team lookup as InitFlds, with the same null risk if the application entry
        // is missing.
        JALMETO.TEAMLINK.DATA.TeamStateDTO oApplicationTeamState = (JALMETO.TEAMLINK.DATA.TeamStateDTO)System.Web.HttpContext.Current.Application["Team" + _homePageBus.GetMyTeamID()];

        // Only the events menu is rebuilt here, so its item CSS class follows the zone width after
        // the move; the other panels keep what they had.
        InitEvents(oApplicationTeamState.FunctionEvents);
        
        HideDockingManager(true);
        
    }

    /// <summary>
    /// clear out the stored setting (reset the info to default) and reload as read only
    /// </summary>
    protected void BtnClear_OnClick(object sender, EventArgs e)
    {
        // After this delete, LoadDockMgr finds no stored layout on the next request, and the page
        // falls back to its default arrangement.
        _userPreferences.Delete("HomePageDockingManager");

        pnlEdit.Visible = false;
        pnlView.Visible = true;
        
        HideDockingManager(true);

        // Redirecting starts a fresh request, so InitFlds rebuilds every panel with the default
        // layout.
        Response.Redirect("Default.aspx");
    }

    /// <summary>
    /// Cancel was clicked. We need to show the read-only controls, and go back to the previously saved values
    /// </summary>
    protected void BtnCancel_OnClick(object sender, EventArgs e)
    {
        pnlEdit.Visible = false;
        pnlView.Visible = true;
        // Reloading the saved string discards the arrangement made while editing; panel contents
        // are not refilled.
        LoadDockMgr();

        HideDockingManager(true);
    }
    #endregion

    /// <summary>
    /// Uses zones 0, 1 and 2 by index, so the manager must hold at least three zones. Hiding turns
    /// docking off and collapses each zone to zero height with a transparent background. Showing
    /// turns docking on and gives each zone 1000 pixels of height, with the middle zone grey (218,
    /// 218, 218) and the outer zones WhiteSmoke.
    /// </summary>
    protected void HideDockingManager(bool p_Hide)
    {
        if (p_Hide)
        {
            RadDockingManager1.DockEnabled = false;
            RadDockingManager1.DockingZones[0].Height = Unit.Pixel(0);
            RadDockingManager1.DockingZones[1].Height = Unit.Pixel(0);
            RadDockingManager1.DockingZones[2].Height = Unit.Pixel(0);
            RadDockingManager1.DockingZones[0].BackColor = System.Drawing.Color.Transparent;
            RadDockingManager1.DockingZones[1].BackColor = System.Drawing.Color.Transparent;
            RadDockingManager1.DockingZones[2].BackColor = System.Drawing.Color.Transparent;
        }
        else
        {
            RadDockingManager1.DockEnabled = true;
            RadDockingManager1.DockingZones[0].BackColor = System.Drawing.Color.WhiteSmoke;
            RadDockingManager1.DockingZones[1].BackColor = System.Drawing.Color.FromArgb(218, 218, 218);
            RadDockingManager1.DockingZones[2].BackColor = System.Drawing.Color.WhiteSmoke;
            RadDockingManager1.DockingZones[0].Height = Unit.Pixel(1000);
            RadDockingManager1.DockingZones[1].Height = Unit.Pixel(1000);
            RadDockingManager1.DockingZones[2].Height = Unit.Pixel(1000);

        }
    }
}
