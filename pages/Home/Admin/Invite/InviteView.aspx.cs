/*
 * Shows a read-only preview of the invitation email sent to one invited user. Page_Load creates
 * the InvitedUsersBus and reads the ID on every request, but fills the fields only on the first
 * request. initFlds sets the title and description from the current site map node. It then loads
 * the invitation row and substitutes values into the template placeholders. Page_Unload disposes
 * the bus.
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
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public class Home_Admin_Invite_InviteView : BasePage
{
    //page controls
    //**************************************************
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected TextBox txtOrigInviteDt;
    protected TextBox txtLastInviteDt;
    protected Panel pnlLastInvite;
    protected TextBox txtToView;
    protected TextBox txtSubjectView;
    protected Literal litBodyHtml;
    protected Panel pnlViewEmail;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;

    //module level declarations
    //**************************************************
    protected InvitedUsersBus _invitedUsersBus;
    // UserInvited invited
    protected int _UserInvitedID;    

    //page events
    //**************************************************

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        _invitedUsersBus = new InvitedUsersBus();

        _UserInvitedID = Qs.getInt32("uID");

        if (!Page.IsPostBack)
        {
            initFlds();
        }
    }

    //event handlers
    //**************************************************
    protected void Page_Unload(Object sender, EventArgs e)
    {
        // The null check covers an unload where Page_Load stopped before the bus was created, and
        // clearing the field prevents a second Dispose.
        if (_invitedUsersBus != null)
        {
            _invitedUsersBus.Dispose();
            _invitedUsersBus = null;
        }
    }
    //friendly methods
    //**************************************************
    void initFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description file path is incPath plus the node's ResourceKey plus ".inc", so
                // the key "invite" reads invite.inc from that folder before FormatParams runs.
                lblPageTitleDesc.Text = FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc");
                lblPageTitleDesc.Text = IncUtils.FormatParams(lblPageTitleDesc.Text);

            }
        }


        DataTable oData = _invitedUsersBus.Get(_UserInvitedID);

        // If no row is found, every view field stays empty.
        if (oData != null && oData.Rows.Count > 0)
        {
            // [LinkUrl] becomes this styled text instead of an anchor, so the preview has no
            // working link.
            string ActionUrl = "<FONT COLOR=\"#0000FF\"><U>CLICK HERE</U></FONT>";

            // The body is HTML-decoded so the Literal renders it as markup, while the substituted
            // names are HTML-encoded so they display as text.
            string sBody = HttpUtility.HtmlDecode(Db.getString(oData, 0, "TemplateBodyHtml"));
            
            sBody = sBody.Replace("[Invitor]", HttpUtility.HtmlEncode(_invitedUsersBus.GetInvitor(_UserInvitedID)));
            // The invitee name joins FirstNm and LastNm with a space, so "Ann" and "Lee" give "Ann
            // Lee".
            sBody = sBody.Replace("[Invitie]", HttpUtility.HtmlEncode(Db.getString(oData, 0, "FirstNm") + " " + Db.getString(oData, 0, "LastNm")));
            sBody = sBody.Replace("[TeamNm]", HttpUtility.HtmlEncode(_invitedUsersBus.GetTeamNm(Db.getInt32(oData, 0, "TeamID"))));
            sBody = sBody.Replace("[LinkUrl]", ActionUrl);

            litBodyHtml.Text = sBody;


            txtSubjectView.Text = HttpUtility.HtmlEncode(Db.getString(oData, 0, "TemplateSubject"));
            
            txtToView.Text = Db.getString(oData, 0, "EmailAddress");
            txtOrigInviteDt.Text = Db.getString(oData, 0, "CreateWhen").ToString();

            // The last-invite panel is made visible only when LastChangedWho is non-empty.
            if (Db.getString(oData, 0, "LastChangedWho") != string.Empty)
            {
                txtLastInviteDt.Text = Db.getString(oData, 0, "LastChangedWhen").ToString(); ;
                pnlLastInvite.Visible = true;
            }
        }
    }
}
