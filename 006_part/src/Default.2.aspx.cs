/*
 * Admin page for assigning users of the current account to teams, with a users grid, a teams grid
 * and a list of teams to add. Choosing a user in RadGridUsers stores its UserID in the userid
 * control, and the team grid, add-team button and super-admin button all read that value. Adding a
 * team goes through biz_team, logs the event through biz_login, and then re-binds the team grid
 * and the team list. The super-admin action loops over the teams grid, creating a player record
 * and a team membership where missing, and emails a confirmation link for each new membership.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_AppUser_Default : System.Web.UI.Page
{
	protected void RadGridUsers_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
	{
		// Clears the selection before the page changes, so a selected index from the old page is
		// not applied to a row on the new page.
		RadGridUsers.MasterTableView.SelectedIndexes.Clear();
		RadGridUsers.MasterTableView.CurrentPageIndex = e.NewPageIndex;
		RefreshRadGridUsers();
	}

    protected void RadGridTeams_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        RadGridTeams.MasterTableView.SelectedIndexes.Clear();
        RadGridTeams.MasterTableView.CurrentPageIndex = e.NewPageIndex;
        RefreshRadGridTeams();
    }

    protected void RadGridUsers_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Takes the first selected row only, so the grid is expected to have exactly one selected
        // item when this fires.
        Telerik.WebControls.GridBaseItem item = (GridBaseItem)RadGridUsers.SelectedItems[0];
        // Keeps the chosen UserID in the userid control's Value. Later postbacks such as paging,
        // adding a team or the super-admin action rebuild their data from this value.
        userid.Value=item.OwnerTableView.DataKeyValues[item.ItemIndex]["UserID"].ToString();
        RefreshRadGridTeams();
        pnlResults.Visible=true;
    }

    protected void RadGridTeams_OnItemDataBound(object sender, GridItemEventArgs e)
    {
        // Only data rows get a link. Header, footer and other non-data items are skipped because
        // they are not GridDataItem rows with data keys.
        if (e.Item.ItemType == Telerik.WebControls.GridItemType.Item || e.Item.ItemType == Telerik.WebControls.GridItemType.AlternatingItem)
        {
            System.Web.UI.WebControls.HyperLink hl = new System.Web.UI.WebControls.HyperLink();
            hl.Target = "_blank";
            GridDataItem item = (GridDataItem)e.Item;
            string teamid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["TeamID"].ToString();
            // Builds a link relative to this page that opens in a new window. For example, TeamID
            // 42 gives "TeamAdmin/Default.aspx?teamid=42&action=AddPlayers".
            hl.NavigateUrl = "TeamAdmin/Default.aspx?teamid=" + teamid + "&action=AddPlayers";
            hl.Text = "Add Players";


            // The link is placed in the row's "TeamDelete" column cell.
            item["TeamDelete"].Controls.Add(hl);
        }
    }

    protected void BtnAddTeam_OnClick(object sender, EventArgs e)
    {
        // Index 0 is the "Select Team" placeholder inserted by RefreshListBoxTeams, so requiring
        // an index above 0 means a real team was chosen. The user must also belong to the current
        // account.
        if (lstAvailable.SelectedIndex>0 && IsAccountUser(userid.Value))
        {
            biz_team bizteam = new biz_team();
            biz_LoginUserLogs bizLog = new biz_LoginUserLogs();
            biz_login bizlogin = new biz_login();
            int intLogId;
            bizteam.UserID = Int32.Parse(userid.Value);
            bizteam.TeamID = Int32.Parse(lstAvailable.SelectedValue);
            bizteam.AccountID = UserAccountID;
            // The team's display text from the list is stored as the role.
            bizteam.TeamRole = lstAvailable.SelectedItem.Text;
            bizteam.CreatedBy = createdby;
            bizteam.ModifiedBy = modifiedby;
            bizteam.IsActive = true;
            bizteam.TeamAdd();

            //log this add event
            bizLog.LogUserId = Int32.Parse(userid.Value);
            bizLog.LogAccountAppId = UserAccountID;
            bizLog.LogCode = "t";
            bizLog.LogType = "CA";
            bizLog.LogValue1 = lstAvailable.SelectedValue;
            bizLog.LogValue2 = lstAvailable.SelectedItem.Text;
            bizLog.LogCreatedBy = createdby;
            bizLog.LogModifiedBy = modifiedby;
            // Writes the log row after the membership is added. The new log id comes back through
            // intLogId and is not used here.
            bizlogin.LoginLog(bizLog, out intLogId);

            // Re-binds both the user's team grid and the available list, which also resets the
            // list to the placeholder.
            RefreshRadGridTeams();
            RefreshListBoxTeams();
        }
    }

    protected void BtnSuperTeamAdmin_OnClick(object sender, EventArgs e)
    {
        DataTable dt;

        // Silently does nothing when the chosen user is not in the current account's user list.
        if (!IsAccountUser(userid.Value))
            return;

        Message = "<p><b> Super Team Admin: </b>";

        // Walks only the rows the teams grid currently holds. Each row's TeamID and TeamName are
        // read from the master table's data keys by item index.
        foreach (Telerik.WebControls.GridItem lenGrid in RadGridTeams.Items)
        {
            biz_team bizteam = new biz_team();
            biz_teamplayers biztp = new biz_teamplayers();
            bizteam.UserID = Int32.Parse(userid.Value);
            bizteam.TeamID = Int32.Parse(RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamID"].ToString());
            biztp.PlayerTeamID = Int32.Parse(RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamID"].ToString());
            biztp.PlayerAccountID = UserAccountID;
            bizteam.AccountID = UserAccountID;
            bizteam.TeamRole = "SUPER TEAM ADMIN";
            bizteam.CreatedBy = createdby;
            bizteam.ModifiedBy = modifiedby;
            bizteam.IsActive = true;
            string redirectUrl = System.Configuration.ConfigurationManager.AppSettings["BaseProtocol"] + System.Configuration.ConfigurationManager.AppSettings["BaseDomain"] + "Home/Default.aspx";
            // Hashes the plain string concatenation of user id, team id and "Y". For example, user
            // "12" and team 5 hash "125Y". The same value goes into the chk parameter of the link.
            string hash = common.CreateHash(userid.Value + bizteam.TeamID + "Y");
            
            biztp.PlayerUserId = Int32.Parse(userid.Value);
            biztp.PerformGetPlayerList(out dt);

            // A player record is created only when the lookup for this user returns no rows. It is
            // filled from the signed-in session's name, and from its email, type and gender when
            // present.
            if (dt.Rows.Count==0)
            {
                biztp.PlayerFirstName = Session["UserFirstName"].ToString();
                biztp.PlayerLastName = Session["UserLastname"].ToString();

                if (Session["UserEmail"] != null && Session["UserEmail"].ToString() != "")
                    biztp.PlayerEmail = Session["UserEmail"].ToString();

                if (Session["UserTypeOfPlayer"] != null)
                    biztp.PlayerType = Session["UserTypeOfPlayer"].ToString();

                if (Session["UserGender"] != null)
                    biztp.PlayerGender = Session["UserGender"].ToString();

                biztp.PlayerUserId = Int32.Parse(userid.Value);
                biztp.PerformInsertPlayer();

                // A PlayerId above 0 after the insert is taken as success and reported in the
                // message.
                if (biztp.PlayerId > 0)
                {
                    Message = Message + "<p>Added player: " + Session["UserFirstName"].ToString() + " " + Session["UserLastname"].ToString();
                }
            }

            // Existing memberships are left alone and reported as "Already a member". Email and
            // logging happen only for newly added teams.
            if (!bizteam.TeamExists())
            {
                bizteam.TeamAdd();
                Message = Message + "<p>Added to: " + RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamName"].ToString();
                string teamName = RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamName"].ToString();
                biz_emailtemplate biz_emailtemplate = new biz_emailtemplate();

                string emailString = "";
                if (biz_emailtemplate.GetTemplateString("ADDEMAIL", out emailString))
                {
                    // The template text is split on the "!@#$" separator with empty pieces
                    // dropped. The first piece is the subject and the second is the body, and
                    // anything shorter than two pieces sends nothing.
                    string[] allEmailDetails = emailString.Split(new string[] { "!@#$" }, StringSplitOptions.RemoveEmptyEntries);
                    if (allEmailDetails.Length >= 2)
                    {
                        string subject = allEmailDetails[0];
                        string body = allEmailDetails[1];

                        // Fills the placeholders with the account name, team name, the
                        // confirmation link carrying teamid, userID and chk, and the plain login
                        // URL.
                        body = body.Replace("[ACCOUNTNAME]", Session["AccountName"].ToString()).Replace("[TEAMNAME]", teamName);
                        body = body.Replace("[CLEARINGURL]", redirectUrl + "?teamid=" + bizteam.TeamID + "&userID=" + userid.Value + "&chk=" + hash);
                        body = body.Replace("[USERURL]", redirectUrl);
                        if (Session["UserEmail"] != null && Session["UserEmail"].ToString() != "")
                            biz_emailtemplate.SendMail("notify@mailhost.example", Session["UserEmail"].ToString(), subject, body);
                    }
                }
                else if (Session["UserEmail"] != null && Session["UserEmail"].ToString() != "")
                {
                    // Used only when the "ADDEMAIL" template cannot be loaded. It builds a fixed
                    // HTML body with the same confirmation link.
                    string body;

                    body = "This account is the primary email account for JALMETO TeamLink(TM). ";
                    body = body + "The account has been added to team " + teamName + " for your organization, " + Session["AccountName"].ToString();
                    body = body + "  Use this link: " + redirectUrl + "?teamid=" + bizteam.TeamID + "&userID=" + userid.Value + "&chk=" + hash + " to Confirm this update ";
                    body = body + "<br>You may always login from " + redirectUrl;
                    body = body + "<br>JALMETO TeamLink(TM) is a Registered Trademark of JALMETO, Inc.<br />";
                    body = body + "If this link does not work, copy the URL " + "<a href=\"" + redirectUrl + "?teamid=" + bizteam.TeamID + "&userID=" + userid.Value + "&chk=" + hash + "\">" + redirectUrl + "?teamid=" + bizteam.TeamID + "&userID=" + userid.Value + "&chk=" + hash + "</a>";
                    biz_emailtemplate.SendMail("info@portal.example", Session["UserEmail"].ToString(), "Link to release Old Account and Open New Account with TeamLink(TM)", body);
                }

                //record the activity
                biz_LoginUserLogs bizLog = new biz_LoginUserLogs();
                biz_login bizlogin = new biz_login();
                int intLogId; 
                bizLog.LogUserId = Int32.Parse(userid.Value);
                bizLog.LogAccountAppId = UserAccountID;
                bizLog.LogCode = "t";
                // Logged with type "SA" here, while a single add from the list uses "CA".
                bizLog.LogType = "SA";
                bizLog.LogValue1 = RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamID"].ToString();
                bizLog.LogValue2 = RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamName"].ToString();
                bizLog.LogCreatedBy = createdby;
                bizLog.LogModifiedBy = modifiedby;
                bizlogin.LoginLog(bizLog, out intLogId);
            }
            else
            {
                Message = Message + "<p> Already a member: " + RadGridTeams.MasterTableView.DataKeyValues[lenGrid.ItemIndex]["TeamName"].ToString();
            }
        }
        // Shows the HTML built up across all rows: one line per player added, team joined or
        // existing membership.
        lblMsg.Visible = true;
        lblMsg.Text = Message;
    }

    protected void BtnTeamUpdate_OnClick(object sender, EventArgs e)
    {
        //Validation Step
        if (changedrole.Value=="" || changedrole.Value=="XX" || changedteam.Value=="")
        {
            // Stops with an error message when no role is chosen, the role is "XX", or no team is
            // set.
            lblMsg.Text = "<p class=\"ErrMsg\">"+"Please select a Role from the 'Edit' box."+"</p>";
            return;
        }
    }

    protected void BtnTeamCancel_OnClick(object sender, EventArgs e)
    {

    }

    protected void BtnSelectUser_onClick(object sender, EventArgs e)
    {
        lblMsg.Text = "";
        
        // Rebuilds the team list and grid for the user already held in the userid control.
        BuildTeamList(userid.Value);

        //turn display on
        pnlResults.Visible = true;

        //show message until user is selected
        lblMsg.Text = "Select User For Team Administration.";
    }

    
    protected void BuildTeamList(string userid)
    {
        //	(*) Build grid based on userid selected

        //Call dal to build the grid
        biz_team biztmTeam = new biz_team();
        DataTable dt;

        // Here userid is the string parameter, not the page control of the same name, and it must
        // hold an integer.
        biztmTeam.UserID = Int32.Parse(userid);
        biztmTeam.AccountID = UserAccountID;
        dt = biztmTeam.GetAllUserAccountTeams();

        // Also refreshes the available-teams list, so the dropdown matches the grid being bound.
        RefreshListBoxTeams();

        RadGridTeams.Visible = true;
        RadGridTeams.DataSource = dt;
        RadGridTeams.DataBind();
        RadGridTeams.MasterTableView.HierarchyDefaultExpanded = true;
        RadGridTeams.MasterTableView.EnableHierarchyExpandAll = true;
    }

    private bool IsAccountUser(string id)
    {
        // The id must parse as an integer. Membership is checked by scanning every user row of the
        // account and skipping null UserIDs.
        int targetId = Int32.Parse(id);
        biz_User BizUser = new biz_User();
        BizUser.UserAccountID = UserAccountID;
        DataTable dt = BizUser.GetAll();
        foreach (DataRow row in dt.Rows)
        {
            if (row["UserID"] != DBNull.Value && Convert.ToInt32(row["UserID"]) == targetId)
                return true;
        }
        return false;
    }

    protected void RefreshRadGridUsers()
    {
        biz_User BizUser = new biz_User();
        DataTable dt;

        BizUser.UserAccountID = UserAccountID;
        dt = BizUser.GetAll();

        // The grid is bound in either case, so an account with no users shows an empty grid
        // instead of stale rows.
        if (dt.Rows.Count > 0)
        {
            RadGridUsers.DataSource = dt;
            RadGridUsers.DataBind();
        }
        else
        {
            RadGridUsers.DataSource = dt;
            RadGridUsers.DataBind();
        }
    }

    protected void RefreshRadGridTeams()
    {
        biz_team biztmTeam = new biz_team();
        DataTable dt;

        // Depends on a user having been chosen first, since the userid control's Value must parse
        // as an integer.
        biztmTeam.UserID = Int32.Parse(userid.Value);
        biztmTeam.AccountID = UserAccountID;
        dt = biztmTeam.GetAllUserAccountTeams();

                RadGridTeams.DataSource = dt;
                RadGridTeams.DataBind();
                RadGridTeams.MasterTableView.HierarchyDefaultExpanded = true;
                RadGridTeams.MasterTableView.EnableHierarchyExpandAll = true;
    }

    protected void RefreshListBoxTeams()
    {
        //updates available team list
        biz_team biztmTeam = new biz_team();
        DataTable dt;

        // Clears earlier data-source settings on the business object before setting only the
        // account, so the lookup is filtered by account alone.
        biztmTeam.ClearDataSourceProps();
        biztmTeam.AccountID = UserAccountID;

        dt = biztmTeam.GetAllLookupAccountTeams();
        lstAvailable.DataSource = dt;
        lstAvailable.DataValueField = "TeamID";
        lstAvailable.DataTextField = "TeamName";
        lstAvailable.DataBind();

        // The placeholder is inserted after DataBind, because binding replaces the items. Its
        // value "NULL" and index 0 are what BtnAddTeam_OnClick treats as no selection.
        ListItem newItem = new ListItem("Select Team", "NULL");
        newItem.Selected = true;
        lstAvailable.Items.Insert(0, newItem);
    }
}
