/*
 * Shows one news record in a grid and deletes it when the submit button is clicked, for users the
 * News object reports as having delete permission. Page_Load runs on every request before the
 * click and paging handlers, creating _news and reading _NewsID so both handlers can use them. The
 * grid is bound on first load and rebound when paging, and _news is released in Page_Unload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Admin_News_NewsDelete : BasePage
{

    #region [ Fields ]

    /// <summary>
    /// Created fresh on each request in Page_Load and disposed in Page_Unload, so no News instance
    /// outlives a request.
    /// </summary>
    News _news;

    /// <summary>
    /// Read again from the nID querystring on every request, postbacks included, so the delete acts
    /// on the same record the grid showed.
    /// </summary>
    int _NewsID;


    #endregion

    #region [ Page Events ]


    protected void Page_Load(object sender, EventArgs e)
    {
        // Always call first
        PageInit();

        //Instantiate Classes
        _news = new News();
        
        // Get Querystrings
        _NewsID = Qs.getInt32("nID"); 
        
        // Do not allow access if user does not have the neccessary permissions.
        if (!this._news.VerifyNewsDeletePermissions)
        {
            // The message carries the requested script path; the return that follows skips
            // InitFlds, so the grid is not bound on this request.
            ActionReturn ar = new ActionReturn(false, "Error: User attempted to access page [" + this.Request.ServerVariables["SCRIPT_NAME"] + "] but User does not have delete permissions. (Possible QueryString Parameter Tampering)", true);
            return;
        }

        // Check For Post Back
        if (!this.Page.IsPostBack  )
        {
            //Assign Objects
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Setting the field to null after disposing stops a second Dispose call on the same
        // object.
        if (this._news != null)
        {
            this._news.Dispose();
            this._news = null;
        }
    }


    #endregion


    #region [ Control Events ]

       private void InitFlds()
    {        
        // Dynamically Assign Page Title and Description Values
        if (SiteMap.CurrentNode != null)
        {            
            // Populate Page Title
		    lblPageTitle.Text = SiteMap.CurrentNode.Title;
            
            // Populate Page Description
            if (SiteMap.CurrentNode.ResourceKey != null)
            { 
                // The description comes from an .inc file under the incPath folder named after the
                // site-map node's ResourceKey, then passed through FormatParams.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        
        DataTable dt = new DataTable();

        // Populate Grid.
        bool result = _news.GetByID(_NewsID, out dt);
        // If GetByID reports failure, the grid keeps no data source.
        if (result == true)
        {    
            this.GridView1.DataSource = dt;
            this.GridView1.DataBind();   
        }
        
        // Free
        if (dt != null)
        {
            // The table is released only after DataBind has run.
            dt.Dispose();
            dt = null;
        }
        
        // Button Attributes
         this.BtnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
         this.BtnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
         this.BtnSubmit.Attributes.Add("Title", "Delete News Article");
    }

    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        string message = string.Empty;
        lblMsg.Visible = true;            
        // Permission is checked again here because a postback can reach this handler on its own.
        if (!this._news.VerifyNewsDeletePermissions)
        {
            lblMsg.Text = "Error deleting News Story.";
            return;
        }
        bool result = _news.DeleteNews(_NewsID, out message);
        if (result == true)
        {
            lblMsg.Text = "Successfully deleted News Story.";
            // Hiding pnlView removes the record display once the delete succeeds.
            pnlView.Visible = false;
            return;
        }
        // A message returned by DeleteNews is shown in preference to the generic error, which is
        // used only when that message is empty.
        if (message != string.Empty)
        {
            lblMsg.Text = message;
            return;
        }
        else
        {
            lblMsg.Text = "Error deleting News Story.";
            return;
        }
    }
    
    protected void GridView1_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // Set the new page before rebinding; the data is fetched again because this class keeps no
        // table between requests.
        GridView1.PageIndex = e.NewPageIndex;

        DataTable dt = new DataTable();

        // Populate Grid
        bool result = _news.GetByID(_NewsID, out dt);
        if (result == true)
        {
            this.GridView1.DataSource = dt;
            this.GridView1.DataBind();
        }
        
        // Free
        if (dt != null)
        {
            dt.Dispose();
            dt = null;
        }
    }
    
    #endregion

}
