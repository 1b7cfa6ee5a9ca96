/*
 * Displays one user's profile in form fields. Page_Load picks the user from the uID or gID
 * query-string value, fetches that user's record through UserAdmin, and copies its columns into
 * the page's text boxes through LoadFields. Visibility of the pnlHomeOn panel is decided after
 * loading, because it reads the chkViewResidence value that LoadFields sets when a record is
 * found. The page title and description come from the site map on the first request only. The two
 * business objects created in Page_Load are disposed in Page_Unload.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Web;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;

/// <summary>
/// Home_Team_UserView class.
/// </summary>
/// <remarks>
/// Read-only view of a single user's profile.
/// </remarks>
public class Home_Team_UserView : BasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// UcHeaderInclude1 control.
    /// </summary>
    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    
    /// <summary>
    /// UcHeader1 control.
    /// </summary>
    protected global::App_Controls_ucHeader UcHeader1;
    
    /// <summary>
    /// UcBreadCrumb1 control.
    /// </summary>
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    
    /// <summary>
    /// lblPageTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal lblPageTitle;
    
    /// <summary>
    /// PnlTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel PnlTitle;
    
    /// <summary>
    /// lblPageTitleDesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal lblPageTitleDesc;
    
    /// <summary>
    /// PnlDesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel PnlDesc;
    
    /// <summary>
    /// txtSalutation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtSalutation;
    
    /// <summary>
    /// txtFirstName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFirstName;
    
    /// <summary>
    /// txtMI control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMI;
    
    /// <summary>
    /// txtLastName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLastName;
    
    /// <summary>
    /// txtTimeZone control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTimeZone;
    
    /// <summary>
    /// txtMaidenName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMaidenName;
    
    /// <summary>
    /// txtNickname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNickname;
    
    /// <summary>
    /// txtEmail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    
    /// <summary>
    /// pnlBasicInfo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel pnlBasicInfo;
    
    /// <summary>
    /// txtIMMSN control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtIMMSN;
    
    /// <summary>
    /// txtIMAOL control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtIMAOL;
    
    /// <summary>
    /// txtIMYahoo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtIMYahoo;
    
    /// <summary>
    /// txtIMOther control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtIMOther;
    
    /// <summary>
    /// PnlIM control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel PnlIM;
    
    /// <summary>
    /// chkViewResidence control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkViewResidence;
    
    /// <summary>
    /// txtAddress1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAddress1;
    
    /// <summary>
    /// txtAddress2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAddress2;
    
    /// <summary>
    /// txtCity control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCity;
    
    /// <summary>
    /// txtState control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtState;
    
    /// <summary>
    /// txtZip control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtZip;
    
    /// <summary>
    /// txtCountry control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCountry;
    
    /// <summary>
    /// txtPhone1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPhone1;
    
    /// <summary>
    /// txtPhoneExt1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPhoneExt1;
    
    /// <summary>
    /// txtPhone2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPhone2;
    
    /// <summary>
    /// txtPhoneExt2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPhoneExt2;
    
    /// <summary>
    /// txtPhone3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPhone3;
    
    /// <summary>
    /// txtPhoneExt3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPhoneExt3;
    
    /// <summary>
    /// txtFax control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    
    /// <summary>
    /// txtCellPhone control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCellPhone;
    
    /// <summary>
    /// pnlHome control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel pnlHome;
    
    /// <summary>
    /// pnlHomeOn control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel pnlHomeOn;
    
    /// <summary>
    /// txtCompanyName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyName;
    
    /// <summary>
    /// txtTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    
    /// <summary>
    /// txtCompanyAddress1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyAddress1;
    
    /// <summary>
    /// txtCompanyAddress2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyAddress2;
    
    /// <summary>
    /// txtCompanyCity control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyCity;
    
    /// <summary>
    /// txtCompanyState control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyState;
    
    /// <summary>
    /// txtCompanyZip control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyZip;
    
    /// <summary>
    /// txtCompanyCountry control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyCountry;
    
    /// <summary>
    /// txtCompanyPhone1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPhone1;
    
    /// <summary>
    /// txtCompanyPhoneExt1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPhoneExt1;
    
    /// <summary>
    /// txtCompanyPhone2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPhone2;
    
    /// <summary>
    /// txtCompanyPhoneExt2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPhoneExt2;
    
    /// <summary>
    /// txtCompanyPhone3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPhone3;
    
    /// <summary>
    /// txtCompanyPhoneExt3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPhoneExt3;
    
    /// <summary>
    /// txtCompanyFax control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyFax;
    
    /// <summary>
    /// txtCompanyCellPhone control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyCellPhone;
    
    /// <summary>
    /// txtCompanyPager control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPager;
    
    /// <summary>
    /// txtCompanyPagerPin control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCompanyPagerPin;
    
    /// <summary>
    /// PnlCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel PnlCompany;
    
    /// <summary>
    /// UcFooter1 control.
    /// </summary>
    protected global::App_UserControls_ucFooter UcFooter1;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Created fresh in every Page_Load and released in Page_Unload; LoadFields also uses it for
    /// the salutation, state and country lookups.
    /// </summary>
    private UserAdmin _userAdmin;
    private AppRoles _appRoles;
    /// <summary>
    /// Zero means no uID was supplied; Page_Load uses that to choose between the ID and GUID
    /// lookups.
    /// </summary>
    private int _UserID;
    /// <summary>
    /// Stays empty unless a gID value is supplied, so empty is the "not given" marker tested
    /// alongside a zero _UserID.
    /// </summary>
    private string _UserGuid = string.Empty;
    /// <summary>
    /// Set to "View" only once a user record has been found; otherwise it stays empty.
    /// </summary>
    private string _Action = string.Empty;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            // Casts the request's profile object to the default profile type, so the cast fails if
            // a different profile type is configured.
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            // Casts the running application object to the site's global application class for
            // typed access.
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    public Home_Team_UserView() {
    }
    
    /// <summary>
    /// Order matters here: identifiers are parsed before the lookup, the fields are loaded before
    /// the panel check reads chkViewResidence, and page titles are filled last on the first request
    /// only.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        base.PageInit();
        _userAdmin = new UserAdmin();
        _appRoles = new AppRoles();
        
        string userIdParam = this.Page.Request.QueryString["uID"];
        if (userIdParam != null) {
            // The raw uID text is converted here; only a nonzero result makes the ID lookup win
            // over any GUID.
            _UserID = ConvertNull.ToInt32(userIdParam);
        }
        string userGuidParam = this.Page.Request.QueryString["gID"];
        if (userGuidParam != null) {
            _UserGuid = ConvertNull.ToGuidString(userGuidParam);
        }
        // Reached when neither identifier was given or both converted to their empty values; the
        // ActionReturn is built with a failure flag, the message and a true third argument.
        if (_UserID == 0 && _UserGuid == string.Empty) {
            new ActionReturn(false, "Error: User did not pass UserID in. (Possible QueryString Parameter Tampering)", true);
        }
        
        DataTable userTable = new DataTable();
        bool found;
        // The ID takes precedence, for example uID=42 with a gID also present still calls
        // GetByUserID(42), and the GUID is never consulted.
        if (_UserID != 0) {
            found = _userAdmin.GetByUserID(_UserID, out userTable);
        } else {
            found = _userAdmin.GetByUserGuid(_UserGuid, out userTable);
        }
        // When no record is found, every field keeps its markup default and _Action stays empty.
        if (found) {
            _Action = "View";
            LoadFields(userTable);
        }
        
        // Super users and the profile's own user always see the residence panel, whatever the
        // checkbox holds.
        if (_appRoles.IsSuper() || _userAdmin.IsSameUserID(_UserID)) {
            pnlHomeOn.Visible = true;
        } else if (!chkViewResidence.Checked) {
            pnlHomeOn.Visible = _userAdmin.VerifyMemberResidenceViewPermissions;
        }
        
        // The title literals are filled only on the first request, not on postbacks.
        if (!this.Page.IsPostBack) {
            InitFlds();
        }
    }
    
    /// <summary>
    /// The null checks skip objects that were never created, for example when Page_Load failed
    /// before creating them. Clearing the fields afterwards means a second unload call does
    /// nothing.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e) {
        if (_userAdmin != null) {
            _userAdmin.Dispose();
            _userAdmin = null;
        }
        if (_appRoles != null) {
            _appRoles.Dispose();
            _appRoles = null;
        }
    }
    
    /// <summary>
    /// With no current site-map node, both title literals keep their markup values. Without a
    /// ResourceKey, only the title is set.
    /// </summary>
    protected void InitFlds() {
        SiteMapNode node = SiteMap.CurrentNode;
        if (node != null) {
            lblPageTitle.Text = node.Title;
            if (node.ResourceKey != null) {
                // The description file is named after the node's ResourceKey, so a key of
                // "UserView" reads the file "UserView.inc" under the configured incPath folder.
                // Its contents are passed through IncUtils.FormatParams before display.
                string incFile = ConvertPaths.GetPath("incPath") + node.ResourceKey + ".inc";
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(incFile));
            }
        }
    }
    
    /// <summary>
    /// Every plain column in LoadFields is read through this helper, which passes 0 and the column
    /// name to Db.getString.
    /// </summary>
    private static string GetValue(DataTable p_dt, string column) {
        return Db.getString(p_dt, 0, column);
    }
    
    /// <summary>
    /// Turns a stored code into display text. A blank code or the code "AA" gives empty text
    /// without calling the lookup. Any other code is passed untrimmed, so " TX " reaches the lookup
    /// as " TX ".
    /// </summary>
    private static string GetLookupText(DataTable p_dt, string column, Func<string, string> lookup) {
        string code = GetValue(p_dt, column);
        string trimmed = code.Trim();
        if (trimmed == string.Empty || trimmed == "AA") {
            return string.Empty;
        }
        return lookup(code);
    }
    
    /// <summary>
    /// Expects the table filled by GetByUserID or GetByUserGuid, carrying every column named below;
    /// the company columns follow the home ones, with a Company prefix.
    /// </summary>
    private void LoadFields(DataTable p_dt) {
        // The salutation code goes straight to GetSalutationText, without the blank and "AA"
        // filtering that GetLookupText applies to state and country.
        txtSalutation.Text = _userAdmin.GetSalutationText(GetValue(p_dt, "Salutation"));
        txtFirstName.Text = GetValue(p_dt, "FirstNm");
        txtMI.Text = GetValue(p_dt, "MiddleNm");
        txtLastName.Text = GetValue(p_dt, "LastNm");
        
        // The time-zone source is read from application state under "tzs", and the cast happens
        // outside the try block below.
        TimeZoneSource timeZones = (TimeZoneSource)HttpContext.Current.Application["tzs"];
        // Any exception from the zone-number read, the lookup or the name access is swallowed,
        // leaving txtTimeZone as it was while the remaining fields still load.
        try {
            TZSClass zoneInfo = timeZones.GetTimeZoneInfo(Db.getInt32(p_dt, 0, "TimeZoneNum"));
            txtTimeZone.Text = zoneInfo.TimeZone_Name;
        } catch (Exception) {
        }
        
        txtMaidenName.Text = GetValue(p_dt, "MaidenNm");
        txtNickname.Text = GetValue(p_dt, "NickNm");
        txtEmail.Text = GetValue(p_dt, "Email");
        // This checkbox value is what Page_Load tests afterwards to decide whether the permission
        // check controls pnlHomeOn.
        chkViewResidence.Checked = Db.getBoolean(p_dt, 0, "ViewResidence");
        
        txtAddress1.Text = GetValue(p_dt, "Address1");
        txtAddress2.Text = GetValue(p_dt, "Address2");
        txtCity.Text = GetValue(p_dt, "City");
        // State and country go through GetLookupText so that blank or "AA" codes show as empty
        // rather than being looked up.
        txtState.Text = GetLookupText(p_dt, "State", _userAdmin.GetStateText);
        txtZip.Text = GetValue(p_dt, "Zip");
        txtCountry.Text = GetLookupText(p_dt, "Country", _userAdmin.GetCountryText);
        txtPhone1.Text = GetValue(p_dt, "Phone1");
        txtPhone2.Text = GetValue(p_dt, "Phone2");
        txtPhone3.Text = GetValue(p_dt, "Phone3");
        txtPhoneExt1.Text = GetValue(p_dt, "PhoneExt1");
        txtPhoneExt2.Text = GetValue(p_dt, "PhoneExt2");
        txtPhoneExt3.Text = GetValue(p_dt, "PhoneExt3");
        txtFax.Text = GetValue(p_dt, "Fax");
        txtCellPhone.Text = GetValue(p_dt, "CellPhone");
        
        txtIMMSN.Text = GetValue(p_dt, "IM_MSN");
        txtIMAOL.Text = GetValue(p_dt, "IM_AOL");
        txtIMYahoo.Text = GetValue(p_dt, "IM_Yahoo");
        txtIMOther.Text = GetValue(p_dt, "IM_Other");
        
        txtTitle.Text = GetValue(p_dt, "Title");
        txtCompanyName.Text = GetValue(p_dt, "CompanyNm");
        txtCompanyAddress1.Text = GetValue(p_dt, "CompanyAddress1");
        txtCompanyAddress2.Text = GetValue(p_dt, "CompanyAddress2");
        txtCompanyCity.Text = GetValue(p_dt, "CompanyCity");
        // Company state and country use the same lookups and filtering as the home address.
        txtCompanyState.Text = GetLookupText(p_dt, "CompanyState", _userAdmin.GetStateText);
        txtCompanyZip.Text = GetValue(p_dt, "CompanyZip");
        txtCompanyCountry.Text = GetLookupText(p_dt, "CompanyCountry", _userAdmin.GetCountryText);
        txtCompanyPhone1.Text = GetValue(p_dt, "CompanyPhone1");
        txtCompanyPhone2.Text = GetValue(p_dt, "CompanyPhone2");
        txtCompanyPhone3.Text = GetValue(p_dt, "CompanyPhone3");
        txtCompanyPhoneExt1.Text = GetValue(p_dt, "CompanyPhoneExt1");
        txtCompanyPhoneExt2.Text = GetValue(p_dt, "CompanyPhoneExt2");
        txtCompanyPhoneExt3.Text = GetValue(p_dt, "CompanyPhoneExt3");
        txtCompanyFax.Text = GetValue(p_dt, "CompanyFax");
        txtCompanyCellPhone.Text = GetValue(p_dt, "CompanyCellPhone");
        // The pager text box reads the CompanyPagerNum column, not a column named after the
        // control.
        txtCompanyPager.Text = GetValue(p_dt, "CompanyPagerNum");
        txtCompanyPagerPin.Text = GetValue(p_dt, "CompanyPagerPin");
    }
}

#pragma warning restore 1591
