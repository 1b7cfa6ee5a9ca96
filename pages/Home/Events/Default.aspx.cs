/*
 * Code-behind for an events page that shows events in one of three forms: a paged grid of team
 * members, a multi-day DayPilot schedule, or a monthly RadCalendar. Page_Load creates the business
 * and preference helpers on every request. On the first request, InitFlds fills the member,
 * display-view, members-per-page and time-zone combos from query string values and saved user
 * preferences, then calls UpdateDisplayView. On postbacks the selected day and displayed month are
 * restored from ViewState and saved again in OnPreRender, and each combo or calendar handler
 * updates that state, often saves a preference, and re-runs UpdateDisplayView.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;
using Telerik.WebControls;

public partial class Home_Events_Default : BasePage
{
    //Fields
    protected EventsBus _eventsBus = null;
    protected UserPreferences _userPreferences = null;
    /// <summary>
    /// Filled only by the 31-day branch of UpdateDisplayView and read for every cell in
    /// RadCalendarMonthly_OnDayRender, so it must be loaded earlier in the same request, before the
    /// monthly calendar renders.
    /// </summary>
    protected DataTable _dtEventMonth = null;
    /// <summary>
    /// Both dates start as the current time on each request and are replaced from ViewState on
    /// postbacks.
    /// </summary>
    protected DateTime _RadCalendarMonthlyMonth = DateTime.Now;
    protected DateTime _RadCalendar1Selection = DateTime.Now;

    //Events
    protected void Page_Load(object sender, System.EventArgs e)
    {
        PageInit();

        // The first argument is the registration key, so the script is included once per page
        // however often this runs.
        ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        _eventsBus = new EventsBus();
        _userPreferences = new UserPreferences();

        // Only the first request builds the controls; on postbacks the controls keep their own
        // state and just the two dates kept here are restored.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
        else
        {
            // Restores the dates kept across postbacks.
            if (ViewState["RadCalendar1Selection"] != null)
            {
                _RadCalendar1Selection = (DateTime)ViewState["RadCalendar1Selection"];
            }
            if (ViewState["RadCalendarMonthlyMonth"] != null)
            {
                _RadCalendarMonthlyMonth = (DateTime)ViewState["RadCalendarMonthlyMonth"];
            }
        }
    }
    /// <summary>
    /// Both helpers are created anew in every Page_Load, so they are disposed and cleared here at
    /// the end of each request.
    /// </summary>
    protected void Page_Unload(object sender, System.EventArgs e)
    {
        if (_eventsBus != null)
        {
            _eventsBus.Dispose();
            _eventsBus = null;
        }
        if (_userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
    }

    protected override void OnPreRender(System.EventArgs e)
    {
        base.OnPreRender(e);
        // Saved after all event handlers have run, so whatever date a handler chose is the one
        // restored on the next postback.
        ViewState["RadCalendar1Selection"] = _RadCalendar1Selection;
        ViewState["RadCalendarMonthlyMonth"] = _RadCalendarMonthlyMonth;
    }

    protected void InitFlds()
    {
        RadCalendarMonthly.Skin = this.Page.Theme + "Monthly";

        if(System.Web.SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
            if(System.Web.SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from an .inc file named after the site map node's
                // ResourceKey, under the folder given by the "incPath" setting.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        // Today is the default selection; a valid "stdt" parameter below replaces it.
        RadCalendar1.SelectedDate = System.DateTime.Now;

        // Pass params
        int cboMemberValue = 0;
        if (Request.QueryString["uID"] != null)
        {
            // A member id of 0 means none was passed, so the current user is selected further
            // down.
            cboMemberValue = ConvertNull.ToInt32(Request.QueryString["uID"]);
        }
        int cboEventDisplayViewValue = 0;
        if (Request.QueryString["dv"] != null)
        {
            cboEventDisplayViewValue = ConvertNull.ToInt32(Request.QueryString["dv"]);
        }
        if (Request.QueryString["stdt"] != null)
        {
            string RadCalendar1Value = Request.QueryString["stdt"];
            try
            {
                // The date is read by fixed character positions: year from characters 0–3, month
                // from 5–6 and day from 8–9, so the separators at positions 4 and 7 can be any
                // character. The time is always set to 01:01:01. Any parse or range error falls to
                // the catch, which leaves today selected.
                DateTime dtStdt = new DateTime(ConvertNull.ToInt32(RadCalendar1Value.Substring(0, 4))
                    , ConvertNull.ToInt32(RadCalendar1Value.Substring(5, 2))
                    , ConvertNull.ToInt32(RadCalendar1Value.Substring(8, 2))
                    , 1
                    , 1
                    , 1);
                RadCalendar1.SelectedDate = dtStdt;
                _RadCalendar1Selection = dtStdt;
            }
            catch(Exception ex)
            {
                string strEx = ex.Message;
            }
        }

        // member Combo
        try
        {
            cboMember.DataSource = _eventsBus.GetTeamMemberCbo();
            cboMember.DataTextField = "OptionText";
            cboMember.DataValueField = "OptionValue";
            if (cboMemberValue != 0)
            {
                // SelectedValue set before DataBind is applied when the list binds, and the bind
                // throws if that value is not among the options; the catch then rebinds the same
                // list with no preset selection.
                cboMember.SelectedValue = ConvertNull.ToString(cboMemberValue);
            }
            else
            {
                cboMember.SelectedValue = ConvertNull.ToString(_eventsBus.GetThisUserID());
            }
            cboMember.DataBind();
        }
        catch
        {
            cboMember.DataSource = _eventsBus.GetTeamMemberCbo();
            cboMember.DataTextField = "OptionText";
            cboMember.DataValueField = "OptionValue";
            cboMember.SelectedValue = "";
            cboMember.DataBind();
        }

        // Display View combo
        Combo _comboBus = new Combo();
        try
        {
            // Display View
            cboEventDisplayView.DataSource = _comboBus.GetEventDisplayView();
            cboEventDisplayView.DataTextField = "OptionText";
            cboEventDisplayView.DataValueField = "OptionValue";
            string DisplayView1Value = _userPreferences.Get("EventDefaultDisplayView");
            // Priority is the "dv" query value, then the saved "EventDefaultDisplayView"
            // preference, then DailyThisTeam; if binding fails, the catch forces option "1".
            if (cboEventDisplayViewValue != 0)
            {
                cboEventDisplayView.SelectedValue = ConvertNull.ToString(cboEventDisplayViewValue);
            }
            else if (DisplayView1Value == string.Empty)
            {
                cboEventDisplayView.SelectedValue = ConvertNull.ToString(EventDisplayView.DailyThisTeam);
            }
            else
            {
                cboEventDisplayView.SelectedValue = DisplayView1Value;
            }
            cboEventDisplayView.DataBind();
        }
        catch(Exception ex)
        {
            string strEx = ex.Message;

            // Display View
            cboEventDisplayView.DataSource = _comboBus.GetEventDisplayView();
            cboEventDisplayView.DataTextField = "OptionText";
            cboEventDisplayView.DataValueField = "OptionValue";
            cboEventDisplayView.SelectedValue = "1";
            cboEventDisplayView.DataBind();
        }

        RadGridGroup.Skin = this.Page.Theme;

        int intMembersPerPage = 10;
        try
        {
            // Both paths overwrite the default of 10: the saved page size when it can be read and
            // selected, otherwise whatever option the dropdown already has selected.
            intMembersPerPage = ConvertNull.ToInt32(_userPreferences.Get("EventsDefault_MemPgSz"));
            cboMembersPerPage.SelectedValue = intMembersPerPage.ToString();
        }
        catch
        {
            intMembersPerPage = Convert.ToInt32(cboMembersPerPage.SelectedValue);
        }
        RadGridGroup.PageSize = intMembersPerPage;

        // The time-zone list provider is shared through application state under the key "tzs".
        TimeZoneSourceCode.TimeZoneSource objTZS = (TimeZoneSourceCode.TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
        try
        {
            cboTimeZone.DataSource = objTZS.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            string TimeZonePrefValue = _userPreferences.Get("TimeZonePref");
            // With no saved "TimeZonePref", the user's own time-zone number is preselected; if
            // either value is not in the list, the catch selects "0".
            if (TimeZonePrefValue == string.Empty)
            {
                cboTimeZone.SelectedValue = ConvertNull.ToString(_eventsBus.GetThisUserTimeZoneNum);
            }
            else
            {
                cboTimeZone.SelectedValue = TimeZonePrefValue;
            }
            cboTimeZone.DataBind();
        }
        catch(Exception ex)
        {
            string strEx = ex.Message;

            cboTimeZone.DataSource = objTZS.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }

        // show Grid or Calendar
        UpdateDisplayView();

    }

    // RadGridGroup_OnPageIndexChanged
    protected void RadGridGroup_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // The grid is bound manually, so the new page index has to be set before rebinding.
        RadGridGroup.CurrentPageIndex = e.NewPageIndex;
        RadGridGroup_BindData();
    }
    // RadGridGroup_BindData
    protected void RadGridGroup_BindData()
    {
  
        DataTable dtbl;

        // Rows are fetched for the chosen time zone and the date selected in RadCalendar1.
        dtbl = _eventsBus.GetTeamGrid(ConvertNull.ToInt32(cboTimeZone.SelectedValue), RadCalendar1.SelectedDate, 1);

        RadGridGroup.DataSource = dtbl;
        RadGridGroup.DataBind();
        // The page-size selector only appears when there are more rows than its smallest (first)
        // option; e.g. with a first option of 10, 12 rows show it and 10 rows hide it.
        if (dtbl.Rows.Count > Convert.ToInt32(cboMembersPerPage.Items[0].Value))
        {
            divMembersPerPage.Visible = true;
        }
        else
        {
            divMembersPerPage.Visible = false;
        }
    }
    protected void cboMembersPerPage_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Failing to save the preference is ignored; the new page size still takes effect for this
        // request.
        try
        {
            _userPreferences.Set("EventsDefault_MemPgSz",cboMembersPerPage.SelectedValue);
        }
        catch
        {
        }
        RadGridGroup.PageSize = ConvertNull.ToInt32(cboMembersPerPage.SelectedValue);
        // Returning to the first page keeps the index inside the new page count, which shrinks
        // when the page size grows.
        RadGridGroup.CurrentPageIndex = 0;
        RadGridGroup_BindData();
    }
    protected void RadCalendar1_OnSelectionChanged(object sender, Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventArgs e)
    {
        // With no date selected, the last stored date is put back so the schedule always has a
        // start day.
        if (e.SelectedDates.Count > 0)
        {
            _RadCalendar1Selection = ConvertNull.ToDateTime(e.SelectedDates[0].Date);
            UpdateDisplayView();
        }
        else
        {
            RadCalendar1.SelectedDate = _RadCalendar1Selection;
            UpdateDisplayView();
        }
    }
    protected void RadCalendar1_OnDefaultViewChanged(object sender, Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventArgs e)
    {
        // The view's title text is parsed as a date; text that Convert.ToDateTime cannot parse
        // throws a FormatException.
        _RadCalendar1Selection = Convert.ToDateTime(e.NewView.TitleContent);
        RadCalendar1.SelectedDate = _RadCalendar1Selection;
        UpdateDisplayView();
    }
    protected void RadCalendarMonthly_OnDefaultViewChanged(object sender, Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventArgs e)
    {
        _RadCalendarMonthlyMonth = Convert.ToDateTime(e.NewView.TitleContent);
        UpdateDisplayView();
        // Binding again after UpdateDisplayView makes the monthly calendar redraw its cells with
        // the newly loaded month's events.
        this.RadCalendarMonthly.DataBind();
    }
    protected void RadCalendarMonthly_OnDayRender(object sender, Telerik.WebControls.Base.Calendar.Events.DayRenderEventArgs e)
    {
        // Get Calendar Month
        DateTime MonthStartDate = ((Telerik.WebControls.Base.Calendar.MonthView)RadCalendarMonthly.CalendarView).MonthStartDate;
        DateTime MonthEndDate = ((Telerik.WebControls.Base.Calendar.MonthView)RadCalendarMonthly.CalendarView).MonthEndDate;
        DateTime objDate = e.Day.Date;

        // if blank cell then no data
        if (MonthStartDate <= objDate & objDate <= MonthEndDate)
        {
            for (int i=0;i < _dtEventMonth.Rows.Count;i++)
            {
                DateTime dbStart = Db.getDateTime(_dtEventMonth, i, "start");
                DateTime dbEnd = Db.getDateTime(_dtEventMonth, i, "end");
                // Comparing short date strings matches on the calendar day and ignores time, so
                // each event appears only on its start day. Every row is scanned for every cell.
                if(dbStart.ToShortDateString() == objDate.ToShortDateString())
                {
                    LinkButton newLink = new LinkButton();
                    // Only the event name is HTML-encoded, because the link text is written as
                    // markup and the name is the only free text in it.
                    newLink.Text = dbStart.ToShortTimeString()
                        + " - " 
                        + dbEnd.ToShortTimeString()
                        + "<br />"
                        + HttpUtility.HtmlEncode(Db.getString(_dtEventMonth, i, "name"))
                        + "<br /><br />";
                    newLink.Attributes.Remove("href");
                    // The default postback href is swapped for a direct link to the event page,
                    // with the event id passed through the hashed query string.
                    newLink.Attributes.Add("href", "EventView.aspx?"
                        + tamperProof.HashQueryString("eID=" + Db.getInt32(_dtEventMonth, i, "id"))
                        );
                    e.Cell.Controls.Add(newLink);
                }
            }
        }
    }
    protected void cboMember_OnSelectedIndexChanged(object sender, System.EventArgs e)
    {
        _userPreferences.Set("EventDefaultMember", cboMember.SelectedValue);
        // The current calendar day is captured so the view reloads from the same date after the
        // preference changes.
        _RadCalendar1Selection = RadCalendar1.SelectedDate;
        UpdateDisplayView();
    }
    protected void cboEventDisplayView_OnSelectedIndexChanged(object sender, System.EventArgs e)
    {
        _userPreferences.Set("EventDefaultDisplayView", cboEventDisplayView.SelectedValue);
        _RadCalendar1Selection = RadCalendar1.SelectedDate;
        UpdateDisplayView();
    }
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, System.EventArgs e)
    {
        _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);
        _RadCalendar1Selection = RadCalendar1.SelectedDate;
        UpdateDisplayView();
    }

    /// <summary>
    /// Maps the display view to a day count and a flag. The ThisTeam views set bMultiMembers; the
    /// AllYourTeams views leave it false. The counts 1, 5 and 7 drive the DayPilot schedule, 31
    /// selects the monthly calendar and 99 selects the member grid. Unknown values fall back to a
    /// single day. Only the grid view hides the member picker.
    /// </summary>
    protected void UpdateDisplayView()
    {
        int intNumOfDays = 1;
        bool bMultiMembers = false;
        pnlMember.Visible = true;
        switch ((EventDisplayView)ConvertNull.ToInt32(cboEventDisplayView.SelectedValue))
        {
            case EventDisplayView.FiveDaysThisTeam:
                bMultiMembers = true;
                intNumOfDays = 5;
                break;
            case EventDisplayView.FiveDaysAllYourTeams:
                intNumOfDays = 5;
                break;
            case EventDisplayView.SevenDaysThisTeam:
                bMultiMembers = true;
                intNumOfDays = 7;
                break;
            case EventDisplayView.SevenDaysAllYourTeams:
                intNumOfDays = 7;
                break;
            case EventDisplayView.MonthThisTeam:
                bMultiMembers = true;
                intNumOfDays = 31;
                break;
            case EventDisplayView.MonthAllYourTeams:
                intNumOfDays = 31;
                break;
            case EventDisplayView.TeamAllThisTeamMembers:
                pnlMember.Visible = false;
                intNumOfDays = 99;
                break;
            case EventDisplayView.DailyThisTeam:
                bMultiMembers = true;
                intNumOfDays = 1;
                break;
            case EventDisplayView.DailyAllYourTeams:
                intNumOfDays = 1;
                break;
            default:
                intNumOfDays = 1;
                break;
        }

        // intNumOfDays = 99 Display Grid
        if (intNumOfDays == 99)
        {
            RadGridGroup.Skin = this.Page.Theme;
            RadGridGroup_BindData();

            // Grid only visible
            RadGridGroup.Visible = true;
            DayPilotCalendar1.Visible = false;
            RadCalendarMonthly.Visible = false;
            RadCalendar1.Visible = true;
        }
        else if (intNumOfDays == 31)
        {
            // get first day of month
            DateTime dtMonth = _RadCalendarMonthlyMonth;
            // Both month starts use the same 01:01:01 time, so the whole-day difference is exactly
            // the month length; e.g. a 29-day February gives ts.Days = 29, and that many days are
            // requested.
            DateTime dtMonthStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 1, 1, 1);
            DateTime dtNextMonthStart = dtMonthStart.AddMonths(1);
            TimeSpan ts = dtNextMonthStart.Subtract(dtMonthStart);
            int intNumOfDaysInMonth = ts.Days;

            // The month view loads data for _RadCalendarMonthlyMonth, not for the day picked in
            // RadCalendar1, which is hidden in this view.
            _dtEventMonth = _eventsBus.GetByDate(ConvertNull.ToInt32(cboTimeZone.SelectedValue), dtMonthStart, intNumOfDaysInMonth, ConvertNull.ToInt32(cboMember.SelectedValue), bMultiMembers);

            RadCalendarMonthly.DataBind();

            RadGridGroup.Visible = false;
            divMembersPerPage.Visible = false;
            DayPilotCalendar1.Visible = false;
            RadCalendarMonthly.Visible = true;
            RadCalendar1.Visible = false;
        }
        else
        {
            // Data is requested from the stored selection for intNumOfDays days, while the
            // schedule below starts from RadCalendar1's selected date; the handlers set the stored
            // value from the calendar (or the reverse) before calling here.
            DayPilotCalendar1.DataSource = _eventsBus.GetByDate(ConvertNull.ToInt32(cboTimeZone.SelectedValue),
            _RadCalendar1Selection,
            intNumOfDays,
            ConvertNull.ToInt32(cboMember.SelectedValue),
            bMultiMembers
            );
            // These column names must match those in the table returned by GetByDate, the same
            // ones the monthly day renderer reads.
            DayPilotCalendar1.DataStartField = "start";
            DayPilotCalendar1.DataEndField = "end";
            DayPilotCalendar1.DataTextField = "name";
            DayPilotCalendar1.DataValueField = "id";

            DayPilotCalendar1.StartDate = RadCalendar1.SelectedDate;
            DayPilotCalendar1.Days = intNumOfDays;
            DayPilotCalendar1.DataBind();

            RadGridGroup.Visible = false;
            divMembersPerPage.Visible = false;
            DayPilotCalendar1.Visible = true;
            RadCalendarMonthly.Visible = false;
            RadCalendar1.Visible = true;
        }
    }
    protected void DayPilotCalendar1_OnEventClick(string pk)
    {
        // The clicked event's key is passed to the event page as a hashed "eID" query value.
        Response.Redirect("eventView.aspx?" + tamperProof.HashQueryString("eID=" + pk));
    }
    protected void DayPilotCalendar1_OnFreeTimeClick(DateTime start)
    {
        // The start time is written as year-month-day, a "T", then hours, "H", minutes, "M" and
        // seconds, e.g. 09:30:00 becomes T09H30M00. The date part keeps year, month and day at
        // character positions 0, 5 and 8, the same positions InitFlds reads from "stdt". Passing
        // true ends the response after the redirect.
        Response.Redirect("EventAdd.aspx?" + tamperProof.HashQueryString("stdt=" + start.ToString("yyyy") + "-" + start.ToString("MM") + "-" + start.ToString("dd") + "T" + start.ToString("HH") + "H" + start.ToString("mm") + "M" + start.ToString("ss")), true);
    }
}
