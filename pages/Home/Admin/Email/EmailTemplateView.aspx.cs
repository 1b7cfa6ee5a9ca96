/*
 * Shows a read-only view of one stored email template, chosen by the "eID" query string value.
 * Each request creates the template business object, checks the user's view permissions, and on
 * first load fills the page title, description and template fields from the database row. The
 * business object lasts only for the request and is disposed on unload. The decoded HTML body is
 * kept in a protected field rather than in a control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI; 
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls; 

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS; 

public partial class Home_Admin_Email_EmailTemplateView : BasePage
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
    protected TextBox txtTemplateType;
    protected TextBox txtTeamNm;
    protected Panel pnlTeam;
    protected TextBox txtTemplateDesc;
    protected TextBox txtTemplateSubject;
    protected TextBox txtReplyEmailAddress;
    protected Panel pnlTeamInfo;
    protected Panel Panel1;
    protected Panel pnlEmailTemplate;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;

    protected string _EmailTemplate = string.Empty;

    private EmailTemplatesBus _EmailTemplateBus;
    private int _emailTemplateID;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _EmailTemplateBus = new EmailTemplatesBus();

        // Access passes if either the app or the team view permission holds; only when both fail
        // is an ActionReturn built, carrying the requesting script's path.
        if (!_EmailTemplateBus.VerifyEmailAppTemplateViewPermissions &&
            !_EmailTemplateBus.VerifyEmailTeamTemplateViewPermissions)
        {
            new ActionReturn(false, "Error: User tried to access page [" + 
                Request.ServerVariables["SCRIPT_NAME"] +
                "], but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
        }

        if (!Page.IsPostBack)            
        {
            // The ID is read, and the fields loaded, only on the first request, not on postbacks.
            _emailTemplateID = Qs.getInt32("eID");    

            InitFlds();            
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_EmailTemplateBus != null)
        {
            _EmailTemplateBus.Dispose();
            // Clearing the field after Dispose makes a repeated unload do nothing.
            _EmailTemplateBus = null;
        }
    }

    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description text comes from an .inc file named after the site-map node's
                // resource key, for example key "X" reads incPath + "X.inc".
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents
                    (ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }                        
        }

        LoadFlds();        
    }

    protected void LoadFlds()
    {
        DataTable dt = _EmailTemplateBus.Get(_emailTemplateID);

        // With no matching row every field keeps its default and the body stays empty.
        if (dt != null && dt.Rows.Count > 0)
        {            
            // The team panel is shown only for team custom templates.
            if (Db.getInt32(dt, 0, "TemplateType") == (int)EmailTemplateTypes.TeamCustom)
            {
                pnlTeam.Visible = true;
            }
            else {
                pnlTeam.Visible = false;
            }
            txtTemplateType.Text = _EmailTemplateBus.GetTypeDesc(Db.getInt32(dt, 0, "TemplateType"));
            txtTemplateSubject.Text = Db.getString(dt, 0, "TemplateSubject");
            txtTemplateDesc.Text = Db.getString(dt, 0, "TemplateDesc");
            txtReplyEmailAddress.Text = Db.getString(dt, 0, "ReplyEmailAddress");

            // The body is stored HTML-encoded, so it is decoded here.
            _EmailTemplate = HttpUtility.HtmlDecode(Db.getString(dt, 0, "TemplateBodyHtml"));

            // Get Teams
            DataTable dtTeams = _EmailTemplateBus.GetTeamsCbo();

            // Linear search of the team options; the first OptionValue equal to the template's
            // TeamID sets the name, and no match leaves the box unchanged.
            for (int i = 0; i < dtTeams.Rows.Count; i++)
            {
                if (Db.getInt32(dt, 0, "TeamID") == Db.getInt32(dtTeams, i, "OptionValue"))
                {
                    txtTeamNm.Text = Db.getString(dtTeams, i, "OptionText");
                    break;
                }
            }         
        }
    }  
}
