/*
 * Serves the page for creating a calendar event. On first load, InitFlds fills every combo and
 * date picker, optionally seeding start and end from an "stdt" query value. btnSubmit_OnClick
 * reads those controls back, converts them, and passes them to EventsBus.Add. _eventsBus and
 * _userPreferences are created on every request in Page_Load and disposed in Page_Unload, so the
 * handlers can use them. The selected event type, checked against the user's permissions, decides
 * whether an event owner can be picked from a list or is fixed to the current user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using COMMON = JALMETO.TEAMLINK.COMMON;

public partial class Home_Events_EventAdd : BasePage
{
    #region "Fields"

    /// <summary>
    /// Created fresh on each request in Page_Load and released in Page_Unload. Both InitFlds and
    /// the postback handlers rely on them being set.
    /// </summary>
    protected EventsBus _eventsBus;
    protected UserPreferences _userPreferences;

    #endregion

    #region "Properties and Events"

    protected void Page_Load(object sender, EventArgs e)
    {
        // The bus objects are created on every request, postbacks included, because
        // btnSubmit_OnClick and cboEventType_OnSelectedIndexChanged also call them.
        PageInit();

        _eventsBus = new EventsBus();
        _userPreferences = new UserPreferences();

        
        // Controls are filled only on the first request. On postback they keep their lists and
        // selections from view state, so rebinding here would overwrite what the user chose.
        if (!Page.IsPostBack)
        {
            InitFlds();        
        }    
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // The null checks and resetting to null mean a second unload, or a load that failed before
        // construction, does not dispose twice or touch a missing object.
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

    #endregion

    #region "Protected Methods"

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The page description text comes from an .inc file named after the site map
                // node's ResourceKey, read from the "incPath" folder. FormatParams then runs on
                // the loaded text.
                lblPageTitleDesc.Text = FileUtilBus.GetFileContents(COMMON.ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc");
                lblPageTitleDesc.Text = COMMON.IncUtils.FormatParams(lblPageTitleDesc.Text);
            }
        }

        // DateTime.MinValue marks "no start time supplied". Every later branch compares against it
        // to choose between defaults and the query-string time.
        DateTime dt = DateTime.MinValue;

        if (Request.QueryString["stdt"] != null)
        {
            string strDate = Request.QueryString["stdt"];
            try
            {
                // "stdt" is read at fixed offsets as a year, month, day, hour, minute and second
                // layout, with single separator characters at positions 4, 7, 10, 13 and 16. A
                // string that is too short or out of range throws, is swallowed, and leaves dt at
                // MinValue.
                dt = new DateTime(
                    COMMON.ConvertNull.ToInt32(strDate.Substring(0, 4)),
                    COMMON.ConvertNull.ToInt32(strDate.Substring(5, 2)),
                    COMMON.ConvertNull.ToInt32(strDate.Substring(8, 2)),
                    COMMON.ConvertNull.ToInt32(strDate.Substring(11, 2)),
                    COMMON.ConvertNull.ToInt32(strDate.Substring(14, 2)),
                    COMMON.ConvertNull.ToInt32(strDate.Substring(17, 2)));
            }
            catch (Exception eRR)
            {
                eRR.Message.ToString();
            }
        }

        // The client-side goLite/goDim functions are wired to the submit button's hover events.
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");

        pnlReturn.Visible = false;

        this.RadSpell1.Skin = this.Page.Theme;
        this.RadSpell1.ButtonType = Telerik.WebControls.ButtonType.TextButton;

        this.RadSpell2.Skin = this.Page.Theme;
        this.RadSpell2.ButtonType = Telerik.WebControls.ButtonType.TextButton;

        this.RadSpell3.Skin = this.Page.Theme;
        this.RadSpell3.ButtonType = Telerik.WebControls.ButtonType.TextButton;

       
        Combo oHRC = new Combo();

        try
        {
            // In ASP.NET a SelectedValue set before DataBind is held and applied during binding.
            // DataBind throws if that value is not in the list, so the catch rebinds the same
            // source with no selection. This try/catch pattern repeats for the combos below.
            cboEventType.DataSource = _eventsBus.GetEventTypeCreateCbo();
            cboEventType.DataTextField = "OptionText";
            cboEventType.DataValueField = "OptionValue";
            // Defaults the type to PersonalPublicEvent, converted to its integer value and then to
            // text to match OptionValue.
            cboEventType.SelectedValue = COMMON.ConvertNull.ToString(COMMON.ConvertNull.ToInt32(EventTypes.PersonalPublicEvent));
            cboEventType.DataBind();
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboEventType.DataSource = _eventsBus.GetEventTypeCreateCbo();
            cboEventType.DataTextField = "OptionText";
            cboEventType.DataValueField = "OptionValue";
            cboEventType.SelectedValue = "";
            cboEventType.DataBind();
        }

        try
        {
            cboTeamMembers.DataSource = _eventsBus.GetTeamMemberCbo();
            cboTeamMembers.DataTextField = "OptionText";
            cboTeamMembers.DataValueField = "OptionValue";
            // Preselects the signed-in user as the event owner. btnSubmit_OnClick later reads this
            // combo even when it is hidden.
            cboTeamMembers.SelectedValue = COMMON.ConvertNull.ToString(_eventsBus.GetThisUserID());
            cboTeamMembers.DataBind();
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboTeamMembers.DataSource = _eventsBus.GetTeamMemberCbo();
            cboTeamMembers.DataTextField = "OptionText";
            cboTeamMembers.DataValueField = "OptionValue";
            cboTeamMembers.SelectedValue = "";
            cboTeamMembers.DataBind();
        }

        txtTeamMember.Text = _eventsBus.GetThisUserNm();

        // This must run after cboEventType is bound, because it reads that combo's SelectedValue
        // to choose between the owner list and the read-only name.
        DetermineMemberCboVisibility();

        cboEventViewType.DataSource = oHRC.GetEventViewType();
        cboEventViewType.DataTextField = "OptionText";
        cboEventViewType.DataValueField = "OptionValue";
        cboEventViewType.DataBind();

        cboReminder.DataSource = oHRC.GetEventReminder();
        cboReminder.DataTextField = "OptionText";
        cboReminder.DataValueField = "OptionValue";
        cboReminder.DataBind();

        cboHomePageFlag.DataSource = oHRC.GetEventHomePage();
        cboHomePageFlag.DataTextField = "OptionText";
        cboHomePageFlag.DataValueField = "OptionValue";
        cboHomePageFlag.DataBind();
        
        // The time zone source is shared through Application state under "tzs" rather than created
        // per page.
        TimeZoneSourceCode.TimeZoneSource tZS = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];

        string TimeZonePref;

        try
        {
            cboTimeZone.DataSource =tZS.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            TimeZonePref = _userPreferences.Get("TimeZonePref");
            // A saved "TimeZonePref", stored by btnSubmit_OnClick, takes priority. When none is
            // stored, the user's own time zone number is used. If either value is missing from the
            // list, the catch selects "0".
            if (TimeZonePref == string.Empty)
            {
                cboTimeZone.SelectedValue = COMMON.ConvertNull.ToString(_eventsBus.GetThisUserTimeZoneNum);
            }
            else
            {
                cboTimeZone.SelectedValue = TimeZonePref;
            }
            cboTimeZone.DataBind();

            
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboTimeZone.DataSource = tZS.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();

        }

        RadDatePickerStartDate.Calendar.Skin = this.Page.Theme + "Popup";
        RadDatePickerStartDate.DateInput.Skin = this.Page.Theme + "Popup";
        RadDatePickerEndDate.Calendar.Skin = this.Page.Theme + "Popup";
        RadDatePickerEndDate.DateInput.Skin = this.Page.Theme + "Popup";

        if (dt.CompareTo(DateTime.MinValue) == 0)
        {
            // Formatting to "MM/dd/yyyy" and converting back keeps only the date part, so the
            // picker holds midnight of the day.
            RadDatePickerStartDate.SelectedDate = COMMON.ConvertNull.ToDateTime(DateTime.Now.Date.ToString("MM/dd/yyyy"));
        }
        else
        {
            RadDatePickerStartDate.SelectedDate = COMMON.ConvertNull.ToDateTime(dt.ToString("MM/dd/yyyy"));
        }

        try
        {
            cboStartHr.DataSource = oHRC.GetEventHour();
            cboStartHr.DataTextField = "OptionText";
            cboStartHr.DataValueField = "OptionValue";
            // With no stdt, the hour combo keeps its first item. With one, the value is a 12-hour
            // "hhmm" string: 14:30 gives "0230", 09:05 gives "0905", and 00:15 gives "1215". A
            // minute value that has no matching option makes DataBind throw, and the catch falls
            // back to "1200".
            if (dt != DateTime.MinValue)
            {
                int iHour = dt.Hour;
                // Midnight hours are shown as 12. Noon (hour 12) is left as 12, and only hours 13
                // to 23 have 12 subtracted.
                if (iHour == 0)
                {
                    cboStartHr.SelectedValue = "12" + dt.Minute.ToString("00");
                }
                else
                {
                    if (iHour > 12)
                    {
                        iHour = iHour - 12;
                    }
                    cboStartHr.SelectedValue = iHour.ToString("00") + dt.Minute.ToString("00");
                }
            }
             cboStartHr.DataBind();
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboStartHr.DataSource = oHRC.GetEventHour();
            cboStartHr.DataTextField = "OptionText";
            cboStartHr.DataValueField = "OptionValue";
            cboStartHr.SelectedValue = "1200";
            cboStartHr.DataBind();
        }

        try
        {
            cboStartAMPM.DataSource = oHRC.GetEventAMPM();
            cboStartAMPM.DataTextField = "OptionText";
            cboStartAMPM.DataValueField = "OptionValue";
            if (dt != DateTime.MinValue)
            {
                // AM or PM is read from dt's hour of day. An hour from noon on selects "2".
                if (dt.Hour < 12)
                {
                    cboStartAMPM.SelectedValue = "1";
                }
                else
                {
                    cboStartAMPM.SelectedValue = "2";
                }
            }
            cboStartAMPM.DataBind();
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboStartAMPM.DataSource = oHRC.GetEventAMPM();
            cboStartAMPM.DataTextField = "OptionText";
            cboStartAMPM.DataValueField = "OptionValue";
            cboStartAMPM.SelectedValue = "1";
            cboStartAMPM.DataBind();
        }

        //Sets a 30 minute meeting time period if creating event from schedule
        DateTime dtAdd30 = dt.AddMinutes(30);

        if (dt.CompareTo(DateTime.MinValue) == 0)
        {
            RadDatePickerEndDate.SelectedDate = RadDatePickerStartDate.SelectedDate;
        }
        else
        {
            // The end date comes from the shifted time, so a start at 23:45 gives an end date of
            // the following day, with hour "1215" and AM/PM "1".
            RadDatePickerEndDate.SelectedDate = COMMON.ConvertNull.ToDateTime(dtAdd30.ToString("MM/dd/yyyy"));
        }

        try
        {
            cboEndHr.DataSource = oHRC.GetEventHour();
            cboEndHr.DataTextField = "OptionText";
            cboEndHr.DataValueField = "OptionValue";
            if (dt != DateTime.MinValue)
            {
                // Same 12-hour "hhmm" encoding as the start hour, applied to dt plus 30 minutes.
                // For example, 11:45 gives "1215" with AM/PM "2".
                int iHour = dtAdd30.Hour;
                if (iHour == 0)
                {
                    cboEndHr.SelectedValue = "12" + dtAdd30.Minute.ToString("00");
                }
                else
                {
                    if (iHour > 12)
                    {
                        iHour = iHour - 12;
                    }
                    cboEndHr.SelectedValue = iHour.ToString("00") + dtAdd30.Minute.ToString("00");
                }
            }
                cboEndHr.DataBind();
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboEndHr.DataSource = oHRC.GetEventHour();
            cboEndHr.DataTextField = "OptionText";
            cboEndHr.DataValueField = "OptionValue";
            cboEndHr.SelectedValue = "1200";
            cboEndHr.DataBind();
        }

        try
        {
            cboEndAMPM.DataSource = oHRC.GetEventAMPM();
            cboEndAMPM.DataTextField = "OptionText";
            cboEndAMPM.DataValueField = "OptionValue";
            if (dt != DateTime.MinValue)
            {
                if (dtAdd30.Hour < 12)
                {
                    cboEndAMPM.SelectedValue = "1";
                }
                else
                {
                    cboEndAMPM.SelectedValue = "2";
                }
            }
            cboEndAMPM.DataBind();
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            cboEndAMPM.DataSource = oHRC.GetEventAMPM();
            cboEndAMPM.DataTextField = "OptionText";
            cboEndAMPM.DataValueField = "OptionValue";
            cboEndAMPM.SelectedValue = "1";
            cboEndAMPM.DataBind();
        }

        rfvEventTitle.ErrorMessage = "Must enter a value for Event Title.";
        revLocation.ErrorMessage = "Event Location contains invalid data.";
        revEventTitle.ErrorMessage = "Event Title contains invalid data.";
        revDesc.ErrorMessage = "Event Comments contains invalid data.";

        // Each pattern is the shared validation prefix followed by a length quantifier. Location
        // allows 0 to 255 characters, Title 1 to 255, and Comments 0 to 10000. The quantifier only
        // limits length if the prefix ends in something it can repeat.
        revLocation.ValidationExpression = COMMON.DataValidation.ValidationString() + "{0,255}";
        revEventTitle.ValidationExpression = COMMON.DataValidation.ValidationString() + "{1,255}";
        revDesc.ValidationExpression = COMMON.DataValidation.ValidationString() + "{0,10000}";
    }

    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {

        int iUserID = 0;
        int iEventTypeID = 0;
        int iEventViewTypeID = 0;
        int iReminder = 0;
        int iTimeZoneID = 0;
        int iHomePageFlag = 0;
        int iStartAMPM = 0;
        int iEndAMPM = 0;
        string sRetMsg;

        //Save the user's personal time zone pref
        _userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);

        lblMsg.Visible = true;

        try
        {
            // Each combo value is converted in its own try block, so the message names the field
            // that failed. The first failure stops the submit without calling Add.
            iEventTypeID = COMMON.ConvertNull.ToInt32(cboEventType.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text ="Error with Event Type Value.";
            return;
        }

        try
        {
            iEventViewTypeID  = COMMON.ConvertNull.ToInt32(cboEventViewType.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text = "Error with Event View Type Value.";
            return;
        }

        try
        {
            iReminder = COMMON.ConvertNull.ToInt32(cboReminder.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text = "Error with Reminder Value.";
            return;
        }

        try
        {
            iHomePageFlag = COMMON.ConvertNull.ToInt32(cboHomePageFlag.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text = "Error with Home Page Value.";
            return;
        }

        try
        {
            iTimeZoneID  = COMMON.ConvertNull.ToInt32(cboTimeZone.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text = "Error with Time Zone Value.";
            return;
        }

        try
        {
            iStartAMPM = COMMON.ConvertNull.ToInt32(cboStartAMPM.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text = "Error with Start AM/PM Value.";
            return;
        }

        try
        {
            iEndAMPM = COMMON.ConvertNull.ToInt32(cboEndAMPM.SelectedValue);
        }
        catch (Exception eRR)
        {
            eRR.Message.ToString();
            lblMsg.Text = "Error with End AM/PM Value.";
            return;
        }

        // iUserID stays 0 when the owner panel is hidden. Otherwise it is read from cboTeamMembers
        // even when that combo is hidden behind txtTeamMember, so it carries the value selected in
        // InitFlds, which is the current user.
        if (pnlListTeamMembers.Visible)
        {
            iUserID = COMMON.ConvertNull.ToInt32(cboTeamMembers.SelectedValue);
        }

        try
        {
            bool blnRet;

            // The start and end hours go to Add as raw "hhmm" strings, paired with their AM/PM
            // enum, rather than being combined with the dates here. The time zone is converted
            // again from the combo instead of reusing iTimeZoneID.
            blnRet = _eventsBus.Add(iUserID, (EventTypes)iEventTypeID, (EventViewTypes)(iEventViewTypeID), (EventReminder)(iReminder),
                (EventHomePage)(iHomePageFlag), COMMON.ConvertNull.ToInt32(cboTimeZone.SelectedValue),
                COMMON.ConvertNull.ToDateTime(RadDatePickerStartDate.SelectedDate), cboStartHr.SelectedValue, (EventAMPM)(iStartAMPM),
                COMMON.ConvertNull.ToDateTime(RadDatePickerEndDate.SelectedDate), cboEndHr.SelectedValue, (EventAMPM)(iEndAMPM),
                txtEventTitle.Text, txtLocation.Text,
                txtDesc.Text, out sRetMsg);

            lblMsg.Visible = true;

            if (blnRet)
            {
                lblMsg.Text = "Successfully added an Event.<br><br>";
            }
            else
            {
                // An empty sRetMsg from a failed Add falls back to the generic message. Otherwise
                // the bus's own message is shown. The label text carries "<br>" markup, so it
                // renders as HTML.
                if (sRetMsg == string.Empty)
                {
                    lblMsg.Text = "Error adding Event. Please try again or contact your Team Administrator.<br><br>";
                }
                else
                {
                    lblMsg.Text = sRetMsg + "<br><br>";
                }
            }
            // The return panel shows after both success and failure.
            pnlReturn.Visible = true;
        }
        catch (Exception eRR)
        {
            // An exception from Add is treated like a failed result: the generic message is shown
            // along with the return panel.
            eRR.Message.ToString();
            lblMsg.Visible = true;
            lblMsg.Text = "Error adding Event. Please try again or contact your Team Administrator.<br><br>";
            pnlReturn.Visible = true;
        }
    }

    protected void cboEventType_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // This re-runs on postback when the type changes, so the owner control matches the newly
        // selected event type and the current user's permissions.
        DetermineMemberCboVisibility();    
    }

    #endregion

    #region "Private Methods"
    private void DetermineMemberCboVisibility()
    {
        // The default is the read-only current user name. The selectable member list replaces it
        // only when the chosen type is a personal public or personal private event and the
        // matching "Any" create permission is true. Any other type always shows the name.
        pnlListTeamMembers.Visible = true;
        cboTeamMembers.Visible = false;
        txtTeamMember.Visible = true;

        if (COMMON.ConvertNull.ToInt32(cboEventType.SelectedValue) == (int)EventTypes.PersonalPublicEvent)
        {
            if (_eventsBus.VerifyEventAnyPersonalPublicCreatePermissions)
            {
                cboTeamMembers.Visible = true;
                txtTeamMember.Visible = false;
            }
        }

        if (COMMON.ConvertNull.ToInt32(cboEventType.SelectedValue) == (int)EventTypes.PersonalPrivateEvent)
        {
            if (_eventsBus.VerifyEventAnyPersonalPrivateCreatePermissions)
            {
                cboTeamMembers.Visible = true;
                txtTeamMember.Visible = false;
            }
        }
    }

    #endregion
}
