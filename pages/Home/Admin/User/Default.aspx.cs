using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_User_Default : BasePage
{
    private Teams _teams;
    private UserAdmin _userAdmin;
    string _vDirName;
    protected UserPreferences _userPreferences;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        
        _teams = new Teams();
        _userAdmin = new UserAdmin();
        _vDirName = ConvertPaths.VirDir();

        _userPreferences = new UserPreferences();
        // The menu, skins, page size and first bind run only on the first request. Postbacks
        // rebind from the event handlers.
        if (!Page.IsPostBack) {
            RadGrid1.Skin = Page.Theme;
            btnNew.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnNew.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnNew.Attributes.Add("Title", "Add New Member");
            lblMsg.Visible = false;
            
            //-- Only show add new button IF user has correct permissions
            if (_userAdmin.VerifyMemberCreatePermissions) {
                pnlNew.Visible = true;
            }
            //-- Pass the currently selected radMenu skin to RadMenu.Skin
            RadMenuAlphaFilter.Skin = Page.Theme;
            CreateAlphaFilter();
            ShowPath(RadMenuAlphaFilter);
            
            //-- Start with the number of User Pageable Rows.
            var maxRows = 10;
            // A missing or unparseable stored preference falls back to whatever the dropdown has
            // selected by default. Setting SelectedValue to a value not in the list throws and lands
            // here under .NET; Mono keeps the default selected, so the page size is read back from it.
            try
            {
                maxRows = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(_userPreferences.Get("A_UserDefault_MemPgSz"));
                cboMembersPerPage.SelectedValue = maxRows.ToString();
                maxRows = Convert.ToInt32(cboMembersPerPage.SelectedValue);
            }
            catch
            {
                maxRows = Convert.ToInt32(cboMembersPerPage.SelectedValue);
            }
            //-- Set the pageable rows to the number of user's selected rows to display
            RadGrid1.PageSize = maxRows;
            BindDataMembers();
            
            if (SiteMap.CurrentNode != null)
            {
                lblPageTitle.Text = SiteMap.CurrentNode.Title;
                if (SiteMap.CurrentNode.ResourceKey != null)
                    lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams( JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath")+SiteMap.CurrentNode.ResourceKey+".inc"));
            };            
        };
    }

    /// <summary>
    /// Each business object is disposed and nulled once per request, because the fields are
    /// recreated on every Page_Load.
    /// </summary>
    protected void Page_Unload(System.Object sender, System.EventArgs e)
    {
        if (this._userAdmin != null)
        {
            _userAdmin.Dispose();
            _userAdmin = null;
        }
        if (this._teams != null)
        {
            _teams.Dispose();
            _teams = null;
        }
        if (this._userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
    }

    protected void cboMembersPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        //--store the preference of members per page
        try 
        {
            _userPreferences.Set("A_UserDefault_MemPgSz", cboMembersPerPage.SelectedValue);
            //-- reset page index too so we don't see an empty page if user switches from a higher number like 25 to 10 while on the 2nd page
        }
        catch
        {
        }
        //-- Set the pageable rows to the number of user's selected rows to display
        RadGrid1.PageSize = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboMembersPerPage.SelectedValue);
        RadGrid1.CurrentPageIndex = 0;
        BindDataMembers();
    }

    protected void RadGrid1_PageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        RadGrid1.CurrentPageIndex = e.NewPageIndex;
        BindDataMembers();
    }

    private void BindDataMembers()
    {
        string filter = string.Empty;
        int count = 0;

        // With no "f" parameter the filter stays empty, which lists all members.
        if (Request.QueryString["f"] != null)
        {
            filter = JALMETO.TEAMLINK.BUS.Qs.getString("f", "[A-Z]");
        }
        // Paging is done in the query: only one page of rows comes back, and count receives the
        // total number of matching rows.
        var dtMem = _teams.GetMyTeamMembersFiltered(filter, RadGrid1.CurrentPageIndex, RadGrid1.PageSize, out count);
        // VirtualItemCount lets the grid draw pager links for all rows even though the data source
        // holds a single page.
        RadGrid1.VirtualItemCount = count;
        if (dtMem != null)
        {
            RadGrid1.DataSource = dtMem;
            RadGrid1.DataBind();
            //-- only show if more rows that lowest member selected amount then show
            if (count > Convert.ToInt32(cboMembersPerPage.Items[0].Value))
            {
                divMembersPerPage.Visible = true;
            }
            else
            {
                divMembersPerPage.Visible = false;
            };
        };
    }

    protected void btnNew_Click(object sender, EventArgs e)
    {
        // The query string is signed through HashQueryString so the target page can check it for
        // tampering.
        Response.Redirect("UserAdmin.aspx?"+tamperProof.HashQueryString("Action=Add"), true);
    }

    private void ShowPath(RadMenu radMenu)
    {

        RadMenuItem menu = null;
        string url = this.Page.Request.Url.AbsoluteUri;

        // get menu to underline/highlight
        menu = radMenu.FindItemByUrl(url);
        // FindItemByUrl matches the full request URL, so no item is highlighted when that URL
        // matches none of the built links.
        if ((menu != null))
        {
            // mouseout all menu items
            foreach (RadMenuItem item in menu.Menu.GetAllItems())
            {
                // Spacer items keep their own class. All others are reset so only one letter shows
                // as selected.
                if (item.CssClass != "Spacer")
                {
                    item.CssClass = "AlphaCss";
                }
            }

            // underline the selected menu item
            menu.CssClass = "AlphaCssSelected";
        }

    }
    
    private void CreateAlphaFilter() {
        
        // Create Admin Option Radmenu
        string inpath =  JALMETO.TEAMLINK.COMMON.ConvertPaths.VirDir();
        char[] a = {'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'};

        // Create default members section
        RadMenuAlphaFilter.Items.Add(NewMenuItem(inpath + "/home/admin/user/default.aspx", "ALL", "All Users - No Filter "));
        RadMenuAlphaFilter.Items.Add(NewSpacer());

        // The letter is lowercased in the signed "f" parameter but shown in upper case. A spacer
        // goes between letters but not after Z.
        for (int i = 0; i < a.Length; i++) {
            RadMenuAlphaFilter.Items.Add(NewMenuItem(inpath + "/home/admin/user/default.aspx?"+tamperProof.HashQueryString("f=" + a[i].ToString().ToLower()), a[i].ToString(), "Filter Users Last Names starting with " + a[i].ToString()));
            if (i < a.Length - 1) {
                RadMenuAlphaFilter.Items.Add(NewSpacer());
            }
        }
    }

    private RadMenuItem NewSpacer() {

        RadMenuItem temp;

        temp = new RadMenuItem();
        temp.NavigateUrl = "none.aspx";
        temp.ImageUrl = imagePath + "SpacerImgSm.jpg";
        temp.CssClass = "Spacer";

        return temp;
    }

    private RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip) {

        RadMenuItem temp;

        temp = new RadMenuItem();
        temp.NavigateUrl = p_Href;
        temp.ToolTip = p_ToolTip;
        temp.Text = p_Text;
        temp.FocusedCssClass = "AlphaFocusedCss";
        temp.CssClass = "AlphaCss";

        return temp;

    }
}
