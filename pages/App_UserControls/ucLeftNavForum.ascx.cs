/*
 * Builds the forum section's vertical left-hand menu and highlights the item whose URL matches the
 * current address. Links are added according to the user's forum permissions, which are read from
 * session state, and according to which forum page is being served. Page_Load loads the user state
 * and the virtual directory before building the menu, because CreateLeftMenu depends on both.
 * NewMenuItem gives every link the same styling.
 */
using System;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class App_UserControls_ucLeftNavForum : System.Web.UI.UserControl
{
    private string _vDirName;
    protected UserStateDTO _userState;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (System.Web.HttpContext.Current.Session != null)
        {
            // CreateLeftMenu reads every permission flag from this object, so it has to be set
            // before the menu is built.
            _userState = (UserStateDTO)System.Web.HttpContext.Current.Session["userState"];
        }

        _vDirName = ConvertPaths.VirDir();

        // The menu is built and highlighted only on the first request, not on postbacks.
        if (!Page.IsPostBack)
        {
            RadMenuForum.Skin = this.Page.Theme;
            CreateLeftMenu();
            ShowPath(RadMenuForum);
        }
    }

    private void ShowPath(Telerik.WebControls.RadMenu radMenu)
    {
        Telerik.WebControls.RadMenuItem MenuItem = null;
        string sCurrentURL = this.Page.Request.Url.AbsoluteUri.ToLower();

        if (sCurrentURL.IndexOf("?") > -1)
        {
            // The length arithmetic reduces to IndexOf("?"), so this keeps only the part before
            // the query string. For example, ".../forum.aspx?x=1" becomes ".../forum.aspx".
            sCurrentURL = sCurrentURL.Substring(0, (sCurrentURL.Length - (sCurrentURL.Length - sCurrentURL.IndexOf("?"))));
        }

        MenuItem = radMenu.FindItemByUrl(sCurrentURL);

        if(MenuItem != null)
        {
            // Every item except spacers is reset to the normal style, so only the matched item
            // ends up with the selected style.
            foreach (Telerik.WebControls.RadMenuItem _MenuItem in MenuItem.Menu.GetAllItems())
            {
                if (_MenuItem.CssClass != "Spacer")
                {
                    _MenuItem.CssClass = "ForumCss";
                }
            }
            MenuItem.CssClass = "ForumCssSelected";
        }
    }

    private void CreateLeftMenu()
    {
        RadMenuForum.CssClass = "ForumCss";

        RadMenuForum.DefaultGroupSettings.Flow = Telerik.WebControls.ItemFlow.Vertical;

        if (_userState.PermForumForumView)
        {
            RadMenuForum.Items.Add(NewMenuItem(_vDirName + "/home/forum/default.aspx", "Forum Home", "Forum Home"));
        }

        string sCurrentWebPage = Request.ServerVariables["SCRIPT_NAME"].ToLower();

        // The "> 0" test matches a page name anywhere after the first character of the script
        // path, such as "/app/home/forum/threadview.aspx".
        if (sCurrentWebPage.IndexOf("threadview.aspx") > 0 || sCurrentWebPage.IndexOf("threadadd.aspx") > 0 || sCurrentWebPage.IndexOf("threadmodify.aspx") > 0 || sCurrentWebPage.IndexOf("threaddelete.aspx") > 0 || sCurrentWebPage.IndexOf("postadd.aspx") > 0 || sCurrentWebPage.IndexOf("postmodify.aspx") > 0 || sCurrentWebPage.IndexOf("postdelete.aspx") > 0)
        {
            if (Request.QueryString["fID"] != null)
            {
                if (_userState.PermForumForumView)
                {
                    // int.Parse forces fID to be numeric before the query string is hashed again,
                    // and a non-numeric value throws FormatException.
                    RadMenuForum.Items.Add(NewMenuItem(_vDirName + "/home/forum/forum.aspx?" + tamperProof.HashQueryString("fID=" + int.Parse(Request.QueryString["fID"])), "Current Forum Details", "Current Forum Details"));
                }
            }
        }

        if (sCurrentWebPage.IndexOf("postadd.aspx") > 0 || sCurrentWebPage.IndexOf("postmodify.aspx") > 0 || sCurrentWebPage.IndexOf("postdelete.aspx") > 0)
        {
            if (_userState.PermForumThreadView)
            {
                // On post pages both tID and fID must be present and numeric, or int.Parse throws.
                RadMenuForum.Items.Add(NewMenuItem(_vDirName + "/home/forum/threadview.aspx?" + tamperProof.HashQueryString("tID=" + int.Parse(Request.QueryString["tID"]) + "&fID=" + int.Parse(Request.QueryString["fID"])), "Current Thread Details", "Current Thread Details"));
            }
        }

        if (_userState.PermForumThreadView)
        {
            RadMenuForum.Items.Add(NewMenuItem(_vDirName + "/home/forum/subscriptions.aspx", "Manage Forum Subscriptions", "Manage Forum Subscriptions"));
        }
    }

    /// <summary>
    /// Callers pass the same string for text and tooltip, but they are kept as separate parameters.
    /// </summary>
    private Telerik.WebControls.RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip)
    {
        Telerik.WebControls.RadMenuItem _MenuItem = new Telerik.WebControls.RadMenuItem();

        _MenuItem.NavigateUrl = p_Href;
        _MenuItem.ToolTip = p_ToolTip;
        _MenuItem.Text = p_Text;
        _MenuItem.FocusedCssClass = "ForumFocusedCss";
        _MenuItem.CssClass = "ForumCss";

        return _MenuItem;
    }
}
