/*
 * Lets a moderator delete forums under the topic given by the "fid" query parameter. On first load
 * it checks the topic exists and the user is a moderator, binds the time zone list and clears
 * cached forum-grid data for every category. Submit turns the row indexes posted in txtFID into
 * ForumIDs through the first detail table's data keys, deletes each forum and recalculates totals,
 * then clears caches and redirects to forum management. FormSecurityCheck sets CategoryId, which
 * the paging and submit handlers then read.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using Telerik.WebControls;
using System.Text;

public partial class Home_Forum_ForumDelete : BasePage
{
    public int currentCheckedGrid = 0;

    protected void Page_Load(Object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!String.IsNullOrEmpty(Request.Params["fid"]))
            {
                // Any non-empty CopyControl value sets the flag; on submit it makes the redirect
                // use MainCategoryId and skips the home-forum cache clear.
                this.blnCopyControl = (!String.IsNullOrEmpty(Request.Params["CopyControl"])) ? true : false; 
                lblPageTitle.Text = "Topic Delete";
                FormSecurityCheck();
				cboTimeZone.DataSource = Global.GetTimeZoneDataSource();
				cboTimeZone.DataTextField = "DisplayName";
				cboTimeZone.DataValueField = "SystemName";
				cboTimeZone.DataBind();
				// Throws if the AdminTimeZone session entry is missing, because ToString is called
				// on it directly.
				cboTimeZone.SelectedValue = Session["AdminTimeZone"].ToString();
				//Clear All CachedForums for all categories 
                DataSet ds = BusRes.GetResTable("SELECT CategoryId FROM " + Application["MainCategoryTable"]);
                // The three data-command parameters are set again before each cache clear, so each
                // call works with that category's id.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.RadGridForum.MasterTableView.DataCommand.Parameters["@categoryId"].Value = ds.Tables[0].Rows[i]["CategoryId"].ToString();
                    this.RadGridForum.MasterTableView.DataCommand.Parameters[this.cookieName].Value = this.encodedCookie;
                    this.RadGridForum.MasterTableView.DataCommand.Parameters["@blnGetActive"].Value = 1;
                    CacheUtil.ClearCacheRadGrid(ref this.RadGridForum);
                }

                ShowHideForums();
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        } 
    }

    /// <summary>
    /// Check if forum id is valid and if user has rights to delete.
    /// </summary>
    public void FormSecurityCheck()
    {
        // A null row means the topic id is unknown, which sends the user back to Default.aspx.
        DataRow myRow = BusTopic.TopicGetRow(Application["DBConn"].ToString(), Request.Params["fid"]);
        if (myRow != null)
        {
            CategoryId = myRow["CategoryId"].ToString();
            // Only an exact Moderator security level passes; any other level goes to the login
            // error page.
            bool blnIsModerator = (this.CurrentForumUser.SecurityLevelId == Convert.ToInt16(BusBase.SecurityLevel.Moderator)) ? true : false;
            if (!blnIsModerator)
                Response.Redirect(Application["VirtualPath"] + "LoginErrorPage.aspx");
        }
        else
            Response.Redirect("Default.aspx");
    }

    /// <summary>
    /// Paging rebinds with the stored CategoryId and clears the grid cache, so the new page is read
    /// fresh rather than served from cache.
    /// </summary>
    protected void RadGridForum_OnPageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e)
    {
        RadGridForum.CurrentPageIndex = e.NewPageIndex;
        this.RadGridForum.MasterTableView.DataCommand.Parameters["@categoryId"].Value = Global.FormatSQLInput(CategoryId.ToString());
        this.RadGridForum.MasterTableView.DataCommand.Parameters[this.cookieName].Value = this.encodedCookie;
        this.RadGridForum.MasterTableView.DataCommand.Parameters["@blnGetActive"].Value = 1;
        CacheUtil.ClearCacheRadGrid(ref this.RadGridForum);
    }

    protected void RadGridForum_OnDetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
    {
        GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
        // The ForumID comes from the data keys of the parent row that is being expanded.
        int forumID = int.Parse(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ForumID"].ToString());
        string strSQL = "SELECT ThreadID, ';' + UserName10 UserNameThread FROM " + Application["MainForumThreadTable"] + " WHERE ForumID = " + forumID;
        DataSet ds = BusRes.GetResTable(strSQL);

        if (ds.Tables[0].Rows.Count > 0)
        {
            // A master row keeps its selection checkbox only if its ThreadID matches no thread of
            // this forum; the grid is rebound only when the forum has threads.
            foreach (GridDataItem dataItem1 in RadGridForum.MasterTableView.Items)
            {
                foreach (DataRow myRow in ds.Tables[0].Rows)
                {
                    if (myRow["ThreadID"].ToString() == dataItem1.OwnerTableView.DataKeyValues[dataItem1.ItemIndex]["ThreadID"].ToString())
                    {
                        CheckBox myCheck = (CheckBox)dataItem1.FindControl("chkRowBox");
                        myCheck.Visible = false;
                    }
                }
            }
            RadGridForum.DataBind();
        } 
    }

    /// <summary>
    /// Delete Selected User Forum(child) records
    /// </summary>
    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        StringBuilder sCurrentChecked = new StringBuilder();
        string[] sCurrentArr;

        try
        {
            if (Page.IsValid)
            {
                FormSecurityCheck();
                int numDel = 0;
                // The client posts row indexes as a comma-ended list. For "3,7," the split gives
                // ["3","7",""], and the loop runs for i = 0 and 1. The last element is always
                // skipped, so a value without the trailing comma loses its final index.
                sCurrentArr = txtFID.Value.Split(new char[] { ',' });
                for (int i = 0; i < sCurrentArr.Length - 1; i++)
                {
                    if (i == 0)
                        sCurrentChecked.Append("" + sCurrentArr[i] + "");
                    else
                        sCurrentChecked.Append("," + sCurrentArr[i] + "");

                    if (CurrentForumUser != null)
                    {
                        GridTableView gTableView = RadGridForum.MasterTableView.DetailTables[0];
                        // Each posted value is a row index into the first detail table's data
                        // keys, not a ForumID.
                        int intForumID = Convert.ToInt32(gTableView.DataKeyValues[Convert.ToInt32(sCurrentArr[i])]["ForumID"].ToString());
                        // numDel adds up the counts returned by each delete; totals are
                        // recalculated per forum right after its delete.
                        numDel = numDel + BusForum.ForumDelete(Application["DBConn"].ToString(), intForumID);
                        BusForum.RecalcForumTotByDelete(Application["DBConn"].ToString(), intForumID);
                    }
                }

                // If nothing was deleted, the page stays as it is and shows no message.
                if (numDel > 0)
                {
                    CategoryId = Global.FormatSQLInput(CategoryId);
                    if (this.blnCopyControl == true) CategoryId = Application["MainCategoryId"].ToString();

                    //Clear Cached All Categories
                    DataSet ds = BusRes.GetResTable("SELECT CategoryId FROM " + Application["MainCategoryTable"]);
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        this.RadGridForum.MasterTableView.DataCommand.Parameters["@categoryId"].Value = ds.Tables[0].Rows[i]["CategoryId"].ToString();
                        this.RadGridForum.MasterTableView.DataCommand.Parameters[this.cookieName].Value = this.encodedCookie;
                        this.RadGridForum.MasterTableView.DataCommand.Parameters["@blnGetActive"].Value = 1;
                        CacheUtil.ClearCacheRadGrid(ref this.RadGridForum);
                    }

                    if (blnCopyControl == false) CacheUtil.ClearCacheHomeForum(CategoryId.ToString(), string.Empty);
                    this.RecalculateCounter();
                    Response.Redirect("ForumManagement.aspx?mainCatid=" + CategoryId.ToString()); 
                }
            }
            else
            {
                // This message appears only when page validation fails; exceptions instead show
                // their own message below.
                lblMsg.Visible = true;
                lblMsg.Text = "There was an error while deletion.";
            }
        }
        catch (Exception ex)
        {
            lblMsg.Visible = true;
            lblMsg.Text = ex.Message;
        }
    }

    /// <summary>
    /// Control timezone date
    /// </summary>
    public void cboTimeZone_OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        // The new zone is stored on the user and in the session, and the same URL is then reloaded
        // so the page is shown in that zone.
        this.CurrentForumUser.TimeZone = cboTimeZone.SelectedValue;
        Session["AdminTimeZone"] = cboTimeZone.SelectedValue;
        string sURL = Request.Url.ToString();
        Response.Redirect(sURL);
    }
}
