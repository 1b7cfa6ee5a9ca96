/*
 * Renders the site header control, mostly on the first request for a page: a banner read once from
 * an include file and kept in application state, two horizontal Telerik menus with the entry for
 * the current URL highlighted, the team name, a trial notice, and the user name with a role icon.
 * The current time is shown on every load, in the user's chosen zone or the zone from `_header`.
 * `Page_Load` creates `_header` and `_vDirName` before `InitFlds` runs, because the menu builders
 * and labels read both. `Page_Unload` disposes `_header`.
 */
using System;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;


public partial class App_Controls_ucHeader : BaseUserCtrl
{
	#region NotGeneratedCode
	protected System.Web.UI.WebControls.Literal litFileContents;
	protected System.Web.UI.WebControls.Label lblSection;
	protected Telerik.WebControls.RadMenu RadTopMenu1;
	protected Telerik.WebControls.RadMenu RadTopMenu2;
	protected System.Web.UI.WebControls.Label lblUserName;
	protected System.Web.UI.WebControls.Label lblTrial;
	protected System.Web.UI.WebControls.Label lblDateTime;

    /// <summary>
    /// Hides the inherited Profile with a typed view of the context's profile; the cast throws if
    /// the profile is another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion NotGeneratedCode

    /// <summary>
    /// Made fresh in each `Page_Load` and used by `InitFlds`, the menu builders and the time
    /// display, then disposed in `Page_Unload`.
    /// </summary>
    private Header _header;
	private string _vDirName;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		_header = new Header();
		// Prefix for every menu URL built below, so it must be set before `InitFlds` runs.
		_vDirName = ConvertPaths.VirDir();

		// On postbacks `InitFlds` is skipped, so the menus and labels are not rebuilt here; only
		// the time label is refreshed.
		if (!this.Page.IsPostBack)
		{
			InitFlds();
		}

		UserPreferences up = new UserPreferences();

		TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];

		try
		{
			// An empty preference falls back to the zone number from `_header`; otherwise the
			// stored text is converted to an int zone number.
			string timeZonePref = up.Get("TimeZonePref");

			if (timeZonePref == string.Empty)
			{
				lblDateTime.Text = tzs.ConvertUtcToLocal(_header.GetThisUserTimeZoneNum, System.DateTime.UtcNow).ToString("f");	
			}
			else
			{
				lblDateTime.Text = tzs.ConvertUtcToLocal(ConvertNull.ToInt32(timeZonePref), System.DateTime.UtcNow).ToString("f");
			}
		}
		catch(Exception)
		{
			// Any exception while reading or converting the zone falls back to fixed zone number
			// 35.
			lblDateTime.Text = tzs.ConvertUtcToLocal(35, System.DateTime.UtcNow).ToString("f");
		}

		if (up != null)
		{
			up.Dispose();
			up = null;
		}

	}

	private void InitFlds()
	{
		// Set Menu Skins
		RadTopMenu1.Skin = Page.Theme;
		RadTopMenu2.Skin = Page.Theme;

		// `ShowPath` must follow each menu build, since it searches only the items just added.
		CreateAboveHeader();
		CreateTopMenu();
		ShowPath(RadTopMenu1);
		CreateBottomMenu();
		ShowPath(RadTopMenu2);

		//Team Name
		JALMETO.TEAMLINK.BUS.baseBusPage page = new JALMETO.TEAMLINK.BUS.baseBusPage();
		string teamName = page.GetTeamName();

		//Team name size check
		if (teamName.Length > 20)
		{
			lblSection.CssClass = "HdrSectionSm";
		}
		else
		{
			lblSection.CssClass = "HdrSection";
		}
		lblSection.Text = teamName;

		//Trial if applicable
		if (!page.IsTrial)
		{
			lblTrial.Visible = false;
		}
		else
		{
			//Show number of days left msg
			if (page.TimeLimit != string.Empty)
			{
				lblTrial.Text = "*** " + page.TimeLimit + " ***";
			}
			else
			{
				lblTrial.Text = "*** Trial Version ***";
			}
		}

		if (page != null)
		{
			page.Dispose();
			page = null;
		}

		//User Name
		string personImage = "<img src=\"" + imagePath + "spacer.gif\" border=0 width=10 height=1>";
		personImage += RoleIcons.GetRole(_header.GetUserRoleType());
		lblUserName.Text = _header.GetUserName() + personImage;
	}

	protected void Page_Unload(object sender, System.EventArgs e)
	{
		if (_header != null)
		{
			_header.Dispose();
			_header = null;
		}
	} 


	private void CreateAboveHeader()
	{
		// The first request to reach here reads and formats `Header_Home.inc` and stores it in
		// application state. Later requests from any session reuse that stored string without
		// touching the file.
		if (System.Web.HttpContext.Current.Application["MyHeader"] == null)
		{
			System.Web.HttpContext.Current.Application["MyHeader"] = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + "Header_Home.inc"));
			litFileContents.Text = System.Web.HttpContext.Current.Application["MyHeader"].ToString();
		}
		else
		{
			litFileContents.Text = System.Web.HttpContext.Current.Application["MyHeader"].ToString();
		}
	}

	
	private void ShowPath(Telerik.WebControls.RadMenu radMenu)
	{
		RadMenuItem ItemLoc = null;
		// Lowercased, then cut at the first "?". For example, with a length of 40 and "?" at index
		// 33, `Substring(0, 40 - (40 - 33))` keeps the first 33 characters, dropping the query
		// string before the URL lookup.
		string CompareValue = this.Page.Request.Url.AbsoluteUri.ToLower();
		if (CompareValue.IndexOf("?") > -1)
		{
			CompareValue = CompareValue.Substring(0, CompareValue.Length - (CompareValue.Length - CompareValue.IndexOf("?")));
		}

		//find the tab based on the URL value we created		
		ItemLoc = radMenu.FindItemByUrl(CompareValue);

		//set the look on the path that has been located
		if (ItemLoc != null)
		{
			// Resets every item in the found item's menu to the normal style, then marks the match
			// selected. Items with the "Spacer" class keep it, so they are never restyled.
			RadMenuItem[] allItems = ItemLoc.Menu.GetAllItems();
			foreach (RadMenuItem item in allItems)
			{
                if (item.CssClass != "Spacer")
                {
                    item.CssClass = "HeaderCss";
                }				
			}
			ItemLoc.CssClass = "HeaderCssSelected";
		}
	}

    private void CreateTopMenu()
    {
        RadTopMenu1.CssClass = "HeaderTopCss";
        RadTopMenu1.DefaultGroupSettings.Flow = ItemFlow.Horizontal;
        // Home and Logoff are always present, with one spacer between them.
        RadTopMenu1.Items.Add(NewMenuItem(_vDirName + "/home/default.aspx", "Home", "Home", "H", string.Empty));
        RadTopMenu1.Items.Add(NewSpacer());
        RadTopMenu1.Items.Add(NewMenuItem(_vDirName + "/home/logoff/default.aspx", "Logoff", "Logoff", "L", string.Empty));
    }

    private void CreateBottomMenu()
    {
        RadTopMenu2.CssClass = "HeaderBottomCss";
        RadTopMenu2.DefaultGroupSettings.Flow = ItemFlow.Horizontal;

        // Teams, Admin and Help are always added; each middle entry appears only when its
        // `_header.Show*` check returns true. Each optional entry brings its own trailing spacer,
        // so the entries stay separated however many are shown.
        RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/teams/default.aspx", "Teams", "Team Information", "T", string.Empty));   
        RadTopMenu2.Items.Add(NewSpacer());

        if (_header.ShowFiles())
        {
            RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/files/default.aspx", "Files", "Files", "F", string.Empty));
            RadTopMenu2.Items.Add(NewSpacer());
        }
   
        if (_header.ShowProjects())
        {
            RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/projects/default.aspx", "Projects", "Projects", "P", string.Empty));
            RadTopMenu2.Items.Add(NewSpacer());
        }

        if (_header.ShowForum())
        {
            RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/forum/default.aspx", "Forum", "Forum", "R", string.Empty));
            RadTopMenu2.Items.Add(NewSpacer());
        }

        if (_header.ShowEvents())
        {
            RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/events/default.aspx", "Events", "Events", "V", string.Empty));
            RadTopMenu2.Items.Add(NewSpacer());
        }

        if (_header.ShowNews())
        {
            RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/news/default.aspx", "News", "News", "N", string.Empty));
            RadTopMenu2.Items.Add(NewSpacer());
        }
         

        if (_header.ShowEmail())
        {
            RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/email/default.aspx", "Email", "Email", "E", string.Empty));
            RadTopMenu2.Items.Add(NewSpacer());
        }
 
        RadTopMenu2.Items.Add(NewMenuItem(_vDirName + "/home/admin/default.aspx", "Admin", "Administration", "A", string.Empty));
 	    RadTopMenu2.Items.Add(NewSpacer());
	    // The help address comes from the "helpUrl" app setting, and the "_blank" target opens it
	    // in a new window.
	    RadTopMenu2.Items.Add(NewMenuItem(System.Configuration.ConfigurationManager.AppSettings["helpUrl"], "Help", "Help", "H", "_blank"));
 
    }

    /// <summary>
    /// A spacer is an image-only menu item linking to `/none.aspx`; its "Spacer" class is what
    /// `ShowPath` checks to leave it unstyled.
    /// </summary>
    private RadMenuItem NewSpacer()
    {
        RadMenuItem item = new RadMenuItem();
        item.NavigateUrl = _vDirName + "/none.aspx";
        item.ImageUrl = imagePath + "SpacerImg.jpg";
        item.CssClass = "Spacer";

        return item;
    }

    private RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip, string p_AccessKey, string p_Target)
    {
        RadMenuItem item = new RadMenuItem();

        // An empty target leaves `Target` at its default.
        if (p_Target != string.Empty)
        {
            item.Target = p_Target;
        }

        item.NavigateUrl = p_Href;
        item.ToolTip = p_ToolTip;
        item.Text = p_Text;
        item.AccessKey = p_AccessKey;
        // Normal items start with the unselected style, which `ShowPath` may later replace with
        // the selected one.
        item.FocusedCssClass = "HeaderFocusedCss";
        item.CssClass = "HeaderCss";

        return item;
    }


}
