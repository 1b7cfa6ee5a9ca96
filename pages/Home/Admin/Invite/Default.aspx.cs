/*
 * Lists invited members in a paged grid, filtered by last-name initial from the query string and
 * shown in a time zone picked from a dropdown. Page_Load creates the two business objects on every
 * request and Page_Unload disposes them, so every handler in between can use them. On the first
 * request InitFlds fills the title, time zone list, alphabet menu and page size, then binds the
 * grid. Postback handlers for page index, page size and time zone change the grid's state and
 * rebind through BindDataRadGridMembersInvited. The chosen time zone and page size are saved as
 * user preferences and read back by InitFlds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TimeZoneSourceCode;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;

public class Home_Admin_Invite_Default : BasePage
{
    #region Page Controls
        protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
        protected App_Controls_ucHeader UcHeader1;
        protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
        protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
        protected Literal lblPageTitle;
        protected Panel PnlTitle;
        protected Literal lblPageTitleDesc;
        protected Panel PnlDesc;
        protected Label lblMsg;
        protected DropDownList cboTimeZone;
        protected Button btnNew;
        protected Panel pnlNew;
        protected Label lblMembersPerPage;
        protected DropDownList cboMembersPerPage;
        protected HtmlGenericControl divMembersPerPage;
        protected Panel Panel1;
        protected Panel Panel2;
        protected RadMenu RadMenuAlphaFilter;
        protected RadGrid RadGridMembersInvited;
        protected App_UserControls_ucFooter UcFooter1;
        protected HtmlForm form1;
    #endregion

    #region Class Variables
        /// <summary>
        /// Created in Page_Load and disposed and nulled in Page_Unload, so it is only usable during
        /// a single request.
        /// </summary>
        protected InvitedUsersBus _invitedUsersBus;
        protected UserPreferences _userPreferences;
    #endregion

    #region Event Handlers
        protected void Page_Load(object sender, EventArgs e)
        {
            PageInit();
            // Both objects are created outside the IsPostBack branch because the postback event
            // handlers run after Page_Load and need them.
            _invitedUsersBus = new InvitedUsersBus();
            _userPreferences = new UserPreferences();

            ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

            if (!this.Page.IsPostBack)
            {
                // Setup runs only on the first request; postback handlers rebind the grid
                // themselves.
                InitFlds();
            }
        }

        protected void Page_Unload(Object sender, EventArgs e)
        {
            // The null checks let unload run even if Page_Load never got as far as creating the
            // objects.
            if (_invitedUsersBus != null)
            {
                _invitedUsersBus.Dispose();
                _invitedUsersBus = null;
            }

            if (_userPreferences != null)
            {
                _userPreferences.Dispose();
                _userPreferences = null;
            }
        }

        //Initialize all fields
        private void InitFlds()
        {
            //
            // set the page title from the sitemap
            //
            if (SiteMap.CurrentNode != null)
            {
                lblPageTitle.Text = SiteMap.CurrentNode.Title;
                // The description text is read from an .inc file whose name is the sitemap node's
                // ResourceKey under the configured incPath.
                if (SiteMap.CurrentNode.ResourceKey != null)
                    lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }

            //Actions Menubutton
            btnNew.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnNew.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnNew.Attributes.Add("Title", "Invite New Member");

            //Datagrid
            RadGridMembersInvited.Skin = Page.Theme;

            //Timezones
            TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];

            // If the stored preference, the user's own time zone, or the preference lookup fails,
            // for example because the value is not in the list when bound, the catch rebinds the
            // list selecting "0".
            try
            {
                cboTimeZone.DataSource = tzs.GetTimeZoneList();
                cboTimeZone.DataTextField = "TimeZone_Name";
                cboTimeZone.DataValueField = "TimeZone_Code";
                string p_timeZonePref = _userPreferences.Get("TimeZonePref");
                // An empty preference means none is stored, so the user's own time zone number
                // from the invited-users bus is used instead.
                if (p_timeZonePref == string.Empty)
                {
                    cboTimeZone.SelectedValue = ConvertNull.ToString(_invitedUsersBus.GetThisUserTimeZoneNum);
                }
                else
                {
                    cboTimeZone.SelectedValue = p_timeZonePref;
                }
                cboTimeZone.DataBind();
            }
            catch (Exception)
            {
                cboTimeZone.DataSource = tzs.GetTimeZoneList();
                cboTimeZone.DataTextField = "TimeZone_Name";
                cboTimeZone.DataValueField = "TimeZone_Code";
                cboTimeZone.SelectedValue = "0";
                cboTimeZone.DataBind();
            }

            tzs = null;

            //Alpha Filter
            RadMenuAlphaFilter.Skin = Page.Theme;
            CreateAlphaFilter();
            // ShowPath searches the menu items for the current URL, so it must run after
            // CreateAlphaFilter has added them.
            ShowPath(RadMenuAlphaFilter);

            //Pagination
            int pageSize = 10;
            try
            {
                // A missing or bad stored size throws when set as SelectedValue, so the catch
                // falls back to the dropdown's default selection; Mono keeps that selection
                // without throwing, so the size is read back from the list.
                pageSize = ConvertNull.ToInt32(_userPreferences.Get("A_InviteDefault_MemPgSz"));
                cboMembersPerPage.SelectedValue = pageSize.ToString();
                pageSize = Convert.ToInt32(cboMembersPerPage.SelectedValue);
            }
            catch
            {
                pageSize = Convert.ToInt32(cboMembersPerPage.SelectedValue);
            }
            // The page size is set before binding so the first query already fetches a page of
            // this size.
            RadGridMembersInvited.PageSize = pageSize;

            BindDataRadGridMembersInvited();
        }

        /// <summary>
        /// Fetches only the current page of rows for the letter filter, the selected time zone, the
        /// page index and the page size. The total count goes into VirtualItemCount so the pager
        /// can show every page: 45 matches at size 10 gives 5 pages. It is called after every state
        /// change.
        /// </summary>
        protected void BindDataRadGridMembersInvited()
        {
            int iTotalRecords = 0;
            string p_letter = string.Empty;

            if (Request.QueryString["f"] != null)
            {
                // Without f the letter stays empty, which is what the ALL menu item's plain URL
                // produces.
                p_letter = Qs.getString("f", "[A-Z]");
            }

            DataTable dtblMembersInvited = _invitedUsersBus.GetInvitedUsersGrid(p_letter, ConvertNull.ToInt32(cboTimeZone.SelectedValue), RadGridMembersInvited.CurrentPageIndex, RadGridMembersInvited.PageSize, out iTotalRecords);
            RadGridMembersInvited.VirtualItemCount = iTotalRecords;
            RadGridMembersInvited.DataSource = dtblMembersInvited;
            RadGridMembersInvited.DataBind();

            // The page-size selector is shown only when there are more records than the first
            // option's value: if that is 10, 8 records hide it and 12 show it.
            if (iTotalRecords > Convert.ToInt32(cboMembersPerPage.Items[0].Value))
            {
                divMembersPerPage.Visible = true;
            }
            else
            {
                divMembersPerPage.Visible = false;
            }
        }

        //Buttons - on functions
        protected void btnNew_OnClick(object sender, EventArgs e)
        {
            // Passing true ends the current response right after the redirect.
            Response.Redirect("InviteAdd.aspx", true);
        }
    #endregion

    #region Datagrid Event handlers
        //Records per page
        protected void RadGridMembersInvited_PageIndexChanged(object source, GridPageChangedEventArgs e)
        {
            // The index must be set before rebinding because the query reads CurrentPageIndex.
            RadGridMembersInvited.CurrentPageIndex = e.NewPageIndex;
            BindDataRadGridMembersInvited();
        }
    #endregion

    #region Dropdown Event Handlers
        protected void cboMembersPerPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A failed save is ignored so the new page size still takes effect for this
                // request.
                _userPreferences.Set("A_InviteDefault_MemPgSz", cboMembersPerPage.SelectedValue);
            }
            catch
            {
            }

            RadGridMembersInvited.PageSize = ConvertNull.ToInt32(cboMembersPerPage.SelectedValue);
            // The page index goes back to 0 because the old one may be past the last page: page 4
            // at size 10 does not exist for 50 records at size 50.
            RadGridMembersInvited.CurrentPageIndex = 0;
            BindDataRadGridMembersInvited();
        }

        protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The page index is not reset here, since the record count itself does not depend on
            // the time zone value in this code.
            _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);
            BindDataRadGridMembersInvited();
        }
    #endregion

    #region MenuBars Functions
        /// <summary>
        /// Highlights the menu item whose URL equals the full current absolute URL. It resets every
        /// non-spacer item to AlphaCss first; if nothing matches, for example because extra query
        /// parameters are present, no item is highlighted.
        /// </summary>
        private void ShowPath(RadMenu radMenu)
        {
            RadMenuItem radMenuItem = null;
            String url = Page.Request.Url.AbsoluteUri;
            radMenuItem = radMenu.FindItemByUrl(url);

            if (radMenuItem != null)
            {
                foreach (RadMenuItem item in radMenuItem.Menu.GetAllItems())
                {
                    if (item.CssClass != "Spacer")
                    {
                        item.CssClass = "AlphaCss";
                    }
                }
                radMenuItem.CssClass = "AlphaCssSelected";
            }
        }

        /// <summary>
        /// Builds ALL, a spacer, then A to Z with a spacer between letters but none after Z, which
        /// gives 53 items. Each letter link carries a lowercase f value passed through
        /// tamperProof.HashQueryString.
        /// </summary>
        private void CreateAlphaFilter()
        {
            string virDir = ConvertPaths.VirDir();
            char[] cAlphaNum = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

            //ALL
            RadMenuAlphaFilter.Items.Add(NewMenuItem(virDir + "/home/admin/invite/default.aspx", "ALL", "All Users - No Filter "));
            RadMenuAlphaFilter.Items.Add(NewSpacer());

            for (int i = 0; i < cAlphaNum.Length; i++)
            {
                RadMenuAlphaFilter.Items.Add(NewMenuItem(virDir + "/home/admin/invite/default.aspx?" + tamperProof.HashQueryString("f=" + cAlphaNum[i].ToString().ToLower()), cAlphaNum[i].ToString(), "Filter Users Last Names starting with " + cAlphaNum[i].ToString()));
                if (i < cAlphaNum.Length - 1)
                    RadMenuAlphaFilter.Items.Add(NewSpacer());
            }
        }

        /// <summary>
        /// The "Spacer" class is what ShowPath checks for, so spacers keep their look when
        /// highlighting is reset.
        /// </summary>
        private RadMenuItem NewSpacer()
        {
            RadMenuItem newSpacer = new RadMenuItem();
            newSpacer.NavigateUrl = "none.aspx";
            newSpacer.ImageUrl = imagePath + "SpacerImgSm.jpg";
            newSpacer.CssClass = "Spacer";
            return newSpacer;
        }

        /// <summary>
        /// Every link item starts unselected with AlphaCss; ShowPath later switches the matching
        /// one to AlphaCssSelected.
        /// </summary>
        private RadMenuItem NewMenuItem(string p_Href, string p_Text, string p_ToolTip)
        {
            RadMenuItem newItem = new RadMenuItem();
            newItem.NavigateUrl = p_Href;
            newItem.ToolTip = p_ToolTip;
            newItem.Text = p_Text;
            newItem.FocusedCssClass = "AlphaFocusedCss";
            newItem.CssClass = "AlphaCss";
            return newItem;
        }
    #endregion
}
