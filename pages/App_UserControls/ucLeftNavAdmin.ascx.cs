/*
 * Builds the admin area's left navigation menu. On a page's first load, Page_Load takes the user
 * state from session, CreateLeftMenu fills the Telerik menu with links picked by the user's roles
 * and permissions and the team's enabled features, and ShowPath then highlights the link for the
 * current page. The user state lives in a field only for the request and is cleared on unload. On
 * postback the menu is not rebuilt here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Telerik.WebControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class App_UserControls_ucLeftNavAdmin : BaseUserCtrl
{
    protected RadMenu RadMenuAdmin;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected UserStateDTO _userState;
    string _vDirName;

    protected void Page_Load(object sender, EventArgs e)
    {
        // user state 
        if (HttpContext.Current.Session != null)
        {
            // This can be null if the session holds no "userState"; CreateLeftMenu then adds no
            // items.
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
        }
        _vDirName = ConvertPaths.VirDir();
        // The menu is built and highlighted only on the first request of a page, not on postbacks.
        if (!Page.IsPostBack)
        {
            RadMenuAdmin.Skin = Page.Theme;
            CreateLeftMenu();
            ShowPath(RadMenuAdmin);
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // user state
        if (_userState != null)
        {
            // Drops the reference so the user state is not held past the request.
            _userState = null;
        }
    }

    private void ShowPath(RadMenu radMenu)
    {
        RadMenuItem item = null;
        // The URL is lowercased before it is matched against the menu item URLs.
        string RawUrl_IgnQueryString = Page.Request.Url.AbsoluteUri.ToLower();
        
        if (RawUrl_IgnQueryString.IndexOf("?") > -1)
        {
            // The length expression reduces to the index of "?", so this keeps everything before
            // the query string; for example ".../default.aspx?id=5" becomes ".../default.aspx".
            RawUrl_IgnQueryString = RawUrl_IgnQueryString.Substring(0, RawUrl_IgnQueryString.Length - (RawUrl_IgnQueryString.Length - RawUrl_IgnQueryString.IndexOf("?")));
        }
        
        // When no item has this URL, item stays null and no styling changes.
        item = radMenu.FindItemByUrl(RawUrl_IgnQueryString);

        if (item != null)
        {
            RadMenuItem[] itemArray = item.Menu.GetAllItems();

            foreach (RadMenuItem itemTmp in itemArray)
            {
                // Items styled "Spacer" keep their class, and every other item is reset to
                // "AdminCss" so that only the matched item ends up with "AdminCssSelected".
                if (itemTmp.CssClass != "Spacer")
                {
                    itemTmp.CssClass = "AdminCss";
                }
            }
            item.CssClass = "AdminCssSelected";

        }
    }

    private void CreateLeftMenu()
    {
        TeamStateDTO ts = null;
        
        // The style and vertical flow are set before the early returns, so a menu with no items
        // still gets them.
        RadMenuAdmin.CssClass = "AdminCss";
        RadMenuAdmin.DefaultGroupSettings.Flow = ItemFlow.Vertical;

		if( _userState == null )
		{
			return;
		}
        
        //Application
        if (HttpContext.Current.Application["Team" + _userState.TeamID] != null )
		{
            // Team state is stored in application state under "Team" plus the team ID, so team 7
            // reads "Team7"; without it, no items are added.
            ts = (TeamStateDTO)HttpContext.Current.Application["Team" + _userState.TeamID];
		}
		else
		{
			return;
		}

		AppRoles ar = new AppRoles();
        // Items appear in the order of these Add calls, and each one is guarded by its own role or
        // permission check.
        if ( ar.IsSuperAdmin() )
        {
            RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/app/default.aspx", "Application Administration", "Application Administration"));
        }
        //Team
        RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/team/default.aspx", "Team Administration", "Team Administration"));
        //Application User
        if (ar.IsSuper() || ar.IsThisTeamAdmin())
        {
            RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/appuser/default.aspx", "Application User Administration", "Application User Administration"));
        }
        //Member
        RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/user/default.aspx", "Member Administration", "Member Administration"));
        //Invite
        if (_userState.PermMemberInvite)
        {
            RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/invite/default.aspx", "Invite Members Administration", "Invite Members Administration"));
        }
        //File 
        if (ts.FunctionFiles && _userState.PermFileDeleteFile)
        {
            RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/files/default.aspx", "Files Administration", "Files Administration"));
        }
        //News
        if (ts.FunctionNews && _userState.PermNewsModify)
        {
            RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/news/default.aspx", "News Administration", "News Administration"));
        }
        //Forum
        if (ts.FunctionForum)
        {
            // Any one of the three delete permissions is enough to show the forum link.
            if ((_userState.PermForumForumDelete || _userState.PermForumThreadDelete || _userState.PermForumPostDelete))
            {
                RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/forum/default.aspx", "Forum Administration", "Forum Administration"));
            }
        }
        //Template
        if (ts.FunctionEmail)
        {
            // Any one of the eight application or team template permissions shows the email
            // template link.
            if (_userState.PermEmailAppTemplateCreate || _userState.PermEmailAppTemplateDelete || _userState.PermEmailAppTemplateView ||
                _userState.PermEmailAppTemplateModify || _userState.PermEmailTeamTemplateCreate || _userState.PermEmailTeamTemplateDelete ||
                _userState.PermEmailTeamTemplateView || _userState.PermEmailTeamTemplateModify)
            {
                RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/email/default.aspx", "Email Template Administration", "Email Template Administration"));
            }
        }
        //Event Log
        if (ar.IsSuper())
        {
            // Only super users get the event log link, which is the last item.
            RadMenuAdmin.Items.Add(NewMenuItem(_vDirName + "/home/admin/eventlog/default.aspx", "Event Log Administration", "Event Log Administration"));
        }
    }

    /// <summary>
    /// Every item starts with the "AdminCss" class, which ShowPath may later replace with the
    /// selected style.
    /// </summary>
    private RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip)
    {
        //helper function to keep code tight
        RadMenuItem item = new RadMenuItem();
        item.NavigateUrl = p_Href;
        item.ToolTip = p_ToolTip;
        item.Text = p_Text;
        item.FocusedCssClass = "AdminFocusedCss";
        item.CssClass = "AdminCss";
        return item;
    }
}
