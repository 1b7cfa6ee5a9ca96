/*
 * Admin page for choosing which teams can see one news story, whose id comes from the nID query
 * string. Page_Load creates a News object for the request, runs two access checks, and on the
 * first load fills the titles and both list boxes. Page_Unload disposes that object. Each button
 * handler changes the stored team links through News and then rebinds the Selected list from those
 * stored links, so the right-hand list reflects saved data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public class Home_Admin_News_NewsShare : BasePage
{
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucLeftNavAdmin UcLeftNavAdmin1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Literal lblMsgTitle;
    protected Panel Panel2;
    protected Literal lblMsgDesc;
    protected Panel Panel4;
    protected Label lblMsg;
    protected Panel pnlAvail;
    protected ListBox lstAvail;
    protected Button BtnAdd;
    protected Button BtnAddAll;
    protected Button BtnDel;
    protected Button BtnDelAll;
    protected Panel Panel1;
    protected ListBox lstSel;
    protected App_UserControls_ucFooter UcFooter1;
    protected HtmlForm form1;

    /// <summary>
    /// Created in Page_Load and disposed in Page_Unload; every handler uses it, so it must exist
    /// before any click event runs.
    /// </summary>
    private News _news;
    /// <summary>
    /// Read on every request, postbacks included, so each handler acts on the story named in the
    /// query string.
    /// </summary>
    private int _newsID;

    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        _news = new News();
        _newsID = Qs.getInt32("nID");

        // Both checks run on every request, before InitFlds and before any button handler, because
        // Page_Load precedes control events.
        if (!_news.VerifySharePermissions)
        {
            new ActionReturn(false, "Error: User attempted to access to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
        }
        if (!_news.GetNewsSuperFlag(_newsID))
        {
            new ActionReturn(false, "Error: User attempted to access to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] with nID=[" + _newsID + "] but this news story is not a SuperFlag news story. (Possible QueryString Parameter Tampering)", true);
        }

        // On postback the list boxes keep their items from view state; rebinding here would reset
        // the selection before the click handlers read SelectedIndex.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_news != null)
        {
            _news.Dispose();
            _news = null;
        }
    }

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            // The description is the text of an .inc file under the incPath folder named after the
            // node's ResourceKey, for example Key.inc; it is skipped when the key is null.
            if (SiteMap.CurrentNode.ResourceKey != null)
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }

        lblMsgTitle.Text = "Additional Information";
        lblMsgDesc.Text = "The Teams listed in the right \"Selected\" listbox will see the News Story:<br /><br /><b>" + _news.GetNewsTitle(_newsID) + "</b>";

        LoadAvail();
        LoadSel();

        // Rollover script hooks and tooltips are set only on the first load.
        BtnAdd.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnAdd.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnAdd.Attributes.Add("Title", "Add selected 'Avalable' Team List to 'Selected' Teams List");
        BtnAddAll.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnAddAll.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnAddAll.Attributes.Add("Title", "Add ALL 'Available' Teams to 'Selected' Team List");
        BtnDel.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnDel.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnDel.Attributes.Add("Title", "Delete selected Team from 'Selected' Team List");
        BtnDelAll.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnDelAll.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnDelAll.Attributes.Add("Title", "Remove ALL from 'Selected' Teams List");
    }

    protected void LoadAvail()
    {
        DataTable objDtbl;
        objDtbl = _news.GetAllTeams();

        if (objDtbl != null)
        {
            // Shows TeamNm and posts back TeamId as each item's value; a null table leaves the
            // list unbound.
            lstAvail.DataSource = objDtbl;
            lstAvail.DataTextField = "TeamNm";
            lstAvail.DataValueField = "TeamId";
            lstAvail.DataBind();
        }
    }

    protected void LoadSel()
    {
        DataTable objDtbl;
        objDtbl = _news.GetSelectedTeams(_newsID);

        // When the table is null, the list keeps whatever items it already had rather than being
        // cleared.
        if (objDtbl != null)
        {
            lstSel.DataSource = objDtbl;
            lstSel.DataTextField = "TeamNm";
            lstSel.DataValueField = "TeamId";
            lstSel.DataBind();
        }
    }

    protected void BtnAdd_OnClick(object sender, EventArgs e)
    {
        // An index of -1 means nothing is selected, and a value that converts to 0 is ignored. For
        // example, a selected value of "7" calls AddTeamLink(7, story id) and then refreshes the
        // Selected list.
        if (lstAvail.SelectedIndex != -1)
        {
            int TeamID = ConvertNull.ToInt32(lstAvail.SelectedValue);
            if (TeamID != 0)
            {
                _news.AddTeamLink(TeamID, _newsID);
                LoadSel();
            }
        }
    }

    protected void BtnAddAll_OnClick(object sender, EventArgs e)
    {
        // Links every Available item in list order, with no zero check, and reloads the Selected
        // list once at the end rather than after each item.
        for (int i = 0; i < lstAvail.Items.Count; i++)
        {
            _news.AddTeamLink(ConvertNull.ToInt32(lstAvail.Items[i].Value), _newsID);
        }
        LoadSel();
    }

    protected void BtnDel_OnClick(object sender, EventArgs e)
    {
        // Mirrors BtnAdd_OnClick: this acts only on a selected, nonzero team id from the Selected
        // list.
        if (lstSel.SelectedIndex != -1)
        {
            int TeamID = ConvertNull.ToInt32(lstSel.SelectedValue);
            if (TeamID != 0)
            {
                _news.DeleteTeamLink(TeamID, _newsID);
                LoadSel();
            }
        }
    }

    protected void BtnDelAll_OnClick(object sender, EventArgs e)
    {
        // Removes all links for the story in one call, then reloads the Selected list.
        _news.DeleteAllTeamLink(_newsID);
        LoadSel();
    }
}
