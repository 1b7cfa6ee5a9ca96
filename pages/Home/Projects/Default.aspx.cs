/*
 * Lists the user's projects in a dropdown and shows the selected project's tasks in a Telerik
 * grid, with root and milestone rows in bold. On the first request Page_Load first opens or closes
 * any milestone named in the query string. It then fills the page and the project list, and builds
 * the grid only when that list is visible, which means at least one project exists. Selecting
 * another project rebuilds the grid from the new selection. The add buttons redirect, and the task
 * page gets the project ID through a hashed query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;


public partial class Home_Projects_Default : BasePage
{
    #region Protected Declarations
    /// <summary>
    /// Created on each request in Page_Load and disposed in Page_Unload.
    /// </summary>
    protected ProjectBus _ProjBus;
    /// <summary>
    /// Set by CheckCompress from pID; it stays 0 on postbacks because CheckCompress runs only on
    /// the first request.
    /// </summary>
    protected int _ProjectID = 0;

    #endregion

    #region Protected Properties

    /// <summary>
    /// Cast Profile property to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // Hides the base Profile behind a cast to the typed profile class; ApplicationInstance
        // below does the same for the application type.
        get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
    }
    /// <summary>
    /// Cast ApplicationInstance property to the application's global type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)base.Context.ApplicationInstance; }
    }

    #endregion

    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _ProjBus = new ProjectBus();

        base.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

        if (!this.Page.IsPostBack)
        {
            // Runs before InitFlds and CreateGrid so the grid built below already shows the
            // milestone change.
            CheckCompress();
            InitFlds(); //need to do this after session is verified

            if (lstProjects.Visible)//only create if there are projects
            {
                CreateGrid();
            }
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_ProjBus != null)
        {
            _ProjBus.Dispose();
            _ProjBus = null;
        }
    }
    #endregion

    private void CheckCompress()
    {
        int _taskID = 0;
        string _msState = string.Empty;

        if (Request.QueryString ["pID"] != null)
        {
            // int.Parse raises FormatException for a value that is not an integer.
            _ProjectID =  int.Parse(Request.QueryString ["pID"]);
        }
        
        if (Request.QueryString ["tID"] != null)
        {
            _taskID =  int.Parse(Request.QueryString ["tID"]);
        }

        if (Request.QueryString["state"] != null)
        {
            _msState = ConvertNull.ToString(Request.QueryString["state"]);
        }
        // Any non-empty state other than "close", compared without case, opens the milestone. So
        // state=Close closes it, while state=open or state=x opens it, for the given pID and tID
        // (0 when absent).
        if (_msState != string.Empty)
        {
            if (_msState.ToLower() == "close")
            {
                _ProjBus.CloseMilestone(_ProjectID, _taskID);
            }
            else
            {
                _ProjBus.OpenMilestone(_ProjectID, _taskID);
            }
        }
    }

    #region Form Loading and Control Methods
    private void InitFlds()
    {
        if (SiteMap.CurrentNode!= null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        if (!_ProjBus.VerifyProjectCreatePermissions)
        {
            btnAddProject.Visible = false;
        }

        btnAddProject.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnAddProject.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnAddProject.Attributes.Add("Title", "Create a new project");

        btnAddTask.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnAddTask.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnAddTask.Attributes.Add("Title", "Create a new task");

        // A null table and an empty one are handled alike: the list, add-task button, grid and
        // header are hidden and the no-projects panel is shown. The hidden list also stops
        // Page_Load from building the grid.
        DataTable dt = _ProjBus.GetAllProjectsCombo();
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                lstProjects.DataSource = dt;
                lstProjects.DataTextField = "OptionText";
                lstProjects.DataValueField = "Optionvalue";
                lstProjects.DataBind();

                int proj = 0;

                if (Request.QueryString ["pID"] != null)
                {
                    // A pID of 0 keeps the first bound project selected. A nonzero pID must be one
                    // of the listed values, because setting SelectedValue after DataBind to a
                    // missing value throws ArgumentOutOfRangeException.
                    proj = int.Parse(Request.QueryString ["pID"] + "");
                    if (proj != 0)
                    {
                        lstProjects.SelectedValue = proj.ToString();
                    }
                }

                HdrProjects.Visible = true;

            }
            else //show something they can do if they don't have any projects
            {
                spanSelectProject.Visible = false;
                lstProjects.Visible = false;
                btnAddTask.Visible = false;
                pnlNoProjects.Visible = true;
                RadGrid1.Visible = false;
                HdrProjects.Visible = false;
            }
        }
        else //show something they can do if they don't have any projects
        {
            spanSelectProject.Visible = false;
            lstProjects.Visible = false;
            btnAddTask.Visible = false;
            pnlNoProjects.Visible = true;
            RadGrid1.Visible = false;
            HdrProjects.Visible = false;
        }
    }

    /// <summary>
    /// Create the grid on the page
    /// </summary>
    private void CreateGrid()
    {
        //Apply the page theme as the grid skin.
        this.RadGrid1.Skin = Page.Theme;

        //Gather and display data from the business layer
        ProjectGrid _projGrid = new ProjectGrid();
        // The grid follows whichever project is selected in the list, so CreateGrid depends on
        // InitFlds having bound and selected it.
        DataTable _Projects = _projGrid.CreateProject (ConvertNull.ToInt32(lstProjects.SelectedValue));

        this.RadGrid1.DataSource = _Projects;
        this.RadGrid1.DataBind();
    }


    protected void RadGrid1_OnItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridHeaderItem)
        {
            GridHeaderItem headerItem = (GridHeaderItem)e.Item;
            
            // Replaces the text of the Attachments and Notes header cells with icons; the grid
            // must have columns with those unique names.
            headerItem["Attachments"].Text = "<img src=\"" + imagePath + "icon_attachment.gif\" border=\"0\" alt=\"Attachments\">";
            headerItem["Notes"].Text = "<img src=\"" + imagePath + "icon_info_i.gif\" border=\"0\" alt=\"Comments\">";

        }
    }


    /// <summary>
    /// Highlight rows based on task type
    /// </summary>
    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem item = e.Item as GridDataItem;

            // The TaskType cell text is matched exactly. Root and Milestone rows get the same
            // centred, bold assignee and bold dates, and other types keep the default look.
            switch (item["TaskType"].Text)
            {
                case "Root":

                    item["AssignedTo"].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                    item["AssignedTo"].Font.Bold = true;

                    item["StartDt"].Font.Bold = true;
                    item["EndDt"].Font.Bold = true;
                    break;
                case "Milestone":
                    item["AssignedTo"].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                    item["AssignedTo"].Font.Bold = true;

                    item["StartDt"].Font.Bold = true;
                    item["EndDt"].Font.Bold = true;
                    break;
            }
        }
    }

    #endregion

    #region Menu Item Click


    protected void btnAddProject_OnClick(object sender, EventArgs e)
    {
        Response.Redirect("ProjectAdd.aspx");
    }

    protected void btnAddTask_OnClick(object sender, EventArgs e)
    {
        // The selected project's ID travels in a hashed query string, which TaskAdd reads back as
        // pID.
        Response.Redirect("TaskAdd.aspx?" + tamperProof.HashQueryString("pID=" + lstProjects.SelectedValue));
    }
    #endregion
    /// <summary>
    /// Runs on postback, so only the grid is rebuilt; the list keeps its items and selection from
    /// view state.
    /// </summary>
    protected void lstProjects_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        //Create a grid for the selected project
        CreateGrid();
    }
}
