using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;


public partial class Home_Admin_Email_EmailTemplateAdd : BasePage
{
	#region Variables
	private EmailTemplatesBus _EmailTemplateBus;
	#endregion

	#region Events

	/// <summary>
	/// Page_Load
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void Page_Load(object sender, EventArgs e)
	{	
		//==== This Should Always Be First Statement
		base.PageInit();
		// Created on every request and released in Page_Unload, so it lives for exactly one page
		// request.
		_EmailTemplateBus = new EmailTemplatesBus();
		//=== Check User Rights
		if (_EmailTemplateBus.VerifyEmailAppTemplateCreatePermissions == false && _EmailTemplateBus.VerifyEmailTeamTemplateCreatePermissions == false)
		{
			// The ActionReturn is built with the access error text before the 403 is thrown; it is
			// not used again in this method.
			ActionReturn tmpActionReturn = new ActionReturn(false, "Error: User tried to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
			throw new HttpException(403, "Access denied.");
		}
		// Combos are bound only on first load; rebinding on postback would overwrite the user's
		// selections before the click handler reads them.
		if (!Page.IsPostBack)
		{
			InitFlds();
		}
        else
        {  
            // On postback the team panel follows the posted template type, so it stays visible
            // only for type 5 (team template); a non-numeric selected value throws here.
            if (int.Parse(cboTemplateType.SelectedValue) == 5)
            {
                pnlTeam.Visible = true;
            }
            else
            {
                pnlTeam.Visible = false;
            }
        }
	}

	/// <summary>
	/// Page Unload - Clean up variables.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void Page_Unload(object sender, EventArgs e)
	{
		//Dispose of Data Access Objects
		if (_EmailTemplateBus != null)
		{
            // Dispose and clear the business object so it is not used after the request ends.
            _EmailTemplateBus.Dispose();
            _EmailTemplateBus = null;
		}
	} 

	/// <summary>
	/// Initalize Fields
	/// </summary>
	private void InitFlds()
	{
		//=== Get Page Titles
		if (SiteMap.CurrentNode != null)
		{
			lblPageTitle.Text = SiteMap.CurrentNode.Title;
			if (SiteMap.CurrentNode.ResourceKey != null)
			{
				lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
			}
		}


        //== Get Team Names for Combo
        DataTable dtTeamNm = _EmailTemplateBus.GetTeamsCbo();
        cboTeamNm.DataSource = dtTeamNm;
        cboTeamNm.DataTextField = "OptionText";
        cboTeamNm.DataValueField = "OptionValue";
        cboTeamNm.DataBind();

        //== Get Template Type Combo
        DataTable dtTemplateType = _EmailTemplateBus.GetNewTemplateTypeCbo();
        cboTemplateType.DataSource = dtTemplateType;
        cboTemplateType.DataTextField = "OptionText";
        cboTemplateType.DataValueField = "OptionValue";


        // The first bound row becomes the default template type, which decides whether the team
        // panel is shown.
        cboTemplateType.DataBind();
        

		//=== On Mouse overs
		btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
		btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
		btnSubmit.Attributes.Add("Title", "Add a new Email Template");

		
		// Set Validator error messages
		rfvEmailTemplate.ErrorMessage = "Email Template must be valued.";
		rfvTemplateDesc.ErrorMessage = "Email Template Description must be valued.";
		revReplyEmailAddress.ErrorMessage = "Email Template Replay Address contains invalid data.";
		revTemplateDesc.ErrorMessage = "Email Template Description contains invalid data.";
		revTemplateSubject.ErrorMessage = "Email Template Subject contains invalid data.";

		// Set Validator Expression
		revReplyEmailAddress.ValidationExpression = DataValidation.EmailValidationString();
		// Description must hold 1 to 255 allowed characters, while the subject below may be empty
		// and holds at most 100.
		revTemplateDesc.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,255}";
		revTemplateSubject.ValidationExpression = DataValidation.ValidationStringTicks() + "{0,100}";
        RadEditorEmailTemplate.Skin = Page.Theme;

	}


	protected void BtnSubmit_OnClick(object sender, EventArgs e)
	{
		//=== Save
		if (this.Page.IsValid)
		{
            // Read once and reused for the team check and the Create call.
            Int32 TemplateType = ConvertNull.ToInt32(cboTemplateType.SelectedValue);
			//EMAIL TEMPLATE for APPLICATION (Note the true setting below.)
			bool boolIsAppTemplate = true;
            Int32 intTeamId = 0;

			//=== Team Template
			if (TemplateType == (int)EmailTemplateTypes.TeamCustom) 
			{
				// Team templates take the chosen team id; for every other type the id stays 0 and
				// the template is saved as an application template.
				intTeamId = int.Parse(cboTeamNm.SelectedValue);
				boolIsAppTemplate = false;
			}

			//=============================
			//==== Create new Email Template
			//=============================
			string strErrMsg = string.Empty;

			// True indicates an Email App Template
			bool boolReturnValue = _EmailTemplateBus.Create(
									boolIsAppTemplate,						//bool IsEmailAppTempl,
									intTeamId,								//int TeamId,
									TemplateType,           //Int32 EmailTemplTypeID,
									txtTemplateDesc.Text,					//string EmailTemplDesc,
									txtTemplateSubject.Text,				//string EmailTemplSubj,
									RadEditorEmailTemplate.Html,			//string EmailTemplHtmlBody,
									txtReplyEmailAddress.Text, 				//string ReplyEmailAddr,
									out strErrMsg);							//out string errMsg);

			//==== report the results.
			lblMsg.Visible = true;
			if (boolReturnValue == true)
			{
				lblMsg.Text = "Successfully created new Email Template.";
			}
			else
			{
				// An empty message from Create falls back to a generic error so the label never
				// shows blank text.
				if (strErrMsg == string.Empty)
				{
					lblMsg.Text = "Error creating new Email Template.";
				}
				else
				{
					lblMsg.Text = strErrMsg;
				}
			}
		}
	}

	#endregion
}
