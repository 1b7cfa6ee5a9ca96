/*
 * Confirms and carries out the deletion of one task of a project, together with whatever
 * DeleteTaskTree removes with it. Every request reads the project and task ids from the query
 * string. The first request then fills the header text, stores the task's ids encrypted in hidden
 * fields and binds a grid of the affected rows. Submit decrypts those hidden ids, calls
 * DeleteTaskTree and either swaps the panels or shows the error. Return goes back to the project
 * page, and unload disposes the project business object.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using System.Data;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;

public class Home_Projects_TaskDelete : BasePage, IRequiresSessionState
{
    //-- Usercontrol References
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected System.Web.UI.WebControls.Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected System.Web.UI.WebControls.Panel PnlDesc;
    protected Literal lblMsgTitle;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected Literal lblMsgDesc;
    protected System.Web.UI.WebControls.Panel Panel4;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected RadGrid RadGrid1;
    protected Button btnSubmit;
    protected Button btnReturn;
    protected Panel pnlDelete;
    protected Panel pnlReturn;
    protected App_UserControls_ucFooter UcFooter1;
    protected PlaceHolder sharedCalendarPlaceHolder;
    protected HtmlInputHidden txtTID;
    protected HtmlInputHidden txtPID;
    protected HtmlForm form1;

    new protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    new protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected ProjectBus _ProjBus;
    protected int _ProjectID;
    protected int _TaskID;
    protected CryptoBus _cryptoBus;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        //-- add some javascript -------
        base.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        //-- get necessary objects ----
        _ProjectID = JALMETO.TEAMLINK.BUS.Qs.getInt32("pID");
        // Both ids are read on every request, postbacks included, so btnReturn_OnClick can rebuild
        // its redirect from _ProjectID.
        _TaskID = JALMETO.TEAMLINK.BUS.Qs.getInt32("tID");
        _ProjBus = new ProjectBus();
        _cryptoBus = new CryptoBus();
        // Header text, hidden ids and the grid are set only on the first request; a postback works
        // from the values already in the rendered form.
        if (!Page.IsPostBack)
        {
            InitFlds();
            CreateGrid();
        }
    }


    protected void Page_Unload(object sender, EventArgs e)
    {
        // The project business object is disposed at the end of each request, while the crypto
        // object is only released.
        if (_ProjBus != null) { _ProjBus.Dispose(); _ProjBus = null; }
        if (_cryptoBus != null) _cryptoBus = null;
    }


    protected void InitFlds()
    {
        //-- update the Page Header
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }

        ProjectBus projBus = new ProjectBus();

        lblMsgTitle.Text = "Additional Information";
        // The project name is HTML-encoded because it is put inside literal markup, and a null
        // name becomes a string before encoding.
        lblMsgDesc.Text = "The Project name is: <b>" + HttpUtility.HtmlEncode(ConvertNull.ToString(projBus.GetProjectNm(_ProjectID))) +
                          "</b><br>" +
                          "<br>" +
                          "<a href=\"#sub\">Click here to jump down to Submit Button</a>";

        //-- Init the Command Buttons
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");
        btnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReturn.Attributes.Add("Title", "Return");

        //-- init the hidden values
        DataTable dt = _ProjBus.GetTask(_ProjectID, _TaskID);
        // SetHidden encrypts each id, and btnSubmit_OnClick reads it back with GetHidden.
        txtTID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt,0,"TaskID")));
        txtPID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt,0,"ProjectID")));
    }


    private void CreateGrid()
    {
        // The grid skin follows whichever theme the page uses.
        this.RadGrid1.Skin = this.Page.Theme;

        ProjectGrid ds = new ProjectGrid();
        DataTable source;

        // The grid lists the rows CreateSubProject returns for this project and task, so the user
        // can see them before confirming.
        source = ds.CreateSubProject(_ProjectID, _TaskID);
        RadGrid1.DataSource = source;
        RadGrid1.DataBind();
    }

    protected void btnReturn_OnClick(object sender, EventArgs e)
    {
        // The project id is passed through HashQueryString so the project page gets a hashed query
        // string, for example pID=5 plus its hash.
        Response.Redirect(("default.aspx?"+tamperProof.HashQueryString("pID="+ _ProjectID))) ;
    }

    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {
        lblMsg.Visible = true;
        string strErr;
        // The delete uses the decrypted hidden ids rather than the query string values, and
        // DeleteTaskTree reports any message through strErr.
        bool success = _ProjBus.DeleteTaskTree(ConvertNull.ToInt32(_cryptoBus.GetHidden(txtPID.Value)), ConvertNull.ToInt32(_cryptoBus.GetHidden(txtTID.Value)), out strErr);
        if (success)
        {
            lblMsg.Text = "Successfully Deleted Task(s) / Milestone(s).<br><br>";
            // On success the delete panel is hidden and the return panel is shown, so Submit no
            // longer appears on the result page.
            pnlDelete.Visible = false;
            pnlReturn.Visible = true;
        }
        else
        {
            // If the business layer gives no message, a generic text is shown; otherwise its own
            // message is shown unchanged.
            if (strErr == string.Empty)
                lblMsg.Text = "Error Deleting Task(s) / Milestone(s). Please try again or contact your Team Administrator.<br><br>";
            else
                lblMsg.Text = strErr;
        }
    }


    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridHeaderItem)
        {
            GridHeaderItem item = (GridHeaderItem)e.Item;
            // The Attachments and Notes header cells show icons from imagePath instead of text.
            item["Attachments"].Text = "<img src=\"" + imagePath + "icon_attachment.gif\" border=\"0\" alt=\"Attachments\">";
            item["Notes"].Text = "<img src=\"" + imagePath + "icon_info_i.gif\" border=\"0\" alt=\"Comments\">";
        }

        if (e.Item is GridDataItem)
        {
            GridDataItem data = e.Item as GridDataItem;
            // Rows whose TaskType text is Root or Milestone get a centred, bold AssignedTo and
            // bold dates. Every other type keeps the default look.
            switch (data["TaskType"].Text)
            {
                case "Root":
                    data["AssignedTo"].HorizontalAlign = HorizontalAlign.Center;
                    data["AssignedTo"].Font.Bold = true;
                    data["StartDt"].Font.Bold = true;
                    data["EndDt"].Font.Bold = true;
                    break;
                case "Milestone":
                    data["AssignedTo"].HorizontalAlign = HorizontalAlign.Center;
                    data["AssignedTo"].Font.Bold = true;
                    data["StartDt"].Font.Bold = true;
                    data["EndDt"].Font.Bold = true;
                    break;
                default:
                    break;
            }
        }
    }
}
