/*
 * Lets an administrator add, edit or view one news item, with the mode chosen on every request by
 * the Action and nID query string values. Page_Load runs before any button handler, so it
 * recomputes _Action and _NewsID each time, and OnSubmit, OnReset, the switch buttons and grid
 * paging all read those two fields. For edits, LoadFields fills the form and writes the record's
 * ID, guid and concurrency value into encrypted hidden inputs, and UpdateData later decrypts them
 * and passes them to News.Update. The News object is created at the start of Page_Load and
 * disposed in Page_Unload, so every handler in between shares the same instance.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Security.Principal;
using System.Web;
using System.Web.Profile;
using System.Web.UI;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

#endregion

/// <summary>
/// Code-behind for the news admin form; each control is declared here and used by the handlers
/// below, and the page derives from BasePage, whose PageInit is called first in Page_Load.
/// </summary>
public class Home_Admin_News_NewsAdmin : BasePage
{

    #region CONTROLS
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    protected System.Web.UI.WebControls.Panel PnlTitle;
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected System.Web.UI.WebControls.Panel PnlDesc;
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected Telerik.WebControls.RadDatePicker RadDatePickerStartDate;
    protected Telerik.WebControls.RadDatePicker RadDatePickerEndDate;
    protected System.Web.UI.WebControls.DropDownList cboHomePage;
    protected System.Web.UI.WebControls.TextBox txtHomePage;
    protected System.Web.UI.WebControls.DropDownList cboActive;
    protected System.Web.UI.WebControls.TextBox txtActive;
    protected System.Web.UI.WebControls.TextBox txtTitle;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvTitle;
    protected System.Web.UI.WebControls.RegularExpressionValidator revTitle;
    protected System.Web.UI.WebControls.Panel RadGridHdrDesc;
    protected Telerik.WebControls.RadEditor RadEditorDesc;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvDesc;
    protected System.Web.UI.WebControls.Panel pnlNewsDesc;
    protected System.Web.UI.WebControls.Panel RadGridHdrLocation;
    protected Telerik.WebControls.RadEditor RadEditorLocation;
    protected System.Web.UI.WebControls.Panel pnlNewsLocation;
    protected System.Web.UI.WebControls.Panel RadGridHdrContact;
    protected Telerik.WebControls.RadEditor RadEditorContact;
    protected System.Web.UI.WebControls.Panel pnlNewsContact;
    protected System.Web.UI.WebControls.Panel pnlNews;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnReset;
    protected System.Web.UI.WebControls.Button btnViewFromEdit;
    protected System.Web.UI.WebControls.Panel PnlViewFromEdit;
    protected System.Web.UI.WebControls.Panel PnlEdit;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.Button btnEditFromView;
    protected System.Web.UI.WebControls.Panel PnlEditFromView;
    protected System.Web.UI.WebControls.Panel PnlView;
    protected App_UserControls_ucFooter UcFooter1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtNewsCID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtNewsID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtNewsGuid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion

    #region DECLARATIONS
    /// <summary>
    /// Business object for news records, created fresh in each Page_Load and disposed in
    /// Page_Unload; every handler that runs in between uses it.
    /// </summary>
    private News _news;
    /// <summary>
    /// Record ID from the nID query value, recomputed on every request; it stays 0 in add mode or
    /// when nID is absent.
    /// </summary>
    private int _NewsID;
    /// <summary>
    /// Encrypts and decrypts the hidden ID, guid and concurrency inputs; it is rebuilt on each
    /// request.
    /// </summary>
    protected CryptoBus _cryptoBus;
    /// <summary>
    /// Current mode, "Add", "Edit" or "View", or empty if Page_Load did not confirm one; OnSubmit
    /// and OnReset do nothing while it is empty.
    /// </summary>
    private string _Action = string.Empty;
    #endregion

    #region PROPERTIES

    /// <summary>
    /// Typed view of the request's profile; the cast throws InvalidCastException if the configured
    /// profile is some other type.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Typed view of the running application object, cast from Context.ApplicationInstance in the
    /// same way.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    #endregion

    #region METHODS

    #region EVENT HANDLERS - PAGE EVENTS

    /// <summary>
    /// Runs before any button or grid event on this request, so the mode and ID it sets are already
    /// in place when those handlers read them. The first request sets up the form for the chosen
    /// mode, while a postback only rechecks permissions and restores the mode.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called before anything else so the base page is set up before the fields and permissions
        // are touched.
        PageInit();

        _news = new News();
        _cryptoBus = new CryptoBus();

        InitFlds();

        // The first request fills the form; a postback keeps the posted control values and only
        // restores _Action and _NewsID.
        if (!Page.IsPostBack)
        {
            if (Page.Request.QueryString["Action"] != null)
            {
                // Matching is case-insensitive, so "EDIT" and "edit" take the same branch.
                switch (Page.Request.QueryString["Action"].ToString().ToLower())
                {
                    case "add":

                        // Add mode needs create permission; without it the request is reported
                        // through ActionReturn and _Action stays empty.
                        if (_news.VerifyNewsCreatePermissions)
                        {
                            _Action = "Add";

                            if (SiteMap.CurrentNode != null)
                            {
                                lblPageTitle.Text = SiteMap.CurrentNode.Title;

                                if (SiteMap.CurrentNode.ResourceKey != null)
                                {
                                    // The page description is read from an include file named by
                                    // the site map node's ResourceKey plus "Add.inc", in the
                                    // folder returned for "incPath"; edit and view use
                                    // "Modify.inc" and "View.inc".
                                    lblPageTitleDesc.Text =
                                        IncUtils.FormatParams(
                                            FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") +
                                                                        SiteMap.CurrentNode.ResourceKey +
                                                                        "Add.inc"));
                                }
                            }

                            // A new item starts out running from now until ten days from now, for
                            // example 09:00 today to 09:00 on the tenth day after.
                            RadDatePickerStartDate.SelectedDate = DateTime.Now;
                            RadDatePickerEndDate.SelectedDate = DateTime.Now.AddDays(10);
                        }
                        else
                        {
                            new ActionReturn(false,
                                             "Error: User passed an Action=Add to page [" +
                                             Request.ServerVariables["SCRIPT_NAME"] +
                                             "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)",
                                             true);
                        }
                        break;

                    case "edit":

                        // An absent nID leaves _NewsID at its default of 0, which the next check
                        // reports.
                        if (Page.Request.QueryString["nID"] != null)
                        {
                            _NewsID = ConvertNull.ToInt32(Page.Request.QueryString["nID"]);
                        }

                        if (_NewsID == 0)
                        {
                            new ActionReturn(false,
                                             "Error: User passed an Action=edit to page [" +
                                             Request.ServerVariables["SCRIPT_NAME"] +
                                             "] but NewsID was not passed in. (Possible QueryString Parameter Tampering)",
                                             true);
                        }

                        // The record is loaded only with modify permission, and _Action becomes
                        // "Edit" only if GetByID finds the row.
                        if (_news.VerifyNewsModifyPermissions)
                        {
                            DataTable dt = new DataTable();
                            
                            // On a first edit request the stored values fill the form, and the
                            // hidden inputs that UpdateData needs are written.
                            if (_news.GetByID(_NewsID, out dt))
                            {
                                _Action = "Edit";

                                LoadFields(dt);

                                if (SiteMap.CurrentNode != null)
                                {
                                    lblPageTitle.Text = SiteMap.CurrentNode.Title;

                                    if (SiteMap.CurrentNode.ResourceKey != null)
                                    {
                                        lblPageTitleDesc.Text =
                                            IncUtils.FormatParams(
                                                FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") +
                                                                            SiteMap.CurrentNode.ResourceKey +
                                                                            "Modify.inc"));
                                    }
                                }

                                // The switch-to-view button is offered only to users who may also
                                // view.
                                if (_news.VerifyNewsViewPermissions)
                                { PnlViewFromEdit.Visible = true; }
                            }
                        }
                        else
                        {
                            new ActionReturn(
                                false, "Error: User passed an Action=edit to page [" +
                                       Request.ServerVariables["SCRIPT_NAME"] + "], NewsID [" + _NewsID +
                                       "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)",
                                true);
                        }
                        
                        break;

                    case "view":

                        if (Page.Request.QueryString["nID"] != null)
                        {
                            _NewsID = ConvertNull.ToInt32(Page.Request.QueryString["nID"]);
                        }

                        if (_NewsID == 0)
                        {
                            new ActionReturn(false,
                                             "Error: User passed an Action=view to page [" +
                                             Request.ServerVariables["SCRIPT_NAME"] +
                                             "] but NewsID was not passed in. (Possible QueryString Parameter Tampering)",
                                             true);
                        }

                        // View mode swaps panels so that only the read-only grid is shown, bound
                        // to the single record returned by GetByID.
                        if (_news.VerifyNewsViewPermissions)
                        {
                            PnlEdit.Visible = false;
                            PnlView.Visible = true;

                            DataTable dt = new DataTable();

                            if (_news.GetByID(_NewsID, out dt))
                            {
                                _Action = "View";

                                // DataBind reads the rows at once, so the table can be disposed
                                // right after.
                                GridView1.DataSource = dt;
                                GridView1.DataBind();

                                if (dt != null)
                                {
                                    dt.Dispose(); dt = null;
                                }

                                if (SiteMap.CurrentNode != null)
                                {
                                    lblPageTitle.Text = SiteMap.CurrentNode.Title;

                                    if (SiteMap.CurrentNode.ResourceKey != null)
                                    {
                                        lblPageTitleDesc.Text =
                                            IncUtils.FormatParams(
                                                FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") +
                                                                            SiteMap.CurrentNode.ResourceKey +
                                                                            "View.inc"));
                                    }
                                }

                                // The switch-to-edit button is offered only to users who may also
                                // modify.
                                if (_news.VerifyNewsModifyPermissions)
                                { PnlEditFromView.Visible = true; }
                            }
                        }
                        break;

                    // Any other Action value is reported with its lower-cased text in the message.
                    default:

                        new ActionReturn(false,
                                         "Error: User passed an unknown Action=[" +
                                         Page.Request.QueryString["Action"].ToString().ToLower() + "] to page [" +
                                         Request.ServerVariables["SCRIPT_NAME"] +
                                         "]. (Possible QueryString Parameter Tampering)",
                                         true);
                        break;
                }
            }
            else
            {
                new ActionReturn(false,
                                 "Error: User did not pass an Action to page [" +
                                 Request.ServerVariables["SCRIPT_NAME"] +
                                 "]. (Possible QueryString Parameter Tampering)",
                                 true);
            }
        }
        else
        {
            // The message label is hidden at the start of every postback, so a result message
            // shows only on the request that set it.
            lblMsg.Visible = false;

            // On a postback the same query string is still on the URL, so the mode is rebuilt from
            // it here.
            if (Page.Request.QueryString["Action"] != null)
            {
                switch (Page.Request.QueryString["Action"].ToString().ToLower())
                {
                    case "add":

                        // No field loading on a postback in add mode; the posted values stay in
                        // the controls for OnSubmit.
                        if (_news.VerifyNewsCreatePermissions)
                        {
                            _Action = "Add";

                        }
                        else
                        {
                            new ActionReturn(false,
                                             "Error: User passed an Action=Add to page [" +
                                             Request.ServerVariables["SCRIPT_NAME"] +
                                             "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)",
                                             true);
                        }
                        break;

                    case "edit":

                        if (Page.Request.QueryString["nID"] != null)
                        {
                            _NewsID = ConvertNull.ToInt32(Page.Request.QueryString["nID"]);
                        }

                        if (_NewsID == 0)
                        {
                            new ActionReturn(false,
                                             "Error: User passed an Action=edit to page [" +
                                             Request.ServerVariables["SCRIPT_NAME"] +
                                             "] but NewsID was not passed in. (Possible QueryString Parameter Tampering)",
                                             true);
                        }

                        // Edit is confirmed again on every postback with the same permission and
                        // existence checks as on the first request, but the form is not reloaded,
                        // so the user's unsaved edits reach OnSubmit.
                        if (_news.VerifyNewsModifyPermissions)
                        {
                            DataTable dt = new DataTable();

                            // The row is fetched only to confirm it exists; if it does not,
                            // _Action stays empty and submit and reset do nothing.
                            if (_news.GetByID(_NewsID, out dt))
                            {
                                _Action = "Edit";

                                if (_news.VerifyNewsViewPermissions)
                                { PnlViewFromEdit.Visible = true; }
                            }
                        }
                        else
                        {
                            new ActionReturn(
                                false, "Error: User passed an Action=edit to page [" +
                                       Request.ServerVariables["SCRIPT_NAME"] + "], NewsID [ " + _NewsID +
                                       "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)",
                                true);
                        }
                        break;

                    // A view postback only restores _NewsID, which paging and the switch-to-edit
                    // button need; _Action stays empty.
                    case "view":

                        if (Page.Request.QueryString["nID"] != null)
                        {
                            _NewsID = ConvertNull.ToInt32(Page.Request.QueryString["nID"]);
                        }

                        break;

                    default:

                        new ActionReturn(false,
                                         "Error: User passed an unknown Action=[" +
                                         Page.Request.QueryString["Action"].ToString().ToLower() + "] to page [" +
                                         Request.ServerVariables["SCRIPT_NAME"] +
                                         "]. (Possible QueryString Parameter Tampering)",
                                         true);

                        break;
                }

            }
            else
            {
                new ActionReturn(false,
                                 "Error: User did not pass an Action to page [" +
                                 Request.ServerVariables["SCRIPT_NAME"] +
                                 "]. (Possible QueryString Parameter Tampering)",
                                 true);
            }
        }
    }

    /// <summary>
    /// Runs at the end of each request and disposes the News object created in Page_Load.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_news != null)
        {
            _news.Dispose();
            _news = null;
        }


        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    #endregion

    #region METHODS - CONTROLS

    /// <summary>
    /// Sets up the lists, button attributes, skins and validators.
    /// </summary>
    private void InitFlds()
    {
        // The lists and attributes are set only on the first request; on postbacks the controls
        // keep them through view state.
        if (!Page.IsPostBack)
        {
            Combo combo = new Combo();
            // Both lists take their items from Combo.GetMyBoolean, shown from the OptionText
            // column with values from the OptionValue column; ResetFields and LoadFields choose
            // items by those values.
            cboHomePage.DataSource = combo.GetMyBoolean();
            cboHomePage.DataTextField = "OptionText";
            cboHomePage.DataValueField = "OptionValue";
            cboHomePage.DataBind();

            cboActive.DataSource = combo.GetMyBoolean();
            cboActive.DataTextField = "OptionText";
            cboActive.DataValueField = "OptionValue";
            cboActive.DataBind();

            btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnSubmit.Attributes.Add("Title", "Submit");

            btnReset.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnReset.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnReset.Attributes.Add("Title", "Reset");

            btnViewFromEdit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnViewFromEdit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnViewFromEdit.Attributes.Add("Title", "Switch to View");

            btnEditFromView.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnEditFromView.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnEditFromView.Attributes.Add("Title", "Switch to Edit");

            // Editor skins follow the page theme, and the date pickers use the theme name with
            // "Popup" added.
            RadEditorDesc.Skin = Page.Theme;
            RadEditorLocation.Skin = Page.Theme;
            RadEditorContact.Skin = Page.Theme;

            RadDatePickerStartDate.Calendar.Skin = Page.Theme + "Popup";
            RadDatePickerStartDate.DateInput.Skin = Page.Theme + "Popup";
            RadDatePickerEndDate.Calendar.Skin = Page.Theme + "Popup";
            RadDatePickerEndDate.DateInput.Skin = Page.Theme + "Popup";
        }

        // The title pattern is the string from ValidationStringTicks with "{1,255}" added, so the
        // quantifier applies to the last element of that string and limits the title to 1 to 255
        // matches of it. These validator settings run on every request, postbacks included.
        revTitle.ValidationExpression = DataValidation.ValidationStringTicks() +
                                        "{1,255}";
        revTitle.ErrorMessage = "Title contains invalid data";
        rfvTitle.ErrorMessage = "Must enter a News Title.";
        rfvDesc.ErrorMessage = "Must enter a News Description.";

    }

    #endregion

    #region METHODS - INSERT

    /// <summary>
    /// Called only by OnSubmit when the mode is "Add" and the page is valid.
    /// </summary>
    private void InsertData()
    {
        string err = string.Empty;

        // The editor HTML and plain text are HTML-encoded before saving, and LoadFields decodes
        // them again. A "<p>" is stored as "&lt;p&gt;". If either side changes, the other must
        // change with it. The title is saved as typed.
        if (_news.Insert(ConvertNull.ToBoolean(cboActive.SelectedValue), RadDatePickerStartDate.SelectedDate,
                         RadDatePickerEndDate.SelectedDate, ConvertNull.ToBoolean(cboHomePage.SelectedValue), txtTitle.Text,
                         HttpUtility.HtmlEncode(RadEditorDesc.Html), HttpUtility.HtmlEncode(RadEditorDesc.Text),
                         HttpUtility.HtmlEncode(RadEditorLocation.Html), HttpUtility.HtmlEncode(RadEditorLocation.Text),
                         HttpUtility.HtmlEncode(RadEditorContact.Html), HttpUtility.HtmlEncode(RadEditorContact.Text), out err))
        {
            // On success the form is cleared so another item can be entered.
            lblMsg.Text = "Successfully Added News";
            lblMsg.Visible = true;
            ResetFields();
        }
        else
        {
            // On failure the entered values stay in the form and the error text from Insert is
            // shown.
            lblMsg.Text = err;
            lblMsg.Visible = true;
        }
    }

    /// <summary>
    /// Routes a valid submit to insert or update by the mode Page_Load set on this request; in view
    /// mode or with no confirmed mode nothing happens.
    /// </summary>
    protected void OnSubmit(object sender, EventArgs e)
    {
        // If any validator fails, nothing is saved and the validation summary shows the errors.
        if (Page.IsValid)
        {
            switch (_Action.ToLower())
            {
                case "add":
                    InsertData();
                    break;

                case "edit":
                    UpdateData();

                    // The form is reloaded from the database whether or not the update succeeded.
                    // This replaces the blank fields left by ResetFields and writes hidden inputs
                    // with the concurrency value that is now stored.
                    DataTable dt = new DataTable();

                    if (_news.GetByID(_NewsID, out dt))
                    { LoadFields(dt); }

                    break;
            }
        }
    }

    #endregion

    #region METHODS - RESET

    /// <summary>
    /// Restores add-mode defaults: dates now and ten days on, both lists "True", title and editors
    /// empty.
    /// </summary>
    private void ResetFields()
    {
        RadDatePickerStartDate.SelectedDate = DateTime.Now;
        RadDatePickerEndDate.SelectedDate = DateTime.Now.AddDays(10);
        // SelectedValue "True" assumes GetMyBoolean returns an item with that OptionValue.
        cboHomePage.SelectedValue = "True";
        cboActive.SelectedValue = "True";
        txtTitle.Text = string.Empty;

        // Only the editors' Html is cleared here; the display text boxes used by MakeReadOnly keep
        // whatever they held.
        RadEditorDesc.Html = string.Empty;
        RadEditorLocation.Html = string.Empty;
        RadEditorContact.Html = string.Empty;
    }

    /// <summary>
    /// Turns the form into a read-only display by disabling the date popups, replacing the lists
    /// with text boxes, and locking the title, the editors and the buttons.
    /// </summary>
    private void MakeReadOnly()
    {
        RadDatePickerStartDate.DatePopupButton.Enabled = false;
        RadDatePickerStartDate.CssClass = "FldReadOnly";

        RadDatePickerEndDate.DatePopupButton.Enabled = false;
        RadDatePickerEndDate.CssClass = "FldReadOnly";

        // The text boxes shown in place of the lists hold the option text that LoadFields copies
        // from the selected item.
        cboHomePage.Visible = false;
        txtHomePage.Visible = true;

        cboActive.Visible = false;
        txtActive.Visible = true;

        txtTitle.ReadOnly = true;
        txtTitle.CssClass = "FldReadOnly";
        
        // Each editor is both made non-editable and denied permission.
        RadEditorDesc.Editable = false;
        RadEditorDesc.HasPermission = false;
        RadEditorLocation.Editable = false;
        RadEditorLocation.HasPermission = false;
        RadEditorContact.Editable = false;
        RadEditorContact.HasPermission = false;

        btnSubmit.Visible = false;
        btnReset.Visible = false;
    }

    #endregion

    #region METHODS - LOAD

    /// <summary>
    /// Fills the form from row 0 of the table and writes encrypted copies of the ID, guid and
    /// concurrency value to hidden inputs for UpdateData.
    /// </summary>
    private void LoadFields(DataTable p_dt)
    {
        RadDatePickerStartDate.SelectedDate = Db.getDateTime(p_dt, 0, "StartDt");
        RadDatePickerEndDate.SelectedDate = Db.getDateTime(p_dt, 0, "EndDt");
        
        // A blank stored flag selects the first list item and clears the display text; otherwise
        // the stored string must equal an OptionValue, or DropDownList throws
        // ArgumentOutOfRangeException.
        if (Db.getString(p_dt, 0, "HomePageFlag").Trim() == string.Empty)
        {
            cboHomePage.SelectedIndex = 0;
            txtHomePage.Text = string.Empty;
        }
        else
        {
            // The chosen item's text is copied into the text box that MakeReadOnly shows in place
            // of the list.
            cboHomePage.SelectedValue = Db.getString(p_dt, 0, "HomePageFlag");
            txtHomePage.Text = cboHomePage.SelectedItem.Text;
        }

        if (Db.getString(p_dt, 0, "ActiveFlag").Trim() == string.Empty)
        {
            cboActive.SelectedIndex = 0;
            txtActive.Text = string.Empty;
        }
        else
        {
            cboActive.SelectedValue = Db.getString(p_dt, 0, "ActiveFlag");
            txtActive.Text = cboActive.SelectedItem.Text;
        }
        
        txtTitle.Text = Db.getString(p_dt, 0, "Title");
        // The editor HTML is stored encoded, as InsertData and UpdateData write it, so it is
        // decoded before display; for example "&lt;b&gt;" comes back as "<b>".
        RadEditorDesc.Html = HttpUtility.HtmlDecode(Db.getString(p_dt, 0, "DescHtml"));
        RadEditorLocation.Html = HttpUtility.HtmlDecode(Db.getString(p_dt, 0, "LocationHtml"));
        RadEditorContact.Html = HttpUtility.HtmlDecode(Db.getString(p_dt, 0, "ContactHtml"));

        // Each value is turned into a string and passed through SetHidden before going into a
        // hidden input; UpdateData reverses this with GetHidden.
        txtNewsID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(p_dt, 0, "NewsID")));
        txtNewsGuid.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getString(p_dt, 0, "NewsGuid")));
        txtNewsCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(p_dt, 0, "ConcurrencyID")));
    }

    #endregion

    #region METHODS - RESET

    /// <summary>
    /// Reset clears the form in add mode or reloads the stored record in edit mode; in any other
    /// mode it does nothing.
    /// </summary>
    protected void OnReset(object sender, EventArgs e)
    {
        switch (_Action.ToLower())
        {
            case "add":
                ResetFields();
                break;

            case "edit":
                /* load fields again and overwrite any changes that were not saved */

                DataTable dt = new DataTable();

                // If the record is no longer found, the form keeps its current values.
                if (_news.GetByID(_NewsID, out dt))
                { LoadFields(dt); }
                
                break;
        }
    }

    #endregion

    #region METHODS - UPDATE

    /// <summary>
    /// Saves the form over an existing record, using only the ID, guid and concurrency value
    /// decrypted from the hidden inputs, not the query string.
    /// </summary>
    private void UpdateData()
    {
        string err = string.Empty;

        // A result of 0 stops the save with a generic message before Update is called; the guid
        // and concurrency checks below work the same way, on an empty string and on 0.
        int nID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtNewsID.Value));
        if (nID == 0)
        {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }

        string myGuid = ConvertNull.ToGuidString(_cryptoBus.GetHidden(txtNewsGuid.Value));
        if (myGuid.Trim() == string.Empty)
        {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }

        // The concurrency value written by the last LoadFields goes to Update with the changes.
        int calendarCId = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtNewsCID.Value));
        if (calendarCId == 0)
        {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }

        // The editor HTML and plain text are encoded as in InsertData, so LoadFields can decode
        // them; the title is sent as typed.
        if (_news.Update(nID, myGuid, ConvertNull.ToBoolean(cboActive.SelectedValue), RadDatePickerStartDate.SelectedDate,
                         RadDatePickerEndDate.SelectedDate, ConvertNull.ToBoolean(cboHomePage.SelectedValue), txtTitle.Text,
                         HttpUtility.HtmlEncode(RadEditorDesc.Html), HttpUtility.HtmlEncode(RadEditorDesc.Text),
                         HttpUtility.HtmlEncode(RadEditorLocation.Html), HttpUtility.HtmlEncode(RadEditorLocation.Text),
                         HttpUtility.HtmlEncode(RadEditorContact.Html), HttpUtility.HtmlEncode(RadEditorContact.Text), calendarCId, out err))
        {
            lblMsg.Text = "Successfully Updated News";
            lblMsg.Visible = true;
            // The cleared fields are refilled straight away by OnSubmit's reload in edit mode.
            ResetFields();
        }
        else
        {
            lblMsg.Text = err;
            lblMsg.Visible = true;
        }
    }

    #endregion
    /// <summary>
    /// Redirects to this same page in view mode for the current _NewsID; with _NewsID 42 the text
    /// passed to HashQueryString is "Action=view&amp;nID=42".
    /// </summary>
    protected void OnSwitchToView(object sender, EventArgs e)
    {
        // Response.Redirect ends the response by default, so nothing after this call runs on this
        // request.
        Response.Redirect(
            Request.
                ServerVariables
                ["SCRIPT_NAME"]
            + "?" +
            tamperProof.HashQueryString("Action=view&nID=" + _NewsID));
    }

    /// <summary>
    /// Redirects to this page in edit mode for the current _NewsID, using the same query string
    /// handling as OnSwitchToView.
    /// </summary>
    protected void OnSwitchToEdit(object sender, EventArgs e)
    {
        Response.Redirect(
            Request.
                ServerVariables
                ["SCRIPT_NAME"]
            + "?" +
            tamperProof.HashQueryString("Action=edit&nID=" + _NewsID));
    }

    /// <summary>
    /// Handles the OnPageIndexChanging event of the GridView1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewPageEventArgs"/> instance containing the event data.</param>
    protected void GridView1_OnPageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        // The new page index must be set before DataBind, which reads it; the grid has no data
        // source on a postback, so the record is fetched again.
        GridView1.PageIndex = e.NewPageIndex;

        DataTable dt = new DataTable();

        // _NewsID was restored from nID by Page_Load in the view postback branch before this event
        // fired.
        if (_news.GetByID(_NewsID, out dt))
        {
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        // The table is disposed whether or not GetByID succeeded, and only if it is not null.
        if (dt != null)
        {
            dt.Dispose(); dt = null;
        }
    }
    
    #endregion
}
