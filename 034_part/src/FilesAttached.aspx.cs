/*
 * Lists a project's attached files in a grid, with each file's earlier versions loaded only when
 * its row is expanded. The first request sets up the grid and time zone, and changing the zone or
 * paging both rebind through PageLoaded. PageLoaded binds the grid for the ProjectID query value
 * and the chosen hour offset, then sets the title and breadcrumb.
 */
using System;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using Telerik.WebControls;

public partial class Home_Projects_FilesAttached : System.Web.UI.Page
{
    #region Controls
    protected System.Web.UI.WebControls.DropDownList cboTimeZone;
     #endregion

    #region WEB FORM EVENTS
    protected void Page_Load(object sender, System.EventArgs e)
	{
		if (!IsPostBack)
		{
			//Do this so that the grid will bind on initial load
            RadGridAttached.MasterTableView.NoMasterRecordsText = Resources.resource.DB_BUS_NoActivitiesCriteria;
            RadGridAttached.MasterTableView.NoDetailRecordsText = "*** No previous versions of this file found. ***";
            RadGridAttached.AutoGenerateColumns = false; // Manually create the columns remove So the files are not streamed to client
            // Set before PageLoaded, which reads this value as its hour offset.
            cboTimeZone.SelectedValue = Resources.resource.Default_TimeZone;
            PageLoaded();

        }
	}

    protected void cboTimeZone_OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        Session["DropListDate"] = DateTime.Now.AddHours(Convert.ToDouble(cboTimeZone.SelectedValue));
        PageLoaded();
    }
    
    protected void RadGridAttached_OnPageIndexChanged(object sender, System.EventArgs e)
	{
		// The data source is assigned in code rather than kept between postbacks, so each page
		// change binds again.
		PageLoaded();
	}
    protected void RadGridAttached_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
    {
        GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
        switch (e.DetailTableView.Name)
        {
            case "ProjectNoteDetails":
                // MasterFileInfoID is readable here because it is one of the master table's
                // DataKeyNames; the cast expects an int.
                e.DetailTableView.DataSource = ProjectAttachmentLib.UpdateHistory((int)dataItem.GetDataKeyValue("MasterFileInfoID"));
                break;
        }
    }
	#endregion


    #region RADGRID EVENTS
    private void PageLoaded()
    {
        // A missing ProjectID converts to 0; a non-numeric one throws.
        int intProjectID = Convert.ToInt32(Request.QueryString["ProjectID"]);
        // Adds the chosen offset to server time, so "-5" turns 14:00 into 09:00.
        DateTime dtmNow = DateTime.Now.AddHours(Convert.ToDouble(cboTimeZone.SelectedValue));

        // Datasource
        RadGridAttached.DataSource = ProjectAttachmentLib.List(intProjectID, dtmNow);
        RadGridAttached.DataBind();

        // Page Title and Breadcrumb

        ProjectLib oProject = new ProjectLib();
        oProject.GetByID(intProjectID);
        string strProj = Utilities.TrimText(oProject.ProjectName, 60);
        this.Title = Resources.resource.TITLE + " - " + Resources.resource.TAB_ProBd + " - " + strProj + " - Attachments";
        UcBreadCrumb1.AddLinks(Resources.resource.TAB_ProBd, "Home/Projects/ProjDashboard.aspx");
        UcBreadCrumb1.AddLinks(Resources.resource.TAB_ProBd + ": " + strProj, "Home/Projects/ProjDashboard.aspx?ProjectID=" + intProjectID.ToString());
        UcBreadCrumb1.AddLinks("Attachments");
    }
    #endregion
}
