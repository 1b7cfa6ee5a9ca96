/*
 * Shows one event read-only. On the first request it loads the event row and the user's add,
 * modify and delete rights, and shows or hides the matching buttons. It fills the text boxes with
 * display text for the event's coded fields and converts the stored UTC start and end times to the
 * time zone picked in the dropdown. The UTC values are kept in hidden fields, passed through
 * CryptoBus.SetHidden, so a later time zone change can recompute local times without reloading the
 * event. The buttons redirect to the add, modify and delete pages, passing the event id through
 * tamperProof.HashQueryString.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public class Home_Events_EventView : BasePage, System.Web.SessionState.IRequiresSessionState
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
    protected TextBox txtEventViewType;
    protected TextBox txtReminder;
    protected TextBox txtHomePageFlag;
    protected DropDownList cboTimeZone;
    protected TextBox txtStartDt;
    protected TextBox txtEndDt;
    protected TextBox txtEventTitle;
    protected TextBox txtLocation;
    protected TextBox txtDesc;
    protected Button btnModify;
    protected Button btnDelete;
    protected Button btnNew;
    protected Button btnReturn;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected HtmlInputHidden txtEID;
    protected HtmlInputHidden txtStartUtcDt;
    protected HtmlInputHidden txtEndUtcDt;
    protected HtmlForm form1;

	protected DefaultProfile Profile
	{
		get { return (DefaultProfile)Context.Profile; }

    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected EventsBus _eventsBus;
    protected UserPreferences _userPreferences;

    /// <summary>
    /// Read from the "eID" query string on every request, postbacks included, so the button
    /// handlers always have the id without depending on the hidden field.
    /// </summary>
    protected int _eventID;

    protected CryptoBus _cryptoBus;

    /// <summary>
    /// PageInit runs first, then the helpers are rebuilt on each request because Page_Unload
    /// releases them. InitFlds runs only on the first request; postbacks keep the filled controls
    /// through view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();
        _eventsBus = new EventsBus();
        _userPreferences = new UserPreferences();
        _cryptoBus = new CryptoBus();

        //get eID
        _eventID = Qs.getInt32("eID");


        if (!Page.IsPostBack)
        {
            InitFlds();
        }

    }

    /// <summary>
    /// Disposes the two bus objects and clears the crypto helper so nothing holds them between
    /// requests.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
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

        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    protected void InitFlds()
    {
        bool uaDelete = false;
        bool uaModify = false;
        bool uaAdd = false;
        DataTable dt = null;

        // One call returns the event table and, through out parameters, the current user's three
        // rights for it.
        dt = _eventsBus.GetEventForView(_eventID, out uaModify, out uaDelete, out uaAdd);

        if (dt == null)
        {
            // A null table means there is nothing to show. The true argument ends the response, so
            // none of the code below runs.
            Response.Redirect("default.aspx", true);
        }

        //buttons
        if (uaAdd)
        {
            this.btnNew.Visible = true;
        }
        else
        {
            this.btnNew.Visible = false;
        }

        if (uaModify)
        {
            this.btnModify.Visible = true;
        }
        else
        {
            this.btnModify.Visible = false;
        }

        if (uaDelete)
        {
            this.btnDelete.Visible = true;
        }
        else
        {
            this.btnDelete.Visible = false;
        }


        //hidden id
        this.txtEID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(_eventID));


        if (SiteMap.CurrentNode != null)
        {
            //lblPageTitle
            this.lblPageTitle.Text = SiteMap.CurrentNode.Title;

            //lblPageTitleDesc
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from an .inc file named after the site map node's
                // ResourceKey in the "incPath" folder, and is then passed through FormatParams.
                this.lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        //add event handlers to buttons
        btnDelete.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnDelete.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnDelete.Attributes.Add("Title", "Delete this Event");

        // The new, modify and return buttons get the same hover script calls as delete, each with
        // its own tooltip.
        btnNew.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnNew.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnNew.Attributes.Add("Title", "Add a New Event");

        btnModify.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnModify.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnModify.Attributes.Add("Title", "Modify this Event");

        btnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReturn.Attributes.Add("Title", "Return");
        //------------------------------------done with button handlers

        //instatiate Combo
        Combo combo = new Combo();


        //type code
        try
        {
            // Each lookup sits in its own try block, so a failed lookup leaves only that box
            // unfilled and the rest of the page still loads.
            this.txtEventType.Text = combo.GetEventTypeText(ConvertNull.ToString(Db.getInt32(dt, 0, "EventType")));
        }
        catch (System.Exception eex)
        {
            string sErrorMessage = eex.Message;
        }

        //If the Event Type is Personal Public or Personal Private
        if ((Db.getInt32(dt, 0, "EventType") == (int)EventTypes.PersonalPublicEvent) ||
            (Db.getInt32(dt, 0, "EventType") == (int)EventTypes.PersonalPrivateEvent))
        {
            // The owner's name is shown only for the two personal event types. Other types hide
            // the panel.
            this.pnlListTeamMembers.Visible = true;
            this.txtTeamMember.Text = _eventsBus.GetUserName(_eventID);
        }
        else
        {
            this.pnlListTeamMembers.Visible = false;
        }

        //EventViewType
        try
        {
            this.txtEventViewType.Text = combo.GetEventViewTypeText(ConvertNull.ToString(Db.getInt32(dt, 0, "EventViewType")));
        }
        catch (System.Exception eex)
        {
            string sErrorMessage = eex.Message;
        }

        //Reminder
        try
        {
            this.txtReminder.Text = combo.GetEventReminderText(ConvertNull.ToString(Db.getInt32(dt, 0, "Reminder")));
        }
        catch (System.Exception eex)
        {
            string sErrorMessage = eex.Message;
        }

        //Home page flag
        try
        {
            // The boolean column is mapped to an EventHomePage value, which is converted to an int
            // and then to a string key for the lookup text.
            if (Db.getBoolean(dt, 0, "HomePageFlag") == true)
            {
                this.txtHomePageFlag.Text = combo.GetEventHomePageText(ConvertNull.ToString(ConvertNull.ToInt32(JALMETO.TEAMLINK.BUS.EventHomePage.Yes_ShowOnHomePage)));
            }
            else
            {
                this.txtHomePageFlag.Text = combo.GetEventHomePageText(ConvertNull.ToString(ConvertNull.ToInt32(JALMETO.TEAMLINK.BUS.EventHomePage.No_DontShowOnHomePage)));
            }
        }
        catch (System.Exception eex)
        {
            string sErrorMessage = eex.Message;
        }

        // The time zone source is shared through application state under "tzs", not built per
        // request.
        TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];

        //TimeZone dropdown
        try
        {

            this.cboTimeZone.DataSource = tzs.GetTimeZoneList();
            this.cboTimeZone.DataTextField = "TimeZone_Name";
            this.cboTimeZone.DataValueField = "TimeZone_Code";


            //User preference first, then if not defined use default from DB
            string sTZPref = _userPreferences.Get("TimeZonePref");
            // An empty preference falls back to the user's time zone number from the events bus.
            // SelectedValue is set before DataBind; a list control keeps that value and selects it
            // once the items are bound.
            if (sTZPref == string.Empty)
            {
                this.cboTimeZone.SelectedValue = ConvertNull.ToString(_eventsBus.GetThisUserTimeZoneNum);
            }
            else
            {
                this.cboTimeZone.SelectedValue = sTZPref;
            }


            this.cboTimeZone.DataBind();
        }
        catch (System.Exception eex)
        {
            string sErrorMessage = eex.Message;

            // If binding or selection fails, the list is rebound with the value "0" selected.
            this.cboTimeZone.DataSource = tzs.GetTimeZoneList();
            this.cboTimeZone.DataTextField = "TimeZone_Name";
            this.cboTimeZone.DataValueField = "TimeZone_Code";


            this.cboTimeZone.SelectedValue = "0";

            this.cboTimeZone.DataBind();

        }



        //turn the dates into local time
        System.DateTime startDt;
        System.DateTime endDt;
        // Both UTC values default to the current UTC time, so the hidden fields below still
        // receive a value if reading the row fails.
        System.DateTime startUtcDt = System.DateTime.UtcNow;
        System.DateTime endUtcDt = System.DateTime.UtcNow;
        try
        {
            startUtcDt = Db.getDateTime(dt, 0, "StartUtcDt");
            endUtcDt = Db.getDateTime(dt, 0, "EndUtcDt");
            // The selected dropdown value is parsed as the time zone code. For example, code 5
            // turns the stored UTC start into ConvertUtcToLocal(5, startUtcDt).
            startDt = tzs.ConvertUtcToLocal(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue), startUtcDt);
            endDt = tzs.ConvertUtcToLocal(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue), endUtcDt);
        }
        catch (System.Exception eex)
        {
            string sErrorMessage = eex.Message;

            // On failure both boxes show the current server time. The UTC variables keep whatever
            // was read before the exception.
            startDt = System.DateTime.Now;
            endDt = System.DateTime.Now;
        }

        this.txtStartDt.Text = startDt.ToString();
        this.txtEndDt.Text = endDt.ToString();

        //save start/end dates in UTC for later processing later when user changes timezone
        this.txtStartUtcDt.Value = _cryptoBus.SetHidden(startUtcDt.ToString());
        // The UTC values are stored encrypted in hidden inputs. cboTimeZone_OnSelectedIndexChanged
        // reads them back instead of querying the event again.
        this.txtEndUtcDt.Value = _cryptoBus.SetHidden(endUtcDt.ToString());


        // The plain text columns are copied straight from the first row.
        this.txtEventTitle.Text = Db.getString(dt, 0, "EventTitle");
        this.txtLocation.Text = Db.getString(dt, 0, "Location");
        this.txtDesc.Text = Db.getString(dt, 0, "EventDesc");

    }

    //CboTimeZone_OnSelectedIndexChanged -------------------------------
    protected void cboTimeZone_OnSelectedIndexChanged(Object sender, EventArgs e)
    {
        // Reverses the storage from InitFlds: it decrypts the hidden UTC strings, parses them back
        // to dates, and converts them to the newly selected zone.
        TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];

        System.DateTime startDt;
        System.DateTime endDt;

        try
        {
            startDt = ConvertNull.ToDateTime(_cryptoBus.GetHidden(this.txtStartUtcDt.Value));
            endDt = ConvertNull.ToDateTime(_cryptoBus.GetHidden(this.txtEndUtcDt.Value));


            startDt = tzs.ConvertUtcToLocal(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue), startDt);
            endDt = tzs.ConvertUtcToLocal(ConvertNull.ToInt32(this.cboTimeZone.SelectedValue), endDt);


            this.txtStartDt.Text = startDt.ToString();
            this.txtEndDt.Text = endDt.ToString();
        }
        catch (System.Exception eex)
        {
            // If decrypting, parsing or converting fails, the text boxes keep the values they
            // already had.
            string sErrorMessage = eex.Message;

            startDt = System.DateTime.Now;
            endDt = System.DateTime.Now;
        }


    }

    protected void btnReturn_OnClick(Object sender, EventArgs e)
    {
        Response.Redirect("default.aspx");
    }

    protected void btnModify_OnClick(Object sender, EventArgs e)
    {
        // The id comes from the query string read in Page_Load and is sent on through
        // HashQueryString, as is the delete link.
        Response.Redirect("EventModify.aspx?" + tamperProof.HashQueryString("eID=" + _eventID));
    }

    protected void btnDelete_OnClick(Object sender, EventArgs e)
    {
        Response.Redirect("EventDelete.aspx?" + tamperProof.HashQueryString("eID=" + _eventID));
    }

    protected void btnNew_OnClick(Object sender, EventArgs e)
    {
        // Adding needs no event id, so the plain page address is used.
        Response.Redirect("EventAdd.aspx");
    }
}
