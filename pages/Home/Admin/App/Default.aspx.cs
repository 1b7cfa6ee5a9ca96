/*
 * Admin page where only the super admin views and edits application-wide settings: login logging
 * flags, member, team and upload limits, and outbound email server and firewall options. Page_Load
 * checks the role, then creates the two bus objects that the other handlers use. On the first
 * request only, InitFlds builds the controls and LoadFlds fills them from the stored application
 * state. Submit sends the edited values, together with the row and concurrency IDs kept in encoded
 * hidden fields, to AppStateBus.Update and then reloads. Page_Unload disposes the state bus at the
 * end of every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;

using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_App_Default : BasePage
{

    #region "Prperties"
    #endregion

    #region "Class Variables"
    /// <summary>
    /// Created fresh in Page_Load on every request, postbacks included, because the submit and
    /// reset handlers read and write settings through it; disposed in Page_Unload.
    /// </summary>
    protected AppStateBus _appStateBus;
    /// <summary>
    /// Encodes the row and concurrency IDs into the hidden fields in LoadFlds and decodes them in
    /// btnSubmit_OnClick, so the two calls must stay paired.
    /// </summary>
    protected CryptoBus _cryptoBus;
    #endregion

    #region "Events"
    /// <summary>
    /// Runs before the click handlers, so the role check and the creation of both buses happen
    /// before any submit or reset work.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Standard Header Elements
        base.PageInit();
        // The role check comes before anything else touches settings; a non-super-admin gets an
        // HTTP 403 exception and no bus is ever created.
        AppRoles _appRoles = new AppRoles();
        if (!_appRoles.IsSuperAdmin())
        {
            ActionReturn _actionReturn = new ActionReturn(false, "User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user is NOT the Super Admin. (Possible QueryString Parameter Tampering)", true);
            throw new HttpException(403, "Access denied.");
        }
        // Both buses are needed on postbacks too, so they are built outside the IsPostBack test.
        _appStateBus = new AppStateBus();
        _cryptoBus = new CryptoBus();
        // Controls are set up and filled only on the first request; later postbacks keep the
        // user's edits, and only submit or reset reloads them.
        if (!Page.IsPostBack)
        {
            InitFlds();
            LoadFlds();
        }
    }

    /// <summary>
    /// The state bus is disposed and cleared; the crypto bus is only cleared.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_appStateBus != null)
        {
            _appStateBus.Dispose();
            _appStateBus = null;
        }
        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    #endregion

    #region "Methods"

    /// <summary>
    /// Fills the read-only version boxes and page title, wires client-side button effects, builds
    /// the dropdown lists and sets the validator patterns and messages; it must run before LoadFlds
    /// so the dropdowns already hold the values LoadFlds selects.
    /// </summary>
    protected void InitFlds()
    {
        string _fullPath;
        // MapPath("~") may or may not end in a backslash, so the separator is added only when
        // missing, giving exactly one between the root and bin.
        if(HttpContext.Current.Server.MapPath("~").EndsWith("\\"))
        {
            _fullPath = HttpContext.Current.Server.MapPath("~")
            + "bin\\JALMETO.TEAMLINK.BUS.dll";
        }
        else
        {
            _fullPath = HttpContext.Current.Server.MapPath("~")
            + "\\bin\\JALMETO.TEAMLINK.BUS.dll";
        }
        
        // The business assembly is loaded from bin only to read its version out of its full name.
        System.Reflection.Assembly _asm = System.Reflection.Assembly.LoadFile(_fullPath);
        String _appVer = string.Empty;
        string _subString = _asm.FullName;
        // A full name has the form "Name, Version=w.x.y.z, Culture=..., PublicKeyToken=...", so
        // the text after "Version=" up to the next comma is the four-part version; if either
        // marker is missing the box is left empty.
        int _index = _subString.IndexOf("Version=");
        if (_index > 0)
        {
            _index = _index + "Version=".Length;
            string _subString2 = _subString.Substring(_index);
            int _index2 = _subString2.IndexOf(",");
            if (_index2 > 0)
            {
                _appVer = _subString2.Substring(0, _index2);
            }
        }
        txtAppVer.Text = _appVer;
        if (_asm != null)
            _asm = null;
        // The database version is shown with ".0" appended, so a stored 3 displays as "3.0".
        txtDbVer.Text = GlobalSystem.GetDatabaseVersion().ToString() + ".0";
        //Get the title of the page frmo the route
        if (SiteMap.CurrentNode != null)
        {
            // The title comes from the current site map node; with no node, both title labels stay
            // unset.
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The node's ResourceKey names a .inc file under the incPath folder, and its
                // contents, passed through IncUtils.FormatParams, become the page description.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        // The goLite and goDim client scripts receive the form and button names to highlight the
        // button on hover; Title gives the tooltip.
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");
        btnReset.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReset.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReset.Attributes.Add("Title", "Reset");

        //Setup of Unsuccessful and Unsuccessful Login
        Combo _combo = new Combo();
        // Both logging dropdowns share one option source, so LoadFlds can select them with the
        // string form of a stored boolean.
        cboSuccessLogin.DataSource = _combo.GetMyBoolean();
        cboSuccessLogin.DataTextField = "OptionText";
        cboSuccessLogin.DataValueField = "OptionValue";        
        cboSuccessLogin.DataBind();
        cboUnsuccessfulLogin.DataSource = _combo.GetMyBoolean();
        cboUnsuccessfulLogin.DataTextField = "OptionText";
        cboUnsuccessfulLogin.DataValueField = "OptionValue"; 
        cboUnsuccessfulLogin.DataBind();
        // The four firewall options carry values "0" to "3"; btnSubmit_OnClick rejects anything
        // outside that range and LoadFlds maps stored names onto these same values.
        ListItem No_firewall_Item = new ListItem();
        No_firewall_Item.Text = "No firewall (default setting)";
        No_firewall_Item.Value = "0";
        cboEmailFirewallType.Items.Add(No_firewall_Item);

        ListItem t_Item = new ListItem();
        t_Item.Text = "Connect through a tunneling proxy. FirewallPort is set to 80";
        t_Item.Value = "1";
        cboEmailFirewallType.Items.Add(t_Item);
    
        ListItem C_Item = new ListItem();
        C_Item.Text = "Connect through a SOCKS4 Proxy. FirewallPort is set to 1080";
        C_Item.Value = "2";
        cboEmailFirewallType.Items.Add(C_Item);
    
        ListItem _Item = new ListItem();
        _Item.Text = "Connect through a SOCKS5 Proxy. FirewallPort is set to 1080";
        _Item.Value = "3";
        cboEmailFirewallType.Items.Add(_Item);
        cboEmailFirewallType.DataBind();

        // The quantifier is appended to the pattern returned by DataValidation: {0,50} lets the
        // optional email fields be empty, while the numeric limits below use {1,50} and also have
        // required-field validators.
        revEmailFirewallHost.ValidationExpression = DataValidation.ValidationString() + "{0,50}";
        revEmailFirewallUserName.ValidationExpression = DataValidation.ValidationString() + "{0,50}";
        revEmailFirewallUserPassword.ValidationExpression = DataValidation.ValidationString() + "{0,50}";
        revEmailSMTPServer.ValidationExpression = DataValidation.ValidationString() + "{0,50}";
        revEmailSMTPServerPort.ValidationExpression = DataValidation.ValidationNumeric() + "{0,50}";
        revEmailSMTPServerUserName.ValidationExpression = DataValidation.ValidationString() + "{0,50}";
        revEmailSMTPServerUserPassword.ValidationExpression = DataValidation.ValidationString() + "{0,50}";
        revMaxFileSizeMemory.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";
        revMaxMembersAllowedApp.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";
        revMaxMembersAllowedTeam.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";
        revMaxMemberUploadedFilesDay.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";
        revMaxMemberUploadFileSize.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";
        revMaxTeamsAllowedApp.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";
        revMaxUserLoginAttempts.ValidationExpression = DataValidation.ValidationNumeric() + "{1,50}";

        revEmailFirewallHost.ErrorMessage = "Email Firewall Host contains invalid data";
        revEmailFirewallUserName.ErrorMessage = "Email Firewall User Name contains invalid data";
        revEmailFirewallUserPassword.ErrorMessage = "Email Firewall user Password contains invalid data";
        revEmailSMTPServer.ErrorMessage = "Email SMTP Server Name contains invalid data";
        revEmailSMTPServerPort.ErrorMessage = "Email SMTP Server Port contains invalid data";
        revEmailSMTPServerUserName.ErrorMessage = "Email SMTP Server User Name contains invalid data";
        revEmailSMTPServerUserPassword.ErrorMessage = "Email SMTP Server User Password contains invalid data";
        revMaxFileSizeMemory.ErrorMessage = "Maximum File Size in Memory contains invalid data";
        revMaxMembersAllowedApp.ErrorMessage = "Maximum Member Allowed Appilication contains invalid data";
        revMaxMembersAllowedTeam.ErrorMessage = "Maximum Member Allowed in Team contains invalid data";
        revMaxMemberUploadedFilesDay.ErrorMessage = "Maximum Number of Member Uploaded Files per Day contains invalid data";
        revMaxMemberUploadFileSize.ErrorMessage = "Maximum Member Upload File Size contains invalid data";
        revMaxTeamsAllowedApp.ErrorMessage = "Maximum Teams Allowed in Application contains invalid data";
        revMaxUserLoginAttempts.ErrorMessage = "Maximum User Login Attempts contains invalid data";

        //Required Field Validators
        rfvMaxFileSizeMemory.ErrorMessage = "Must enter the Maximum File Size in Memory.";
        rfvMaxMembersAllowedApp.ErrorMessage = "Must enter the Maximum Number of Members in Application.";
        rfvMaxMembersAllowedTeam.ErrorMessage = "Must enter the Maximum Number of Members Allowed in a Team.";
        rfvMaxMemberUploadedFilesDay.ErrorMessage = "Must enter the Maximum Number of Uploaded Member Files per Day.";
        rfvMaxMemberUploadFileSize.ErrorMessage = "Must enter the Maximum Member Upload File Size Number.";
        rfvMaxTeamsAllowedApp.ErrorMessage = "Must enter the Maximum Number of Teams Allowed in Application.";
        rfvMaxUserLoginAttempts.ErrorMessage = "Must enter the Default Maximum Number of User Login Attempts.";

    }

    /// <summary>
    /// Reads and range-checks the inputs, converts the two sizes from megabytes to bytes, sends
    /// everything to AppStateBus.Update with the decoded IDs, and reports the result in lblMsg.
    /// </summary>
    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {
        int _emailSmtpPort = ConvertNull.ToInt32(txtEmailSMTPServerPort.Text);
        int _emailFireWallType = ConvertNull.ToInt32(cboEmailFirewallType.SelectedValue);
        bool _logSuccessfulUserLogin = ConvertNull.ToBoolean(cboSuccessLogin.SelectedValue);
        bool _logWnsuccessfulUserLogin = ConvertNull.ToBoolean(cboUnsuccessfulLogin.SelectedValue);
        // The IDs come back from the hidden fields written by LoadFlds and are decoded by the same
        // CryptoBus; the concurrency ID goes to Update with the row ID.
        int _applicationStateConcurrencyID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtAppCcID.Value));
        int _applicationStateID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtAppID.Value));
        

        // A port outside 0 to 65535 stops the save with a message; nothing is written.
        if (_emailSmtpPort < 0 || _emailSmtpPort > 65535)
        {
            lblMsg.Text = "Error: Server Port out of range.";
            lblMsg.Visible = true;
            return;
        }
        // Only the four option values 0 to 3 built in InitFlds are accepted.
        if (_emailFireWallType < 0 || _emailFireWallType > 3)
        {
            lblMsg.Text = "Error: Email Firewall Type out of range.";
            lblMsg.Visible = true;
            return;
        }

        //Maximum Upload File Size is in MB
        int _maxMemberUploadFileSizeMB = ConvertNull.ToInt32(txtMaxMemberUploadFileSize.Text) * 1048576;
        int _maxFileSizeMemoryMB = ConvertNull.ToInt32(txtMaxFileSizeMemory.Text) * 1048576;
        bool _result = false;
        string _returnMsg = string.Empty;
       

            // Update returns success and, through _returnMsg, any message to show; the text boxes
            // are passed as entered apart from the two size conversions.
            _result = _appStateBus.Update(_applicationStateID,
                                        _logSuccessfulUserLogin,
                                        _logWnsuccessfulUserLogin,
                                        _maxMemberUploadFileSizeMB,
                                        ConvertNull.ToInt32(txtMaxMemberUploadedFilesDay.Text),
                                        _maxFileSizeMemoryMB,
                                        ConvertNull.ToInt32(txtMaxMembersAllowedApp.Text),
                                        ConvertNull.ToInt32(txtMaxMembersAllowedTeam.Text),
                                        ConvertNull.ToInt32(txtMaxTeamsAllowedApp.Text),
                                        ConvertNull.ToInt32(txtMaxUserLoginAttempts.Text),
                                        ConvertNull.ToString(txtEmailFirewallHost.Text),
                                        ConvertNull.ToString(txtEmailFirewallUserName.Text),
                                        ConvertNull.ToString(txtEmailFirewallUserPassword.Text),
                                        ConvertNull.ToString(txtEmailSMTPServer.Text),
                                        ConvertNull.ToInt32(txtEmailSMTPServerPort.Text),
                                        ConvertNull.ToString(txtEmailSMTPServerUserName.Text),
                                        ConvertNull.ToString(txtEmailSMTPServerUserPassword.Text),
                                        _emailFireWallType,
                                        _applicationStateConcurrencyID,
                                        out _returnMsg);

        lblMsg.Visible = true;
        if (_result)
        {
            lblMsg.Text = "Successfully updated the Application settings.<br><br>";
            // After a successful save the fields and hidden IDs are reloaded from storage, so the
            // next submit sends the IDs that are stored now.
            LoadFlds();
        }
        else
        {
            // An empty return message gets a generic text that points to the log; otherwise the
            // returned message is shown.
            if(_returnMsg == string.Empty)
                lblMsg.Text = "An error has occurred. The Update Failed. More details in the Log.<br><br>";
            else
                lblMsg.Text = "An error has occurred. <br><br>" + _returnMsg;

        }


    }

    /// <summary>
    /// Discards unsaved edits by reading the stored settings again.
    /// </summary>
    protected void btnReset_OnClick(object sender, EventArgs e)
    {
        LoadFlds();
    }

    /// <summary>
    /// Reads the application state table and copies each row into the controls; every row
    /// overwrites the previous one, so the last row wins, and a null or empty table leaves the
    /// controls as they were.
    /// </summary>
    protected void LoadFlds()
    {
        DataTable _resultTbl = _appStateBus.Get();
        if (_resultTbl != null)
        {
            for (int _cntr = 0; _cntr < _resultTbl.Rows.Count; _cntr++)
            {
                // Stored booleans are turned into strings to select the matching option in each
                // logging dropdown.
                cboSuccessLogin.SelectedValue = ConvertNull.ToString(Db.getBoolean(_resultTbl, _cntr, "LogSuccessfulUserLogin"));
                cboUnsuccessfulLogin.SelectedValue = ConvertNull.ToString(Db.getBoolean(_resultTbl, _cntr, "LogUnsuccessfulUserLogin"));
                int _maxMemberUploadFileSize = Db.getInt32(_resultTbl, _cntr, "MaxDefaultMemberUploadFileSize");
                // Stored bytes are shown as megabytes by integer division before Math.Round:
                // 5,242,880 / 1,048,576 = 5.
                double _maxMemberUploadFileSizeMB = _maxMemberUploadFileSize / 1048576;
                _maxMemberUploadFileSizeMB = System.Math.Round(_maxMemberUploadFileSizeMB);
                txtMaxMemberUploadFileSize.Text = ConvertNull.ToString(_maxMemberUploadFileSizeMB);
                txtMaxMemberUploadedFilesDay.Text = ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "MaxDefaultMemberFilesUploadedDay"));
                int _maxFileSizeMemory = Db.getInt32(_resultTbl, _cntr, "MaxFileSizeMemory");
                double _maxFileSizeMemoryMB = _maxFileSizeMemory / 1048576;
                _maxFileSizeMemoryMB = System.Math.Round(_maxFileSizeMemoryMB);
                txtMaxFileSizeMemory.Text = ConvertNull.ToString(_maxFileSizeMemoryMB);
                txtMaxMembersAllowedApp.Text = ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "MaxMembersAllowedApp"));
                txtMaxMembersAllowedTeam.Text = ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "MaxMembersAllowedTeam"));
                txtMaxTeamsAllowedApp.Text = ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "MaxTeamsAllowedApp"));
                txtMaxUserLoginAttempts.Text = ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "MaxAllowedUserLoginAttempts"));
                txtEmailFirewallHost.Text = Db.getString(_resultTbl, _cntr, "EmailFirewallHost");
                txtEmailFirewallUserName.Text = Db.getString(_resultTbl, _cntr, "EmailFirewallUserName");
                txtEmailFirewallUserPassword.Text = Db.getString(_resultTbl, _cntr, "EmailFirewallUserPassword");
                txtEmailSMTPServer.Text = Db.getString(_resultTbl, _cntr, "EmailSMTPServer");
                txtEmailSMTPServerPort.Text = ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "EmailSMTPServerPort"));
                txtEmailSMTPServerUserName.Text = Db.getString(_resultTbl, _cntr, "EmailSMTPServerUserName");
                txtEmailSMTPServerUserPassword.Text = Db.getString(_resultTbl, _cntr, "EmailSMTPServerUserPassword");
                // Row and concurrency IDs are encoded before going into the hidden fields and are
                // decoded on submit.
                txtAppCcID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "ConcurrencyID")));
                txtAppID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(_resultTbl, _cntr, "ApplicationStateID")));
                // Stored firewall names map to the dropdown values built in InitFlds; any other
                // name, including an empty one, selects "0", the no-firewall option.
                switch (Db.getString(_resultTbl, _cntr, "EmailFirewallType"))
                {
                    case "fwTunnel":
                        cboEmailFirewallType.SelectedValue = "1";
                        break;
                    case "fwSOCKS4":
                        cboEmailFirewallType.SelectedValue = "2";
                        break;
                    case "fwSOCKS5":
                        cboEmailFirewallType.SelectedValue = "3";
                        break;
                    default:
                        cboEmailFirewallType.SelectedValue = "0";
                        break;
                }
            }
        }

    }
    #endregion

}
