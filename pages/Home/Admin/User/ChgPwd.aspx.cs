/*
 * Serves a form that sets a new password for the user named by the uID query string value.
 * Page_Load creates the business objects, reads uID, and checks that the caller is either that
 * user or allowed to reset passwords. It also checks that only a caller with IsSuperAdmin may
 * touch the "admin" login or another super user. It runs these checks on every request, but fills
 * the fields and title only on the first load. On submit, UpdateData decodes the hidden user guid
 * and concurrency id that LoadFields encoded, calls ChangePwd and reloads the row. Page_Unload
 * disposes the business objects.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using JALMETO.TEAMLINK.COMMON;
    using JALMETO.TEAMLINK.BUS;
    using JALMETO.TEAMLINK.DATA;
    
    
    public class Home_Admin_User_ChgPwd : BasePage, IRequiresSessionState
    {
        
        protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
        
        protected App_Controls_ucHeader UcHeader1;
        
        protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
        
        protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
        
        protected Literal lblPageTitle;
        
        protected Panel PnlTitle;
        
        protected Literal lblPageTitleDesc;
        
        protected Panel PnlDesc;
        
        protected Label lblMsg;
        
        protected ValidationSummary ValidationSummary1;
        
        protected TextBox txtLoginID;
        
        protected TextBox txtPwd;
        
        protected RequiredFieldValidator rfvPwd;
        
        protected RegularExpressionValidator revPwd;
        
        protected TextBox txtPwd2;
        
        protected CompareValidator cvPwd;
        
        protected Label lblPwdHint;
        
        protected Panel pnlBasicInfo;
        
        protected Button btnSubmit;
        
        protected App_UserControls_ucFooter UcFooter1;
        
        /// <summary>
        /// Holds the row's ConcurrencyIDUsers value, encoded by CryptoBus.SetHidden, so the submit
        /// can send it back to ChangePwd.
        /// </summary>
        protected HtmlInputHidden txtUserCID;
        
        /// <summary>
        /// Holds the row's UserGuid, encoded the same way; UpdateData refuses to continue if it
        /// decodes to blank.
        /// </summary>
        protected HtmlInputHidden txtUserGuid;
        
        protected HtmlForm form1;
        
        private UserAdmin _userAdmin;
        
        private Teams _teams;
        
        private AppRoles _appRoles;
        
        /// <summary>
        /// Target user from the uID query string. It is rebuilt on every request because page
        /// fields start fresh each time, and 0 is treated as not passed.
        /// </summary>
        private int _UserID;
        
        /// <summary>
        /// Role of the current user as returned by Teams.GetMyRoleID on each load.
        /// </summary>
        private int _MyRoleID;
        
        /// <summary>
        /// Encodes values into the hidden inputs and decodes them on submit; it is shared by
        /// LoadFields and UpdateData within one request.
        /// </summary>
        protected CryptoBus _cryptoBus;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            base.PageInit();

            this._userAdmin = new UserAdmin();
            this._teams = new Teams();
            this._appRoles = new AppRoles();
            this._MyRoleID = this._teams.GetMyRoleID();
            this._cryptoBus = new CryptoBus();

            // First load: runs the checks, then fills the fields and the title. The else branch
            // repeats only the checks on postback.
            if ((this.Page.IsPostBack == false))
            {
                this.InitFlds();

                // Only parses uID when present; otherwise _UserID keeps its default of 0.
                if ((this.Page.Request.QueryString["uID"] != null))
                {
                    this._UserID = ConvertNull.ToInt32(this.Page.Request.QueryString["uID"]);
                }

                if ((this._UserID == 0))
                {
                    // The result is not kept, so any effect of this denial comes from the
                    // ActionReturn constructor itself.
                    new ActionReturn(false, ("Error: User tried to access page [" 
                                    + (base.Request.ServerVariables["SCRIPT_NAME"] + ("] but UserID was not passed in. (Possible QueryString Parameter Tampering)" 
                                    + ""))), true);
                }

                // Access rule example: a caller whose own id is 7 opening uID=7 passes through
                // IsSameUserID. Opening uID=9 passes only if VerifyMemberPasswordResetPermissions
                // is true.
                if (this._userAdmin.IsSameUserID(this._UserID) 
                            || this._userAdmin.VerifyMemberPasswordResetPermissions)
                {
                    DataTable dt = new DataTable();
                    // Fills dt with the user's row; a false return marks a failed lookup.
                    bool ret = this._userAdmin.GetByUserID(this._UserID, out dt);

                    if ((ret == false))
                    {
                        new ActionReturn(false, ("Error: User requested page [" 
                                        + (base.Request.ServerVariables["SCRIPT_NAME"] + ("], UserID [" 
                                        + (this._UserID + "] but we got an error retrieving this User information. (Possible QueryString Parameter Tampering)")))), 
                                true);
                    }

                    // The comparison is lowercased, so "Admin" or "ADMIN" also match "admin". That
                    // login may then only be changed by a caller for whom IsSuperAdmin is true.
                    if ((Db.getString(dt, 0, "LoginID").ToLower() == "admin" 
                                && (this._appRoles.IsSuperAdmin() == false)))
                    {
                        new ActionReturn(false, ("Error: User requested page [" 
                                        + (base.Request.ServerVariables["SCRIPT_NAME"] + ("], UserID [" 
                                        + (this._UserID + "] but user is not SuperSuperAdmin but tried to change SuperSuperAdmin Password. (Possible QueryString Parameter Tampering)")))), true);
                    }

                    // Changing another user who IsSuper needs IsSuperAdmin. Because the first
                    // clause is false for one's own id, a super user can always reach their own
                    // password here.
                    if (((this._userAdmin.IsSameUserID(this._UserID) == false) 
                                && (this._appRoles.IsSuper(this._UserID) 
                                && (this._appRoles.IsSuperAdmin() == false))))
                    {
                        new ActionReturn(false, ("Error: User requested page [" 
                                        + (base.Request.ServerVariables["SCRIPT_NAME"] + ("], UserID [" 
                                        + (this._UserID + "] but user is not SuperSuperAdmin but tried to change a SuperAdmin Password. (Possible QueryString Parameter Tampering)")))), 
                                true);
                    }


                    // Loads the read-only login and the encoded hidden values before the title is
                    // chosen.
                    this.LoadFields(dt);

                    // The description include is picked by suffix. For ResourceKey "ChgPwd", your
                    // own account reads incPath + "ChgPwdSelf.inc", while another user's account
                    // reads incPath + "ChgPwdOther.inc".
                    if (this._userAdmin.IsSameUserID(this._UserID) == true)
                    {
                        if ((SiteMap.CurrentNode != null))
                        {
                            lblPageTitle.Text = SiteMap.CurrentNode.Title;

                            if ((SiteMap.CurrentNode.ResourceKey != null))
                            {
                                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") 
                                                    + (SiteMap.CurrentNode.ResourceKey + "Self.inc")));
                            }
                        }
                    }
                    else if ((SiteMap.CurrentNode != null))
                    {
                        lblPageTitle.Text = SiteMap.CurrentNode.Title;

                        if ((SiteMap.CurrentNode.ResourceKey != null))
                        {
                            lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") 
                                                + (SiteMap.CurrentNode.ResourceKey + "Other.inc")));
                        }
                    }
                }
                else
                {
                    new ActionReturn(false, ("Error: User passed an uID=[" 
                                    + (this._UserID + ("] to page [" 
                                    + (base.Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have permissions to change any other users password. (Possible QueryString Parameter Tampering)")))), true);
                }
            }
            else
            {
                // Hides any message left from the previous request. Submit handlers run after
                // Page_Load, so _UserID is set again here before OnSubmit uses it.
                this.lblMsg.Visible = false;

                if ((this.Page.Request.QueryString["uID"] != null))
                {
                    this._UserID = ConvertNull.ToInt32(this.Page.Request.QueryString["uID"]);
                }

                if ((this._UserID == 0))
                {
                    new ActionReturn(false, ("Error: User tried to access page [" 
                                    + (base.Request.ServerVariables["SCRIPT_NAME"] + ("] but UserID was not passed in. (Possible QueryString Parameter Tampering)" 
                                    + ""))), true);
                }

                // Same permission checks as the first load. The fields are not reloaded because
                // the text box and hidden inputs keep their posted values.
                if (this._userAdmin.IsSameUserID(this._UserID) 
                            || this._userAdmin.VerifyMemberPasswordResetPermissions)
                {
                    DataTable dt = new DataTable();
                    bool retErr = this._userAdmin.GetByUserID(this._UserID, out dt);

                    if ((retErr == false))
                    {
                        new ActionReturn(false, ("Error: User accessed page [" 
                                        + (base.Request.ServerVariables["SCRIPT_NAME"] + ("], UserID [" 
                                        + (this._UserID + "] but we got an error retrieving this User information. (Possible QueryString Parameter Tampering)")))), 
                                true);
                    }

                    if ((Db.getString(dt, 0, "LoginID").ToLower() == "admin" 
                                && (this._appRoles.IsSuperAdmin() == false)))
                    {
                        new ActionReturn(false, ("Error: User requested page [" 
                                        + (base.Request.ServerVariables["SCRIPT_NAME"] + ("], UserID [" 
                                        + (this._UserID + "] but user is not SuperSuperAdmin but tried to change SuperSuperAdmin Password. (Possible QueryString Parameter Tampering)")))), true);
                    }

                    if (((this._userAdmin.IsSameUserID(this._UserID) == false) 
                                && (this._appRoles.IsSuper(this._UserID) 
                                && (this._appRoles.IsSuperAdmin() == false))))
                    {
                        new ActionReturn(false, ("Error: User requested page [" 
                                        + (base.Request.ServerVariables["SCRIPT_NAME"] + ("], UserID [" 
                                        + (this._UserID + "] but user is not SuperSuperAdmin but tried to change a SuperAdmin Password. (Possible QueryString Parameter Tampering)")))), 
                                true);
                    }
                }
                else
                {
                    new ActionReturn(false, ("Error: User passed an uID=[" 
                                    + (this._UserID + ("] to page [" 
                                    + (base.Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have permissions to change any other users password. (Possible QueryString Parameter Tampering)")))), true);
                }
            }
        }
        
        /// <summary>
        /// Releases the business objects created in Page_Load. _cryptoBus is only dropped, not
        /// disposed.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            // Destroy your Page-local store
            if ((this._userAdmin != null))
            {
                this._userAdmin.Dispose();
                this._userAdmin = null;
            }
            if ((this._teams != null))
            {
                this._teams.Dispose();
                this._teams = null;
            }
            if ((this._appRoles != null))
            {
                this._appRoles.Dispose();
                this._appRoles = null;
            }
            if ((this._cryptoBus != null))
            {
                this._cryptoBus = null;
            }
        }
        
        /// <summary>
        /// Runs only on the first load, so these button and validator settings must carry over to
        /// postbacks through view state.
        /// </summary>
        private void InitFlds()
        {
            // Client-side hover handlers get the form and button names; the functions are defined
            // outside this class.
            this.btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            this.btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            this.btnSubmit.Attributes.Add("Title", "Change Password");

            // The password pattern and the validator messages come from UserUIValidation, so the
            // password rules are changed there, not on this page.
            UserUIValidation uiValidation = new UserUIValidation();
            this.revPwd.ValidationExpression = uiValidation.revPwd_ValidationExpression;
            this.revPwd.ErrorMessage = uiValidation.revPwd_ErrorMessage;
            this.rfvPwd.ErrorMessage = uiValidation.rfvPwd_ErrorMessage;
            this.cvPwd.ErrorMessage = uiValidation.cvPwd_ErrorMessage;
        }
        
        /// <summary>
        /// Handles the submit button. Nothing is saved unless all page validators pass.
        /// </summary>
        protected void OnSubmit(object sender, EventArgs e)
        {
            if ((this.Page.IsValid == true))
            {
                // When users change their own password, UpdateData redirects with endResponse
                // true, so the reload below does not run in that case.
                this.UpdateData();

                // we want to refresh the data again in case there is some formatting
                // applied in the DB, we want to show the user what was actually saved 
                DataTable tmpdt = new DataTable();
                // Reloading also re-encodes the concurrency id read back, so a further submit
                // sends the value now stored.
                bool ret = _userAdmin.GetByUserID(_UserID, out tmpdt);
                if (ret == true)
                {
                    LoadFields(tmpdt);
                }
            }
        }
        
        /// <summary>
        /// Reads only row 0 of the table, so the caller must pass a table holding the target user's
        /// row.
        /// </summary>
        private void LoadFields(DataTable p_dt)
        {
            this.txtLoginID.Text = Db.getString(p_dt, 0, "LoginID");
            this.txtLoginID.ReadOnly = true;
            this.txtLoginID.CssClass = "FldReadOnly";
            // The id is converted to a string before encoding; UpdateData decodes it and converts
            // it back to an int.
            this.txtUserCID.Value = this._cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(p_dt, 0, "ConcurrencyIDUsers")));
            this.txtUserGuid.Value = this._cryptoBus.SetHidden(ConvertNull.ToGuidString(Db.getString(p_dt, 0, "UserGuid")));
        }

        /// <summary>
        /// Validates the decoded hidden values, then asks UserAdmin to store txtPwd for _UserID and
        /// reports the outcome in lblMsg.
        /// </summary>
        private void UpdateData()
        {
            string tmpErr = string.Empty;
            // A blank decoded guid stops the update with a generic message before any change is
            // attempted.
            string myGuid = ConvertNull.ToGuidString(this._cryptoBus.GetHidden(this.txtUserGuid.Value));
            if ((myGuid.Trim() == string.Empty))
            {
                this.lblMsg.Text = "Error: page data incorrect.";
                this.lblMsg.Visible = true;
                return;
            }
            
            // A decoded concurrency id of 0 is treated as invalid in the same way.
            int CID = ConvertNull.ToInt32(this._cryptoBus.GetHidden(this.txtUserCID.Value));
            if ((CID == 0))
            {
                this.lblMsg.Text = "Error: page data incorrect.";
                this.lblMsg.Visible = true;
                return;
            }

            // Passes the id, guid, login, new password and concurrency id. On failure, tmpErr
            // receives the text shown to the user.
            bool ret = this._userAdmin.ChangePwd(this._UserID, myGuid, this.txtLoginID.Text, this.txtPwd.Text
                            , CID, out tmpErr);
            
            if ((ret == true))
            {
                this.lblMsg.Text = "Successfully Changed Password";
                this.lblMsg.Visible = true;

                // After changing their own password, users are sent to the logoff page, two
                // folders up from this page's URL and then into logoff.
                if ((this._userAdmin.IsSameUserID(this._UserID) == true))
                {
                    base.Response.Redirect("../../logoff/default.aspx", true);
                }
            }
            else
            {
                // Shows ChangePwd's own error text in place of a fixed message.
                this.lblMsg.Text = tmpErr;
                this.lblMsg.Visible = true;
            }
        }
    }
}
