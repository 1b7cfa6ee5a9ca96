/*
 * An ASP.NET page for editing an existing calendar event, identified by the "eID" query value. On
 * first load, InitFlds reads the event row and fills the form: each drop-down, the dates and hours
 * converted from UTC into the chosen time zone, and the text fields. It also stores the event id,
 * event type and concurrency id in hidden inputs through the crypto helper. On submit,
 * btnSubmit_OnClick reads those hidden values back and converts every selection to a number,
 * stopping at the first one that fails. It then passes everything to EventsBus.Modify and shows
 * the outcome in lblMsg. The bus objects are created on every load and released in Page_Unload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using TimeZoneSourceCode;

public class Home_Events_EventModify : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected TextBox txtTeamMember;
    protected Panel pnlListTeamMembers;
    protected TextBox txtEventType;
    protected DropDownList cboEventViewType;
    protected DropDownList cboReminder;
    protected DropDownList cboHomePageFlag;
    protected DropDownList cboTimeZone;
    protected Telerik.WebControls.RadDatePicker RadDatePickerStartDate;
    protected DropDownList cboStartHr;
    protected DropDownList cboStartAMPM;
    protected Telerik.WebControls.RadDatePicker RadDatePickerEndDate;
    protected DropDownList cboEndHr;
    protected DropDownList cboEndAMPM;
    protected TextBox txtEventTitle;
    protected Telerik.WebControls.RadSpell RadSpell1;
    protected RequiredFieldValidator rfvEventTitle;
    protected RegularExpressionValidator revEventTitle;
    protected TextBox txtLocation;
    protected Telerik.WebControls.RadSpell RadSpell3;
    protected RegularExpressionValidator revLocation;
    protected TextBox txtDesc;
    protected Telerik.WebControls.RadSpell RadSpell2;
    protected RegularExpressionValidator revDesc;
    protected Button btnSubmit;
    protected Button btnReturn;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected PlaceHolder sharedCalendarPlaceHolder;
    protected HtmlInputHidden txtEID;
    protected HtmlInputHidden txtEventTypeID;
    protected HtmlInputHidden txtCCID;
    protected HtmlForm form1;

	/// <summary>
	/// Gives typed access to the request's profile by casting Context.Profile.
	/// </summary>
	protected DefaultProfile Profile
	{
		get
		{
			return (DefaultProfile)this.Context.Profile;
		}
	}

    /// <summary>
    /// Gives typed access to the running application object by casting Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// These helpers are created fresh in every Page_Load and released in Page_Unload, so they live
    /// for one request only.
    /// </summary>
    protected JALMETO.TEAMLINK.BUS.EventsBus _eventsBus;
    protected JALMETO.TEAMLINK.BUS.UserPreferences _userPreferences;
    /// <summary>
    /// Taken from the query string on every request, but only InitFlds uses it; the submit handler
    /// reads the id from the hidden txtEID field instead.
    /// </summary>
    protected int _eventID;

    protected JALMETO.TEAMLINK.BUS.CryptoBus _cryptoBus;

    /// <summary>
    /// PageInit runs before anything else. The helpers must exist before InitFlds, which uses all
    /// three.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        _eventsBus = new EventsBus();
        _userPreferences = new UserPreferences();

        _cryptoBus = new CryptoBus();

        _eventID = Qs.getInt32("eID");

        // Fields are filled only on the first request; on a postback the controls keep the user's
        // edits through view state, so the user's values are not overwritten by the stored ones.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
    }

    /// <summary>
    /// Disposes both bus objects and clears all references at the end of the request; the crypto
    /// helper is only dereferenced.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_eventsBus != null) { _eventsBus.Dispose(); _eventsBus = null; }
        if (_userPreferences != null) { _userPreferences.Dispose(); _userPreferences = null; }

        if (_cryptoBus != null) { _cryptoBus = null; }
    }

    /// <summary>
    /// Fills every control from the single event row. Each drop-down is bound inside its own try
    /// block with a fallback, so one bad stored value does not stop the rest of the form from
    /// loading.
    /// </summary>
    protected void InitFlds()
    {
        DataTable _dtEvents = null;
        _dtEvents = _eventsBus.GetEventForModify(_eventID);
        // The redirect passes true, which ends the response, so nothing below runs when no event
        // data comes back.
        if (_dtEvents == null) { Response.Redirect("default.aspx", true); }

        // The event id and concurrency id go round-trip through hidden inputs via SetHidden; the
        // submit handler reads them back with GetHidden, and Modify receives the concurrency id.
        txtEID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(_eventID));
        txtCCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "ConcurrencyID")));

        // The page title comes from the site map node, and the description comes from an include
        // file named after the node's ResourceKey in the "incPath" folder.
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(
                        FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey +
                        ".inc"));
            }
        }
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");
        btnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReturn.Attributes.Add("Title", "Return");
        // The Return button stays hidden until a submit attempt has finished.
        btnReturn.Visible = false;

        // Each spell checker and date picker is skinned from the page theme; the date pickers use
        // the theme name with "Popup" added.
        RadSpell1.Skin = Page.Theme;
        RadSpell1.ButtonType = Telerik.WebControls.ButtonType.SkinnedButton;

        RadSpell2.Skin = Page.Theme;
        RadSpell2.ButtonType = Telerik.WebControls.ButtonType.SkinnedButton;

        RadSpell3.Skin = Page.Theme;
        RadSpell3.ButtonType = Telerik.WebControls.ButtonType.SkinnedButton;

        RadDatePickerStartDate.Calendar.Skin = Page.Theme + "Popup";
        RadDatePickerStartDate.DateInput.Skin = Page.Theme + "Popup";
        RadDatePickerEndDate.Calendar.Skin = Page.Theme + "Popup";
        RadDatePickerEndDate.DateInput.Skin = Page.Theme + "Popup";

		Combo _cboEvents = new Combo();

        // The event type is kept in a hidden field and shown only as text, so it cannot be changed
        // from this form.
        txtEventTypeID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "EventType")));

        txtEventType.Text = _cboEvents.GetEventTypeText(ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "EventType")));

        // Only personal public and personal private events show the team member panel, filled with
        // the user name returned for this event.
        if ((int)JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "EventType") == (int)EventTypes.PersonalPublicEvent ||
            (int)JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "EventType") == (int)EventTypes.PersonalPrivateEvent)
        {
            pnlListTeamMembers.Visible = true;
            txtTeamMember.Text = _eventsBus.GetUserName(_eventID);
        }
        else
        {
            pnlListTeamMembers.Visible = false;
        }

		// SelectedValue is set before DataBind, so the value is applied during binding. If the
		// stored value is not in the option list, DataBind throws and the catch rebinds with the
		// default "3".
		try
		{
			cboEventViewType.DataSource = _cboEvents.GetEventViewType();
			cboEventViewType.DataTextField = "OptionText";
			cboEventViewType.DataValueField = "OptionValue";

			cboEventViewType.SelectedValue = ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "EventViewType"));

            cboEventViewType.DataBind();
		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboEventViewType.DataSource = _cboEvents.GetEventViewType();
			cboEventViewType.DataTextField = "OptionText";
			cboEventViewType.DataValueField = "OptionValue";
			cboEventViewType.SelectedValue = "3";
			cboEventViewType.DataBind();
		}

		try
		{
			// Same pattern as the view type; an unmatched reminder value falls back to "1".
			cboReminder.DataSource = _cboEvents.GetEventReminder();
			cboReminder.DataTextField = "OptionText";
			cboReminder.DataValueField = "OptionValue";
			cboReminder.SelectedValue = ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(_dtEvents, 0, "Reminder"));
			cboReminder.DataBind();

		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboReminder.DataSource = _cboEvents.GetEventReminder();
			cboReminder.DataTextField = "OptionText";
			cboReminder.DataValueField = "OptionValue";
			cboReminder.SelectedValue = "1";
			cboReminder.DataBind();
		}

		try
		{
            cboHomePageFlag.DataSource = _cboEvents.GetEventHomePage();
			cboHomePageFlag.DataTextField = "OptionText";
			cboHomePageFlag.DataValueField = "OptionValue";
            // The stored boolean is turned into the numeric enum value as a string so it can match
            // the option values; a failure falls back to "1".
            if(JALMETO.TEAMLINK.DATA.Db.getBoolean(_dtEvents, 0, "HomePageFlag"))
            {
			cboHomePageFlag.SelectedValue = ConvertNull.ToString( (int) ConvertNull.ToInt32(EventHomePage.Yes_ShowOnHomePage));
            }
            else
            {
                cboHomePageFlag.SelectedValue = ConvertNull.ToString((int)ConvertNull.ToInt32(EventHomePage.No_DontShowOnHomePage));
            }

			cboHomePageFlag.DataBind();
		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboHomePageFlag.DataSource = _cboEvents.GetEventHomePage();
			cboHomePageFlag.DataTextField = "OptionText";
			cboHomePageFlag.DataValueField = "OptionValue";
			cboHomePageFlag.SelectedValue = "1";
			cboHomePageFlag.DataBind();
		}

		// The time zone source is shared from application state, not built per request; the same
		// object supplies the list here and the UTC conversion below.
		TimeZoneSource TimeZoneData = (TimeZoneSource) HttpContext.Current.Application["tzs"];

		try
		{
			cboTimeZone.DataSource = TimeZoneData.GetTimeZoneList();
			cboTimeZone.DataTextField = "TimeZone_Name";
			cboTimeZone.DataValueField = "TimeZone_Code";

            // The user's saved time zone preference wins. If it is empty, the zone number from the
            // events bus is used. If neither matches an option, the fallback is "0".
            string timeZonePref = _userPreferences.Get("TimeZonePref");
			if (timeZonePref == string.Empty)
			{
                cboTimeZone.SelectedValue = ConvertNull.ToString(_eventsBus.GetThisUserTimeZoneNum);			}
			else
			{
                cboTimeZone.SelectedValue = timeZonePref;
			}

            cboTimeZone.DataBind();
		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboTimeZone.DataSource = TimeZoneData.GetTimeZoneList();
			cboTimeZone.DataTextField = "TimeZone_Name";
			cboTimeZone.DataValueField = "TimeZone_Code";
			cboTimeZone.SelectedValue = "0";
			cboTimeZone.DataBind();
		}

		DateTime StartDT;
		DateTime EndDT;

		try
		{
			// The stored UTC start and end are converted with the zone chosen above, so the shown
			// times depend on that selection. If either conversion throws, both times become the
			// current time.
			StartDT = TimeZoneData.ConvertUtcToLocal(ConvertNull.ToInt32(cboTimeZone.SelectedValue), JALMETO.TEAMLINK.DATA.Db.getDateTime(_dtEvents, 0, "StartUtcDt"));
			EndDT = TimeZoneData.ConvertUtcToLocal(ConvertNull.ToInt32(cboTimeZone.SelectedValue), JALMETO.TEAMLINK.DATA.Db.getDateTime(_dtEvents, 0, "EndUtcDt"));

		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			StartDT = DateTime.Now;
			EndDT = DateTime.Now;

		}

		// Formatting to MM/dd/yyyy and parsing back drops the time of day; the hour and minutes
		// are carried by the hour drop-down instead.
		RadDatePickerStartDate.SelectedDate = ConvertNull.ToDateTime(StartDT.ToString("MM/dd/yyyy"));

		int hr;

		try
		{
			cboStartHr.DataSource = _cboEvents.GetEventHour();
			cboStartHr.DataTextField = "OptionText";
			cboStartHr.DataValueField = "OptionValue";

			// Hour values are 12-hour clock hour plus minutes, each two digits. For example, 14:30
			// gives hr 14, then 2, then "0230". Midnight 00:15 gives "1215", and noon 12:00 stays
			// "1200". A value not in the list falls back to "1200".
			hr = StartDT.Hour;

			if (hr == 0)
			{
				cboStartHr.SelectedValue = "12" + StartDT.Minute.ToString("00");
			}
			else
			{
				if (hr > 12)
					hr = hr - 12;

				cboStartHr.SelectedValue = hr.ToString("00") + StartDT.Minute.ToString("00");
			}


			cboStartHr.DataBind();
		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboStartHr.DataSource = _cboEvents.GetEventHour();
			cboStartHr.DataTextField = "OptionText";
			cboStartHr.DataValueField = "OptionValue";

			cboStartHr.SelectedValue = "1200";
			cboStartHr.DataBind();
		}

		try
		{
			cboStartAMPM.DataSource = _cboEvents.GetEventAMPM();
			cboStartAMPM.DataTextField = "OptionText";
			cboStartAMPM.DataValueField = "OptionValue";

			// A start time still at DateTime.MinValue leaves no value preselected before binding.
			if (StartDT != DateTime.MinValue)
			{
				// The AM/PM choice comes from the hour of day. Value "1" is picked for hours
				// before noon, and "2" in every other case.
				if (StartDT.Hour < 12)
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
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboStartAMPM.DataSource = _cboEvents.GetEventAMPM();
			cboStartAMPM.DataTextField = "OptionText";
			cboStartAMPM.DataValueField = "OptionValue";

			cboStartAMPM.SelectedValue = "1";
			cboStartAMPM.DataBind();

		}

		// The end date and hour follow the same steps as the start: the time is dropped from the
		// date, and the hour uses the 12-hour "hhmm" value with the same "1200" fallback.
		RadDatePickerEndDate.SelectedDate = ConvertNull.ToDateTime(EndDT.ToString("MM/dd/yyyy"));
		try
		{
			cboEndHr.DataSource = _cboEvents.GetEventHour();
			cboEndHr.DataTextField = "OptionText";
			cboEndHr.DataValueField = "OptionValue";
			hr = EndDT.Hour;

			if (hr == 0)
			{
				cboEndHr.SelectedValue = "12" + EndDT.Minute.ToString("00");
			}
			else
			{
				if (hr > 12)
					hr = hr - 12;

				cboEndHr.SelectedValue = hr.ToString("00") + EndDT.Minute.ToString("00");
			}

			cboEndHr.DataBind();
		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboEndHr.DataSource = _cboEvents.GetEventHour();
			cboEndHr.DataTextField = "OptionText";
			cboEndHr.DataValueField = "OptionValue";
			cboEndHr.SelectedValue = "1200";
			cboEndHr.DataBind();
		}

		try
		{
			cboEndAMPM.DataSource = _cboEvents.GetEventAMPM();
			cboEndAMPM.DataTextField = "OptionText";
			cboEndAMPM.DataValueField = "OptionValue";

			// This branch follows the same hour-based rule as the start time, but it has no
			// MinValue guard.
			if (EndDT.Hour < 12)
			{
				cboEndAMPM.SelectedValue = "1";
			}
			else
			{
				cboEndAMPM.SelectedValue = "2";
			}

			cboEndAMPM.DataBind();
		}
		catch (Exception Ex)
		{
			string errorMsg = Ex.Message;

			cboEndAMPM.DataSource = _cboEvents.GetEventAMPM();
			cboEndAMPM.DataTextField = "OptionText";
			cboEndAMPM.DataValueField = "OptionValue";
			cboEndAMPM.SelectedValue = "1";
			cboEndAMPM.DataBind();

		}

		// The three free-text fields are copied as stored, with no conversion.
		txtEventTitle.Text = JALMETO.TEAMLINK.DATA.Db.getString(_dtEvents, 0, "EventTitle");
		txtLocation.Text = JALMETO.TEAMLINK.DATA.Db.getString(_dtEvents, 0, "Location");
		txtDesc.Text = JALMETO.TEAMLINK.DATA.Db.getString(_dtEvents, 0, "EventDesc");

        rfvEventTitle.ErrorMessage = "Must enter a value for Event Title.";
        revLocation.ErrorMessage = "Event Location contains invalid data.";
        revEventTitle.ErrorMessage = "Event Title contains invalid data.";
        revDesc.ErrorMessage = "Event Comments contains invalid data.";

        // The appended quantifier sets the repeat range of the pattern from
        // DataValidation.ValidationString. This gives 0 to 255 for location, 1 to 255 for title
        // (so empty is rejected), and 0 to 10000 for the description.
        revLocation.ValidationExpression = DataValidation.ValidationString() + "{0,255}";
        revEventTitle.ValidationExpression = DataValidation.ValidationString() + "{1,255}";
        revDesc.ValidationExpression = DataValidation.ValidationString() + "{0,10000}"; ;
	}

	/// <summary>
	/// Reads back the hidden ids and every selection, then calls EventsBus.Modify. Each conversion
	/// is wrapped separately, so the message names the first value that failed, and the method
	/// returns without saving.
	/// </summary>
	protected void btnSubmit_OnClick(object sender, EventArgs e)
	{
        // The time zone preference is saved before the validity check, so it is stored even when
        // validation fails and nothing else is saved.
        _userPreferences.Set("TimeZonePref" , cboTimeZone.SelectedValue);
        if (!Page.IsValid)
        {
            return;
        }

		string errorMsg;

		int eID = 0;
		int eTypeID = 0;
		int ViewTypeID = 0;
		int ReminderID = 0;
		int HomePageID = 0;
		int StartAMPM = 0;
		int EndAMPM = 0;

		int CCID = 0;
		lblMsg.Visible = true;

          try
          {
              // A concurrency id of zero is refused before any other value is read; Modify
              // receives the id read from the hidden field.
              CCID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCCID.Value));

              if (CCID == 0) { lblMsg.Text = "Error with CCID Value."; return; }
          }
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with CCID Value.";
			return;
		}

		try
		{
            // A zero event id also stops the submit, as the CCID check does. The event type that
            // follows has no zero check.
            eID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtEID.Value));

            if (eID == 0) { lblMsg.Text = "Error with EventID Value."; return; }
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with EventID Value.";
			return;
		}

		try
		{
            eTypeID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtEventTypeID.Value));
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with Event Type Value.";
			return;
		}

		try
		{
			ViewTypeID = ConvertNull.ToInt32(cboEventViewType.SelectedValue);
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with Event View Type Value.";
			return;
		}

		try
		{
			ReminderID = ConvertNull.ToInt32(cboReminder.SelectedValue);
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with Reminder Value.";
			return;
		}

		try
		{
			HomePageID = ConvertNull.ToInt32(cboHomePageFlag.SelectedValue);
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with Home Page Value.";
			return;
		}

		try
		{
              // The result is not kept; this only checks that the time zone converts, and the
              // conversion is repeated in the Modify call.
              ConvertNull.ToInt32(cboTimeZone.SelectedValue);
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with Time Zone Value.";
			return;
		}

		try
		{
			StartAMPM = ConvertNull.ToInt32(cboStartAMPM.SelectedValue);
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with Start AM/PM Value.";
			return;
		}

		try
		{
			EndAMPM = ConvertNull.ToInt32(cboEndAMPM.SelectedValue);
		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error with End AM/PM Value.";
			return;
		}

		try
		{
			// The numbers are cast straight to the bus enums, and the hour values are passed as
			// the "hhmm" strings from the drop-downs. The date pickers supply only the dates.
			bool result = _eventsBus.Modify(eID,
                                            (JALMETO.TEAMLINK.BUS.EventTypes)eTypeID,
                                            (JALMETO.TEAMLINK.BUS.EventViewTypes)ViewTypeID,
                                            (JALMETO.TEAMLINK.BUS.EventReminder)ReminderID,
                                            (JALMETO.TEAMLINK.BUS.EventHomePage)HomePageID,
                                            ConvertNull.ToInt32(cboTimeZone.SelectedValue),
                                            ConvertNull.ToDateTime(RadDatePickerStartDate.SelectedDate), 
                                            cboStartHr.SelectedValue,
                                            (JALMETO.TEAMLINK.BUS.EventAMPM)StartAMPM,
                                            ConvertNull.ToDateTime(RadDatePickerEndDate.SelectedDate),
                                            cboEndHr.SelectedValue,
                                            (JALMETO.TEAMLINK.BUS.EventAMPM)EndAMPM,
											txtEventTitle.Text, 
											txtLocation.Text, 
											txtDesc.Text, 
											CCID, 
											out errorMsg);

			lblMsg.Visible = true;
			if (result == true)
			{
				lblMsg.Text = "Successfully updated this Event.<br><br>";
			}
			else
			{
				// A failed Modify shows the bus's own error text when it gives one, or else a
				// generic message.
				if (errorMsg == string.Empty)
				{
					lblMsg.Text = "Error updating this Event. Please try again or contact your Team Administrator.<br><br>";
				}
				else
				{
					lblMsg.Text = errorMsg + "<br><br>";
				}
			}

			// The Return button appears after any finished attempt, whether it succeeded or
			// failed, including when Modify throws.
			btnReturn.Visible = true;

		}
		catch (Exception Ex)
		{
			string err = Ex.Message;
			lblMsg.Text = "Error updating this Event. Please try again or contact your Team Administrator.<br><br>";
			btnReturn.Visible = true;
		}

	}

	/// <summary>
	/// Sends the user back to the event list page.
	/// </summary>
	protected void btnReturn_OnClick(object sender, EventArgs e)
	{
		Response.Redirect("default.aspx");
	}

}
