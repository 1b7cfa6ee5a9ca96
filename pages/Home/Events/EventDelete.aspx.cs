/*
 * Shows one event read-only and lets the user delete it. Page_Load creates the events, preference
 * and crypto bus objects on every request and reads the event ID from the query string key "eID".
 * Only the first request fills the fields, through InitFlds. The stored UTC start and end times
 * are shown in the selected time zone. Those UTC values are also kept encrypted in hidden fields,
 * so a later time zone change can convert them again without loading the event. The delete button
 * passes the event ID to the events bus and, on success, swaps the form panel for a message panel.
 */
using System;
using System.Data;
using System.Web;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;

/// <summary>
/// Home_Events_EventDelete
/// </summary>
public class Home_Events_EventDelete : BasePage, System.Web.SessionState.IRequiresSessionState {
    
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    
    protected global::App_Controls_ucHeader UcHeader1;
    
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    
    
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    
    protected global::System.Web.UI.WebControls.TextBox txtTeamMember;
    
    protected global::System.Web.UI.WebControls.Panel pnlListTeamMembers;
    
    protected global::System.Web.UI.WebControls.TextBox txtEventType;
    
    protected global::System.Web.UI.WebControls.TextBox txtEventViewType;
    
    protected global::System.Web.UI.WebControls.TextBox txtReminder;
    
    protected global::System.Web.UI.WebControls.TextBox txtHomePageFlag;
    
    protected global::System.Web.UI.WebControls.DropDownList cboTimeZone;
    
    protected global::System.Web.UI.WebControls.TextBox txtStartDt;
    
    protected global::System.Web.UI.WebControls.TextBox txtEndDt;
    
    protected global::System.Web.UI.WebControls.TextBox txtEventTitle;
    
    protected global::System.Web.UI.WebControls.TextBox txtLocation;
    
    protected global::System.Web.UI.WebControls.TextBox txtDesc;
    
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    
    protected global::System.Web.UI.WebControls.Button btnReturn;
    
    protected global::System.Web.UI.WebControls.Panel Panel2;
    
    protected global::System.Web.UI.WebControls.Panel pnlDelete;
    
    protected global::System.Web.UI.WebControls.Button btnReturn2;
    
    protected global::System.Web.UI.WebControls.Panel pnlDeleteMsg;
    
    protected global::App_UserControls_ucFooter UcFooter1;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtEID;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtStartUtcDt;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtEndUtcDt;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected EventsBus _eventsBus;
    
    protected UserPreferences _userPreferences;
    
    /// <summary>
    /// Read from the query string on every request, including postbacks, and used by both InitFlds
    /// and the delete handler.
    /// </summary>
    protected int _eventID;
    
    protected CryptoBus _cryptoBus;
    
    public Home_Events_EventDelete() {
    }
    
    /// <summary>
    /// Event handlers run after Page_Load, so the bus objects created here are ready for the time
    /// zone and delete handlers on a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        base.PageInit();
        _eventsBus = new EventsBus();
        _userPreferences = new UserPreferences();
        _cryptoBus = new CryptoBus();
        _eventID = Qs.getInt32("eID");
        if (!this.Page.IsPostBack) {
            InitFlds();
        }
    }
    
    /// <summary>
    /// Runs at the end of every request. The events and preference buses are disposed, while the
    /// crypto bus is only dropped.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e) {
        if (_eventsBus != null) {
            _eventsBus.Dispose();
            _eventsBus = null;
        }
        if (_userPreferences != null) {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
        if (_cryptoBus != null) {
            _cryptoBus = null;
        }
    }
    
    protected void InitFlds() {
        bool canView = false;
        bool canEdit = false;
        bool canDelete = false;
        DataTable eventTable = null;
        // One call returns the event row together with the current user's view, edit and delete
        // rights.
        eventTable = _eventsBus.GetEventForView(_eventID, out canEdit, out canDelete, out canView);
        if (eventTable == null) {
            // Passing true ends the response, so the code below never reads from a null table.
            base.Response.Redirect("default.aspx", true);
        }
        if (!canDelete) {
            new ActionReturn(false, "Error, User attempted to delete an event but does not have these permissions. EventID=[" + _eventID + "].", true);
        }
        txtEID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(_eventID));
        if (SiteMap.CurrentNode != null) {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null) {
                // The page description is read from an .inc file named after the site map node's
                // resource key, under the configured include path.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Delete Event");
        btnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReturn.Attributes.Add("Title", "Cancel");
        btnReturn2.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReturn2.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReturn2.Attributes.Add("Title", "Return");
        Combo combo = new Combo();
        // Each text lookup has its own try, so a failure leaves only that box empty and the rest
        // of the form still fills.
        try {
            txtEventType.Text = combo.GetEventTypeText(ConvertNull.ToString(Db.getInt32(eventTable, 0, "EventType")));
        } catch (Exception) {
        }
        // The member panel is shown only for the two personal event types, with the member's name
        // looked up by event ID.
        if (Db.getInt32(eventTable, 0, "EventType") == (int)EventTypes.PersonalPrivateEvent || Db.getInt32(eventTable, 0, "EventType") == (int)EventTypes.PersonalPublicEvent) {
            pnlListTeamMembers.Visible = true;
            txtTeamMember.Text = _eventsBus.GetUserName(_eventID);
        } else {
            pnlListTeamMembers.Visible = false;
        }
        try {
            txtEventViewType.Text = combo.GetEventViewTypeText(ConvertNull.ToString(Db.getInt32(eventTable, 0, "EventViewType")));
        } catch (Exception) {
        }
        try {
            txtReminder.Text = combo.GetEventReminderText(ConvertNull.ToString(Db.getInt32(eventTable, 0, "Reminder")));
        } catch (Exception) {
        }
        try {
            if (Db.getBoolean(eventTable, 0, "HomePageFlag")) {
                txtHomePageFlag.Text = combo.GetEventHomePageText(ConvertNull.ToString(ConvertNull.ToInt32(EventHomePage.Yes_ShowOnHomePage)));
            } else {
                txtHomePageFlag.Text = combo.GetEventHomePageText(ConvertNull.ToString(ConvertNull.ToInt32(EventHomePage.No_DontShowOnHomePage)));
            }
        } catch (Exception) {
        }
        TimeZoneSource timeZoneSource = (TimeZoneSource)HttpContext.Current.Application["tzs"];
        string timeZonePref;
        try {
            cboTimeZone.DataSource = timeZoneSource.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            timeZonePref = _userPreferences.Get("TimeZonePref");
            // With no saved preference, the selection falls back to this user's time zone number
            // from the events bus.
            if (timeZonePref == string.Empty) {
                cboTimeZone.SelectedValue = ConvertNull.ToString(_eventsBus.GetThisUserTimeZoneNum);
            } else {
                cboTimeZone.SelectedValue = timeZonePref;
            }
            // DataBind applies the value selected above. If that value is not in the list, it
            // throws, and the catch rebinds the list with "0" selected.
            cboTimeZone.DataBind();
        } catch (Exception) {
            cboTimeZone.DataSource = timeZoneSource.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }
        DateTime startDt, endDt;
        // These defaults are used if a database read below fails before assignment, so the hidden
        // fields then carry the current server time instead of the stored UTC times.
        DateTime startUtcDt = DateTime.Now;
        DateTime endUtcDt = DateTime.Now;
        try {
            startUtcDt = Db.getDateTime(eventTable, 0, "StartUtcDt");
            endUtcDt = Db.getDateTime(eventTable, 0, "EndUtcDt");
            // Both times are converted into the zone now selected in the combo, whether it came
            // from the preference, the user's zone or the "0" fallback.
            startDt = timeZoneSource.ConvertUtcToLocal(ConvertNull.ToInt32(cboTimeZone.SelectedValue), startUtcDt);
            endDt = timeZoneSource.ConvertUtcToLocal(ConvertNull.ToInt32(cboTimeZone.SelectedValue), endUtcDt);
        } catch (Exception) {
            startDt = DateTime.Now;
            endDt = DateTime.Now;
        }
        txtStartDt.Text = startDt.ToString();
        txtEndDt.Text = endDt.ToString();
        // Keeping the UTC values encrypted lets cboTimeZone_OnSelectedIndexChanged convert them
        // again on a postback without fetching the event.
        txtStartUtcDt.Value = _cryptoBus.SetHidden(startUtcDt.ToString());
        txtEndUtcDt.Value = _cryptoBus.SetHidden(endUtcDt.ToString());
        txtEventTitle.Text = Db.getString(eventTable, 0, "EventTitle");
        txtLocation.Text = Db.getString(eventTable, 0, "Location");
        txtDesc.Text = Db.getString(eventTable, 0, "EventDesc");
    }
    
    /// <summary>
    /// Runs on a postback when the zone changes. It decrypts the stored UTC times and shows them in
    /// the newly selected zone, and any failure leaves the previously shown times in place.
    /// </summary>
    protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e) {
        TimeZoneSource timeZoneSource = (TimeZoneSource)HttpContext.Current.Application["tzs"];
        DateTime startDt, endDt;
        try {
            startDt = ConvertNull.ToDateTime(_cryptoBus.GetHidden(txtStartUtcDt.Value));
            endDt = ConvertNull.ToDateTime(_cryptoBus.GetHidden(txtEndUtcDt.Value));
            startDt = timeZoneSource.ConvertUtcToLocal(ConvertNull.ToInt32(cboTimeZone.SelectedValue), startDt);
            endDt = timeZoneSource.ConvertUtcToLocal(ConvertNull.ToInt32(cboTimeZone.SelectedValue), endDt);
            txtStartDt.Text = startDt.ToString();
            txtEndDt.Text = endDt.ToString();
        } catch (Exception) {
        }
    }
    
    protected void btnReturn_OnClick(object sender, EventArgs e) {
        // The one-argument redirect ends the current response.
        base.Response.Redirect("default.aspx");
    }
    
    protected void btnSubmit_OnClick(object sender, EventArgs e) {
        string errMsg = string.Empty;
        // Deletes by the query-string event ID read in Page_Load. When the delete fails, errMsg
        // carries the bus's reason.
        bool deleted = _eventsBus.Delete(_eventID, out errMsg);
        if (deleted) {
            lblMsg.Text = "Successfully deleted event.<br><br>";
            // On success the delete form is hidden and the message panel, with its own return
            // button, takes its place.
            pnlDelete.Visible = false;
            pnlDeleteMsg.Visible = true;
        } else if (errMsg.Trim() != string.Empty) {
            lblMsg.Text = errMsg;
        } else {
            lblMsg.Text = "An error occurred while deleting this event. Please try again or contact an Administrator.<br><br>";
        }
        // The label is made visible in every outcome, so the success or error text always appears.
        lblMsg.Visible = true;
    }
}
