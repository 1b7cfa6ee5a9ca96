/*
 * Lists the current user's teams in a RadGrid and turns permission flags in each bound row into
 * view, edit and delete links. Page_Load creates fresh Teams and AppRoles helpers on every
 * request, and Page_Unload disposes them. On first load it picks a role-specific description
 * include, shows the add panel only if add permission verifies, and binds the grid. On a postback
 * that carries a tID query value it tries to switch the user's current team and rebinds. Every
 * link's query string passes through tamperProof.HashQueryString before it is appended to
 * TeamAdmin.aspx or TeamDelete.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.WebControls;

//--- Datalayers
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_Team_Default : BasePage
{
    private Teams _teams;
    private AppRoles _appRoles;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before the helpers are created.
        base.PageInit();
        _teams = new Teams();
        _appRoles = new AppRoles();

        if (!Page.IsPostBack)
        {
            RadGrid1.Skin = Page.Theme;

            btnNewTeam.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnNewTeam.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnNewTeam.Attributes.Add("Title", "Add a new Team");

            lblMsg.Visible = false;

            // Set up title/desc.
            if (_appRoles.IsSuper())
            {
                // Three role cases choose the include suffix: a super admin gets "SuperAdmin.inc",
                // any other super user gets "SuperTeamAdmin.inc", and everyone else gets ".inc".
                // With ResourceKey "Teams", a super admin reads incPath + "TeamsSuperAdmin.inc".
                if (_appRoles.IsSuperAdmin())
                {
                    if (SiteMap.CurrentNode != null)
                    {
                        lblPageTitle.Text = SiteMap.CurrentNode.Title;
                        // The title is set whenever a site map node exists, but the description is
                        // only loaded when the node also has a ResourceKey.
                        if (SiteMap.CurrentNode.ResourceKey != null)
                        {
                            lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + "SuperAdmin.inc"));
                        }
                    }
                }
                else
                {
                    if (SiteMap.CurrentNode != null)
                    {
                        lblPageTitle.Text = SiteMap.CurrentNode.Title;
                        if (SiteMap.CurrentNode.ResourceKey != null)
                        {
                            lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + "SuperTeamAdmin.inc"));
                        }
                    }
                }
            }
            else
            {
                if (SiteMap.CurrentNode != null)
                {
                    lblPageTitle.Text = SiteMap.CurrentNode.Title;
                    if (SiteMap.CurrentNode.ResourceKey != null)
                    {
                        lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
                    }
                }
            }

            if (_teams.VerifyAddPermissions())
            {
                pnlNew.Visible = true;
            }
            else
            {
                pnlNew.Visible = false;
            }

            // The grid is bound here only on first load. Later postbacks rebind only on a team
            // change or a page change.
            RadGrid1_DataBind();
        }
        else
        {
            //If the user is changing their current team.
            if (Request.QueryString["tID"] != null)
            {
                // The tID value is only acted on during a postback and is converted with
                // ConvertNull.ToInt32. The grid is rebound on success so it reflects the new
                // current team.
                if (_teams.ChangeMyTeam(ConvertNull.ToInt32(Request.QueryString["tID"])))
                {
                    RadGrid1_DataBind();
                    lblMsg.Text = "*** Successfully changed your Team ***";
                    lblMsg.Visible = true;
                }
                else
                {
                    lblMsg.Text = "*** Your Team was NOT changed due to an error ***";
                    lblMsg.Visible = true;
                }
            }
        }
    }
    /// <summary>
    /// Setting each field to null after Dispose lets a repeated unload skip objects that are
    /// already released.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_teams != null)
        {
            _teams.Dispose();
            _teams = null;
        }
        if (_appRoles != null)
        {
            _appRoles.Dispose();
            _appRoles = null;
        }
    }

    protected void RadGrid1_DataBind()
    {
        // If the table is null, no data source is assigned and the grid keeps whatever it last
        // rendered.
        DataTable dt = _teams.GetMyTeamsWithPermissions();
        if (dt != null)
        {
            //Bind the data to your Telerik.WebControls.RadGrid component in order to display it on the page
            RadGrid1.DataSource = dt;
            RadGrid1.DataBind();
        }
    }

    protected void RadGrid1_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
    {
        // This function fires whenever I manually navigate to another data page
        RadGrid1.CurrentPageIndex = e.NewPageIndex;
        RadGrid1_DataBind();
    }

    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            //get the data item of the Telerik.WebControls.RadGrid control
            GridDataItem item = e.Item as GridDataItem;

            // Reuses the HyperLink already in the cell when one exists, and adds one only for an
            // empty cell. Controls[0] is then expected to be that link.
            if (item["colView"].Controls.Count == 0) item["colView"].Controls.Add(new HyperLink());
            HyperLink hlView = (HyperLink)item["colView"].Controls[0];
            // PermView text becomes a bool. TeamID cell text goes through Convert.ToInt32, which
            // throws if the text is not numeric.
            if (ConvertNull.ToBoolean(item["PermView"].Text))
            {
                hlView.NavigateUrl = "TeamAdmin.aspx?" + tamperProof.HashQueryString("Action=view&tID=" + Convert.ToInt32(item["TeamID"].Text));
                hlView.Text = "<img src='" + imagePath + "icon_view.gif' border=0 alt='View'>"; 
            }
            else
            {
                // Without permission, the cell still gets an icon, but its link goes to "#".
                hlView.NavigateUrl = "#";
                hlView.Text = "<img src='" + imagePath + "icon_.gif' border=0 alt='None'>";
            }

            if (item["colEdit"].Controls.Count == 0) item["colEdit"].Controls.Add(new HyperLink());
            HyperLink hlEdit = (HyperLink)item["colEdit"].Controls[0];
            if (ConvertNull.ToBoolean(item["PermEdit"].Text))
            {
                hlEdit.NavigateUrl = "TeamAdmin.aspx?" + tamperProof.HashQueryString("Action=edit&tID=" + Convert.ToInt32(item["TeamID"].Text));
                hlEdit.Text = "<img src='" + imagePath + "icon_edit.gif' border=0 alt='Edit'>";
            }
            else
            {
                hlEdit.NavigateUrl = "#";
                hlEdit.Text = "<img src='" + imagePath + "icon_.gif' border=0 alt='None'>";
            }

            // The delete link is built only for super users; for other users the delete cell of
            // each row is hidden.
            if (_appRoles.IsSuper())
            {
                if (item["colDelete"].Controls.Count == 0) item["colDelete"].Controls.Add(new HyperLink());
                HyperLink hlDelete = (HyperLink)item["colDelete"].Controls[0];
                if (ConvertNull.ToBoolean(item["PermDelete"].Text))
                {
                    hlDelete.NavigateUrl = "TeamDelete.aspx?" + tamperProof.HashQueryString("tID=" + Convert.ToInt32(item["TeamID"].Text));
                    hlDelete.Text = "<img src='" + imagePath + "icon_basket.gif' border=0 alt='Delete'>";
                }
                else
                {
                    hlDelete.NavigateUrl = "#";
                    hlDelete.Text = "<img src='" + imagePath + "icon_.gif' border=0 alt='None'>";
                }
            }
            else
            {
                item["colDelete"].Visible = false;
            }
        }
    }

    protected void btnNewTeam_Click(object sender, EventArgs e)
    {
        // Passing true ends the current response right after the redirect, so nothing after this
        // call runs.
        Response.Redirect("TeamAdmin.aspx?" + tamperProof.HashQueryString("Action=Add"), true);
    }
}
