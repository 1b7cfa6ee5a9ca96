/*
 * Drives an admin page that loads an invitation, lets the user preview and edit its email, then
 * saves and sends it. Behaviour splits on the hidden field hidetype: "S" works from CCID data with
 * a fixed "Subscriber" name, and any other value works from a UIID invitation and its user. On the
 * first load, populateInfo fills the form and the rich-text template. In "S" mode it also calls
 * UpdateHistory to log the first view; otherwise it calls BasicUserInfo to refresh session values.
 * The Preview, Edit and Submit handlers switch panels, and Submit runs SaveData. SaveData writes
 * inside a transaction held in the shared trans field, locked through LockProcess, and only then
 * emails the template.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mail;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;      // Business layer
using JALMETO.TEAMLINK.COMMON;   // Common Constants classes - example for Error Logging
using JALMETO.TEAMLINK.DATA;     // Needed for ADO.NET
using System.Data.SqlClient;   // Needed for the SQL code in ADO.NET
using Telerik.WebControls;

public partial class Home_Admin_Invite_InviteModify : System.Web.UI.Page
{
    /// <summary>
    /// Shared by SaveData, UpdateHistory and LockProcess. Each caller assigns a fresh
    /// BeginTransaction result here before calling LockProcess, which runs its command on this
    /// transaction and its connection.
    /// </summary>
    SqlTransaction trans;
    /// <summary>
    /// Reloads the template from Invitation.cfm under BaseDir and fills in the name placeholders,
    /// replacing whatever is in the editor. It does nothing unless the template validator passes.
    /// </summary>
    protected void BtnRefreshEmailTemplate_OnClick(object sender, EventArgs e)
    {
        if (rfvEmailTemplate.IsValid)
        {
            StreamReader Reader = File.OpenText(BaseDir + @"Admin/Invite/Invitation.cfm");
            RadEditorEmailTemplate.Html = Reader.ReadToEnd();
            // The name is written last name first: last name X and first name Y become "X, Y".
            RadEditorEmailTemplate.Html = RadEditorEmailTemplate.Html.Replace("<%=UserName%>",txtLastName.Text + ", " + txtFirstName.Text);
            RadEditorEmailTemplate.Html = RadEditorEmailTemplate.Html.Replace("<%=UserMI%>",txtMI.Text);
        }
    }

    
    /// <summary>
    /// Runs only when the template validator and all page validators pass, and switches the page
    /// from edit mode to the read-only view with the Edit and Submit buttons.
    /// </summary>
    protected void BtnPreview_OnClick(object sender, EventArgs e)
    {
        if (rfvEmailTemplate.IsValid && Page.IsValid)
        {
            pnlEdit.Visible = false;
            pnlSuccess.Visible = false;
            Btn_Edit.Visible = true;
            Btn_Submit.Visible = true;
            
            PnlTitle.Controls.Clear();
            Literal litPGTitle = new Literal();
            litPGTitle.Text = "Send Team Invitation";
            PnlTitle.Controls.Add(litPGTitle);

            // Builds the recipient line as "First MI Last, email". With an empty MI this gives two
            // spaces between first and last name.
            txtToView.Text = txtFirstName.Text.Trim() + " " + txtMI.Text.Trim() + " " + txtLastName.Text.Trim() + ", " + txtEmail.Text.Trim();

            // pnlView is still hidden at this point, so showContent takes its branch and rebuilds
            // the title. That title is then replaced again just below.
            showContent();
            PnlDesc.Visible = false;
            pnlView.Visible = true;
            
            PnlTitle.Controls.Clear();
            Literal Normal2 = new Literal();
            // The preview title puts the comma before the last name, unlike the "Invitation :
            // First MI Last" form used by showContent and populateInfo.
            Normal2.Text = "Invitation: " + txtFirstName.Text.Trim() + " " + txtMI.Text.Trim() + ", " + txtLastName.Text.Trim();
            PnlTitle.Controls.Add(Normal2);
        }
    }


    /// <summary>
    /// pnlView is hidden before showContent runs, because showContent only rebuilds the title while
    /// the view panel is hidden.
    /// </summary>
    protected void BtnEdit_OnClick(object sender, EventArgs e)
    {
        pnlView.Visible = false;
        showContent();
        pnlEdit.Visible = true;
        PnlDesc.Visible = true;
    }

    /// <summary>
    /// The success panel becomes visible only if SaveData returns without throwing.
    /// </summary>
    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        pnlView.Visible = false;
        SaveData();
    }

    //--------------------
    // Private procedures
    //--------------------
    private void LockProcess(string ProcLockName)
    {
        SqlConnection Conn;
        // Calls SQL Server's sp_getapplock through the database-qualified name, so a second
        // request using the same resource name waits on the same lock.
        string ProcName = "jalmeto_teamlink.dbo.sp_getapplock";
        SqlCommand Cmd;
        UpdateControlUtil UtilData = new UpdateControlUtil();


        // Takes the connection from trans, so trans must already hold an open transaction when
        // this runs.
        Conn = trans.Connection;
        Cmd = new SqlCommand(ProcName, Conn, trans);
        Cmd.CommandType = CommandType.StoredProcedure;
        SqlParameter Param2 = Cmd.Parameters.Add("@Resource", SqlDbType.VarChar,255);
        Param2.Direction = ParameterDirection.Input; Param2.Value = ProcLockName;
        SqlParameter Param3 = Cmd.Parameters.Add("@LockMode", SqlDbType.VarChar,32);
        Param3.Direction = ParameterDirection.Input; Param3.Value = "Exclusive";
        SqlParameter Param4 = Cmd.Parameters.Add("@LockOwner", SqlDbType.VarChar,32);
        // With the owner set to "Transaction", the lock is released when the caller commits or
        // rolls back trans. No separate unlock call is needed.
        Param4.Direction = ParameterDirection.Input; Param4.Value = "Transaction";
        SqlParameter Param5 = Cmd.Parameters.Add("@LockTimeout", SqlDbType.Int);
        // The wait is 10000 milliseconds. If the lock is not granted in that time, sp_getapplock
        // returns -1.
        Param5.Direction = ParameterDirection.Input; Param5.Value = 10000;
        SqlParameter Param6 = Cmd.Parameters.Add("@Return", SqlDbType.Int);
        Param6.Direction = ParameterDirection.ReturnValue;
        Cmd.ExecuteNonQuery();
        // Only a -1 return value becomes an exception. The caller's catch then rolls back the
        // transaction.
        if (Convert.ToInt32(Param6.Value) == -1)
        {
            throw new ArgumentException("Error Locking Process");
        }
    }

    /// <summary>
    /// Persists the invitation and then emails it. The database work is committed before the email
    /// is attempted, so a failed send leaves the saved changes in place.
    /// </summary>
    private void SaveData()
    {
        Int32 CCID = 0;
        clsInvite InviteObj = new clsInvite();
        clsMisc UtilObj = new clsMisc();
        clsUsers UserObj = new clsUsers();
        clsEmail EmailObj = new clsEmail();
        clsProcLog ProcLogObj = new clsProcLog();
        string FrMessage = "";

        // variables for saving UI
        string FrUserGuid = "";
        string FrLoginID = "";
        string FrEmail = "";
        string FrFirstName = "";
        string FrMI = "";
        string FrLastName = "";
        string FrCreateWhen = "";

        BaseInclude IncludeObj = new BaseInclude();
        // In "S" mode only the CCID invitation row is updated. The user record is left alone.
        if (hidetype.Value == "S")
        {
            // The same timestamp is sent to the business layer after formatting with the "ADO"
            // option.
            DateTime LastInviteDt = DateTime.Now;
            try
            {
                trans = IncludeObj.TravHierBaseConnection.BeginTransaction();

                // Both branches of SaveData use the lock name "TeamLinkAdminInviteModifyMain", so
                // their saves run one at a time.
                LockProcess("TeamLinkAdminInviteModifyMain");

                // CCID comes from the hidden txtCCID field filled by the page. A non-numeric value
                // throws here, inside the try, and the transaction is rolled back.
                CCID = Convert.ToInt32(txtCCID.Value.Trim());
                InviteObj.UpdateUserInvite(CCID, hidetype.Value.Trim(), UserObj.FormatTime(txtCreateWhen.Value,"ADO").Trim(),UserObj.FormatTime(LastInviteDt.ToString(),"ADO").Trim());

                trans.Commit();
                IncludeObj.TravHierBaseConnection.Close();
            }
            catch (Exception Ex)
            {
                // Rolls back, closes the connection, then rethrows through newExcep with only the
                // original message text.
                trans.Rollback();
                IncludeObj.TravHierBaseConnection.Close();
                throw newExcep(Ex.Message);
            }
            
            
            // Appends, not overwrites, one timestamped line with the final template HTML to
            // inviteTest.txt under the site's ~/log folder. This happens before the email is sent.
            using (StreamWriter OpenFileStream = new StreamWriter(Server.MapPath("~/log") + "\\inviteTest.txt", true))
            {
                OpenFileStream.WriteLine(DateTime.Now + ": " + RadEditorEmailTemplate.Html.Trim());

                OpenFileStream.Close();
            }
            try
            {
                // Arguments in order are the recipient, the reply address, the subject and the
                // body. The subject is passed through FormatLastName and the body through
                // FormatTemplate, each with the "S" option.
                EmailObj.EmailExtUser(UserObj.FormatEmail(txtEmail.Text.Trim(), "S"), UserObj.FormatEmail(txtReplyEmail.Value.Trim(), "S"), UserObj.FormatLastName(txtSubject.Text.Trim(), "S"), UserObj.FormatTemplate(RadEditorEmailTemplate.Html.Trim(), "S"), TeamLinkTech, "", "");
            }
            catch (Exception Ex)
            {
                throw newExcep(Ex.Message);
            }
        }
        else
        {
            DateTime LastInviteDt = DateTime.Now;
            try
            {
                trans = IncludeObj.TravHierBaseConnection.BeginTransaction();

                LockProcess("TeamLinkAdminInviteModifyMain");

                // In this branch the numeric id comes from txtUIID rather than txtCCID.
                CCID = Convert.ToInt32(txtUIID.Value.Trim());
                // Each form value is trimmed and passed through its Format* helper with the "S"
                // option before use.
                FrUserGuid = UserObj.FormatGuid(txtUserGuid.Value.Trim(),"S").Trim();
                FrLoginID = UserObj.FormatLoginID(txtLoginID.Text.Trim(), "S").Trim();
                FrEmail = UserObj.FormatEmail(txtEmail.Text.Trim(), "S").Trim();
                FrFirstName = UserObj.FormatFirstName(txtFirstName.Text.Trim(), "S").Trim();
                FrMI = UserObj.FormatMI(txtMI.Text.Trim(), "S").Trim();
                FrLastName = UserObj.FormatLastName(txtLastName.Text.Trim(), "S").Trim();
                FrCreateWhen = UserObj.FormatTime(txtCreateWhen.Value, "ADO").Trim();

                // Set Session Variables
                Session["SESSTeamLinkAuth"] = FrUserGuid; 
                Session["SESSTeamLinkAuthMI"] = FrMI; 
                Session["SESSLoginID"] = FrLoginID; 
                Session["SESSRedirectTeamLinkApp"] = "Home/Users/Regbaseother.aspx"; 
                Session["SESSREGEmail"] = FrEmail; 
                Session["SESSREGFirstName"] = FrFirstName;
                Session["SESSREGLastName"] = FrLastName; 


                UserObj.UpdateSingleUser(FrUserGuid,FrLoginID,FrEmail,FrFirstName,FrMI,FrLastName,5,"S",Session["SESSTeamLinkAuth"].ToString(),LastInviteDt.ToString(),5003);

                // Both the user row and the invitation row are updated under the same lock before
                // one commit.
                InviteObj.UpdateUnivInvite(CCID,FrEmail,hidetype.Value.Trim(),FrCreateWhen,UserObj.FormatTime(LastInviteDt.ToString(),"ADO").Trim());

                trans.Commit();
                IncludeObj.TravHierBaseConnection.Close();
            }
            catch (Exception Ex)
            {
                trans.Rollback();
                IncludeObj.TravHierBaseConnection.Close();
                // lblMsg is made visible here only, in the non-"S" failure path, before the
                // exception is rethrown.
                lblMsg.Visible = true;
                throw newExcep(Ex.Message);
            }

            try
            {
                EmailObj.EmailExtUser(UserObj.FormatEmail(txtEmail.Text.Trim(), "S"), UserObj.FormatEmail(txtReplyEmail.Value.Trim(), "S"), UserObj.FormatLastName(txtSubject.Text.Trim(), "S"), UserObj.FormatTemplate(RadEditorEmailTemplate.Html.Trim(), "S"), TeamLinkTech, "", "");
            }
            catch (Exception Ex)
            {
                throw newExcep(Ex.Message);
            }
            
        }
        pnlView.Visible = false;
        pnlSuccess.Visible = true;
    }

    /// <summary>
    /// Rebuilds the page title only while the view panel is hidden. In "S" mode with a previous
    /// invite shown, the current first title control is hidden before the title is rebuilt.
    /// </summary>
    private void showContent()
    {
        if (pnlView.Visible == false)
        {
            if (hidetype.Value == "S" && pnlLastInvite.Visible == true)
                PnlTitle.Controls[0].Visible = false;
            else
                PnlTitle.Controls[0].Visible = true;

            string PageTitle = PnlTitle.Controls[0].ClientID;
            // All title controls are cleared, so only the new "Invitation : First MI Last" literal
            // remains.
            PnlTitle.Controls.Clear();
            Literal Normal2 = new Literal();
            Normal2.Text = "Invitation : " + txtFirstName.Text.Trim() + " " + txtMI.Text.Trim() + " " + txtLastName.Text.Trim();
            PnlTitle.Controls.Add(Normal2);
        }
    }

    /// <summary>
    /// Runs once per page visit from Page_Load and fills every form field, the session and the
    /// editor from the database.
    /// </summary>
    private void populateInfo()
    {
        Int32 CCID = 0;
        clsInvite InviteObj = new clsInvite();
        clsInviteCheck InviteCheckObj = new clsInviteCheck();
        clsUsers UserObj = new clsUsers();
        DataSet DS;
        DataSet DSE;

        string FrUserGuid = "0";
        string FrUserLoginID = "";
        string FrUserEmail = "";
        string FrUserFirstName = "";
        string FrUserMI = "";
        string FrUserLastName = "";
        string FrEmailTemplate = "";
        string FrEmailSubject = "";
        string FrEmailReplyEmail = "";
        string FrOrigInviteDt = "";
        string FrLastInviteDt = "";

        DS = UserObj.GetSystemInfo();
        // This fallback reply address is later overwritten by the template's EmailReplyEmail.
        if (Convert.ToInt32(DS.Tables[0].Rows.Count) == 0) ErrorControl("Agent","System Table has no rows. Please fix.");

        txtReplyEmail.Value = DS.Tables[0].Rows[0]["AgentEmail"].ToString().Trim();

        if (hidetype.Value == "S")
        {
            // The history record is written before the invite data is read. UpdateHistory adds it
            // only if none exists yet.
            UpdateHistory(hidetype.Value.Trim(),txtCCID.Value.Trim());

            DSE = InviteObj.GetCCInviteData(hidetype.Value, txtCCID.Value.Trim());
            if (Convert.ToInt32(DSE.Tables[0].Rows.Count) == 0) ErrorControl("Email Template","Email Template Info Not Found for CCID: " + txtCCID.Value.Trim());

            DS = InviteCheckObj.GetCCData(Convert.ToInt32(txtCCID.Value));
            if (Convert.ToInt32(DS.Tables[0].Rows.Count) == 0) ErrorControl("Contract","Contract Info Not Found for CCID: " + txtCCID.Value.Trim());
            txtLinkUrl.Value = DS.Tables[0].Rows[0]["CCURL"].ToString().Trim().ToLower();

            txtEmail.Text = DS.Tables[0].Rows[0]["SvcAcctEmail"].ToString().Trim();
            txtFirstName.Text = "";
            txtMI.Text = "";
            // In "S" mode the name fields are not loaded from data. The last name is fixed to
            // "Subscriber", so the template greeting becomes "Subscriber".
            txtLastName.Text = "Subscriber";
            // LastInviteDT is read as an integer. A value of 0 means no previous invite, and the
            // last-invite panel is hidden.
            if (Convert.ToInt32(DS.Tables[0].Rows[0]["LastInviteDT"]) == 0)
                pnlLastInvite.Visible = false;
            else
            {
                pnlLastInvite.Visible = true;
                // Dates are shown wrapped in angle brackets, so a value D displays as "<D>".
                txtLastInviteDt.Text = "<" + DS.Tables[0].Rows[0]["LastInviteDT"].ToString().Trim() + ">";
            }
            txtOrigInviteDt.Text = "<" + DS.Tables[0].Rows[0]["OrigInviteDT"].ToString().Trim() + ">";
        }
        else
        {
            DSE = InviteObj.GetUserInviteNotSignupData(hidetype.Value, txtUIID.Value.Trim());
            if (Convert.ToInt32(DSE.Tables[0].Rows.Count) == 0) ErrorControl("Email Template","Email Template Info Not Found for UIID: " + txtUIID.Value.Trim());

            DS = InviteCheckObj.GetUnivInviteData(Convert.ToInt32(txtUIID.Value));
            if (Convert.ToInt32(DS.Tables[0].Rows.Count) == 0) ErrorControl("Invite","Invitation Not Found with UIID: " + txtUIID.Value.Trim());

            // Invitations in this mode link to "default.aspx" instead of a contract URL.
            txtLinkUrl.Value = "default.aspx";
            txtUserMI.Value = DS.Tables[0].Rows[0]["UserMI"].ToString().Trim();
            txtUserGuid.Value = DS.Tables[0].Rows[0]["UserGuid"].ToString().Trim();
            txtLoginID.Text = DS.Tables[0].Rows[0]["LoginID"].ToString().Trim();
            txtEmail.Text = DS.Tables[0].Rows[0]["Email"].ToString().Trim();
            txtFirstName.Text = DS.Tables[0].Rows[0]["FirstName"].ToString().Trim();
            txtMI.Text = DS.Tables[0].Rows[0]["MI"].ToString().Trim();
            txtLastName.Text = DS.Tables[0].Rows[0]["LastName"].ToString().Trim();

            // load the variables for the header and include files
            FrUserGuid = DS.Tables[0].Rows[0]["UserGuid"].ToString().Trim();
            FrUserLoginID = DS.Tables[0].Rows[0]["LoginID"].ToString().Trim();
            FrUserEmail = DS.Tables[0].Rows[0]["Email"].ToString().Trim();
            FrUserFirstName = DS.Tables[0].Rows[0]["FirstName"].ToString().Trim();
            FrUserMI = DS.Tables[0].Rows[0]["MI"].ToString().Trim();
            FrUserLastName = DS.Tables[0].Rows[0]["LastName"].ToString().Trim();
            // The invitee's values go into session first so that BasicUserInfo can look the user
            // up by SESSTeamLinkAuth.
            Session["SESSTeamLinkAuth"] = FrUserGuid; Session["SESSTeamLinkAuthMI"] = FrUserMI; Session["SESSLoginID"] = FrUserLoginID; 
            Session["SESSRedirectTeamLinkApp"] = "Home/Users/Regbaseother.aspx"; Session["SESSREGEmail"] = FrUserEmail; 
            Session["SESSREGFirstName"] = FrUserFirstName;
            Session["SESSREGLastName"] = FrUserLastName; 
            

            BasicUserInfo();

            if (Convert.ToInt32(DS.Tables[0].Rows[0]["LastInviteDT"]) == 0)
                pnlLastInvite.Visible = false;
            else
            {
                pnlLastInvite.Visible = true;
                txtLastInviteDt.Text = "<" + DS.Tables[0].Rows[0]["LastInviteDT"].ToString().Trim() + ">";
            }
            txtOrigInviteDt.Text = "<" + DS.Tables[0].Rows[0]["OrigInviteDT"].ToString().Trim() + ">";
            // CreateWhen is kept in a hidden field so that SaveData can send it back unchanged.
            txtCreateWhen.Value = DS.Tables[0].Rows[0]["CreateWhen"].ToString().Trim();
        }


        FrEmailTemplate = DSE.Tables[0].Rows[0]["EmailTemplate"].ToString().Trim();
        if (hidetype.Value == "S")
        {
            // In "S" mode only the UserName placeholder is filled. A UserMI placeholder, if the
            // template has one, is left as is.
            FrEmailTemplate = FrEmailTemplate.Replace("<%=UserName%>", txtLastName.Text.Trim());
        }
        else
        {
            // Example: FirstName "Y", LastName "X" and MI "Z" turn "<%=UserName%> <%=UserMI%>"
            // into "X, Y Z".
            FrEmailTemplate = FrEmailTemplate.Replace("<%=UserName%>", txtLastName.Text.Trim() + ", " + txtFirstName.Text.Trim());
            FrEmailTemplate = FrEmailTemplate.Replace("<%=UserMI%>", txtMI.Text.Trim());
        }
        FrEmailTemplate = FrEmailTemplate.Replace("<%=Domain%>", TeamLinkURL);
        FrEmailTemplate = FrEmailTemplate.Replace("<%=LinkURL%>", txtLinkUrl.Value.Trim());
        // The InFrom variable becomes the absolute registration page URL built from BaseDir.
        FrEmailTemplate = FrEmailTemplate.Replace("<Variable Name=InFrom>", BaseDir.Trim() + "Home/Users/Regbaseother.aspx");
        // The SvcAcctPW variable is replaced with an empty string, so it is removed from the
        // email.
        FrEmailTemplate = FrEmailTemplate.Replace("<Variable Name=SvcAcctPW>", "");
        FrEmailSubject = DSE.Tables[0].Rows[0]["EmailSubject"].ToString().Trim();
        FrEmailReplyEmail = DSE.Tables[0].Rows[0]["EmailReplyEmail"].ToString().Trim();
        RadEditorEmailTemplate.Html = FrEmailTemplate;
        txtSubject.Text = FrEmailSubject;
        txtReplyEmail.Value = FrEmailReplyEmail;
        
        PnlTitle.Controls.Clear();
        System.Web.UI.WebControls.Literal Normal2 = new System.Web.UI.WebControls.Literal();
        Normal2.Text = "Invitation : " + txtFirstName.Text.Trim() + " " + txtMI.Text.Trim() + " " + txtLastName.Text.Trim();
        PnlTitle.Controls.Add(Normal2);
    }

    /// <summary>
    /// Writes at most one history row per CCID ("S") or UIID (other types). The existing history is
    /// checked first, and the method returns early when any row exists.
    /// </summary>
    private void UpdateHistory(string FrType, string FrID)
    {
        Int32 CCID = 0;
        Int32 UIID = 0;
        Int32 LogCount = 0;
        clsInviteCheck InviteCheckObj = new clsInviteCheck();
        clsWebLog LogObj = new clsWebLog();
        DataSet DS;

        if (FrType == "S")
        {
            DS = InviteCheckObj.GetHistCCData(Convert.ToInt32(FrID));
            LogCount = DS.Tables[0].Rows.Count;
        }
        else
        {
            DS = InviteCheckObj.GetHistInviteData(Convert.ToInt32(FrID));
            LogCount = DS.Tables[0].Rows.Count;
        }

        if (LogCount > 0) return;

        BaseInclude IncludeObj = new BaseInclude();
        try
        {
            trans = IncludeObj.TravHierBaseConnection.BeginTransaction();

            // This uses a different lock name from SaveData, so history writes and saves are
            // serialized separately.
            LockProcess("TeamLinkAdminInvitationInfoMain");

            LogObj.scrNameKey = 125;
            LogObj.DatabaseAction = "INSERT";
            LogObj.KeyType = FrType.Trim();
            if (FrType == "S")
                LogObj.CCID = Convert.ToInt32(FrID);
            else
                LogObj.UIID = Convert.ToInt32(FrID);
            // CreateWhen is passed as 0 and the three Parm fields and Notes as empty strings. Only
            // the screen key, action, key type and id carry data.
            LogObj.CreateWhen = 0;
            LogObj.Parm1 = "";
            LogObj.Parm2 = "";
            LogObj.Parm3 = "";
            LogObj.Notes = "";

            LogObj.InsertWebLog();

            trans.Commit();
            IncludeObj.TravHierBaseConnection.Close();
        }
        catch (Exception Ex)
        {
            trans.Rollback();
            IncludeObj.TravHierBaseConnection.Close();
            throw newExcep(Ex.Message);
        }
    }

    /// <summary>
    /// Refreshes the session from the user table for the GUID already stored in session, replacing
    /// the values populateInfo put there. It also adds registration type and status entries.
    /// </summary>
    private void BasicUserInfo()
    {
        clsUsers UserObj = new clsUsers();
        DataSet DS;
        string FrUserGuid = "0";
        string FrUserLoginID = "";
        string FrUserEmail  = "";
        string FrUserFirstName  = "";
        string FrUserMI  = "";
        string FrUserLastName  = "";
        string FrCntRegType  = "";
        string FrCntStatus  = "";
        string FrCntStatusBy  = "";
        string FrCntStatusDt  = "";
        string FrCntStatusDesc = "";
        
        // Returns early if either the session GUID or the login id holds the literal text "null".
        if (Session["SESSTeamLinkAuth"].ToString().Trim() == "null" || Session["SESSLoginID"].ToString().Trim() == "null") return;
        
        FrUserGuid = Session["SESSTeamLinkAuth"].ToString().Trim();
        FrUserLoginID = Session["SESSLoginID"].ToString().Trim();
        FrUserEmail = Session["SESSREGEmail"].ToString().Trim();
        FrUserFirstName = Session["SESSREGFirstName"].ToString().Trim();
        FrUserMI = Session["SESSTeamLinkAuthMI"].ToString().Trim();
        FrUserLastName = Session["SESSREGLastName"].ToString().Trim();


        DS = UserObj.GetOneUser(FrUserGuid);
        if (Convert.ToInt32(DS.Tables[0].Rows.Count) == 0) ErrorControl("User","User Cntrl Table has no rows for user.");
        // The user lookup must return exactly one row. Zero rows and more than one row are both
        // passed to ErrorControl.
        if (Convert.ToInt32(DS.Tables[0].Rows.Count) > 1) ErrorControl("User","Too Many Users with one ID: " + FrUserGuid);

        FrUserLoginID = DS.Tables[0].Rows[0]["LoginID"].ToString().Trim();
        FrUserEmail = DS.Tables[0].Rows[0]["Email"].ToString().Trim();
        FrUserFirstName = DS.Tables[0].Rows[0]["FirstName"].ToString().Trim();
        FrUserMI = DS.Tables[0].Rows[0]["MI"].ToString().Trim();
        FrUserLastName = DS.Tables[0].Rows[0]["LastName"].ToString().Trim();
        FrCntRegType = DS.Tables[0].Rows[0]["RegType"].ToString().Trim();
        FrCntStatus = DS.Tables[0].Rows[0]["Status"].ToString().Trim();
        FrCntStatusBy = DS.Tables[0].Rows[0]["StatusBy"].ToString().Trim();
        FrCntStatusDt = DS.Tables[0].Rows[0]["StatusDt"].ToString().Trim();
        FrCntStatusDesc = DS.Tables[0].Rows[0]["StatusDesc"].ToString().Trim();

        Session["SESSTeamLinkAuth"] = FrUserGuid; Session["SESSTeamLinkAuthMI"] = FrUserMI; Session["SESSLoginID"] = FrUserLoginID; 
        Session["SESSRedirectTeamLinkApp"] = "Home/Users/Regbaseother.aspx"; Session["SESSREGEmail"] = FrUserEmail; 
        Session["SESSREGFirstName"] = FrUserFirstName;
        Session["SESSREGLastName"] = FrUserLastName;
        Session["SESSDMHMCAuth"] = FrCntRegType;
        Session["SESSTeamLinkStatus"] = FrCntStatus; Session["SESSTeamLinkStatusBy"] = FrCntStatusBy; Session["SESSTeamLinkStatusDt"] = FrCntStatusDt; Session["SESSTeamLinkStatusDesc"] = FrCntStatusDesc; 
    }

    protected void Page_Load(Object sender, EventArgs e)
    {
        // Set on every request, including postbacks.
        Session["BaseSSType"] = "SA"; 
        
        // The form is filled only on the first load, so postbacks keep the values the user has
        // edited in the controls.
        if (!IsPostBack)
        {
            populateInfo();
        }

    }
}
