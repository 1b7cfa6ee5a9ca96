/*
 * Shows event log entries in a Telerik grid, either for one day picked on the calendar or for one
 * month picked from dropdowns or calendar navigation, with times adjusted to a chosen time zone.
 * Each query records its kind ("Day" or "Month") and its parameters in hidden inputs, passed
 * through _cryptoBus.SetHidden. RefreshGridByLastType reads them back to repeat that query when
 * the time zone, page size or page index changes. The three business objects are created in
 * Page_Load on every request and released in Page_Unload, and the event handlers use them in
 * between. Super admins also get a panel for deleting checked entries.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.WebControls;


public class Home_Admin_EventLog_Default : BasePage, System.Web.SessionState.IRequiresSessionState {
    
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    
    protected App_Controls_ucHeader UcHeader1;
    
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    
    protected System.Web.UI.WebControls.Panel Panel1;
    
    protected System.Web.UI.WebControls.DropDownList cboMonth;
    
    protected System.Web.UI.WebControls.DropDownList cboYear;
    
    protected System.Web.UI.WebControls.Button btnMonth;
    
    protected Telerik.WebControls.RadCalendar RadCalendar1;
    
    protected System.Web.UI.WebControls.Panel pnlCal;
    
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    
    protected System.Web.UI.WebControls.Panel PnlTitle;
    
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    
    protected System.Web.UI.WebControls.Panel PnlDesc;
    
    protected System.Web.UI.WebControls.Label lblMsg;
    
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    protected System.Web.UI.WebControls.DropDownList cboTimeZone;
    
    protected System.Web.UI.WebControls.Button BtnDelete;
    
    protected System.Web.UI.WebControls.Panel pnlDelete;
    
    protected System.Web.UI.WebControls.Label lblEntriesPerPage;
    
    protected System.Web.UI.WebControls.DropDownList cboEntriesPerPage;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl divEntriesPerPage;
    
    protected System.Web.UI.WebControls.Panel Panel2;
    
    protected global::Telerik.WebControls.RadGrid RadGrid1;
    
    protected global::Telerik.WebControls.RadPane pnMain;
    
    protected global::Telerik.WebControls.RadSplitter RadSplitter1;
    
    protected App_UserControls_ucFooter UcFooter1;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLastType;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLastDt;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLastMonth;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLastYear;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Set in Page_Load on every request, including postbacks, so control event handlers, which run
    /// after Load, can use it; Page_Unload disposes it and sets it to null.
    /// </summary>
    protected JALMETO.TEAMLINK.BUS.EventLogBus _eventLogBus;
    
    protected JALMETO.TEAMLINK.BUS.UserPreferences _userPreferences;
    
    /// <summary>
    /// Page_Unload only drops this reference and does not call Dispose on it, unlike the other two.
    /// </summary>
    protected JALMETO.TEAMLINK.BUS.CryptoBus _cryptoBus;
    
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// On the first request InitFlds sets up the controls and the grid shows the calendar's day,
    /// which is today. On a postback the grid is left to whichever control event fired.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        this.PageInit();
        this.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");
        this._eventLogBus = new JALMETO.TEAMLINK.BUS.EventLogBus();
        this._userPreferences = new JALMETO.TEAMLINK.BUS.UserPreferences();
        this._cryptoBus = new JALMETO.TEAMLINK.BUS.CryptoBus();
        if ((this.Page.IsPostBack == false)) {
            // Must run before the day bind, because it sets the calendar date and the time zone
            // selection that BindDataEventLogByDay reads.
            this.InitFlds();
            this.BindDataEventLogByDay();
        }
        else {
            // Label text survives postbacks in view state, so it is cleared here; otherwise the
            // delete success message would appear again on the next unrelated postback.
            this.lblMsg.Text = string.Empty;
            this.lblMsg.Visible = true;
        }
    }
    
    protected void Page_Unload(object sender, System.EventArgs e) {
        if ((this._eventLogBus != null)) {
            this._eventLogBus.Dispose();
            this._eventLogBus = null;
        }
        if ((this._userPreferences != null)) {
            this._userPreferences.Dispose();
            this._userPreferences = null;
        }
        if ((this._cryptoBus != null)) {
            this._cryptoBus = null;
        }
    }
    
    protected void InitFlds() {
        if ((System.Web.SiteMap.CurrentNode != null)) {
            this.lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
            if ((System.Web.SiteMap.CurrentNode.ResourceKey != null)) {
                // The description text comes from a file named after the site map node's resource
                // key plus ".inc", in the folder that ConvertPaths returns for "incPath".
                this.lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents((JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + (System.Web.SiteMap.CurrentNode.ResourceKey + ".inc"))));
            }
        }
        this.cboMonth.SelectedValue = System.DateTime.Now.Month.ToString();
        this.cboYear.SelectedValue = System.DateTime.Now.Year.ToString();
        this.RadCalendar1.SelectedDate = System.DateTime.Now;
        this.RadSplitter1.Skin = this.Page.Theme;
        this.RadGrid1.Skin = this.Page.Theme;
        // The calendar uses a separate skin named after the theme, so a theme "Blue" gives
        // "BlueNews".
        this.RadCalendar1.Skin = (this.Page.Theme + "News");
        this.btnMonth.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        this.btnMonth.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        this.btnMonth.Attributes.Add("Title", "Browse by Month");
        this.BtnDelete.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        this.BtnDelete.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        this.BtnDelete.Attributes.Add("Title", "Delete ALL Checked Event Log Entries");
        if (this._eventLogBus.IsSuperAdmin()) {
            this.pnlDelete.Visible = true;
        }
        // The time zone source is shared through application state under the key "tzs".
        TimeZoneSourceCode.TimeZoneSource timeZoneSource = ((TimeZoneSourceCode.TimeZoneSource)(System.Web.HttpContext.Current.Application["tzs"]));
        try {
            this.cboTimeZone.DataSource = timeZoneSource.GetTimeZoneList();
            this.cboTimeZone.DataTextField = "TimeZone_Name";
            this.cboTimeZone.DataValueField = "TimeZone_Code";
            string sTimeZonePref = this._userPreferences.Get("TimeZonePref");
            // An empty stored preference falls back to the user's time zone number from the event
            // log bus.
            if ((sTimeZonePref == string.Empty)) {
                this.cboTimeZone.SelectedValue = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(this._eventLogBus.GetThisUserTimeZoneNum);
            }
            else {
                this.cboTimeZone.SelectedValue = sTimeZonePref;
            }
            // SelectedValue is set before DataBind, and the dropdown applies it once the items
            // exist; a value with no matching item makes DataBind throw. Any exception in this
            // block sends control to the catch, which binds again with code "0".
            this.cboTimeZone.DataBind();
        }
        catch (System.Exception) {
            this.cboTimeZone.DataSource = timeZoneSource.GetTimeZoneList();
            this.cboTimeZone.DataTextField = "TimeZone_Name";
            this.cboTimeZone.DataValueField = "TimeZone_Code";
            this.cboTimeZone.SelectedValue = "0";
            this.cboTimeZone.DataBind();
        }
    }
    
    protected void cboEntriesPerPage_SelectedIndexChanged(object sender, System.EventArgs e) {
        // Changing the page size goes back to page 0 because the old page index may no longer
        // exist. This rebinds whatever day or month was last shown.
        this.RadGrid1.PageSize = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboEntriesPerPage.SelectedValue);
        this.RadGrid1.CurrentPageIndex = 0;
        this.RefreshGridByLastType();
    }
    
    /// <summary>
    /// Rebinds by month from the current month and year dropdowns, while
    /// RadGrid1_OnPageIndexChanged below repeats the last query of either kind.
    /// </summary>
    protected void RadGrid1_PageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e) {
        this.RadGrid1.CurrentPageIndex = e.NewPageIndex;
        this.BindDataEventLogByMonth();
    }
    
    /// <summary>
    /// Reads the calendar's selected date and the time zone code as an integer, binds the grid,
    /// then records "Day" and the date for later refreshes.
    /// </summary>
    private void BindDataEventLogByDay() {
        System.DateTime currentDateTime = JALMETO.TEAMLINK.COMMON.ConvertNull.ToDateTime(this.RadCalendar1.SelectedDate);
        System.Data.DataTable tbl = this._eventLogBus.GetEventLogEntriesByDay(currentDateTime, JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        this.BindDataEventLog(tbl);
        this.txtLastType.Value = this._cryptoBus.SetHidden("Day");
        // RefreshGridByLastType parses this date string back through ConvertNull.ToDateTime.
        this.txtLastDt.Value = this._cryptoBus.SetHidden(currentDateTime.ToString());
    }
    
    private void BindDataEventLogByMonth() {
        System.Data.DataTable tbl = this._eventLogBus.GetEventLogEntriesByMonth(JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboMonth.SelectedValue), JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboYear.SelectedValue), JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        this.BindDataEventLog(tbl);
        this.txtLastType.Value = this._cryptoBus.SetHidden("Month");
        // The dropdown values are saved as they stood at query time, so a later refresh repeats
        // this month even if the dropdowns are changed without clicking the button.
        this.txtLastMonth.Value = this._cryptoBus.SetHidden(this.cboMonth.SelectedValue);
        this.txtLastYear.Value = this._cryptoBus.SetHidden(this.cboYear.SelectedValue);
    }
    
    /// <summary>
    /// A null table leaves the grid showing its previous data. The page size selector is shown only
    /// when the row count exceeds the value of its first option: with a first option of 10, 25 rows
    /// show it and 10 rows hide it.
    /// </summary>
    private void BindDataEventLog(System.Data.DataTable p_dt) {
        if ((p_dt != null)) {
            this.RadGrid1.DataSource = p_dt;
            this.RadGrid1.DataBind();
            if ((p_dt.Rows.Count > System.Convert.ToInt32(this.cboEntriesPerPage.Items[0].Value))) {
                this.divEntriesPerPage.Visible = true;
            }
            else {
                this.divEntriesPerPage.Visible = false;
            }
        }
    }
    
    protected void btnMonth_OnClick(object sender, System.EventArgs e) {
        // A new month starts on page 0, because the old page index may not exist in the new
        // result.
        this.RadGrid1.CurrentPageIndex = 0;
        this.BindDataEventLogByMonth();
    }
    
    protected void RadCalendar1_OnSelectionChanged(object sender, Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventArgs e) {
        // Deselecting a date leaves SelectedDates empty, and then the grid is not changed.
        if ((e.SelectedDates.Count > 0)) {
            this.RadGrid1.CurrentPageIndex = 0;
            this.BindDataEventLogByDay();
        }
    }
    
    protected void RadCalendar1_OnDefaultViewChanged(object sender, Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventArgs e) {
        this.RadGrid1.CurrentPageIndex = 0;
        // Parses the new view's title text as a date, so the title must be readable by
        // Convert.ToDateTime; otherwise a FormatException is thrown.
        System.DateTime selectedMonthYear = System.Convert.ToDateTime(e.NewView.TitleContent);
        System.Data.DataTable tbl = this._eventLogBus.GetEventLogEntriesByMonth(selectedMonthYear.Month, selectedMonthYear.Year, JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
        this.BindDataEventLog(tbl);
        // Records the month shown by the calendar view, not the dropdown values, so later
        // refreshes repeat the month the calendar is showing.
        this.txtLastType.Value = this._cryptoBus.SetHidden("Month");
        this.txtLastMonth.Value = this._cryptoBus.SetHidden(selectedMonthYear.Month.ToString());
        this.txtLastYear.Value = this._cryptoBus.SetHidden(selectedMonthYear.Year.ToString());
    }
    
    /// <summary>
    /// Any stored kind other than "Month", including an empty or unreadable hidden value, takes the
    /// day branch. The time zone always comes from the current dropdown, not from hidden state,
    /// which lets a time zone change apply to the repeated query.
    /// </summary>
    protected void RefreshGridByLastType() {
        string lastType = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(this._cryptoBus.GetHidden(this.txtLastType.Value));
        if ((lastType == "Month")) {
            System.Data.DataTable tblMonth = this._eventLogBus.GetEventLogEntriesByMonth(JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this._cryptoBus.GetHidden(this.txtLastMonth.Value)), JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this._cryptoBus.GetHidden(this.txtLastYear.Value)), JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
            this.BindDataEventLog(tblMonth);
        }
        else {
            System.DateTime lastDt = JALMETO.TEAMLINK.COMMON.ConvertNull.ToDateTime(this._cryptoBus.GetHidden(this.txtLastDt.Value));
            System.Data.DataTable tblDay = this._eventLogBus.GetEventLogEntriesByDay(lastDt, JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.cboTimeZone.SelectedValue));
            this.BindDataEventLog(tblDay);
        }
    }
    
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        // Saving the preference here lets InitFlds preselect this time zone on the next first
        // load.
        this._userPreferences.Set("TimeZonePref", this.cboTimeZone.SelectedValue);
        this.RefreshGridByLastType();
    }
    
    protected void RadGrid1_OnPageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e) {
        this.RadGrid1.CurrentPageIndex = e.NewPageIndex;
        // Repeats the last query with the new page index already set, so the grid binds to the
        // requested page.
        this.RefreshGridByLastType();
    }
    
    /// <summary>
    /// Detail rows are fetched only when a row is expanded, using the parent row's "EventLogID"
    /// cell text as the key. A null table leaves the detail data source unset.
    /// </summary>
    protected void RadGrid1_OnDetailTableDataBind(object sender, Telerik.WebControls.GridDetailTableDataBindEventArgs e) {
        e.DetailTableView.HierarchyLoadMode = Telerik.WebControls.GridChildLoadMode.ServerOnDemand;
        Telerik.WebControls.GridDataItem parentItem = e.DetailTableView.ParentItem;
        int intEventLogID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(parentItem["EventLogID"].Text);
        System.Data.DataTable tblForDetails = this._eventLogBus.GetDetailsGrid(intEventLogID);
        if ((tblForDetails != null)) {
            e.DetailTableView.DataSource = tblForDetails;
        }
    }
    
    protected void BtnDelete_OnClick(object sender, System.EventArgs e) {
        bool atLeastOneDeleted = false;
        // The checkbox "chkEventLogSet" is looked up in cell index 2 of each item.
        int numCols = 2;
        for (int i = 0; (i < this.RadGrid1.Items.Count); i = (i + 1)) {
            // Items whose cell has no such checkbox give null and are skipped.
            System.Web.UI.WebControls.CheckBox chkBx = ((System.Web.UI.WebControls.CheckBox)(this.RadGrid1.Items[i].Cells[numCols].FindControl("chkEventLogSet")));
            if (((chkBx != null) 
                        && chkBx.Checked)) {
                // Each checked entry is deleted with its own call.
                atLeastOneDeleted = true;
                // The key is read through the item's own table view at the item's own index.
                this._eventLogBus.DeleteLogEntry(((int)(((System.Collections.Hashtable)(this.RadGrid1.Items[i].OwnerTableView.DataKeyValues[this.RadGrid1.Items[i].ItemIndex]))["EventLogID"])));
            }
        }
        // With nothing checked, the grid is not refreshed and no message is shown; the label is
        // already empty from Page_Load.
        if (atLeastOneDeleted) {
            this.RefreshGridByLastType();
            this.lblMsg.Text = "Successfully deleted selected event log entries.<br><br>";
            this.lblMsg.Visible = true;
        }
    }
}
