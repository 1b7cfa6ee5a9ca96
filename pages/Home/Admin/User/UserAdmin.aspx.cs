/// <summary>
/// Serves one page that adds a new user, edits an existing user's profile, or shows it read-only,
/// chosen by the Action query-string value. Page_Load creates the business objects and checks the
/// caller's rights for that action. On the first request it fills the dropdowns, validators and
/// role list through InitFlds, then loads the user's row with LoadFields. On postbacks it sets
/// _Action and the password and hint state again, so OnSubmit and OnReset can send the form to
/// InsertData, UpdateData, ResetFields or LoadFields. The user's encrypted GUID and two concurrency
/// IDs go out in hidden fields from LoadFields and come back in UpdateData. Page_Unload disposes
/// the business objects.
/// </summary>
public class Home_Admin_User_UserAdmin : BasePage, System.Web.SessionState.IRequiresSessionState {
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
    protected System.Web.UI.WebControls.DropDownList cboSalutation;
    protected System.Web.UI.WebControls.TextBox txtSalutation;
    protected System.Web.UI.WebControls.TextBox txtFirstName;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvFirstName;
    protected System.Web.UI.WebControls.RegularExpressionValidator revFirstName;
    protected System.Web.UI.WebControls.TextBox txtMI;
    protected System.Web.UI.WebControls.RegularExpressionValidator revMI;
    protected System.Web.UI.WebControls.TextBox txtLastName;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvLastName;
    protected System.Web.UI.WebControls.RegularExpressionValidator revLastName;
    protected System.Web.UI.WebControls.TextBox txtTimeZone;
    protected System.Web.UI.WebControls.DropDownList cboTimeZone;
    protected System.Web.UI.WebControls.TextBox txtMaidenName;
    protected System.Web.UI.WebControls.RegularExpressionValidator revMaidenName;
    protected System.Web.UI.WebControls.TextBox txtNickname;
    protected System.Web.UI.WebControls.RegularExpressionValidator revNickname;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator revEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator rev2Email;
    protected System.Web.UI.WebControls.Panel pnlBasicInfo;
    protected System.Web.UI.WebControls.Button BtnChgPwd;
    protected System.Web.UI.WebControls.Panel pnlChgPwdBtn;
    protected System.Web.UI.WebControls.DropDownList cboRole;
    protected System.Web.UI.WebControls.TextBox txtRole;
    protected System.Web.UI.WebControls.Panel pnlPwdLbl;
    protected System.Web.UI.WebControls.TextBox txtLoginID;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvLoginID;
    protected System.Web.UI.WebControls.RegularExpressionValidator revLoginID;
    protected System.Web.UI.WebControls.TextBox txtPwd;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvPwd;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPwd;
    protected System.Web.UI.WebControls.Panel pnlPwd;
    protected System.Web.UI.WebControls.DropDownList cboAllowed;
    protected System.Web.UI.WebControls.TextBox txtAllowed;
    protected System.Web.UI.WebControls.DropDownList cboLocked;
    protected System.Web.UI.WebControls.TextBox txtLocked;
    protected System.Web.UI.WebControls.DropDownList cboPasswordHint;
    protected System.Web.UI.WebControls.TextBox txtPasswordHint;
    protected System.Web.UI.WebControls.TextBox txtPasswordHintAnswer;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvPasswordHintAnswer;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPasswordHintAnswer;
    protected System.Web.UI.WebControls.Panel pnlPwdHint;
    protected System.Web.UI.WebControls.TextBox txtMaxTotFileSizeUpload;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvMaxTotFileSizeUpload;
    protected System.Web.UI.WebControls.RangeValidator rvMaxTotFileSizeUpload;
    protected System.Web.UI.WebControls.Panel pnlSystem;
    protected System.Web.UI.WebControls.Panel pnlSystemOn;
    protected System.Web.UI.WebControls.TextBox txtIMMSN;
    protected System.Web.UI.WebControls.RegularExpressionValidator revIMMSN;
    protected System.Web.UI.WebControls.TextBox txtIMAOL;
    protected System.Web.UI.WebControls.RegularExpressionValidator revIMAOL;
    protected System.Web.UI.WebControls.TextBox txtIMYahoo;
    protected System.Web.UI.WebControls.RegularExpressionValidator revIMYahoo;
    protected System.Web.UI.WebControls.TextBox txtIMOther;
    protected System.Web.UI.WebControls.RegularExpressionValidator revIMOther;
    protected System.Web.UI.WebControls.Panel PnlIM;
    protected System.Web.UI.WebControls.CheckBox chkViewResidence;
    protected System.Web.UI.WebControls.TextBox txtAddress1;
    protected System.Web.UI.WebControls.RegularExpressionValidator revAddress1;
    protected System.Web.UI.WebControls.TextBox txtAddress2;
    protected System.Web.UI.WebControls.RegularExpressionValidator revAddress2;
    protected System.Web.UI.WebControls.TextBox txtCity;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCity;
    protected System.Web.UI.WebControls.DropDownList cboState;
    protected System.Web.UI.WebControls.TextBox txtState;
    protected System.Web.UI.WebControls.TextBox txtZip;
    protected System.Web.UI.WebControls.RegularExpressionValidator revZip;
    protected System.Web.UI.WebControls.DropDownList cboCountry;
    protected System.Web.UI.WebControls.TextBox txtCountry;
    protected System.Web.UI.WebControls.TextBox txtPhone1;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhone1;
    protected System.Web.UI.WebControls.TextBox txtPhoneExt1;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhoneExt1;
    protected System.Web.UI.WebControls.TextBox txtPhone2;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhone2;
    protected System.Web.UI.WebControls.TextBox txtPhoneExt2;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhoneExt2;
    protected System.Web.UI.WebControls.TextBox txtPhone3;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhone3;
    protected System.Web.UI.WebControls.TextBox txtPhoneExt3;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhoneExt3;
    protected System.Web.UI.WebControls.TextBox txtFax;
    protected System.Web.UI.WebControls.RegularExpressionValidator revFax;
    protected System.Web.UI.WebControls.TextBox txtCellPhone;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCellPhone;
    protected System.Web.UI.WebControls.Panel pnlHome;
    protected System.Web.UI.WebControls.Panel pnlHomeOn;
    protected System.Web.UI.WebControls.TextBox txtCompanyName;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyName;
    protected System.Web.UI.WebControls.TextBox txtTitle;
    protected System.Web.UI.WebControls.RegularExpressionValidator revTitle;
    protected System.Web.UI.WebControls.TextBox txtCompanyAddress1;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyAddress1;
    protected System.Web.UI.WebControls.TextBox txtCompanyAddress2;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyAddress2;
    protected System.Web.UI.WebControls.TextBox txtCompanyCity;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyCity;
    protected System.Web.UI.WebControls.DropDownList cboCompanyState;
    protected System.Web.UI.WebControls.TextBox txtCompanyState;
    protected System.Web.UI.WebControls.TextBox txtCompanyZip;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyZip;
    protected System.Web.UI.WebControls.DropDownList cboCompanyCountry;
    protected System.Web.UI.WebControls.TextBox txtCompanyCountry;
    protected System.Web.UI.WebControls.TextBox txtCompanyPhone1;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPhone1;
    protected System.Web.UI.WebControls.TextBox txtCompanyPhoneExt1;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPhoneExt1;
    protected System.Web.UI.WebControls.TextBox txtCompanyPhone2;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPhone2;
    protected System.Web.UI.WebControls.TextBox txtCompanyPhoneExt2;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPhoneExt2;
    protected System.Web.UI.WebControls.TextBox txtCompanyPhone3;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPhone3;
    protected System.Web.UI.WebControls.TextBox txtCompanyPhoneExt3;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPhoneExt3;
    protected System.Web.UI.WebControls.TextBox txtCompanyFax;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyFax;
    protected System.Web.UI.WebControls.TextBox txtCompanyCellPhone;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyCellPhone;
    protected System.Web.UI.WebControls.TextBox txtCompanyPager;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPager;
    protected System.Web.UI.WebControls.TextBox txtCompanyPagerPin;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCompanyPagerPin;
    protected System.Web.UI.WebControls.Panel PnlCompany;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnReset;
    protected App_UserControls_ucFooter UcFooter1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtUserCID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtUserDetailsCID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtUserGuid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Business objects created fresh in every Page_Load and disposed in Page_Unload, so no
    /// instance outlives a single request.
    /// </summary>
    private JALMETO.TEAMLINK.BUS.UserAdmin _userAdmin;
    private JALMETO.TEAMLINK.BUS.Teams _teams;
    private JALMETO.TEAMLINK.BUS.AppRoles _appRoles;
    /// <summary>
    /// Target user's ID, read from the uID query value in both the edit and view branches; it stays
    /// 0 for add, and 0 is also the "not supplied" case that the edit and view branches report.
    /// </summary>
    protected int _UserID;
    /// <summary>
    /// Caller's own role number, captured once per request. Lower numbers rank higher: InitFlds
    /// offers a role only when this value is below that role's threshold.
    /// </summary>
    private int _MyRoleID;
    /// <summary>
    /// Time-zone source taken from application state, so one instance is shared by every request;
    /// both the time-zone dropdown and the read-only time-zone text are filled from it.
    /// </summary>
    private TimeZoneSourceCode.TimeZoneSource _tzs;
    /// <summary>
    /// Encrypts the values written to the hidden GUID and concurrency fields (SetHidden) and
    /// decrypts them on update (GetHidden); the same instance must do both within the page's flow.
    /// </summary>
    protected JALMETO.TEAMLINK.BUS.CryptoBus _cryptoBus;
    protected void Page_Load(object sender, System.EventArgs e) {
        // Base-page setup runs before anything else on this page reads request or session state.
        base.PageInit();
        _userAdmin = new JALMETO.TEAMLINK.BUS.UserAdmin();
        _teams = new JALMETO.TEAMLINK.BUS.Teams();
        _appRoles = new JALMETO.TEAMLINK.BUS.AppRoles();
        // Taken before the action switch because InitFlds, LoadFields and the view branch all
        // compare against it.
        _MyRoleID = _teams.GetMyRoleID();
        _tzs = (TimeZoneSourceCode.TimeZoneSource)System.Web.HttpContext.Current.Application["tzs"];
        _cryptoBus = new JALMETO.TEAMLINK.BUS.CryptoBus();
        System.Data.DataTable userTable;
        // The first request builds the whole form. Postbacks rebuild only the per-request state
        // (_Action, _UserID, password validators), because controls and their lists come back
        // through view state.
        if (!this.Page.IsPostBack) {
            // Must run before LoadFields, because LoadFields selects values in dropdowns that
            // InitFlds populates; selecting before the lists are bound would find no matching
            // item.
            InitFlds();
            if (this.Page.Request.QueryString["Action"] != null) {
                // The action is lower-cased before matching, so "Edit", "EDIT" and "edit" all take
                // the same branch.
                switch (this.Page.Request.QueryString["Action"].ToString().ToLower()) {
                case "add":
                    // Only callers with member-create permission reach add mode; otherwise _Action
                    // stays empty and later submits do nothing.
                    if (_userAdmin.VerifyMemberCreatePermissions) {
                        _Action = "Add";
                        // The page title comes from the current site-map node. The description
                        // text is read from an include file whose name is built as incPath +
                        // ResourceKey + "Add.inc"; for example, a ResourceKey of "Member" gives
                        // incPath + "MemberAdd.inc".
                        if (System.Web.SiteMap.CurrentNode != null) {
                            lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
                            if (System.Web.SiteMap.CurrentNode.ResourceKey != null) {
                                lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + "Add.inc"));
                            }
                        }
                        // A new user has no password to change yet, so the change-password button
                        // is hidden and the password entry and hint panels are shown instead.
                        pnlChgPwdBtn.Visible = false;
                        pnlPwdLbl.Visible = true;
                        pnlPwd.Visible = true;
                        pnlPwdHint.Visible = true;
                    } else {
                        // Reports the refused add through ActionReturn, with the script path in
                        // the message.
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=Add to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                    }
                    break;
                case "edit":
                    if (this.Page.Request.QueryString["uID"] != null) {
                        // A missing uID leaves _UserID at its default of 0, which the next check
                        // reports.
                        _UserID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.Page.Request.QueryString["uID"]);
                    }
                    if (_UserID == 0) {
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=edit to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "] but UserID was not passed in. (Possible QueryString Parameter Tampering)", true);
                    }
                    // The change-password link carries the target ID through HashQueryString
                    // rather than as a plain query value.
                    BtnChgPwd.PostBackUrl = "ChgPwd.aspx?" + JALMETO.TEAMLINK.COMMON.tamperProof.HashQueryString("uID=" + _UserID);
                    // Editing is allowed either on one's own profile or with profile-modify
                    // permission.
                    if (_userAdmin.IsSameUserID(_UserID) || _userAdmin.VerifyMemberProfileModifyPermissions) {
                        // A lower role number ranks higher, so a caller numbered 5 editing a user
                        // numbered 4 is trying to edit someone who outranks them; that case is
                        // reported.
                        if (_userAdmin.VerifyMemberProfileModifyPermissions && _teams.GetMyRoleID() > _teams.GetRoleID(_UserID)) {
                            new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=edit to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "], UserID [" + _UserID + "] but User Role is greater than the one trying to edit. (Possible QueryString Parameter Tampering)", true);
                        }
                        userTable = new System.Data.DataTable();
                        // GetByUserID fills the table through its out parameter. When it returns
                        // false, nothing is loaded and _Action stays empty, so Submit and Reset
                        // later match no case.
                        if (_userAdmin.GetByUserID(_UserID, out userTable)) {
                            _Action = "Edit";
                            LoadFields(userTable);
                            // On edit the password is changed only through the separate
                            // change-password page, so the password field becomes read-only. Its
                            // validators are hidden so that the empty field cannot fail page
                            // validation on submit.
                            rfvPwd.Visible = false;
                            revPwd.Visible = false;
                            txtPwd.ReadOnly = true;
                            txtPwd.CssClass = "FldReadOnly";
                            // Self-editors without modify permission may not change their own
                            // login-attempt limit, lock flag or upload quota: the dropdowns are
                            // replaced by read-only text twins that LoadFields has already filled.
                            if (_userAdmin.IsSameUserID(_UserID) && !_userAdmin.VerifyMemberProfileModifyPermissions) {
                                // The LoginID comparison is case-insensitive. A non-super-admin
                                // editing the account whose login is "admin" loses the
                                // change-password button.
                                if (JALMETO.TEAMLINK.DATA.Db.getString(userTable, 0, "LoginID").ToLower() == "admin" && !_appRoles.IsSuperAdmin()) {
                                    pnlChgPwdBtn.Visible = false;
                                }
                                if (!_userAdmin.IsSameUserID(_UserID) && _appRoles.IsSuper(_UserID) && !_appRoles.IsSuperAdmin()) {
                                    pnlChgPwdBtn.Visible = false;
                                }
                                cboAllowed.Visible = false;
                                txtAllowed.Visible = true;
                                txtAllowed.ReadOnly = true;
                                txtAllowed.CssClass = "FldReadOnly";
                                cboLocked.Visible = false;
                                txtLocked.Visible = true;
                                txtLocked.ReadOnly = true;
                                txtLocked.CssClass = "FldReadOnly";
                                txtMaxTotFileSizeUpload.ReadOnly = true;
                                txtMaxTotFileSizeUpload.CssClass = "FldReadOnly";
                            }
                            // Editing oneself always shows the hint panel and uses the
                            // "ModifySelf.inc" description; editing someone else uses
                            // "ModifyOther.inc".
                            if (_userAdmin.IsSameUserID(_UserID)) {
                                pnlPwdHint.Visible = true;
                                if (System.Web.SiteMap.CurrentNode != null) {
                                    lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
                                    if (System.Web.SiteMap.CurrentNode.ResourceKey != null) {
                                        lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + "ModifySelf.inc"));
                                    }
                                }
                            } else {
                                // A super-role caller editing another user sees the hint panel
                                // only when the target is not super, or when the caller is a super
                                // admin.
                                if (_appRoles.IsSuper()) {
                                    if (!_appRoles.IsSuper(_UserID) || _appRoles.IsSuperAdmin()) {
                                        pnlPwdHint.Visible = true;
                                    }
                                }
                                if (System.Web.SiteMap.CurrentNode != null) {
                                    lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
                                    if (System.Web.SiteMap.CurrentNode.ResourceKey != null) {
                                        lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + "ModifyOther.inc"));
                                    }
                                }
                            }
                        }
                    } else {
                        // Reached when the caller is neither the target user nor holds modify
                        // permission.
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=edit to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "], UserID [" + _UserID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                    }
                    break;
                case "view":
                    if (this.Page.Request.QueryString["uID"] != null) {
                        _UserID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.Page.Request.QueryString["uID"]);
                    }
                    if (_UserID == 0) {
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=view to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "] but UserID was not passed in. (Possible QueryString Parameter Tampering)", true);
                    }
                    userTable = new System.Data.DataTable();
                    // View does no permission check of its own here. It loads the row, then
                    // MakeReadOnly swaps every input for read-only display.
                    if (_userAdmin.GetByUserID(_UserID, out userTable)) {
                        _Action = "View";
                        LoadFields(userTable);
                        MakeReadOnly();
                        // When the hint panel is hidden, the loaded hint answer is blanked so the
                        // value is not kept in the control.
                        if (!pnlPwdHint.Visible) {
                            txtPasswordHintAnswer.Text = string.Empty;
                        }
                        // Viewers ranked below TeamOfficer (a higher number) who look at someone
                        // else have the system section hidden.
                        if (_MyRoleID > (int)JALMETO.TEAMLINK.BUS.AppRolesTypes.TeamOfficer && !_userAdmin.IsSameUserID(_UserID)) {
                            pnlSystemOn.Visible = false;
                        }
                        if (System.Web.SiteMap.CurrentNode != null) {
                            lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
                            if (System.Web.SiteMap.CurrentNode.ResourceKey != null) {
                                lblPageTitleDesc.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath") + System.Web.SiteMap.CurrentNode.ResourceKey + "View.inc"));
                            }
                        }
                    }
                    break;
                default:
                    // Any action other than add, edit or view is reported with the lower-cased
                    // value it received.
                    new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an unknown Action=[" + this.Page.Request.QueryString["Action"].ToString().ToLower() + "] to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
                    break;
                }
            } else {
                // A request without an Action value gets no mode, so _Action stays empty.
                new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User did not pass an Action to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
            }
        } else {
            // Hides any message from the previous round trip; InsertData and UpdateData show it
            // again when they set a new one.
            lblMsg.Visible = false;
            if (this.Page.Request.QueryString["Action"] != null) {
                switch (this.Page.Request.QueryString["Action"].ToString().ToLower()) {
                // View mode has no visible submit or reset buttons, so there is nothing to restore
                // on postback.
                case "view":
                    break;
                case "add":
                    // _Action is a per-request field, so it must be set again here, before
                    // OnSubmit or OnReset runs later in the same request.
                    if (_userAdmin.VerifyMemberCreatePermissions) {
                        _Action = "Add";
                        pnlChgPwdBtn.Visible = false;
                        pnlPwdLbl.Visible = true;
                        pnlPwd.Visible = true;
                        pnlPwdHint.Visible = true;
                    } else {
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=Add to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                    }
                    break;
                case "edit":
                    if (this.Page.Request.QueryString["uID"] != null) {
                        // The postback URL keeps the original query string, so uID is re-read the
                        // same way as on the first request.
                        _UserID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(this.Page.Request.QueryString["uID"]);
                    }
                    if (_UserID == 0) {
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=edit to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "] but UserID was not passed in. (Possible QueryString Parameter Tampering)", true);
                    }
                    BtnChgPwd.PostBackUrl = "ChgPwd.aspx?" + JALMETO.TEAMLINK.COMMON.tamperProof.HashQueryString("uID=" + _UserID);
                    if (_userAdmin.IsSameUserID(_UserID) || _userAdmin.VerifyMemberProfileModifyPermissions) {
                        if (_userAdmin.VerifyMemberProfileModifyPermissions && _teams.GetMyRoleID() > _teams.GetRoleID(_UserID)) {
                            new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=edit to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "], UserID [" + _UserID + "] but User Role is greater than the one trying to edit. (Possible QueryString Parameter Tampering)", true);
                        }
                        userTable = new System.Data.DataTable();
                        // The row is fetched only to confirm that the user exists before _Action
                        // is set; the form's values come from the posted controls, not from this
                        // table.
                        if (_userAdmin.GetByUserID(_UserID, out userTable)) {
                            _Action = "Edit";
                            // Hiding the password validators again here matters because
                            // button-triggered validation runs after Page_Load; without this, the
                            // empty read-only password field would fail rfvPwd.
                            rfvPwd.Visible = false;
                            revPwd.Visible = false;
                            txtPwd.ReadOnly = true;
                            txtPwd.CssClass = "FldReadOnly";
                            // Showing the hint panel for a self-edit makes UpdateData choose
                            // UpdateSelf, which saves the hint and its answer.
                            if (_userAdmin.IsSameUserID(_UserID)) {
                                pnlPwdHint.Visible = true;
                            }
                        }
                    } else {
                        new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an Action=edit to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "], UserID [ " + _UserID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                    }
                    break;
                default:
                    new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User passed an unknown Action=[" + this.Page.Request.QueryString["Action"].ToString().ToLower() + "] to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
                    break;
                }
            } else {
                new JALMETO.TEAMLINK.DATA.ActionReturn(false, "Error: User did not pass an Action to page [" + base.Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
            }
        }
        // Section visibility is decided last and overrides the per-action settings above.
        // Super-role callers and users viewing themselves see both the system and home sections.
        if (_appRoles.IsSuper()) {
            pnlSystemOn.Visible = true;
            pnlHomeOn.Visible = true;
            return;
        }
        if (_userAdmin.IsSameUserID(_UserID)) {
            pnlSystemOn.Visible = true;
            pnlHomeOn.Visible = true;
            return;
        }
        // For everyone else the system section is hidden. If the target's view-residence box is
        // unchecked, the home section appears only with residence-view permission. If the box is
        // checked, the home section keeps whatever visibility it already had.
        pnlSystemOn.Visible = false;
        if (!chkViewResidence.Checked) {
            if (_userAdmin.VerifyMemberResidenceViewPermissions) {
                pnlHomeOn.Visible = true;
                return;
            }
            pnlHomeOn.Visible = false;
        }
    }
    /// <summary>
    /// Runs at the end of each request and releases the three business objects; the crypto object
    /// is only dropped, not disposed.
    /// </summary>
    protected void Page_Unload(object sender, System.EventArgs e) {
        if (_userAdmin != null) {
            _userAdmin.Dispose();
            _userAdmin = null;
        }
        if (_teams != null) {
            _teams.Dispose();
            _teams = null;
        }
        if (_appRoles != null) {
            _appRoles.Dispose();
            _appRoles = null;
        }
        if (_cryptoBus != null) {
            _cryptoBus = null;
        }
    }
    /// <summary>
    /// Called only on the first request, so the inner IsPostBack check always passes. Bound lists,
    /// dynamic role items and validator settings survive later postbacks through view state.
    /// </summary>
    private void InitFlds() {
        JALMETO.TEAMLINK.BUS.Combo combo;
        if (!this.Page.IsPostBack) {
            // The mouse-over and mouse-out attributes call goLite and goDim, client-side script
            // functions that must be defined by the page.
            BtnChgPwd.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            BtnChgPwd.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            BtnChgPwd.Attributes.Add("Title", "Change Password");
            btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnSubmit.Attributes.Add("Title", "Submit");
            btnReset.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnReset.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnReset.Attributes.Add("Title", "Reset");
            combo = new JALMETO.TEAMLINK.BUS.Combo();
            try {
                // SelectedValue is set before DataBind, so the list applies it during binding. If
                // no item has that code, binding throws and the catch binds again with "0"
                // selected.
                cboTimeZone.DataSource = _tzs.GetTimeZoneList();
                cboTimeZone.DataTextField = "TimeZone_Name";
                cboTimeZone.DataValueField = "TimeZone_Code";
                cboTimeZone.SelectedValue = "35";
                cboTimeZone.DataBind();
            } catch (System.Exception) {
                cboTimeZone.DataSource = _tzs.GetTimeZoneList();
                cboTimeZone.DataTextField = "TimeZone_Name";
                cboTimeZone.DataValueField = "TimeZone_Code";
                cboTimeZone.SelectedValue = "0";
                cboTimeZone.DataBind();
            }
            // Every combo list binds OptionText as the display text and OptionValue as the stored
            // value; ResetFields and LoadFields select by these values.
            cboAllowed.DataSource = combo.GetAttempts();
            cboAllowed.DataTextField = "OptionText";
            cboAllowed.DataValueField = "OptionValue";
            cboAllowed.DataBind();
            cboLocked.DataSource = combo.GetMyBoolean();
            cboLocked.DataTextField = "OptionText";
            cboLocked.DataValueField = "OptionValue";
            // Locked defaults to "False", which must match an OptionValue from GetMyBoolean or
            // binding will fail.
            cboLocked.SelectedValue = "False";
            cboLocked.DataBind();
            cboPasswordHint.DataSource = combo.GetPasswordHint();
            cboPasswordHint.DataTextField = "OptionText";
            cboPasswordHint.DataValueField = "OptionValue";
            cboPasswordHint.DataBind();
            cboSalutation.DataSource = combo.GetSalutation();
            cboSalutation.DataTextField = "OptionText";
            cboSalutation.DataValueField = "OptionValue";
            cboSalutation.DataBind();
            cboState.DataSource = combo.GetStates();
            cboState.DataTextField = "OptionText";
            cboState.DataValueField = "OptionValue";
            cboState.DataBind();
            cboCompanyState.DataSource = combo.GetStates();
            cboCompanyState.DataTextField = "OptionText";
            cboCompanyState.DataValueField = "OptionValue";
            cboCompanyState.DataBind();
            cboCountry.DataSource = combo.GetCountry();
            cboCountry.DataTextField = "OptionText";
            cboCountry.DataValueField = "OptionValue";
            cboCountry.DataBind();
            cboCompanyCountry.DataSource = combo.GetCountry();
            cboCompanyCountry.DataTextField = "OptionText";
            cboCompanyCountry.DataValueField = "OptionValue";
            cboCompanyCountry.DataBind();
            // The default quota is stored in bytes and shown in megabytes: dividing by 1,048,576
            // turns 10,485,760 into "10". Math.Round rounds halves to the even number, so
            // 2,621,440 bytes (2.5 MB) shows as "2".
            txtMaxTotFileSizeUpload.Text = System.Convert.ToString(System.Math.Round(_userAdmin.GetDefaultMaxTotalFileSizeUpload() / 1.048576e+06));
            // The combo helper is only needed for binding, so it is disposed as soon as the lists
            // are filled.
            if (combo != null) {
                combo.Dispose();
                combo = null;
            }
        }
        // Every regular-expression validator gets both its pattern and its message from
        // UserUIValidation. The range validator's bounds are strings compared against the megabyte
        // value in the quota box.
        JALMETO.TEAMLINK.BUS.UserUIValidation validation = new JALMETO.TEAMLINK.BUS.UserUIValidation();
        revAddress1.ValidationExpression = validation.revAddress1_ValidationExpression;
        revAddress2.ValidationExpression = validation.revAddress2_ValidationExpression;
        revCity.ValidationExpression = validation.revCity_ValidationExpression;
        revCellPhone.ValidationExpression = validation.revCellPhone_ValidationExpression;
        revCompanyAddress1.ValidationExpression = validation.revCompanyAddress1_ValidationExpression;
        revCompanyAddress2.ValidationExpression = validation.revCompanyAddress2_ValidationExpression;
        revCompanyCellPhone.ValidationExpression = validation.revCompanyCellPhone_ValidationExpression;
        revCompanyCity.ValidationExpression = validation.revCompanyCity_ValidationExpression;
        revCompanyFax.ValidationExpression = validation.revCompanyFax_ValidationExpression;
        revCompanyName.ValidationExpression = validation.revCompanyName_ValidationExpression;
        revCompanyPager.ValidationExpression = validation.revCompanyPager_ValidationExpression;
        revCompanyPagerPin.ValidationExpression = validation.revCompanyPagerPin_ValidationExpression;
        revCompanyPhone1.ValidationExpression = validation.revCompanyPhone1_ValidationExpression;
        revCompanyPhone2.ValidationExpression = validation.revCompanyPhone2_ValidationExpression;
        revCompanyPhone3.ValidationExpression = validation.revCompanyPhone3_ValidationExpression;
        revCompanyPhoneExt1.ValidationExpression = validation.revCompanyPhoneExt1_ValidationExpression;
        revCompanyPhoneExt2.ValidationExpression = validation.revCompanyPhoneExt2_ValidationExpression;
        revCompanyPhoneExt3.ValidationExpression = validation.revCompanyPhoneExt3_ValidationExpression;
        revCompanyZip.ValidationExpression = validation.revCompanyZip_ValidationExpression;
        revEmail.ValidationExpression = validation.revEmail_ValidationExpression;
        rev2Email.ValidationExpression = validation.rev2Email_ValidationExpression;
        revFax.ValidationExpression = validation.revFax_ValidationExpression;
        revFirstName.ValidationExpression = validation.revFirstName_ValidationExpression;
        revMaidenName.ValidationExpression = validation.revMaidenName_ValidationExpression;
        revNickname.ValidationExpression = validation.revNickname_ValidationExpression;
        revIMAOL.ValidationExpression = validation.revIMAOL_ValidationExpression;
        revIMMSN.ValidationExpression = validation.revIMMSN_ValidationExpression;
        revIMOther.ValidationExpression = validation.revIMOther_ValidationExpression;
        revIMYahoo.ValidationExpression = validation.revIMYahoo_ValidationExpression;
        revLastName.ValidationExpression = validation.revLastName_ValidationExpression;
        revLoginID.ValidationExpression = validation.revLoginID_ValidationExpression;
        revMI.ValidationExpression = validation.revMI_ValidationExpression;
        revPasswordHintAnswer.ValidationExpression = validation.revPasswordHintAnswer_ValidationExpression;
        revPhone1.ValidationExpression = validation.revPhone1_ValidationExpression;
        revPhone2.ValidationExpression = validation.revPhone2_ValidationExpression;
        revPhone3.ValidationExpression = validation.revPhone3_ValidationExpression;
        revPhoneExt1.ValidationExpression = validation.revPhoneExt1_ValidationExpression;
        revPhoneExt2.ValidationExpression = validation.revPhoneExt2_ValidationExpression;
        revPhoneExt3.ValidationExpression = validation.revPhoneExt3_ValidationExpression;
        revPwd.ValidationExpression = validation.revPwd_ValidationExpression;
        revTitle.ValidationExpression = validation.revTitle_ValidationExpression;
        revZip.ValidationExpression = validation.revZip_ValidationExpression;
        rvMaxTotFileSizeUpload.MinimumValue = validation.rvMaxTotFileSizeUpload_MinimumValue;
        rvMaxTotFileSizeUpload.MaximumValue = validation.rvMaxTotFileSizeUpload_MaximumValue;
        revAddress1.ErrorMessage = validation.revAddress1_ErrorMessage;
        revAddress2.ErrorMessage = validation.revAddress2_ErrorMessage;
        revCity.ErrorMessage = validation.revCity_ErrorMessage;
        revCompanyAddress1.ErrorMessage = validation.revCompanyAddress1_ErrorMessage;
        revCompanyAddress2.ErrorMessage = validation.revCompanyAddress2_ErrorMessage;
        // The company cell-phone validator takes its message from the personal cell-phone
        // property.
        revCompanyCellPhone.ErrorMessage = validation.revCellPhone_ErrorMessage;
        revCompanyCity.ErrorMessage = validation.revCompanyCity_ErrorMessage;
        revCompanyFax.ErrorMessage = validation.revCompanyFax_ErrorMessage;
        revCompanyName.ErrorMessage = validation.revCompanyName_ErrorMessage;
        revCompanyPager.ErrorMessage = validation.revCompanyPager_ErrorMessage;
        revCompanyPagerPin.ErrorMessage = validation.revCompanyPagerPin_ErrorMessage;
        revCompanyPhone1.ErrorMessage = validation.revCompanyPhone1_ErrorMessage;
        revCompanyPhone2.ErrorMessage = validation.revCompanyPhone2_ErrorMessage;
        revCompanyPhone3.ErrorMessage = validation.revCompanyPhone3_ErrorMessage;
        revCompanyPhoneExt1.ErrorMessage = validation.revCompanyPhoneExt1_ErrorMessage;
        revCompanyPhoneExt2.ErrorMessage = validation.revCompanyPhoneExt2_ErrorMessage;
        revCompanyPhoneExt3.ErrorMessage = validation.revCompanyPhoneExt3_ErrorMessage;
        revCompanyZip.ErrorMessage = validation.revCompanyZip_ErrorMessage;
        revEmail.ErrorMessage = validation.revEmail_ErrorMessage;
        rev2Email.ErrorMessage = validation.rev2Email_ErrorMessage;
        revFirstName.ErrorMessage = validation.revFirstName_ErrorMessage;
        revMaidenName.ErrorMessage = validation.revMaidenName_ErrorMessage;
        revNickname.ErrorMessage = validation.revNickname_ErrorMessage;
        revIMAOL.ErrorMessage = validation.revIMAOL_ErrorMessage;
        revIMMSN.ErrorMessage = validation.revIMMSN_ErrorMessage;
        revIMOther.ErrorMessage = validation.revIMOther_ErrorMessage;
        revIMYahoo.ErrorMessage = validation.revIMYahoo_ErrorMessage;
        revLastName.ErrorMessage = validation.revLastName_ErrorMessage;
        revLoginID.ErrorMessage = validation.revLoginID_ErrorMessage;
        revMI.ErrorMessage = validation.revMI_ErrorMessage;
        revPasswordHintAnswer.ErrorMessage = validation.revPasswordHintAnswer_ErrorMessage;
        revCellPhone.ErrorMessage = validation.revCellPhone_ErrorMessage;
        revFax.ErrorMessage = validation.revFax_ErrorMessage;
        revPhone1.ErrorMessage = validation.revPhone1_ErrorMessage;
        revPhone2.ErrorMessage = validation.revPhone2_ErrorMessage;
        revPhone3.ErrorMessage = validation.revPhone3_ErrorMessage;
        revPhoneExt1.ErrorMessage = validation.revPhoneExt1_ErrorMessage;
        revPhoneExt2.ErrorMessage = validation.revPhoneExt2_ErrorMessage;
        revPhoneExt3.ErrorMessage = validation.revPhoneExt3_ErrorMessage;
        revPwd.ErrorMessage = validation.revPwd_ErrorMessage;
        revTitle.ErrorMessage = validation.revTitle_ErrorMessage;
        revZip.ErrorMessage = validation.revZip_ErrorMessage;
        rvMaxTotFileSizeUpload.ErrorMessage = validation.rvMaxTotFileSizeUpload_ErrorMessage;
        rfvEmail.ErrorMessage = validation.rfvEmail_ErrorMessage;
        rfvFirstName.ErrorMessage = validation.rfvFirstName_ErrorMessage;
        rfvLastName.ErrorMessage = validation.rfvLastName_ErrorMessage;
        rfvLoginID.ErrorMessage = validation.rfvLoginID_ErrorMessage;
        rfvPasswordHintAnswer.ErrorMessage = validation.rfvPasswordHintAnswer_ErrorMessage;
        rfvPwd.ErrorMessage = validation.rfvPwd_ErrorMessage;
        rfvMaxTotFileSizeUpload.ErrorMessage = validation.rfvMaxTotFileSizeUpload_ErrorMessage;
        // Role options are added from highest rank to lowest, and a role is offered only when the
        // caller ranks above it. Member and Guest are always present, and Member is preselected.
        // The item values must match role numbers from _teams, because LoadFields selects by
        // GetRoleID and UpdateData saves SelectedValue.
        System.Web.UI.WebControls.ListItem superAdminItem;
        if (_appRoles.IsSuperAdmin()) {
            superAdminItem = new System.Web.UI.WebControls.ListItem();
            superAdminItem.Text = "Super Team Admin";
            superAdminItem.Value = "2";
            cboRole.Items.Add(superAdminItem);
        }
        System.Web.UI.WebControls.ListItem teamAdminItem;
        // Team Admin is offered only while the team has no admin (GetTeamAdminUserID returns 0)
        // and the caller ranks above TeamAdmin.
        if (_teams.GetTeamAdminUserID() == 0 && _MyRoleID < (int)JALMETO.TEAMLINK.BUS.AppRolesTypes.TeamAdmin) {
            teamAdminItem = new System.Web.UI.WebControls.ListItem();
            teamAdminItem.Text = "Team Admin";
            teamAdminItem.Value = "3";
            cboRole.Items.Add(teamAdminItem);
        }
        System.Web.UI.WebControls.ListItem officerItem;
        if (_MyRoleID < (int)JALMETO.TEAMLINK.BUS.AppRolesTypes.TeamOfficer) {
            officerItem = new System.Web.UI.WebControls.ListItem();
            officerItem.Text = "Team Officer";
            officerItem.Value = "4";
            cboRole.Items.Add(officerItem);
        }
        System.Web.UI.WebControls.ListItem assistantItem;
        if (_MyRoleID < (int)JALMETO.TEAMLINK.BUS.AppRolesTypes.TeamAssistant) {
            assistantItem = new System.Web.UI.WebControls.ListItem();
            assistantItem.Text = "Team Assistant";
            assistantItem.Value = "5";
            cboRole.Items.Add(assistantItem);
        }
        System.Web.UI.WebControls.ListItem memberItem = new System.Web.UI.WebControls.ListItem();
        memberItem.Text = "Member";
        memberItem.Value = "6";
        memberItem.Selected = true;
        cboRole.Items.Add(memberItem);
        System.Web.UI.WebControls.ListItem guestItem = new System.Web.UI.WebControls.ListItem();
        guestItem.Text = "Guest";
        guestItem.Value = "7";
        cboRole.Items.Add(guestItem);
        cboRole.DataBind();
        validation = null;
    }
    /// <summary>
    /// Converts the megabyte quota back to bytes and passes every field positionally to Insert, so
    /// the argument order must match the Insert signature exactly. On failure, errorMsg from Insert
    /// is shown.
    /// </summary>
    private void InsertData() {
        string errorMsg = string.Empty;
        // A quota of "5" becomes 5 × 1,048,576 = 5,242,880 bytes.
        double maxFileSize = JALMETO.TEAMLINK.COMMON.ConvertNull.ToDouble(txtMaxTotFileSizeUpload.Text) * 1.048576e+06;
        int timeZone = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboTimeZone.SelectedValue);
        bool success = _userAdmin.Insert(JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboRole.SelectedValue), cboSalutation.SelectedValue, txtFirstName.Text, txtMI.Text, txtLastName.Text, timeZone, txtMaidenName.Text, txtNickname.Text, txtEmail.Text, txtLoginID.Text, txtPwd.Text, JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboAllowed.SelectedValue), JALMETO.TEAMLINK.COMMON.ConvertNull.ToBoolean(cboLocked.SelectedValue), cboPasswordHint.SelectedValue, txtPasswordHintAnswer.Text, maxFileSize, chkViewResidence.Checked, txtAddress1.Text, txtAddress2.Text, txtCity.Text, cboState.SelectedValue, txtZip.Text, cboCountry.SelectedValue, txtPhone1.Text, txtPhone2.Text, txtPhone3.Text, txtPhoneExt1.Text, txtPhoneExt2.Text, txtPhoneExt3.Text, txtFax.Text, txtCellPhone.Text, txtIMMSN.Text, txtIMAOL.Text, txtIMYahoo.Text, txtIMOther.Text, txtTitle.Text, txtCompanyName.Text, txtCompanyAddress1.Text, txtCompanyAddress2.Text, txtCompanyCity.Text, cboCompanyState.SelectedValue, txtCompanyZip.Text, cboCompanyCountry.SelectedValue, txtCompanyPhone1.Text, txtCompanyPhone2.Text, txtCompanyPhone3.Text, txtCompanyPhoneExt1.Text, txtCompanyPhoneExt2.Text, txtCompanyPhoneExt3.Text, txtCompanyFax.Text, txtCompanyCellPhone.Text, txtCompanyPager.Text, txtCompanyPagerPin.Text, out errorMsg);
        if (success) {
            lblMsg.Text = "Successfully Added User";
            lblMsg.Visible = true;
            // After a successful insert the form is cleared to defaults, ready for the next user.
            ResetFields();
            return;
        }
        lblMsg.Text = errorMsg;
        lblMsg.Visible = true;
    }
    /// <summary>
    /// Runs after validation. Page.IsValid reflects only the validators that are visible, which is
    /// why Page_Load hides the password validators in edit mode.
    /// </summary>
    protected void OnSubmit(object sender, System.EventArgs e) {
        if (this.Page.IsValid) {
            System.Data.DataTable userTable;
            // The action comes from _Action as set during this request's Page_Load; an empty value
            // (refused or unknown action) matches no case, so nothing is saved.
            switch (_Action.ToLower()) {
            case "add":
                pnlChgPwdBtn.Visible = false;
                InsertData();
                break;
            case "edit":
                // UpdateData clears the form on success, so the row is re-read afterwards. The
                // reload also refreshes the hidden concurrency IDs for the next save.
                UpdateData();
                userTable = new System.Data.DataTable();
                if (_userAdmin.GetByUserID(_UserID, out userTable)) {
                    LoadFields(userTable);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Restores defaults for add mode. Each SelectedValue used here ("6", "7", "False", "US") must
    /// exist in its bound list, or the assignment throws.
    /// </summary>
    private void ResetFields() {
        cboSalutation.SelectedIndex = 0;
        txtFirstName.Text = "";
        txtMI.Text = "";
        txtLastName.Text = "";
        txtEmail.Text = "";
        txtMaidenName.Text = "";
        txtNickname.Text = "";
        txtLoginID.Text = "";
        txtPwd.Text = "";
        // "6" is the Member item that InitFlds always adds.
        cboRole.SelectedValue = "6";
        txtRole.Text = "";
        cboAllowed.SelectedValue = "7";
        txtAllowed.Text = "";
        cboLocked.SelectedValue = "False";
        txtLocked.Text = "";
        cboPasswordHint.SelectedIndex = 0;
        txtPasswordHintAnswer.Text = "";
        // Uses the same byte-to-megabyte rounding as InitFlds.
        txtMaxTotFileSizeUpload.Text = System.Convert.ToString(System.Math.Round(_userAdmin.GetDefaultMaxTotalFileSizeUpload() / 1.048576e+06));
        chkViewResidence.Checked = true;
        txtAddress1.Text = "";
        txtAddress2.Text = "";
        txtCity.Text = "";
        cboState.SelectedIndex = 0;
        txtState.Text = "";
        txtZip.Text = "";
        cboCountry.SelectedValue = "US";
        txtPhone1.Text = "";
        txtPhone2.Text = "";
        txtPhone3.Text = "";
        txtPhoneExt1.Text = "";
        txtPhoneExt2.Text = "";
        txtPhoneExt3.Text = "";
        txtFax.Text = "";
        txtCellPhone.Text = "";
        txtIMMSN.Text = "";
        txtIMAOL.Text = "";
        txtIMYahoo.Text = "";
        txtIMOther.Text = "";
        txtTitle.Text = "";
        txtCompanyName.Text = "";
        txtCompanyAddress1.Text = "";
        txtCompanyAddress2.Text = "";
        txtCompanyCity.Text = "";
        cboCompanyState.SelectedIndex = 0;
        txtCompanyState.Text = "";
        txtCompanyZip.Text = "";
        cboCompanyCountry.SelectedValue = "US";
        txtCompanyPhone1.Text = "";
        txtCompanyPhone2.Text = "";
        txtCompanyPhone3.Text = "";
        txtCompanyPhoneExt1.Text = "";
        txtCompanyPhoneExt2.Text = "";
        txtCompanyPhoneExt3.Text = "";
        txtCompanyFax.Text = "";
        txtCompanyCellPhone.Text = "";
        txtCompanyPager.Text = "";
        txtCompanyPagerPin.Text = "";
    }
    /// <summary>
    /// Turns the form into a read-only view. Each dropdown is hidden and its text-box twin, filled
    /// by LoadFields, is shown instead. Submit and reset are hidden, and every validator is hidden
    /// so that nothing on the page can fail validation.
    /// </summary>
    private void MakeReadOnly() {
        cboSalutation.Visible = false;
        txtSalutation.Visible = true;
        txtSalutation.ReadOnly = true;
        txtSalutation.CssClass = "FldReadOnly";
        txtFirstName.ReadOnly = true;
        txtFirstName.CssClass = "FldReadOnly";
        txtMI.ReadOnly = true;
        txtMI.CssClass = "FldReadOnly";
        txtLastName.ReadOnly = true;
        txtLastName.CssClass = "FldReadOnly";
        // The time-zone text box is shown and styled read-only here, but its ReadOnly property is
        // not set.
        cboTimeZone.Visible = false;
        txtTimeZone.Visible = true;
        txtTimeZone.CssClass = "FldReadOnly";
        txtMaidenName.ReadOnly = true;
        txtMaidenName.CssClass = "FldReadOnly";
        txtNickname.ReadOnly = true;
        txtNickname.CssClass = "FldReadOnly";
        txtEmail.ReadOnly = true;
        txtEmail.CssClass = "FldReadOnly";
        txtLoginID.ReadOnly = true;
        txtLoginID.CssClass = "FldReadOnly";
        txtPwd.ReadOnly = true;
        txtPwd.CssClass = "FldReadOnly";
        pnlChgPwdBtn.Visible = false;
        cboRole.Visible = false;
        txtRole.Visible = true;
        txtRole.ReadOnly = true;
        txtRole.CssClass = "FldReadOnly";
        cboAllowed.Visible = false;
        txtAllowed.Visible = true;
        txtAllowed.ReadOnly = true;
        txtAllowed.CssClass = "FldReadOnly";
        cboLocked.Visible = false;
        txtLocked.Visible = true;
        txtLocked.ReadOnly = true;
        txtLocked.CssClass = "FldReadOnly";
        cboPasswordHint.Visible = false;
        txtPasswordHint.Visible = true;
        txtPasswordHint.ReadOnly = true;
        txtPasswordHint.CssClass = "FldReadOnly";
        txtPasswordHintAnswer.ReadOnly = true;
        txtPasswordHintAnswer.CssClass = "FldReadOnly";
        txtMaxTotFileSizeUpload.ReadOnly = true;
        txtMaxTotFileSizeUpload.CssClass = "FldReadOnly";
        chkViewResidence.Enabled = false;
        txtAddress1.ReadOnly = true;
        txtAddress1.CssClass = "FldReadOnly";
        txtAddress2.ReadOnly = true;
        txtAddress2.CssClass = "FldReadOnly";
        txtCity.ReadOnly = true;
        txtCity.CssClass = "FldReadOnly";
        cboState.Visible = false;
        txtState.Visible = true;
        txtState.ReadOnly = true;
        txtState.CssClass = "FldReadOnly";
        txtZip.ReadOnly = true;
        txtZip.CssClass = "FldReadOnly";
        cboCountry.Visible = false;
        txtCountry.Visible = true;
        txtCountry.ReadOnly = true;
        txtCountry.CssClass = "FldReadOnly";
        txtPhone1.ReadOnly = true;
        txtPhone1.CssClass = "FldReadOnly";
        txtPhone2.ReadOnly = true;
        txtPhone2.CssClass = "FldReadOnly";
        txtPhone3.ReadOnly = true;
        txtPhone3.CssClass = "FldReadOnly";
        txtPhoneExt1.ReadOnly = true;
        txtPhoneExt1.CssClass = "FldReadOnly";
        txtPhoneExt2.ReadOnly = true;
        txtPhoneExt2.CssClass = "FldReadOnly";
        txtPhoneExt3.ReadOnly = true;
        txtPhoneExt3.CssClass = "FldReadOnly";
        txtFax.ReadOnly = true;
        txtFax.CssClass = "FldReadOnly";
        txtCellPhone.ReadOnly = true;
        txtCellPhone.CssClass = "FldReadOnly";
        txtIMMSN.ReadOnly = true;
        txtIMMSN.CssClass = "FldReadOnly";
        txtIMAOL.ReadOnly = true;
        txtIMAOL.CssClass = "FldReadOnly";
        txtIMYahoo.ReadOnly = true;
        txtIMYahoo.CssClass = "FldReadOnly";
        txtIMOther.ReadOnly = true;
        txtIMOther.CssClass = "FldReadOnly";
        txtTitle.ReadOnly = true;
        txtTitle.CssClass = "FldReadOnly";
        txtCompanyName.ReadOnly = true;
        txtCompanyName.CssClass = "FldReadOnly";
        txtCompanyAddress1.ReadOnly = true;
        txtCompanyAddress1.CssClass = "FldReadOnly";
        txtCompanyAddress2.ReadOnly = true;
        txtCompanyAddress2.CssClass = "FldReadOnly";
        txtCompanyCity.ReadOnly = true;
        txtCompanyCity.CssClass = "FldReadOnly";
        cboCompanyState.Visible = false;
        txtCompanyState.Visible = true;
        txtCompanyState.ReadOnly = true;
        txtCompanyState.CssClass = "FldReadOnly";
        txtCompanyZip.ReadOnly = true;
        txtCompanyZip.CssClass = "FldReadOnly";
        cboCompanyCountry.Visible = false;
        txtCompanyCountry.Visible = true;
        txtCompanyCountry.ReadOnly = true;
        txtCompanyCountry.CssClass = "FldReadOnly";
        txtCompanyPhone1.ReadOnly = true;
        txtCompanyPhone1.CssClass = "FldReadOnly";
        txtCompanyPhone2.ReadOnly = true;
        txtCompanyPhone2.CssClass = "FldReadOnly";
        txtCompanyPhone3.ReadOnly = true;
        txtCompanyPhone3.CssClass = "FldReadOnly";
        txtCompanyPhoneExt1.ReadOnly = true;
        txtCompanyPhoneExt1.CssClass = "FldReadOnly";
        txtCompanyPhoneExt2.ReadOnly = true;
        txtCompanyPhoneExt2.CssClass = "FldReadOnly";
        txtCompanyPhoneExt3.ReadOnly = true;
        txtCompanyPhoneExt3.CssClass = "FldReadOnly";
        txtCompanyFax.ReadOnly = true;
        txtCompanyFax.CssClass = "FldReadOnly";
        txtCompanyCellPhone.ReadOnly = true;
        txtCompanyCellPhone.CssClass = "FldReadOnly";
        txtCompanyPager.ReadOnly = true;
        txtCompanyPager.CssClass = "FldReadOnly";
        txtCompanyPagerPin.ReadOnly = true;
        txtCompanyPagerPin.CssClass = "FldReadOnly";
        btnSubmit.Visible = false;
        btnReset.Visible = false;
        revAddress1.Visible = false;
        revAddress2.Visible = false;
        revCity.Visible = false;
        revCellPhone.Visible = false;
        revCompanyAddress1.Visible = false;
        revCompanyAddress2.Visible = false;
        revCompanyCellPhone.Visible = false;
        revCompanyCity.Visible = false;
        revCompanyFax.Visible = false;
        revCompanyName.Visible = false;
        revCompanyPager.Visible = false;
        revCompanyPagerPin.Visible = false;
        revCompanyPhone1.Visible = false;
        revCompanyPhone2.Visible = false;
        revCompanyPhone3.Visible = false;
        // revCompanyPhone1 is hidden a second time here; the repeat has no further effect.
        revCompanyPhone1.Visible = false;
        revCompanyPhoneExt1.Visible = false;
        revCompanyPhoneExt2.Visible = false;
        revCompanyPhoneExt3.Visible = false;
        revCompanyZip.Visible = false;
        revMaidenName.Visible = false;
        revNickname.Visible = false;
        revEmail.Visible = false;
        rev2Email.Visible = false;
        revFax.Visible = false;
        revFirstName.Visible = false;
        revIMAOL.Visible = false;
        revIMMSN.Visible = false;
        revIMOther.Visible = false;
        revIMYahoo.Visible = false;
        revLastName.Visible = false;
        revLoginID.Visible = false;
        revMI.Visible = false;
        revPasswordHintAnswer.Visible = false;
        revPhone1.Visible = false;
        revPhone2.Visible = false;
        revPhone3.Visible = false;
        revPhoneExt1.Visible = false;
        revPhoneExt2.Visible = false;
        revPhoneExt3.Visible = false;
        revPwd.Visible = false;
        revTitle.Visible = false;
        revZip.Visible = false;
        rvMaxTotFileSizeUpload.Visible = false;
        rfvEmail.Visible = false;
        rfvFirstName.Visible = false;
        rfvLastName.Visible = false;
        rfvLoginID.Visible = false;
        rfvPasswordHintAnswer.Visible = false;
        rfvPwd.Visible = false;
        rfvMaxTotFileSizeUpload.Visible = false;
    }
    /// <summary>
    /// Copies row 0 of the table into the form. Each dropdown selection is also copied into its
    /// text twin, so MakeReadOnly and the self-edit branch can display values without the
    /// dropdowns.
    /// </summary>
    private void LoadFields(System.Data.DataTable p_dt) {
        cboSalutation.SelectedValue = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Salutation");
        // SelectedItem is read right after selecting, so the stored salutation must match an item
        // in the salutation list.
        txtSalutation.Text = cboSalutation.SelectedItem.Text;
        txtFirstName.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "FirstNm");
        txtMI.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "MiddleNm");
        txtLastName.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "LastNm");
        // If the stored time-zone number has no entry, the exception is swallowed and the
        // time-zone text keeps its previous value.
        try {
            TimeZoneSourceCode.TZSClass tzInfo = _tzs.GetTimeZoneInfo(JALMETO.TEAMLINK.DATA.Db.getInt32(p_dt, 0, "TimeZoneNum"));
            txtTimeZone.Text = tzInfo.TimeZone_Name;
        } catch (System.Exception) {
        }
        try {
            // Here a number with no matching dropdown item falls back to an empty selection and
            // the list is bound again.
            cboTimeZone.SelectedValue = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(p_dt, 0, "TimeZoneNum"));
            cboTimeZone.DataBind();
        } catch (System.Exception) {
            cboTimeZone.SelectedValue = "";
            cboTimeZone.DataBind();
        }
        txtMaidenName.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "MaidenNm");
        txtNickname.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "NickNm");
        txtEmail.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Email");
        // The role is shown read-only when the caller ranks at or below the target (caller number
        // ≥ target number) or the target's role is 1. For example, caller 3 and target 6 gives an
        // editable dropdown with "6" selected, while caller 4 and target 4 gives read-only text.
        if (_MyRoleID >= _teams.GetRoleID(_UserID) || _teams.GetRoleID(_UserID) == 1) {
            cboRole.Visible = false;
            txtRole.Text = _teams.GetRoleNm(_teams.GetRoleID(_UserID));
            txtRole.Visible = true;
            txtRole.ReadOnly = true;
            txtRole.CssClass = "FldReadOnly";
        } else {
            cboRole.SelectedValue = _teams.GetRoleID(_UserID).ToString();
            txtRole.Text = cboRole.SelectedItem.Text;
        }
        // The login ID can never be changed through this page, whatever the mode.
        txtLoginID.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "LoginID");
        txtLoginID.ReadOnly = true;
        txtLoginID.CssClass = "FldReadOnly";
        // Numeric and boolean columns are turned into strings so they match the OptionValue
        // strings of the bound attempt and yes/no lists.
        cboAllowed.SelectedValue = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(p_dt, 0, "Allowed"));
        txtAllowed.Text = cboAllowed.SelectedItem.Text;
        cboLocked.SelectedValue = JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "Locked"));
        txtLocked.Text = cboLocked.SelectedItem.Text;
        // An empty stored hint leaves the dropdown's current selection in place, and its text is
        // still copied to the text twin.
        if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "PasswordHint") != string.Empty) {
            cboPasswordHint.SelectedValue = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "PasswordHint");
        }
        txtPasswordHint.Text = cboPasswordHint.SelectedItem.Text;
        txtPasswordHintAnswer.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "PasswordHintAnswer");
        // The stored quota in bytes is shown in megabytes, using the same rounding as InitFlds.
        txtMaxTotFileSizeUpload.Text = System.Convert.ToString(System.Math.Round(JALMETO.TEAMLINK.DATA.Db.getDouble(p_dt, 0, "MaxTotalFileSizeUpload") / 1.048576e+06));
        chkViewResidence.Checked = JALMETO.TEAMLINK.DATA.Db.getBoolean(p_dt, 0, "ViewResidence");
        txtAddress1.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Address1");
        txtAddress2.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Address2");
        txtCity.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "City");
        // A blank state clears the selection and text. A state of "AA" is selected in the dropdown
        // but shown as empty text. Any other value must exist in the state list for SelectedItem
        // to be read. Country and the company state and country follow the same rule.
        if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "State").Trim() == string.Empty) {
            cboState.SelectedIndex = -1;
            txtState.Text = string.Empty;
        } else {
            cboState.SelectedValue = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "State");
            if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "State").Trim() == "AA") {
                txtState.Text = string.Empty;
            } else {
                txtState.Text = cboState.SelectedItem.Text;
            }
        }
        txtZip.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Zip");
        if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Country").Trim() == string.Empty) {
            cboCountry.SelectedIndex = -1;
            txtCountry.Text = string.Empty;
        } else {
            cboCountry.SelectedValue = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Country");
            if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Country").Trim() == "AA") {
                txtCountry.Text = string.Empty;
            } else {
                txtCountry.Text = cboCountry.SelectedItem.Text;
            }
        }
        txtPhone1.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Phone1");
        txtPhone2.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Phone2");
        txtPhone3.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Phone3");
        txtPhoneExt1.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "PhoneExt1");
        txtPhoneExt2.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "PhoneExt2");
        txtPhoneExt3.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "PhoneExt3");
        txtFax.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Fax");
        txtCellPhone.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CellPhone");
        txtIMMSN.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "IM_MSN");
        txtIMAOL.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "IM_AOL");
        txtIMYahoo.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "IM_Yahoo");
        txtIMOther.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "IM_Other");
        txtTitle.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "Title");
        txtCompanyName.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyNm");
        txtCompanyAddress1.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyAddress1");
        txtCompanyAddress2.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyAddress2");
        txtCompanyCity.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyCity");
        if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyState").Trim() == string.Empty) {
            cboCompanyState.SelectedIndex = -1;
            txtCompanyState.Text = string.Empty;
        } else {
            cboCompanyState.SelectedValue = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyState");
            if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyState").Trim() == "AA") {
                txtCompanyState.Text = string.Empty;
            } else {
                txtCompanyState.Text = cboCompanyState.SelectedItem.Text;
            }
        }
        txtCompanyZip.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyZip");
        if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyCountry").Trim() == string.Empty) {
            cboCompanyCountry.SelectedIndex = -1;
            txtCompanyCountry.Text = string.Empty;
        } else {
            cboCompanyCountry.SelectedValue = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyCountry");
            if (JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyCountry").Trim() == "AA") {
                txtCompanyCountry.Text = string.Empty;
            } else {
                txtCompanyCountry.Text = cboCompanyCountry.SelectedItem.Text;
            }
        }
        txtCompanyPhone1.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPhone1");
        txtCompanyPhone2.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPhone2");
        txtCompanyPhone3.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPhone3");
        txtCompanyPhoneExt1.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPhoneExt1");
        txtCompanyPhoneExt2.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPhoneExt2");
        txtCompanyPhoneExt3.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPhoneExt3");
        txtCompanyFax.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyFax");
        txtCompanyCellPhone.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyCellPhone");
        txtCompanyPager.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPagerNum");
        txtCompanyPagerPin.Text = JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "CompanyPagerPin");
        // The two concurrency IDs and the user GUID are encrypted into hidden fields. UpdateData
        // decrypts them and passes them to the update, so a save is tied to the version of the row
        // that was loaded.
        txtUserCID.Value = _cryptoBus.SetHidden(JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(p_dt, 0, "ConcurrencyIDUsers")));
        txtUserDetailsCID.Value = _cryptoBus.SetHidden(JALMETO.TEAMLINK.COMMON.ConvertNull.ToString(JALMETO.TEAMLINK.DATA.Db.getInt32(p_dt, 0, "ConcurrencyIDUserDetails")));
        txtUserGuid.Value = _cryptoBus.SetHidden(JALMETO.TEAMLINK.COMMON.ConvertNull.ToGuidString(JALMETO.TEAMLINK.DATA.Db.getString(p_dt, 0, "UserGuid")));
    }
    /// <summary>
    /// Reset clears the form in add mode and reloads the stored row in edit mode; view and empty
    /// actions do nothing.
    /// </summary>
    protected void OnReset(object sender, System.EventArgs e) {
        System.Data.DataTable userTable;
        switch (_Action.ToLower()) {
        case "add":
            ResetFields();
            break;
        case "edit":
            userTable = new System.Data.DataTable();
            if (_userAdmin.GetByUserID(_UserID, out userTable)) {
                LoadFields(userTable);
            }
            break;
        }
    }
    private void UpdateData() {
        string errorMsg = string.Empty;
        int roleID = 0;
        // roleID stays 0 when the role is shown as read-only text, because the dropdown is hidden,
        // or when nothing is selected; 0 is then passed to the update as is.
        if (cboRole.Visible && cboRole.SelectedIndex != -1) {
            roleID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboRole.SelectedValue);
        }
        // Each hidden value is decrypted and checked before any save. A GUID that converts to
        // blank, or a concurrency ID that converts to 0, stops the update with a generic message
        // and leaves the form as posted.
        string userGuid = JALMETO.TEAMLINK.COMMON.ConvertNull.ToGuidString(_cryptoBus.GetHidden(txtUserGuid.Value));
        if (userGuid.Trim() == string.Empty) {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }
        int userCID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(_cryptoBus.GetHidden(txtUserCID.Value));
        if (userCID == 0) {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }
        int userDetailsCID = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(_cryptoBus.GetHidden(txtUserDetailsCID.Value));
        if (userDetailsCID == 0) {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }
        int timeZone = JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboTimeZone.SelectedValue);
        // The quota is converted from megabytes back to bytes, as in InsertData: "5" gives
        // 5,242,880.
        double maxFileSize = JALMETO.TEAMLINK.COMMON.ConvertNull.ToDouble(txtMaxTotFileSizeUpload.Text) * 1.048576e+06;
        bool success = false;
        // A visible hint panel selects UpdateSelf, which also saves the password hint and answer;
        // otherwise Update saves everything except those two. The positional argument order must
        // match each method's signature.
        if (pnlPwdHint.Visible) {
            success = _userAdmin.UpdateSelf(_UserID, userGuid, roleID, cboSalutation.SelectedValue, txtFirstName.Text, txtMI.Text, txtLastName.Text, timeZone, txtMaidenName.Text, txtNickname.Text, txtEmail.Text, txtLoginID.Text, JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboAllowed.SelectedValue), JALMETO.TEAMLINK.COMMON.ConvertNull.ToBoolean(cboLocked.SelectedValue), cboPasswordHint.SelectedValue, txtPasswordHintAnswer.Text, maxFileSize, chkViewResidence.Checked, txtAddress1.Text, txtAddress2.Text, txtCity.Text, cboState.SelectedValue, txtZip.Text, cboCountry.SelectedValue, txtPhone1.Text, txtPhone2.Text, txtPhone3.Text, txtPhoneExt1.Text, txtPhoneExt2.Text, txtPhoneExt3.Text, txtFax.Text, txtCellPhone.Text, txtIMMSN.Text, txtIMAOL.Text, txtIMYahoo.Text, txtIMOther.Text, txtTitle.Text, txtCompanyName.Text, txtCompanyAddress1.Text, txtCompanyAddress2.Text, txtCompanyCity.Text, cboCompanyState.SelectedValue, txtCompanyZip.Text, cboCompanyCountry.SelectedValue, txtCompanyPhone1.Text, txtCompanyPhone2.Text, txtCompanyPhone3.Text, txtCompanyPhoneExt1.Text, txtCompanyPhoneExt2.Text, txtCompanyPhoneExt3.Text, txtCompanyFax.Text, txtCompanyCellPhone.Text, txtCompanyPager.Text, txtCompanyPagerPin.Text, userCID, userDetailsCID, out errorMsg);
        } else {
            success = _userAdmin.Update(_UserID, userGuid, roleID, cboSalutation.SelectedValue, txtFirstName.Text, txtMI.Text, txtLastName.Text, timeZone, txtMaidenName.Text, txtNickname.Text, txtEmail.Text, txtLoginID.Text, JALMETO.TEAMLINK.COMMON.ConvertNull.ToInt32(cboAllowed.SelectedValue), JALMETO.TEAMLINK.COMMON.ConvertNull.ToBoolean(cboLocked.SelectedValue), maxFileSize, chkViewResidence.Checked, txtAddress1.Text, txtAddress2.Text, txtCity.Text, cboState.SelectedValue, txtZip.Text, cboCountry.SelectedValue, txtPhone1.Text, txtPhone2.Text, txtPhone3.Text, txtPhoneExt1.Text, txtPhoneExt2.Text, txtPhoneExt3.Text, txtFax.Text, txtCellPhone.Text, txtIMMSN.Text, txtIMAOL.Text, txtIMYahoo.Text, txtIMOther.Text, txtTitle.Text, txtCompanyName.Text, txtCompanyAddress1.Text, txtCompanyAddress2.Text, txtCompanyCity.Text, cboCompanyState.SelectedValue, txtCompanyZip.Text, cboCompanyCountry.SelectedValue, txtCompanyPhone1.Text, txtCompanyPhone2.Text, txtCompanyPhone3.Text, txtCompanyPhoneExt1.Text, txtCompanyPhoneExt2.Text, txtCompanyPhoneExt3.Text, txtCompanyFax.Text, txtCompanyCellPhone.Text, txtCompanyPager.Text, txtCompanyPagerPin.Text, userCID, userDetailsCID, out errorMsg);
        }
        if (success) {
            lblMsg.Text = "Successfully Updated Member Profile";
            lblMsg.Visible = true;
            // The form is cleared on success, and OnSubmit then reloads the saved row on top of
            // it.
            ResetFields();
            return;
        }
        lblMsg.Text = errorMsg;
        lblMsg.Visible = true;
    }
    /// <summary>
    /// Starts empty on every request because each request gets a new page instance. Page_Load sets
    /// it to "Add", "Edit" or "View", and OnSubmit and OnReset switch on its lower-cased value.
    /// </summary>
    private string _Action = string.Empty;
}
