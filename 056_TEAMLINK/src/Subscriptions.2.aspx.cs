/*
 * Code-behind for a page that adds and removes the current user's forum notification
 * subscriptions. The first load only clears messages and an application slot and sets the titles.
 * Add and Remove walk their grid, call TL once per checked row with the current user id, then set
 * a result message. Thread rows under each forum are fetched on demand from TL with the user's
 * time zone. Changing the time zone stores it in session and reloads the page.
 */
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

public partial class Home_Forum_Subscriptions : System.Web.UI.Page
{
    #region Declaration
    const string STRPAGETITLE       = "Manage Subscribed Forums";
    const string STRPAGETITLEDESC   = "Select subscribed forums for email notifications, then select below.";
    #endregion

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // On a postback BindData is skipped here; the button handlers call it themselves after
            // their work.
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }
        catch (Exception ex)
        {
            ErrLog.LogError(ex);
            HttpContext.Current.Session["ErrorMessage"] = Constants.ERROR_ENCOUNTERED;
            // Any error on first load is logged, and the user is sent to the shared error page
            // with the error message left in session.
            Response.Redirect("~/Common/Error.aspx");
        } // try - catch
    } //Page_Load
    #endregion
    #region MyLibrary
    private void BindData()
    {
        Message.ClearMessageSession();
        //**** Clear application variable ****
        Application[Constants.OBJECT_FROM_FORM_FORUM_EDITOR] = null; //holds session generated fr last posting
        lblPageTitle.Text       = STRPAGETITLE;
        lblPageTitleDesc.Text   = STRPAGETITLEDESC;
    } //BindData
    #endregion

    #region ControlEvents
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        HttpContext.Current.Session[Constants.CURRENT_USER_TIME_ZONE_VALUE] = cboTimeZone.SelectedItem.Value;
        // Redirecting to the same URL makes a fresh GET, so the page loads as a first request and
        // BindData runs again.
        Response.Redirect(HttpContext.Current.Request.Url.AbsoluteUri);
    } // cboTimeZone_OnSelectedIndexChanged
    #endregion

    protected void BtnAdd_OnClick(object sender, EventArgs e)
    {
        try
        {
            foreach (GridDataItem item in RadGridAvailable.Items)
            {
                // Only rows whose second control in the first cell is visible take part; a checked
                // box inside a hidden control is skipped.
                if (item.Cells[0].Controls[1].Visible)
                {
                    if (((CheckBox)item.FindControl("chkForumSet")).Checked)
                    {
                        // The forum id comes from the text of cell 6, so that column must hold a
                        // plain integer. Otherwise int.Parse throws and the catch reports a data
                        // error, while rows handled before the failure stay subscribed.
                        TL.InsertFORUM_USERModNotification(int.Parse(
                            item.Cells[6].Text), pageUtility.GetCurrentUserID()
                            );
                    } // if
                } // if
            } // foreach
            InitContainerScript();
            Message.SetMessageSession("Subscribed forum/s successfully added.", Constants.MESSAGE_INFORMATION);
            BindData();
        }
        catch (Exception er)
        {
            Message.SetMessageSession("A data error occurred, please re-try. If problem persists, please check if data values are correct.", Constants.MESSAGE_FAILURE);
            ErrLog.LogError(er);
        }
    }

    protected void BtnRemove_OnClick(object sender, EventArgs e)
    {
        try
        {
            foreach (GridDataItem item in RadGridSubscribed.Items)
            {
                // Same row selection as BtnAdd_OnClick, here on the subscribed grid. Each checked
                // row removes one subscription for the current user.
                if (item.Cells[0].Controls[1].Visible)
                {
                    if (((CheckBox)item.FindControl("chkForumSet")).Checked)
                    {
                        TL.DeleteFORUM_USERModNotification(int.Parse(
                            item.Cells[6].Text), pageUtility.GetCurrentUserID());
                    } // if
                } // if
            } // foreach
            InitContainerScript();
            Message.SetMessageSession("Subscribed forum/s successfully removed.", Constants.MESSAGE_INFORMATION);
            BindData();
        }
        catch (Exception er)
        {
            Message.SetMessageSession("A data error occurred, please re-try. If problem persists, please check if data values are correct.", Constants.MESSAGE_FAILURE);
            ErrLog.LogError(er);
        }
    }

    #region WebGridEvents
    protected void RadGridSubscribed_OnPageIndexChanged(object source,
        Telerik.WebControls.GridPageChangedEventArgs e)
    {
        BindDataGridSubscribed();
    } // RadGridSubscribed_OnPageIndexChanged

    protected void RadGridSubscribed_OnDetailTableDataBind(object source,
        Telerik.WebControls.GridDetailTableDataBindEventArgs e)
    {
        GridDataItem parentItem = (GridDataItem)e.DetailTableView.ParentItem;

        // Only the "Thread" detail level is filled here; any other DataMember is left untouched.
        if (e.DetailTableView.DataMember == "Thread")
        {
            // ForumID must be among the grid's data key names for GetDataKeyValue to return it.
            int iForumID = int.Parse(parentItem.GetDataKeyValue("ForumID").ToString());
            e.DetailTableView.DataSource = TL.SelectThreadsByForum(
                iForumID, pageUtility.GetCurrentUserID(),
                pageUtility.GetCurrentTimeZoneValue()
                );
        } // if 
    } // RadGridSubscribed_OnDetailTableDataBind

    protected void RadGridAvailable_OnPageIndexChanged(object source,
        Telerik.WebControls.GridPageChangedEventArgs e)
    {
        BindDataGridAvailable();
    } // RadGridAvailable_OnPageIndexChanged

    protected void RadGridAvailable_OnDetailTableDataBind(object source,
        Telerik.WebControls.GridDetailTableDataBindEventArgs e)
    {
        GridDataItem parentItem = (GridDataItem)e.DetailTableView.ParentItem;

        if (e.DetailTableView.DataMember == "Thread")
        {
            // Mirrors the subscribed grid's handler, so threads load the same way under either
            // grid.
            int iForumID = int.Parse(parentItem.GetDataKeyValue("ForumID").ToString());
            e.DetailTableView.DataSource = TL.SelectThreadsByForum(
                iForumID, pageUtility.GetCurrentUserID(),
                pageUtility.GetCurrentTimeZoneValue()
                );
        } // if 
    } // RadGridAvailable_OnDetailTableDataBind
    #endregion
}
