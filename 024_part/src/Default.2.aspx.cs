/*
 * Runs the admin page that lists members invited to the current campaign, in a paged grid with an
 * alphabetical filter menu and a time-zone picker. On the first request, Page_Load fills the
 * controls from session values and loads the first page. Each later filter, page-size or page
 * change updates the shared paging and sorting state and then calls LoadMembersInvited again. That
 * method turns SortingField into a sort expression, fetches one page of rows together with the
 * total count, adds per-row action HTML, and rebinds the grid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;
using System.Text;

public partial class Home_Admin_Invite_Default : PageBase {

    #region Attributes (1)

    /// <summary>
    /// Scratch link target, overwritten for each row inside LoadMembersInvited and not read
    /// anywhere else.
    /// </summary>
    private string _href;

    #endregion Attributes

    #region Event Handlers (8)

    /// <summary>
    /// Controls are set up only on the first request, so a postback keeps the user's selections.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if(!this.IsPostBack) {
            this.cboTimeZone.Items.AddRange(common.GetTimeZoneItems());
            // With no zone stored in the session, the combo falls back to index 24 and that value
            // is pushed to the campaign's coaching queue list right away.
            if(Session["IANATimeZone"] == null) {
                this.cboTimeZone.SelectedIndex = 24;
                Event_CampaignUser.UpdateCampaignTimeZoneOnCoachingQueueList(Convert.ToInt32(Session["CampaignID"]), this.cboTimeZone.SelectedValue);
            } else {
                common.GetTimeZoneNM(Session["IANATimeZone"].ToString(), ref this.cboTimeZone);
            }
            // PageSize has to be set before the first load, since LoadMembersInvited passes it to
            // the data call.
            this.PageSize = Convert.ToInt32(this.cboMembersPerPage.SelectedValue);

            // Each entry holds display text, a value, and a flag that is "true" only for the All
            // entry.
            List<object[]> lstAlphaPart = new List<object[]>();
            lstAlphaPart.Add(new object[] {"All", "all", "true"});
            lstAlphaPart.Add(new object[] {"A", "A", "false"});
            lstAlphaPart.Add(new object[] {"B", "B", "false"});
            lstAlphaPart.Add(new object[] {"C", "C", "false"});
            lstAlphaPart.Add(new object[] {"D", "D", "false"});
            lstAlphaPart.Add(new object[] {"E", "E", "false"});
            lstAlphaPart.Add(new object[] {"F", "F", "false"});
            lstAlphaPart.Add(new object[] {"G", "G", "false"});
            lstAlphaPart.Add(new object[] {"H", "H", "false"});
            lstAlphaPart.Add(new object[] {"I", "I", "false"});
            lstAlphaPart.Add(new object[] {"J", "J", "false"});
            lstAlphaPart.Add(new object[] {"K", "K", "false"});
            lstAlphaPart.Add(new object[] {"L", "L", "false"});
            lstAlphaPart.Add(new object[] {"M", "M", "false"});
            lstAlphaPart.Add(new object[] {"N", "N", "false"});
            lstAlphaPart.Add(new object[] {"O", "O", "false"});
            lstAlphaPart.Add(new object[] {"P", "P", "false"});
            lstAlphaPart.Add(new object[] {"Q", "Q", "false"});
            lstAlphaPart.Add(new object[] {"R", "R", "false"});
            lstAlphaPart.Add(new object[] {"S", "S", "false"});
            lstAlphaPart.Add(new object[] {"T", "T", "false"});
            lstAlphaPart.Add(new object[] {"U", "U", "false"});
            lstAlphaPart.Add(new object[] {"V", "V", "false"});
            lstAlphaPart.Add(new object[] {"W", "W", "false"});
            lstAlphaPart.Add(new object[] {"X", "X", "false"});
            lstAlphaPart.Add(new object[] {"Y", "Y", "false"});
            lstAlphaPart.Add(new object[] {"Z", "Z", "false"});
            MenuSecurityManager sm = (MenuSecurityManager)RadMenuAlphaFilter.SecurityManager;
            sm.EnabledTypes = SecurityManager.SecurityElement.All;
            RadMenu.LoadRadMenuItems(ref this.RadMenuAlphaFilter, "", lstAlphaPart, 7, "gray", "black");
            this.RadMenuAlphaFilter.Skin = "Sunset";

            // Starting the direction at "desc" has no effect on the first load, because the SORT
            // branch in LoadMembersInvited recomputes the direction from SortingField.
            this.SortingDirection = "desc";
            common.LoadRadGridSettings(ref RadGridMembersInvited);
            this.LoadMembersInvited(ref this.RadGridMembersInvited);
        }
    }

    protected void Page_PreRender(object sender, EventArgs e) {
        // Runs on every request, postbacks included, so the titles are set again each time.
        this.lblPageTitle.Text = this.CommonGetPageLevelTitle();
        this.lblPageTitleDesc.Text = "Administration tool used to invite Team members to your campaign.";
    }

    protected void Page_UnLoad(object sender, EventArgs e) { }

    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e) {
        // Combo indexes are used directly as indexes into TimeZonesIANA, so the combo items must
        // stay in the same order as that array.
        Session["IANATimeZone"] = TimeZoneSource.TimeZonesIANA[cboTimeZone.SelectedIndex];
        Event_CampaignUser.UpdateCampaignTimeZoneOnCoachingQueueList(Convert.ToInt32(Session["CampaignID"]), this.cboTimeZone.SelectedValue);
    }

    protected void btnNew_OnClick(object sender, EventArgs e) {
        Response.Redirect(ResolveUrl("~/Home/Admin/Invite/Add/Default.aspx"));
    }

    protected void RadMenuAlphaFilter_OnClicked(object sender, RadMenuEventArgs e) {
        // An item without the onlySortingField attribute clears the sort field. The page index
        // resets so the new filter starts at its first page.
        SortingField = (e.Item.Attributes.ContainsKey("onlySortingField")) ? e.Item.Attributes["onlySortingField"] : "";
        this.CurrentPageIndex = 0;
        this.LoadMembersInvited(ref this.RadGridMembersInvited);
    }

    /// <summary>
    /// A new page size makes the old page index meaningless, so it is reset to 0 before reloading.
    /// </summary>
    protected void cboMembersPerPage_SelectedIndexChanged(object sender, EventArgs e) {
        this.PageSize = Convert.ToInt32(this.cboMembersPerPage.SelectedValue);
        this.CurrentPageIndex = 0;
        this.LoadMembersInvited(ref this.RadGridMembersInvited);
    }

    protected void RadGridMembersInvited_PageIndexChanged(object source, GridPageChangedEventArgs e) {
        this.CurrentPageIndex = e.NewPageIndex;
        this.LoadMembersInvited(ref this.RadGridMembersInvited);
    }
    #endregion Event Handlers

    #region Methods (2)

    // Public Methods (2) 

    public void LoadMembersInvited(ref RadGrid rgMembers) {
        this.LoadMembersInvited(ref rgMembers, "SORT");
    }

    /// <summary>
    /// The mode "LOAD" gives a FirstName ASC default when no sort field is set, and "SORT" works
    /// out the direction from the field's last token. Rows come from the data layer one page at a
    /// time, with the total returned through numberOfRecords.
    /// </summary>
    public void LoadMembersInvited(ref RadGrid rgMembers, String a_strSort) {
        int nRoleType = Convert.ToInt32(Session["RoleTypeID"]);
        int nUserID = Convert.ToInt32(Session["UserID"]);
        int nCampaignID = Convert.ToInt32(Session["CampaignID"]);
        String strSort = this.SortingField;
        String strSortingDirection = this.SortingDirection;
        String strFirstnameOnly = this.SortingField;

        switch(a_strSort) {
            case "LOAD":
                if(strSort == "") {
                    strSort = "FirstName ASC";
                    strSortingDirection = "asc";
                }
                break;

            case "SORT":
                // When the text ends in a space plus exactly one character, that character picks
                // the direction. For "FirstName A", loc is 9 and 10 equals 11-1, so the direction
                // becomes desc. A one-character field such as "B" also matches, because -1+1
                // equals 1-1; it gets asc and is left as it is.
                int loc = strSort.IndexOf(" ");

                if((loc + 1) == (strSort.Length - 1)) {
                    if(strSort.Substring(loc + 1, 1).ToUpper() == "A") {
                        strSortingDirection = "desc";
                    } else {
                        strSortingDirection = "asc";
                    }
                } else {
                    strSortingDirection = "asc";
                    // Any other value gets " asc" appended. An empty field becomes " asc", because
                    // loc is -1 and 0 does not equal -1.
                    strSort = strSort + " " + strSortingDirection;
                }
                break;
        }

        // The original field is restored, so the appended direction never builds up across calls.
        SortingField = strFirstnameOnly;
        SortingDirection = strSortingDirection;

        int numberOfRecords;
        // CurrentPageIndex starts at 0, while the data call takes 1-based page numbers.
        int pageNumber = this.CurrentPageIndex + 1;

        DataTable dtMembersInvited = Admin_UserInvited.GetMemberInviteMemberList(nRoleType, strSort, this.PageSize, pageNumber, out numberOfRecords, nCampaignID);
        if(dtMembersInvited.Rows.Count > 0) {
            foreach(DataRow dr in dtMembersInvited.Rows) {
                System.Text.StringBuilder sbActions = new System.Text.StringBuilder();
                _href = "Edit.aspx?nUserInvitedID=" + dr["UserInvitedID"] + "";
                sbActions.Append("<span title=\"Edit member information.\" class=\"funclink\" onClick=\"javascript:window.location='" + _href + "';\">Edit Member Info</span>&nbsp;&nbsp;|&nbsp;&nbsp;");

                // A live Delete link appears only when no deliveries are counted and no upload
                // lists have been processed. A row with processed uploads gets plain text, and a
                // row with deliveries gets an alert instead.
                if(dr["Deleted_Deliveries_Count"].ToString() == "0") {
                    if(Convert.ToInt32(dr["UploadListsProcessed"]) == 0) {
                        _href = "Delete.aspx?nUserInvitedID=" + dr["UserInvitedID"] + "";
                        sbActions.Append("<span title=\"Delete member information.\" class=\"funclink\" onClick=\"javascript:window.location='" + _href + "';\">Delete Member Info</span>");
                    } else {
                        sbActions.Append("<span>Delete Member Info</span>");
                    }
                } else {
                    sbActions.Append("<span title=\"Delete member information.\" onClick=\"javascript:alert('Cannot delete a member that was previously sent an Email Pak or a Survey.');\" class=\"funclink\">Delete Member Info</span>");
                }

                // The returned table must already contain an ActionsHtml column for this
                // assignment to work.
                dr["ActionsHtml"] = sbActions.ToString();
            }
        }

        this.RecordCount = numberOfRecords;

        common.RebindRadGrid(ref rgMembers, ref dtMembersInvited);

        // The per-page selector is hidden when the total is zero, not just when the current page
        // is empty.
        if(numberOfRecords > 0) {
            this.divMembersPerPage.Visible = true;
        } else {
            this.divMembersPerPage.Visible = false;
        }
    }
    #endregion Methods

}
