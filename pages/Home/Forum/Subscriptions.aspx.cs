/*
 * Lets the current user move forums between a subscribed list and an available list shown in two
 * Telerik grids, and choose a time zone used for forum detail rows. Page_Load creates a ForumBus
 * and a UserPreferences object on every request, and Page_Unload disposes them. On the first
 * request it fills the labels and the time-zone list, then binds both grids. The add and remove
 * buttons call the bus once for each checked row, stop at the first failure, then rebind both
 * grids and show a message. Changing the time zone saves it as a preference and rebinds both
 * grids.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;

using TimeZoneSourceCode;

public partial class Home_Forum_Subscriptions : BasePage
{
   #region Fields
   //********************************************************************************************
   #endregion

   #region Properties
   //********************************************************************************************
    protected ForumBus _forumBus;
    protected UserPreferences _userPreferences;
   #endregion

   #region Methods
   //********************************************************************************************

  protected void Page_Load(object sender, EventArgs e)
  {
    base.PageInit();
    ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

    // Both helpers are recreated on postbacks too, because the button, paging and detail handlers
    // below use them after Page_Load has run.
    _forumBus = new ForumBus();
    _userPreferences = new UserPreferences();

    // Postbacks skip binding here and leave rebinding to the handlers below, which rebind after
    // paging, subscribing or a time-zone change.
    if (!Page.IsPostBack)
    {
      InitFlds();
      CreateSubscribedGrid();
      CreateAvailableGrid();
    }

    // Page_Load runs before control events in the ASP.NET lifecycle, so a message set by an add or
    // remove click still shows on that response, and the next postback hides it again.
    lblMsg.Visible = false;
  }

  /// <summary>
  /// Setting each field to null after Dispose means a repeated unload does not dispose it twice.
  /// </summary>
  protected void Page_Unload(object sender, EventArgs e)
  {
    if (_forumBus != null)
    {
      _forumBus.Dispose();
      _forumBus = null;
    }

    if (_userPreferences != null)
    {
      _userPreferences.Dispose();
      _userPreferences = null;
    }
  }
   
  private void InitFlds()
  {
    if (SiteMap.CurrentNode != null)
    {    
      lblPageTitle.Text = SiteMap.CurrentNode.Title;     

      if (SiteMap.CurrentNode.ResourceKey != null)
      {
        // The description comes from an .inc file named after the site-map node's resource key in
        // the "incPath" folder, passed through IncUtils.FormatParams.
        lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
      }
    }            

    BtnRemove.Attributes.Add("onMouseOver","goLite(this.form.name,this.name)");
    BtnRemove.Attributes.Add("onMouseOut","goDim(this.form.name,this.name)");                    
    BtnRemove.Attributes.Add("Title","Remove checked 'Subscribed Forums' from 'Subscribed Forums' list");

    BtnAdd.Attributes.Add("onMouseOver","goLite(this.form.name,this.name)");
    BtnAdd.Attributes.Add("onMouseOut","goDim(this.form.name,this.name)");                    
    BtnAdd.Attributes.Add("Title","Add checked 'Available Forums' to 'Subscribed Forums' list");

    RadGridSubscribed.Skin = Page.Theme;
    RadGridAvailable.Skin = Page.Theme;

    // The time-zone list is shared across requests through application state under the key "tzs".
    TimeZoneSource tzs = (TimeZoneSource) HttpContext.Current.Application["tzs"]; 
    
    try
    {                                                      
      cboTimeZone.DataSource = tzs.GetTimeZoneList();
      cboTimeZone.DataTextField = "TimeZone_Name";   
      cboTimeZone.DataValueField = "TimeZone_Code";
      
      // An empty stored preference falls back to the time-zone number the forum bus reports for
      // the user, converted to a string.
      string sUserTimeZone = _userPreferences.Get("TimeZonePref");
      
      if (sUserTimeZone == string.Empty)
      {
        cboTimeZone.SelectedValue = ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);            
      }
      else
      {
        cboTimeZone.SelectedValue = sUserTimeZone;
      }                  
      
      cboTimeZone.DataBind();       
    }    
    catch(Exception)
    {
      // ASP.NET rejects a SelectedValue that is not in the bound list when DataBind runs, so on
      // any exception the list is bound again with "0" selected.
      cboTimeZone.DataSource = tzs.GetTimeZoneList();
      cboTimeZone.DataTextField = "TimeZone_Name";   
      cboTimeZone.DataValueField = "TimeZone_Code";      
      cboTimeZone.SelectedValue = "0";    

      cboTimeZone.DataBind();       
    }    
  }
  
  private void CreateAvailableGrid()
  {
    DataTable dt = _forumBus.GetForumAvailableGrid();  

    RadGridAvailable.DataSource = dt;
    RadGridAvailable.DataBind();     
  }
  
  private void CreateSubscribedGrid()
  {
    DataTable dt = _forumBus.GetForumSubscribedGrid();  

    RadGridSubscribed.DataSource = dt;
    RadGridSubscribed.DataBind();     
  }
  
  protected void RadGridSubscribed_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
  {
    // The new page index is set first and the data rebound after it, so the grid shows the
    // requested page of fresh data.
    RadGridSubscribed.CurrentPageIndex = e.NewPageIndex;
    CreateSubscribedGrid();
  }
    
  protected void RadGridAvailable_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
  {
    RadGridAvailable.CurrentPageIndex = e.NewPageIndex;
    CreateAvailableGrid();
  }
    
  protected void BtnAdd_OnClick(Object sender, EventArgs e)
  {             
    // j counts only the rows where the checkbox is found, and it indexes DataKeyValues, while k is
    // the cell that is searched. For example, if row 0 has no checkbox and row 1 has one, row 1
    // reads DataKeyValues[0].
    int j = 0;
    int k = 2;
    bool bSubscribed = false;
    bool bResult = true;
    string sMsg = string.Empty;
    
    for (int i=0; i < RadGridAvailable.Items.Count; i++)
    {      
      CheckBox chkF = (CheckBox) RadGridAvailable.Items[i].Cells[k].FindControl("chkForumSet");
      if (chkF != null)
      {
        if (chkF.Checked)
        {
          bSubscribed = true;           
          // On a false result the loop stops. Forums already subscribed stay subscribed, later
          // checked rows are not tried, and sMsg keeps the bus's text from the failing call.
          bResult = _forumBus.SubscribeToForum((int)RadGridAvailable.Items[i].OwnerTableView.DataKeyValues[j]["ForumID"],out sMsg);
          if (!(bResult))
          {
            break;
          }          
        }                
        j += 1; 
      }      
    }
    
    // Nothing is rebound or reported when no box was checked. Both grids are rebound because each
    // change moves a forum from one list to the other.
    if (bSubscribed)
    {            
      CreateSubscribedGrid();
      CreateAvailableGrid();      
      
      if(bResult)
      {
        lblMsg.Text = "Successfully subscribed to the marked Forums." + "<br>" + "<br>";
        lblMsg.Visible = true; 
      }
      else
      {
        // An empty message from the bus gets a generic error text; otherwise the bus's own message
        // is shown.
        if (sMsg == string.Empty)
        {
          lblMsg.Text = "An error occurred while subscribing to the marked Forums." + "<br>" + "<br>";
        }
        else
        {
          lblMsg.Text = sMsg;
        }
        lblMsg.Visible = true; 
      }
    }                                                                               
  }

  protected void BtnRemove_OnClick(Object sender, EventArgs e)
  {             
    // Same row counting and early stop as BtnAdd_OnClick, applied to the subscribed grid through
    // UnsubscribeFromForum.
    int j = 0;
    int k = 2;
    bool bSubscribed = false;
    bool bResult = true;
    string sMsg = string.Empty;
    
    for (int i=0; i < RadGridSubscribed.Items.Count; i++)
    {      
      CheckBox chkF = (CheckBox) RadGridSubscribed.Items[i].Cells[k].FindControl("chkForumSet");
      if (chkF != null)
      {
        if (chkF.Checked)
        {
          bSubscribed = true;
          bResult = _forumBus.UnsubscribeFromForum((int)RadGridSubscribed.Items[i].OwnerTableView.DataKeyValues[j]["ForumID"], out sMsg);
          if (!(bResult))
          {
            break;
          }
        }                
        j += 1; 
      }      
    }
    
    if (bSubscribed)
    {            
      CreateSubscribedGrid();
      CreateAvailableGrid();      
      
      if(bResult)
      {
        lblMsg.Text = "Successfully unsubscribed the marked Forums." + "<br>" + "<br>";
        lblMsg.Visible = true; 
      }
      else
      {
        if (sMsg == string.Empty)
        {
          lblMsg.Text = "An error occurred while unsubscribing from the marked Forums." + "<br>" + "<br>";
        }
        else
        {
          lblMsg.Text = sMsg;
        }
        lblMsg.Visible = true; 
      }
    }                                                                               
  }
  
  protected void RadGridAvailable_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
  {
    e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand; 
    GridDataItem parentItem = e.DetailTableView.ParentItem;
    // The parent row's ForumID text and the selected time-zone code are both converted with
    // ConvertNull.ToInt32 before the details are fetched. If the bus returns null, the detail view
    // gets no data source.
    int iForumID = ConvertNull.ToInt32(parentItem["ForumID"].Text);
   
    DataTable dt = _forumBus.GetForumDetailsGrid(iForumID,ConvertNull.ToInt32(cboTimeZone.SelectedValue));
   
    if (dt != null)    
    {
      e.DetailTableView.DataSource = dt;
    }    
  }
  
  protected void RadGridSubscribed_OnDetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
  {
    // Mirrors the available grid's detail handler, so changes to how details are fetched belong in
    // both places.
    e.DetailTableView.HierarchyLoadMode = GridChildLoadMode.ServerOnDemand; 
    GridDataItem parentItem = e.DetailTableView.ParentItem;
    int iForumID = ConvertNull.ToInt32(parentItem["ForumID"].Text);
   
    DataTable dt = _forumBus.GetForumDetailsGrid(iForumID,ConvertNull.ToInt32(cboTimeZone.SelectedValue));
   
    if (dt != null)    
    {
      e.DetailTableView.DataSource = dt;
    }   
  }
  
  protected void cboTimeZone_OnSelectedIndexChanged(object sender, System.EventArgs e)
  {
    // The choice is stored first so InitFlds selects it on a later first load. Rebinding both
    // grids then lets their detail tables bind again with the new code.
    _userPreferences.Set("TimeZonePref",cboTimeZone.SelectedValue);
    CreateSubscribedGrid();
    CreateAvailableGrid();    
  }
  //********************************************************************************************
   #endregion
    
}
