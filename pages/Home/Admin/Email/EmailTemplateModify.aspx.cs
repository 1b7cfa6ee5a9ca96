/*
 * Edits one existing email template on an admin page. On the first request the template id comes
 * from the query string. InitFlds sets titles, validators and the team list, then calls LoadFlds.
 * LoadFlds reads the template row, fills the form, and round-trips the id, concurrency id and type
 * through hidden fields via CryptoBus. On submit those hidden values are decoded and sent to
 * Update, and after a successful save the form is reloaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

using Telerik.WebControls;

public partial class Home_Admin_Email_EmailTemplateModify : BasePage
{
	private EmailTemplatesBus _EmailTemplateBus;
    /// <summary>
    /// Set only on the first request; on a postback the new page instance starts at 0, and LoadFlds
    /// recovers the id from txtEID.
    /// </summary>
    private int _emailTemplateID;
	protected CryptoBus _cryptoBus;
    
    protected void Page_Load(object sender, EventArgs e)
	{
        PageInit();
		_EmailTemplateBus = new EmailTemplatesBus();
		_cryptoBus = new CryptoBus();
        
        // Passes if the user may modify either application-wide or team templates.
        if (!(_EmailTemplateBus.VerifyEmailAppTemplateModifyPermissions || _EmailTemplateBus.VerifyEmailTeamTemplateModifyPermissions))
        {
            ActionReturn retValue = new ActionReturn(false, "Error: User tried to access page [" + this.Request.ServerVariables["SCRIPT_NAME"] + "], but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
        }
        
        // Fields are filled only on the first request; on postback the controls keep their posted
        // values and hidden fields.
        if (!this.IsPostBack)
		{
            _emailTemplateID = Qs.getInt32("eID");
            InitFlds();
		}
	}
    protected void Page_Unload(object sender, EventArgs e)
	{
        // Both business objects are recreated in Page_Load on every request, so they are released
        // here after each one.
        if (_EmailTemplateBus != null)
        {
            _EmailTemplateBus.Dispose();
            _EmailTemplateBus = null;
        }
        if (_cryptoBus != null)
		{
            _cryptoBus = null;
		}
    }

    private void InitFlds()
    {
        //'//initialize titles/descriptions
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        
        DataTable dt = _EmailTemplateBus.GetTeamsCbo();
        cboTeamNm.DataSource = dt;
        cboTeamNm.DataTextField = "OptionText";
        cboTeamNm.DataValueField = "OptionValue";
        cboTeamNm.DataBind();

        //new btn
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");  //use for dynamic style hoover
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");    //use for dynamic style hoover
        btnSubmit.Attributes.Add("Title", "Save Modified Email Template");

        rfvEmailTemplate.ErrorMessage = "Email Template must be valued.";
        rfvTemplateDesc.ErrorMessage = "Email Template Description must be valued.";
        revReplyEmailAddress.ErrorMessage = "Email Template Replay Address contains invalid data.";
        revTemplateDesc.ErrorMessage = "Email Template Description contains invalid data.";
        revTemplateSubject.ErrorMessage = "Email Template Subject contains invalid data.";

        revReplyEmailAddress.ValidationExpression = DataValidation.EmailValidationString();
        revTemplateDesc.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,255}";
        revTemplateSubject.ValidationExpression = DataValidation.ValidationStringTicks() + "{0,100}";

        RadEditorEmailTemplate.Skin = this.Page.Theme;
		
        //load team information
        LoadFlds();
        
    }
    protected void LoadFlds()
    {
        // A zero id means a postback or a missing query value; the decoded hidden id is tried
        // next, and if that is also 0 the form is left unfilled.
        if ((_emailTemplateID == 0))
        {
            _emailTemplateID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtEID.Value));
            if ((_emailTemplateID == 0))
            {
                return;
            }
        }
        DataTable dt = _EmailTemplateBus.Get(_emailTemplateID);
        
        if ((dt != null && dt.Rows.Count > 0))
        {
            // Team-custom templates show the team panel with the stored team preselected and
            // locked; any other type hides the panel.
            if (Db.getInt32(dt, 0, "TemplateType") == (int)EmailTemplateTypes.TeamCustom)
            {
                //Team Specific
                pnlTeam.Visible = true;
                // Setting SelectedValue throws when the stored team id is not among the bound
                // options; the empty catch keeps the default selection instead of failing the
                // page.
                try
                {
                    cboTeamNm.SelectedValue = ConvertNull.ToString(Db.getInt32(dt, 0, "TeamID"));
                    cboTeamNm.DataBind();
                }
                catch
                {
                }
                //retired Teams still need to be viewed
                cboTeamNm.Enabled = false;
            }
            else
            {
                //application wide
                pnlTeam.Visible = false;
            }
            // Type, subject, description, reply address and body are all read from row 0 of the
            // returned table.
            txtTemplateType.Text = _EmailTemplateBus.GetTypeDesc(Db.getInt32(dt, 0, "TemplateType"));
            txtTemplateSubject.Text = Db.getString(dt, 0, "TemplateSubject");
            txtTemplateDesc.Text = Db.getString(dt, 0, "TemplateDesc");
            txtReplyEmailAddress.Text = Db.getString(dt, 0, "ReplyEmailAddress");
            // The stored body is HTML-decoded for the editor, and BtnSubmit_OnClick passes the
            // editor HTML back to Update unencoded.
            RadEditorEmailTemplate.Html = HttpUtility.HtmlDecode(Db.getString(dt, 0, "TemplateBodyHtml")); //3/23/2010 - no encode for emailer purpose...
            //hidden controls

			txtEID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt, 0, "EmailTemplateID")));
			// The concurrency id goes back to Update with the edited values; reloading after a
			// save refreshes it for the next save.
			txtCCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt, 0, "ConcurrencyID")));
			txtType.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt, 0, "TemplateType")));
        }
    }
    
    #region " Button Events "
    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
	{
        if (Page.IsValid)
        {
			int templateType;
			int concurrencyID;
			int emailTemplateID;

            // All three values are decoded from hidden fields, not taken from the query string;
            // any that decodes to null becomes 0 through ConvertNull.
            templateType = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtType.Value));
			concurrencyID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCCID.Value));
			emailTemplateID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtEID.Value));
                        
            bool isTeamApp = true;
            int teamID = 0;
            // Type 5 takes the team from the disabled combobox and clears isTeamApp; any other
            // type sends team 0 with isTeamApp true. int.Parse throws if SelectedValue is empty.
            if (templateType == 5)
            {
                //team
                teamID = int.Parse(cboTeamNm.SelectedValue);
                isTeamApp = false;
            }
            
            string strRetMsg = String.Empty;
            bool success = _EmailTemplateBus.Update(emailTemplateID, isTeamApp, teamID, templateType, txtTemplateDesc.Text, txtTemplateSubject.Text, RadEditorEmailTemplate.Html, txtReplyEmailAddress.Text, concurrencyID, out strRetMsg);
            
            lblMsg.Visible = true;
            // On success LoadFlds re-reads the row from the hidden id, so the form shows the saved
            // data and its new hidden values.
            if (success)
            {
                lblMsg.Text = "Successfully updated Email Template.";
                //update screen
				LoadFlds();
			}
			else
			{
				// Update's own message is shown when it returns one; otherwise a generic error is
				// shown.
				if ((strRetMsg == String.Empty)) 
				{
					lblMsg.Text = "Error updating Email Template.";
				}
				else
				{
					lblMsg.Text = strRetMsg;
				}
			}
		}
    }
    #endregion
    #region " Properties "
    #endregion
}
