/*
 * Code-behind for a page that shows and edits one application's default settings: login event
 * codes, member, team and upload limits, SMTP details and email firewall details. Page_Load reads
 * the logged-in user from session and copies the appcc and appid query values into two page
 * controls. On first load it fills the dropdowns, applies edit rights and loads the stored record
 * into the controls. A submit runs through validation, permission and ID checks, then builds an
 * update record from the controls, keeping stored passwords when their boxes are left blank.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;

partial class Home_Admin_App_Default : System.Web.UI.Page
{
    /// <summary>
    /// Business objects used both to fill lookup lists and to read and write the settings record.
    /// </summary>
    SecurityBO boSecurity = new SecurityBO();
    LookupBO boLookup = new LookupBO();

    /// <summary>
    /// Reassigned from session on every request in Page_Load and may be null; the submit handler
    /// and SetFunctionRights check it before allowing any change.
    /// </summary>
    auth_User_Login oUserSession;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Load User Session ...                                
        oUserSession = (auth_User_Login)Session[SessionMgr.SessKeyUserLogin];

        lblMsg.Visible = false;

        // Both query values must be present, or neither is copied and the controls keep whatever
        // value they already hold.
        if (!String.IsNullOrEmpty(Request.QueryString["appcc"]) && 
            !String.IsNullOrEmpty(Request.QueryString["appid"]))
        {
            txtAppCcID.Value = HttpUtility.UrlDecode(Request.QueryString["appcc"]);
            txtAppID.Value = HttpUtility.UrlDecode(Request.QueryString["appid"]);
        }

        // On first load the dropdowns must be filled before UpdateUIControls runs, since it
        // selects values that need matching list items.
        if (!IsPostBack)
        {
            LoadDropDownLists();
            SetFunctionRights();

            AppDefault oAppDefault = boSecurity.GetAppDefault(double.Parse(txtAppID.Value));
            UpdateUIControls(oAppDefault);
        }
        else
        {
            // Page_Load runs before the click handler, so oUserSession is already set when
            // btnSubmit_OnClick checks permission.
            if (IsSubmit())
            {
                SetFunctionRights();
            }                
        }
    }


    /// <summary>
    /// The form only carries a btnSubmit entry when that button posted the page, so this tells a
    /// Save postback from any other postback.
    /// </summary>
    private bool IsSubmit()
    {
        if (Request.Form["btnSubmit"] != null)
            return true;
        else
            return false;
    }

    
    void LoadDropDownLists()
    {
        // Both login dropdowns are filled from the same login event code list.
        boLookup.GetLoginEventShortCodeList(cboSuccessLogin);
        boLookup.GetLoginEventShortCodeList(cboUnsuccessfulLogin);
        boLookup.GetEmailFirewallCodeList(cboEmailFirewallType);
    }


    /// <summary>
    /// Each stored value is copied only when it is not null, so a null field leaves its control at
    /// its default. The password fields are never filled here.
    /// </summary>
    void UpdateUIControls(AppDefault oAppDefault)
    {
        if (oAppDefault.SUCCESS_LOGIN_CODES != null)
            cboSuccessLogin.SelectedValue = oAppDefault.SUCCESS_LOGIN_CODES;

        if (oAppDefault.UNSUCCESS_LOGIN_CODES != null)
            cboUnsuccessfulLogin.SelectedValue = oAppDefault.UNSUCCESS_LOGIN_CODES;

        if (oAppDefault.MAX_MEMBER_DAY != null)
            txtMaxMemberUploadedFilesDay.Text = oAppDefault.MAX_MEMBER_DAY;

        if (oAppDefault.MAX_USER_LOGIN_ATTEMPTS != null)
            txtMaxUserLoginAttempts.Text = oAppDefault.MAX_USER_LOGIN_ATTEMPTS;

        
        if (oAppDefault.MAX_MEMBER_UPLOAD_FILE_SIZE != null)
            txtMaxMemberUploadFileSize.Text = oAppDefault.MAX_MEMBER_UPLOAD_FILE_SIZE;

        if (oAppDefault.MAX_MEMORY_SIZE != null)
            txtMaxFileSizeMemory.Text = oAppDefault.MAX_MEMORY_SIZE;

        if (oAppDefault.MAX_MEMBER_APP != null)
            txtMaxMembersAllowedApp.Text = oAppDefault.MAX_MEMBER_APP;

        if (oAppDefault.MAX_TEAM_APP != null)
            txtMaxTeamsAllowedApp.Text = oAppDefault.MAX_TEAM_APP;

        if (oAppDefault.MAX_TEAM_MEMBER != null)
            txtMaxMembersAllowedTeam.Text = oAppDefault.MAX_TEAM_MEMBER;

        if (oAppDefault.SMTP_SERVER_NAME != null)
            txtEmailSMTPServer.Text = oAppDefault.SMTP_SERVER_NAME;

        if (oAppDefault.SMTP_SERVER_PORT != null)
            txtEmailSMTPServerPort.Text = oAppDefault.SMTP_SERVER_PORT;

        if (oAppDefault.SMTP_USER_NAME != null)
            txtEmailSMTPServerUserName.Text = oAppDefault.SMTP_USER_NAME;

        if (oAppDefault.FIREWALL_USER_NAME != null)
            txtEmailFirewallUserName.Text = oAppDefault.FIREWALL_USER_NAME;

        if (oAppDefault.FIREWALL_TYPE_NAME != null)
            cboEmailFirewallType.SelectedValue  = oAppDefault.FIREWALL_TYPE_NAME;

        if (oAppDefault.FIREWALL_NAME != null)
            txtEmailFirewallHost.Text = oAppDefault.FIREWALL_NAME;


        // The application version comes from the AppVer setting in config. The database version is
        // shown only when the version record has APP_CC set; for example, APP_VER "2" and
        // APP_RELEASE_VER "5" display as "2 / 5".
        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AppVer"]))
            txtAppVer.Text = ConfigurationManager.AppSettings["AppVer"]; 

        AppVersion oAppVersion = boSecurity.GetAppVersion();
        if (oAppVersion.APP_CC != null)
            txtDbVer.Text = oAppVersion.APP_VER + " / " + oAppVersion.APP_RELEASE_VER;

    }


    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {

        // The checks run in this order: page validation, then admin permission, then the
        // application ID. Each failure shows its own message and nothing is saved.
        if (Page.IsValid)
        {
            if (oUserSession != null && oUserSession.ENABLE_DISABLE_ADMIN_FCT)
            {
                if (!string.IsNullOrEmpty(txtAppID.Value))
                {
                    try
                    {
                        SetAppDefaultFromUI();
                        lblMsg.Text = "Saved! Changes will be applied to Application end users after they re-login.";
                    }
                    catch (Exception Ex)
                    {
                        // Any exception from the save is shown in the message label rather than
                        // thrown.
                        lblMsg.Text = "error occured:" + Ex.Message.ToString();
                    }
                    lblMsg.Visible = true;

                }
                else
                {
                    lblMsg.Text = "Missing Application ID, unable to save!";
                    lblMsg.Visible = true;
                }
            }
            else
            {
                lblMsg.Text = "You do not have permission to maintain this function.";
                lblMsg.Visible = true;
            }
        }
        else
        {
            lblMsg.Text = "Invalid field data! Please verify input data entries and numbers.";
            lblMsg.Visible = true;
        }
        
    }
    

    void SetAppDefaultFromUI()
    {
        // The stored record is read only to supply the current passwords when the password boxes
        // are left blank.
        AppDefault oAppDefault = boSecurity.GetAppDefault(double.Parse(txtAppID.Value));
        AppDefault oAppDefaultUpdate = new AppDefault();

        oAppDefaultUpdate.APP_CC = txtAppCcID.Value;
        // ROW_ID is parsed as an int here, while loading parses the same value as a double.
        oAppDefaultUpdate.ROW_ID = int.Parse(txtAppID.Value);

        oAppDefaultUpdate.SUCCESS_LOGIN_CODES = cboSuccessLogin.SelectedValue;
        oAppDefaultUpdate.UNSUCCESS_LOGIN_CODES = cboUnsuccessfulLogin.SelectedValue;

        oAppDefaultUpdate.MAX_MEMBER_DAY = txtMaxMemberUploadedFilesDay.Text.Trim();
        oAppDefaultUpdate.MAX_USER_LOGIN_ATTEMPTS = txtMaxUserLoginAttempts.Text.Trim();


        oAppDefaultUpdate.MAX_MEMBER_UPLOAD_FILE_SIZE = txtMaxMemberUploadFileSize.Text.Trim();
        oAppDefaultUpdate.MAX_MEMORY_SIZE = txtMaxFileSizeMemory.Text.Trim();
        
        oAppDefaultUpdate.MAX_MEMBER_APP = txtMaxMembersAllowedApp.Text.Trim();
        oAppDefaultUpdate.MAX_TEAM_APP = txtMaxTeamsAllowedApp.Text.Trim();
        oAppDefaultUpdate.MAX_TEAM_MEMBER = txtMaxMembersAllowedTeam.Text.Trim();

        oAppDefaultUpdate.SMTP_SERVER_NAME = txtEmailSMTPServer.Text.Trim();
        oAppDefaultUpdate.SMTP_SERVER_PORT = txtEmailSMTPServerPort.Text.Trim();
        
        oAppDefaultUpdate.SMTP_USER_NAME = txtEmailSMTPServerUserName.Text.Trim();
        string smtpPassword = txtEmailSMTPServerUserPassword.Text.Trim();
        // For example, an empty or all-space box trims to length 0, so the stored SMTP password is
        // kept; any other text replaces it.
        oAppDefaultUpdate.SMTP_USER_PASSWORD = smtpPassword.Length > 0 ? smtpPassword : oAppDefault.SMTP_USER_PASSWORD;
        
        oAppDefaultUpdate.FIREWALL_USER_NAME = txtEmailFirewallUserName.Text.Trim();
        string firewallPassword = txtEmailFirewallUserPassword.Text.Trim();
        // The firewall password follows the same keep-if-blank rule as the SMTP password.
        oAppDefaultUpdate.FIREWALL_USER_PASSWORD = firewallPassword.Length > 0 ? firewallPassword : oAppDefault.FIREWALL_USER_PASSWORD;
        oAppDefaultUpdate.FIREWALL_TYPE_NAME = cboEmailFirewallType.SelectedValue;
        oAppDefaultUpdate.FIREWALL_NAME = txtEmailFirewallHost.Text.Trim();


        // The update is recorded against the current user's row ID, which requires oUserSession to
        // be non-null; the caller has already checked this.
        int r = boSecurity.UpdateAppDefault(oAppDefaultUpdate, oUserSession.USER_ROW_ID);
    }


    protected void btnReset_OnClick(object sender, EventArgs e)
    {
        // Redirecting with the same query string reloads the page from stored values, which drops
        // any unsaved edits.
        Response.Redirect("Default.aspx" + Request.Url.Query);
    }



    /// <summary>
    /// This will Set the function buttons if its Visible or Enable for viewing.
    /// </summary>
    private void SetFunctionRights()
    {

        // One admin flag both enables the Save button and the three input panels, so a user
        // without the right sees the values read-only.
        bool canMaintain = oUserSession != null && oUserSession.ENABLE_DISABLE_ADMIN_FCT;
        btnSubmit.Enabled = canMaintain;
        pnlLoggingInfo.Enabled = canMaintain;
        pnlDefaultInfo.Enabled = canMaintain;
        pnlEmailInfo.Enabled = canMaintain;
    
    }

}
