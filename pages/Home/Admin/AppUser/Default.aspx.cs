/*
 * Admin page that lists users in a grid, optionally filtered by the first letter of the last name,
 * and shows the selected user's teams. It also lists the teams that user can still join. Selecting
 * a user stores the encrypted user ID in the hidden field userid via CryptoBus.SetHidden, and
 * later postbacks read it back with GetHidden because the page fields start empty on every
 * request. A postback with a non-empty changedteam field is taken as a role change: the hidden
 * values are decoded and cleared, then ProcessUpdate applies them. The business objects are
 * created in Page_Load and released in Page_Unload.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using Telerik.WebControls;

public partial class Home_Admin_AppUser_Default : BasePage
{
	/////////////////////////////////////////////////////
	//	LOCAL CLASS FIELDS
	////////////////////////////////////////////////////
	protected AppRoles _appRoles;
	protected AppUserBus _appUserBus;
	/// <summary>
	/// These hold values only for the current request, so each handler that needs the user reloads
	/// _userID from the userid hidden field or from the grid.
	/// </summary>
	protected int _userID, _teamID, _newRole;
	protected string _actionRequest;
	protected CryptoBus _cryptoBus;

	////////////////////////////////////////////////////
	//	METHOD ACTIONS 
	////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		base.PageInit();

        _appUserBus = new AppUserBus();
		_appRoles = new AppRoles();
        _cryptoBus = new JALMETO.TEAMLINK.BUS.CryptoBus();

		// On first load the user grid is filled. On postback Page_Load only handles a pending role
		// change, and the events handle everything else.
		if( !Page.IsPostBack )
		{
			InitFlds();

            RadGridUsers_BindData();
			if( Request.QueryString[ "Action" ] != null )
			{
				string actionRequest = ConvertNull.ToString( Request.QueryString[ "Action" ] ).ToLower();
			}
		}
		else		// POST BACK
		{
			// A non-empty changedteam marks a role change. The three hidden fields are emptied
			// before ProcessUpdate so the same values are not posted again with the next request.
			if( changedteam.Value != string.Empty )
			{
				// Team and user IDs arrive encrypted and go through GetHidden, while the role
				// arrives as a plain number.
				_teamID = ConvertNull.ToInt32( _cryptoBus.GetHidden( changedteam.Value ) );
				_userID = ConvertNull.ToInt32( _cryptoBus.GetHidden( userid.Value ) );
                _newRole = ConvertNull.ToInt32(changedrole.Value);
				changedteam.Value = string.Empty;
				userid.Value = string.Empty;
				changedrole.Value = string.Empty;

				ProcessUpdate();
			}
		}
	}

	/// <summary>
	/// The user and role objects are disposed. The crypto object is only dropped.
	/// </summary>
	protected void Page_Unload(object sender, EventArgs e)
	{
		if( _appUserBus != null)
		{
			_appUserBus.Dispose(); _appUserBus = null;
		}

		if( _appRoles != null)
		{
			_appRoles.Dispose(); _appRoles = null;
		}

        if (_cryptoBus != null)
        {
            _cryptoBus = null; 
        }
	}


	/////////////////////////////////////////////////
	//	Function Methods
	/////////////////////////////////////////////////
	protected void InitFlds()
	{
		// The title comes from the site map node. The description is read from a .inc file named
		// after the node's ResourceKey in the incPath folder.
		if( SiteMap.CurrentNode != null )
		{
			lblPageTitle.Text = SiteMap.CurrentNode.Title; 
			if( SiteMap.CurrentNode.ResourceKey != null )
			{
				// Get the PageDescription
				lblPageTitleDesc.Text = IncUtils.FormatParams( FileUtilBus.GetFileContents( ConvertPaths.GetPath( "incPath" ) + SiteMap.CurrentNode.ResourceKey + ".inc" ) );
			}
		}

        RadMenuAlphaFilter.Skin = Page.Theme;
        // The letter items must exist before ShowPath searches them for the current URL.
        CreateAlphaFilter();
        ShowPath( RadMenuAlphaFilter );

        RadGridUsers.Skin = Page.Theme;
        RadGridTeams.Skin = Page.Theme;

		// ASSIGN HOVERSTATE TO BUTTONS
		BtnAddTeam.Attributes.Add( "onMouseOver", "goLite(this.form.name,this.name)" ); 
		BtnAddTeam.Attributes.Add( "onMouseOut", "goDim(this.form.name,this.name)" );
		BtnAddTeam.Attributes.Add( "Title", "Add selected 'Available Team' to 'This User's Joined Team' list" );
	}

    protected void RadGridUsers_OnPageIndexChanged(Object source, GridPageChangedEventArgs e)
    {
        RadGridUsers.CurrentPageIndex = e.NewPageIndex;
        RadGridUsers_BindData();
    }

    /// <summary>
    /// Without an f query parameter alphaChar stays empty and is passed to CreateUserTable
    /// unchanged. Rebinding also hides the team panel until a user is selected again.
    /// </summary>
    protected void RadGridUsers_BindData()
    {
        string alphaChar = string.Empty;
        if (Request.QueryString["f"] != null)
        {
            alphaChar = Qs.getString("f", "[A-Z]");
        }

        DataTable dt = _appUserBus.CreateUserTable(alphaChar);

        RadGridUsers.DataSource = dt;
        RadGridUsers.DataBind();

        pnlResults.Visible = false;
    }
	
	protected void RadGridUsers_OnSelectedIndexChanged( object source, EventArgs e )
	{
		lblMsg.Visible = false;

		if( RadGridUsers.SelectedItems.Count > 0 )
		{		
			// A negative index yields no user, so the ID is reset and the team panel is hidden.
			if( RadGridUsers.SelectedItems[ 0 ].ItemIndex >= 0 )
			{
				// The UserID key is read from the grid's DataKeyValues at the selected row's
				// index.
				_userID = ConvertNull.ToInt32( RadGridUsers.SelectedItems[ 0 ].OwnerTableView.DataKeyValues[ RadGridUsers.SelectedItems[ 0 ].ItemIndex ][ "UserID" ] );

                if (_appUserBus == null)
                {
                    _appUserBus = new AppUserBus();
                }

                if (_cryptoBus == null)
                {
                    _cryptoBus = new JALMETO.TEAMLINK.BUS.CryptoBus();
                }

                // The encrypted ID is kept on the page so later postbacks know which user is being
                // edited.
                userid.Value = _cryptoBus.SetHidden(_userID.ToString()); 
                RadGridTeams_DataBind();
				pnlResults.Visible = true;
			}
			else
			{
				_userID = 0;
				pnlResults.Visible = false;
			}
		}
	}

	protected void RadGridTeams_DataBind()
	{
		DataTable dtSelectable = new DataTable();
		// Returns the user's joined teams and, through the out parameter, the teams still
		// selectable. The empty table created above is replaced by that out value.
		DataTable dtTeams = _appUserBus.CreateTeamTable( _userID, out dtSelectable );

		RadGridTeams.DataSource = dtTeams;
		RadGridTeams.DataBind();

		if( _appRoles == null )
		{
			_appRoles = new AppRoles();
		}

		// The toggle appears only when the current user is a super admin and the selected user is
		// not. Its wording depends on whether the selected user is already a Super Team Admin.
		if( _appRoles.IsSuperAdmin() && ! _appRoles.IsSuperAdmin( _userID ) )
		{
			BtnSuperTeamAdmin.Visible = true;
			if( _appRoles.IsSuper( _userID ) )
			{
				BtnSuperTeamAdmin.Attributes.Add( "onMouseOver", "goLite(this.form.name,this.name)" ); 
				BtnSuperTeamAdmin.Attributes.Add( "onMouseOut", "goDim(this.form.name,this.name)" );
				BtnSuperTeamAdmin.Attributes.Add( "Title", "Downgrade this 'Super Team Admin' to Member" );

				BtnSuperTeamAdmin.Text = "Downgrade this 'Super Team Admin' to Member";
			}
			else
			{
				BtnSuperTeamAdmin.Attributes.Add( "onMouseOver", "goLite(this.form.name,this.name)" ); 
				BtnSuperTeamAdmin.Attributes.Add( "onMouseOut", "goDim(this.form.name,this.name)" );
				BtnSuperTeamAdmin.Attributes.Add( "Title", "Make this User a 'Super Team Admin'" );

                BtnSuperTeamAdmin.Text = "Make this User a 'Super Team Admin'";
			}
		}
		else
		{
			BtnSuperTeamAdmin.Visible = false;
		}

		// A null or empty selectable table binds an empty list and hides the join button.
		if( dtSelectable != null )
		{
			if( dtSelectable.Rows.Count > 0 )
			{
				lstAvailable.DataSource = dtSelectable;
				lstAvailable.DataTextField = "DataText";
				lstAvailable.DataValueField = "DataValue";
				lstAvailable.DataBind();

				BtnAddTeam.Visible = true;
			}
			else
			{
				lstAvailable.DataSource = new DataTable();
				lstAvailable.DataBind();
				BtnAddTeam.Visible = false;
			}
		}
		else
		{
			lstAvailable.DataSource = new DataTable();
			lstAvailable.DataBind();
			BtnAddTeam.Visible = false;
		}
	}

	protected void BtnAddTeam_OnClick( object sender, EventArgs e )
	{ 
		// SelectedIndex -1 means no team is chosen in the list.
		if( lstAvailable.SelectedIndex != -1 )
		{
			bool result;
			string errorMsg = string.Empty;
			lblMsg.Visible = false;

			_userID = ConvertNull.ToInt32( _cryptoBus.GetHidden( userid.Value ) );
			int teamID = ConvertNull.ToInt32( lstAvailable.SelectedValue );

			// If either ID is not positive, nothing is done and no message is shown.
			if( _userID > 0 && teamID > 0 )
			{
				result = _appUserBus.UserJoinTeam( _userID, teamID, out errorMsg );
				if( result )
				{
					RadGridTeams_DataBind();

					lblMsg.Text = "This User successfully joined the selected Team.";
					lblMsg.Visible = true;
				}
				else
				{
					// The business layer's message is shown when it gives one, otherwise a generic
					// one.
					if( errorMsg != string.Empty )
					{
						lblMsg.Text = errorMsg;
						lblMsg.Visible = true;
					}
					else
					{
						lblMsg.Text = "An Error occurred trying to make this User join this Team.";
						lblMsg.Visible = true;
					}
				}
			}
		}
		else
		{
			lblMsg.Text = "You must first select a Team from the 'Available Teams' list before pressing the 'Join New Team' button";
			lblMsg.Visible = true;
		}
	}

	protected void BtnSuperTeamAdmin_OnClick( object sender, EventArgs e )
	{
		lblMsg.Visible = false;

		if( _appRoles == null )
		{
			_appRoles = new AppRoles();
		}

		// Only a super admin can reach this action. For anyone else the click does nothing.
		if( _appRoles.IsSuperAdmin() )
		{
			string errorMsg = string.Empty;
			bool result;

			_userID = ConvertNull.ToInt32( _cryptoBus.GetHidden( userid.Value ) );

			// Another super admin cannot be upgraded or downgraded here.
			if( ! _appRoles.IsSuperAdmin( _userID ) )
			{
				if( _appRoles.IsSuper( _userID ) )
				{
					result = _appUserBus.RemoveUserSuperTeamAdmin( _userID, out errorMsg );

					if( result )
					{
						lblMsg.Text = "Successfully downgrade Super Team Admin to member.";
						lblMsg.Visible = true;
						// Rebinding the user grid hides the team panel and refreshes the user list
						// after the role change.
						RadGridUsers_BindData();
					}
					else
					{
						if( errorMsg == string.Empty )
						{
							lblMsg.Text = "Downgrade Super Team Admin User to Member Failed.";
							lblMsg.Visible = true;
						}
						else
						{
							lblMsg.Text = errorMsg;
							lblMsg.Visible = true;
						}
					}
				}
				else
				{
					result = _appUserBus.MakeUserSuperTeamAdmin( _userID, out errorMsg );
					if( result )
					{
						lblMsg.Text = "Successfully upgrade User to Super Team Admin.";
						lblMsg.Visible = true;
						RadGridUsers_BindData();
					}
					else
					{
						if( errorMsg == string.Empty )
						{
							lblMsg.Text = "Upgrade of User to Super Team Admin Failed.";
							lblMsg.Visible = true;
						}
						else
						{
							lblMsg.Text = errorMsg;
							lblMsg.Visible = true;
						}
					}
				}
			}

			// Runs whether or not a change was made, so the button text matches the user's current
			// state.
			RadGridTeams_DataBind();
		}
	}

    protected void RadGridTeams_OnPageIndexChanged(Object source, GridPageChangedEventArgs e)
    {
        RadGridTeams.CurrentPageIndex = e.NewPageIndex;
        // The user must be reloaded from the hidden field, or the teams would be fetched for ID 0.
        _userID = ConvertNull.ToInt32( _cryptoBus.GetHidden( userid.Value ) );
        RadGridTeams_DataBind();
    }

    protected void RadGridTeams_OnItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridHeaderItem)
        {
            GridHeaderItem item = (GridHeaderItem)e.Item;
            // The header cell of the TeamDelete column shows a basket image instead of text.
            item["TeamDelete"].Text = "<img src=\"" + imagePath + "icon_basket.gif\" border=\"0\" alt=\"Delete Team\">";
        }
    }
	
	protected void ProcessUpdate()
	{
		lblMsg.Visible = false;

		// All three values must be non-zero, so a blank or unreadable hidden field skips the
		// update.
		if( _newRole != 0 && _teamID != 0 && _userID != 0 )
		{
			_appUserBus.UpdateTeamRole( _userID, _teamID, _newRole );
			RadGridTeams_DataBind();
		}
	}

	/// <summary>
	/// Finds the menu item whose link equals the full request URL and marks it selected after
	/// resetting every non-spacer item to AlphaCss. Only an exact URL match, query string included,
	/// highlights a letter.
	/// </summary>
	private void ShowPath( RadMenu radMenu )
	{
		RadMenuItem findMenu = null;
		string pageUrl = this.Page.Request.Url.AbsoluteUri;
		findMenu = radMenu.FindItemByUrl( pageUrl );

		if( findMenu != null )
		{
			foreach( RadMenuItem item in findMenu.Menu.GetAllItems() )
			{
				if( item.CssClass != "Spacer" ) { item.CssClass = "AlphaCss"; }
			}
			findMenu.CssClass = "AlphaCssSelected";
		}
	}

    private void CreateAlphaFilter()
    {
        string sBaseDir = ConvertPaths.VirDir();
        // The 26 letters produce one filter link each.
        char[] chars = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T','U','V','W','X','Y','Z' };

		// The ALL link has no query string, so the grid shows every user.
		RadMenuAlphaFilter.Items.Add( NewMenuItem( sBaseDir + "/home/admin/appuser/default.aspx", "ALL", "All Users - No Filter " ) );
		RadMenuAlphaFilter.Items.Add( NewSpacer() );

        for (int charIndex = 0; charIndex < chars.Length; charIndex++)
        {
			// Each link carries f set to the lowercase letter, passed through
			// tamperProof.HashQueryString. For example, index 0 gives "f=a" with the text "A". A
			// spacer follows every letter except Z, giving 25 spacers in the loop plus the one
			// after ALL.
			RadMenuAlphaFilter.Items.Add( NewMenuItem( sBaseDir + "/home/admin/appuser/default.aspx?" + tamperProof.HashQueryString( "f=" + chars[charIndex].ToString().ToLower() ), chars[charIndex].ToString(), "Filter Users Last Names starting with " + chars[charIndex].ToString() ) );
			if( charIndex < chars.Length - 1 ) { RadMenuAlphaFilter.Items.Add( NewSpacer() ); }
        }
    }

	/// <summary>
	/// Spacers use the "Spacer" class so ShowPath leaves their style alone.
	/// </summary>
	private RadMenuItem NewSpacer()
	{
        RadMenuItem menuItem = new RadMenuItem();
        menuItem.NavigateUrl = "none.aspx";
        menuItem.ImageUrl = imagePath + "SpacerImgSm.jpg";
        menuItem.CssClass = "Spacer";

		return menuItem;
	}

	/// <summary>
	/// Builds one filter link with the default AlphaCss style and a focused style.
	/// </summary>
	private RadMenuItem NewMenuItem( string p_Href, string p_Text, string p_ToolTip )
	{
		RadMenuItem menuItem = new RadMenuItem();

		menuItem.NavigateUrl = p_Href;
		menuItem.ToolTip = p_ToolTip;
		menuItem.Text = p_Text;
		menuItem.FocusedCssClass = "AlphaFocusedCss";
		menuItem.CssClass = "AlphaCss";

		return menuItem;
	}
}
