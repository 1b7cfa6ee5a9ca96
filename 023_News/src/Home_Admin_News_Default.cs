using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using System.Security.Cryptography;

using Telerik.WebControls;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class Home_Admin_News_Default : Common
{
	protected System.Web.UI.WebControls.Panel pnlKeyword;
	protected System.Web.UI.WebControls.TextBox txtKeyword;
	protected System.Web.UI.WebControls.RegularExpressionValidator revKeyword;
	protected System.Web.UI.WebControls.Button btnKeyword;
	protected System.Web.UI.WebControls.Panel Panel1;
	protected System.Web.UI.WebControls.DropDownList cboMonth;
	protected System.Web.UI.WebControls.DropDownList cboYear;
	protected System.Web.UI.WebControls.Button btnMonth;
	protected ASP.app_usercontrols_ucbreadcrumb_ascx UcBreadCrumb1;
	protected System.Web.UI.WebControls.Literal lblPageTitle;
	protected System.Web.UI.WebControls.Panel PnlTitle;
	protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
	protected System.Web.UI.WebControls.Panel PnlDesc;
	protected System.Web.UI.WebControls.Label lblMsg;
	protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
	protected System.Web.UI.WebControls.Button btnNew;
	protected System.Web.UI.WebControls.Panel pnlNew;
	protected ASP.app_usercontrols_ucleftnavadmin_ascx UcLeftNavAdmin1;
	protected System.Web.UI.WebControls.Label lblNewsPerPage;
	protected System.Web.UI.WebControls.DropDownList cboNewsPerPage;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divNewsPerPage;
	protected System.Web.UI.WebControls.Panel pnlGrid2Title;
	protected Telerik.WebControls.RadGrid RadGridNews;
	protected ASP.app_usercontrols_ucfooter_ascx UcFooter1;
	protected Telerik.WebControls.RadCalendar RadCalendar1;
	protected System.Web.UI.WebControls.Panel pnlCal;
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	protected ASP.app_usercontrols_ucheaderinclude_ascx UcHeaderInclude1;
	protected ASP.app_usercontrols_ucheader_ascx UcHeader1;

	public Home_Admin_News_Default() {
		Page.Init += new System.EventHandler(Page_Init);
	}

	/// <summary>
	/// Set the starting date for the Grid.
	/// </summary>
	protected DateTime StartingDate {
		get{
			if (ViewState["StartingDate"] != null)
				return (DateTime) ViewState["StartingDate"];
			else
				return DateTime.MinValue;
		}

		set{ViewState["StartingDate"] = value;}
	}

	/// <summary>
	/// Flag to determine if a new row was added or not. This is used
	/// to skip adding a NewsArticleItem when databinding a redirect after
	/// saving a new NewsArticleItem.
	/// </summary>
	protected bool NewRowAdded{
		get{
			if (ViewState["NewRowAdded"] != null)
				return (bool) ViewState["NewRowAdded"];
			else
				return false;
		}

		set{ViewState["NewRowAdded"] = value;}
	}

	void Page_Init(object sender, EventArgs e)
	{
		RequireLogin = true;
		PageName = "News.Default";
	}

	protected void Page_OnLoad(object sender, EventArgs e)
	{
		if (ViewState["PageLoadComplete"] == null || !(bool) ViewState["PageLoadComplete"]){
			ViewState["NewRowAdded"] = false;
		
			if (Page.IsPostBack){
			}else{
				if (MemberData == null)
					MemberData = QueryStringNum("MemberID");

				SetUpLabels();
				pnlGrid2Title.CssClass = "GridTitle";

				if (base.QueryString("MemberID") == "")
				{
					pnlGrid2Title.Controls.RemoveAt(0);
					pnlGrid2Title.Controls.Add(new LiteralControl("All JalmeTo Team News"));
				}
			}
		}

		ViewState["PageLoadComplete"] = true;
	}

	protected override void SetUpPage()
	{
		DateTime dtToday;

		if (MemberData != null){
			if (SpecialRoleCd == "1")
			{
				pnlGrid2Title.Controls.RemoveAt(0);
				pnlGrid2Title.Controls.Add(new LiteralControl("All JalmeTo Team News"));
			}
			else
			{
				pnlGrid2Title.Controls.RemoveAt(0);
				pnlGrid2Title.Controls.Add(new LiteralControl("Your Team's News"));
			}
		}

		dtToday = DateTime.Now;
		StartingDate = new DateTime(dtToday.Year, dtToday.Month, 1, 0, 0, 0);
		GridHelper("unseen");

		RadCalendar1.SelectedDate = this.StartingDate;
		RadCalendar1.FocusedDate = this.StartingDate;
	}

	#region Grid Code
	/// <summary>
	/// This function handles the DataBinding and prepares the Table for use by the Back-end's GridClass object.
	/// 
	/// Saving a brand new Event will call the binding twice, once to save the event, then again to 
	/// retrieve and check for uniqueness. The final time for brand news is a redirect, where we are not interested
	/// in gathering the NewsArticleItem.
	/// 
	/// If not saving a brand new news, or just editing, we save the NewsArticleItem as soon as the first call is 
	/// made, and don't want to throw a DuplicateKeyException.
	/// 
	/// </summary>
	/// <param name="sort"></param>
	private void GridHelper(string sort)
	{
		if (this.QueryString("redirect") == "true") //redirect after new, don't bother
			return;
		else if ((this.RadGridNews.HasToBeRebound) && ((bool) ViewState["NewRowAdded"])) //pass back of a recently added news
			UpdateGrid(sort, true);
		else if (!(this.RadGridNews.HasToBeRebound)) //first call of rebind
			UpdateGrid(sort, true);
		else
			UpdateGrid(sort, false); //any others, after we just want whats in the collectoin
	}

	private DataSet LoadNewsGrid()
	{
		DataSet dsGrid;
		NewsDAO NewsDAO = new NewsDAO();

		if(QueryString("MemberID")=="")
			dsGrid = NewsDAO.btAllNewsList();
		else
			dsGrid = NewsDAO.GetTeamNewsList();

		if (dsGrid != null)
		{
			dsGrid.DataSetName = RadGridNews.ClientID;
			dsGrid.Tables[0].TableName = RadGridNews.ClientID;
		}

		double dblPages = dsGrid.Tables[0].Rows.Count / int.Parse(PageSize());
		if (dblPages <= 1)
		{
			this.RadGridNews.AllowPaging = false;
		}

		return dsGrid;
	}

	/// <summary>
	/// UpdateGrid
	/// 
	/// Takes the latest form the Database and passes it to the DataTableHelper
	/// to be formatted for the GridClass object, then binds it to the grid.
	/// </summary>
	/// <returns></returns>
	private void UpdateGrid(string sort, bool recall)
	{
		Home_Admin_News_Default.NewsDataSetToHTML DataSetToHTML;
		int iTotalPages;
		int iRecordNumber;
		int iPageSize = int.Parse(PageSize());

		DataSet dsNewsGrid = LoadNewsGrid();

		iRecordNumber = dsNewsGrid.Tables[0].Rows.Count + 2;
		if (iRecordNumber % iPageSize > 0 || iRecordNumber <= iPageSize)
			iTotalPages = (iRecordNumber/iPageSize) +1;
		else
			iTotalPages = (iRecordNumber/iPageSize);

		if (CurrentPageIndex > iTotalPages)
			CurrentPageIndex = iTotalPages;

		if (recall)
		{
			DataSetToHTML = new Home_Admin_News_Default.NewsDataSetToHTML(dsNewsGrid.Tables[0], this);

			//Build Grid data for return
			RadGridNews.DataSource = DataSetToHTML.HTMLColumns(RadGridNews);
			RadGridNews.DataBind();
		}
		else
		{
			//Build Grid data for return
			RadGridNews.DataSource = LoadNewsGrid();
			RadGridNews.DataBind();
		}
	}

	protected void RadGridNews_PageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e)
	{
		RadGridNews.CurrentPageIndex = e.NewPageIndex;

		GridHelper("native");
	}

	#endregion

	/// <summary>
	/// This class takes a DataTable and formats it as HTML for the RadGrid object, RadGridNews
	/// </summary>
    public class NewsDataSetToHTML
    {
        private DataTable newsDataTable;
        private Home_Admin_News_Default page;

        /// <summary>
        /// Constructor for NewsDataSetToHTML.
        /// 
        /// Manipulates the DataTable to the needs of the RadGrid object, RadGridNews.
        /// </summary>
        /// <param name="MyDataTable"></param>
        /// <param name="page"></param>
        public NewsDataSetToHTML(DataTable MyDataTable, Home_Admin_News_Default page)
        {
            this.newsDataTable = MyDataTable;
            this.page = page;

            int numberRows = MyDataTable.Rows.Count;

            DataRow myDataRow;
            for (int j = 0; j < numberRows; j++)
            {
                myDataRow = MyDataTable.Rows[j];
                myDataRow["Title"] = GetExtendedTitle(MyDataTable.Rows[j]);
                MyDataTable.AcceptChanges();

                myDataRow["ActionsHtml"] = AssignActions(MyDataTable.Rows[j]);
                MyDataTable.AcceptChanges();

                myDataRow["StartDt"] = MyDataTable.Rows[j]["StartDt"];
                myDataRow["EndDt"] = MyDataTable.Rows[j]["EndDt"];
                MyDataTable.AcceptChanges();
            }
        }

        /// <summary>
        /// HTMLColumns
        /// 
        /// <para>
        /// This function takes a DataTable and formats it as HTML 
        /// for the RadGrid object
        /// </para>
        /// 
        /// </summary>
        /// <param name="NewsDataSetGrid">RadGrid object</param>
        /// <returns>Formatted DataTable</returns>
        public DataTable HTMLColumns(Telerik.WebControls.RadGrid NewsDataSetGrid)
        {
            return this.newsDataTable;
        }

        /// <summary>
        /// AssignActions
        /// 
        /// This function takes the table row and builds
        /// the Edit and Delete action links for this news article.
        /// </summary>
        /// <param name="data">A DataTable row</param>
        private string AssignActions(DataRow data) 
        {
            if (NewsDAO.ArticleIsEditable(int.Parse(data["NewsID"].ToString()), page.MemberData))
            {
                ArrayList myList = new ArrayList();
                myList.Insert(0, "");

                myList.Insert(0, "Actions/Edit.aspx?EditID=" + data["NewsID"].ToString() + "&MemberID=" + data["MemberID"].ToString() + "&CompetitionYr=" + data["CompetitionYr"].ToString() + "&MonthFilter=" + page.cboMonth.SelectedValue + "&YearFilter=" + page.cboYear.SelectedValue);
                myList.Insert(0, "EditL.gif");
                myList.Insert(0, "Edit this news article");
                myList.Insert(0, "EditL");

                myList.Insert(0, "Actions/Delete.aspx?DeleteID=" + data["NewsID"].ToString() + "&MemberID=" + data["MemberID"].ToString() + "&CompetitionYr=" + data["CompetitionYr"].ToString() + "&MonthFilter=" + page.cboMonth.SelectedValue + "&YearFilter=" + page.cboYear.SelectedValue);
                myList.Insert(0, "DeleteL.gif");
                myList.Insert(0, "Delete this news article");
                myList.Insert(0, "DeleteL");

                return page.PopulateCellTemplate(myList);
            }
            else
            {
                return "";
            }
        }
    }

    #region Filters
    /// <summary>
    /// Redirect to tehe add/edit page when user hits "Add"
    /// </summary>
    protected void btnNew_OnClick(Object sender, EventArgs e)
	{
		string addUrl = "Actions/Add.aspx?MemberID=" + QueryStringNum("MemberID") + "&CompetitionYr=" + QueryStringNum("CompetitionYr");

		TransferToURL(addUrl);
	}

	/// <summary>
	/// Redirects back to the page if they hit "Show news per page"
	/// </summary>
	protected void cboNewsPerPage_SelectedIndexChanged(object sender, EventArgs e)
	{
		string strRedirect;
		string strResolved;

		strRedirect = Request.Url.ToString();

		if (strRedirect.IndexOf("PageSizeNews=") == -1)
		{
			if (strRedirect.IndexOf("&redirect=true") > -1)
			{
				strResolved = strRedirect.Insert(strRedirect.IndexOf("&redirect=true"), "&PageSizeNews=" + cboNewsPerPage.SelectedValue);
				strResolved = strResolved.Replace("&redirect=true", "");
				GoToURL(strResolved);
			}
			else
			{
				GoToURL(strRedirect + (strRedirect.IndexOf("?") == -1 ? "?" : "&") + "PageSizeNews=" + cboNewsPerPage.SelectedValue);
			}
		}
		else
		{
			if (Request.RawUrl.IndexOf("&redirect=true") > -1)
			{
				strResolved = Regex.Replace(strRedirect, "PageSizeNews=[^&]*", "PageSizeNews=" + cboNewsPerPage.SelectedValue);
				strResolved = strResolved.Replace("&redirect=true", "");
				GoToURL(strResolved);
			}
			else
			{
				strResolved = Regex.Replace(strRedirect, "PageSizeNews=[^&]*", "PageSizeNews=" + cboNewsPerPage.SelectedValue);
				GoToURL(strResolved);
			}
		}

	}

	protected void btnKeyword_OnClick(Object sender, EventArgs e)
	{
	}

	protected void btnMonth_OnClick(Object sender, EventArgs e)
	{
		DateTime newDate;

		if(cboMonth.SelectedValue == "")
			newDate = new DateTime(int.Parse(cboYear.SelectedValue), 1, 1);
		else
			newDate = new DateTime(int.Parse(cboYear.SelectedValue), int.Parse(cboMonth.SelectedValue), 1);

		RadCalendar1.SelectedDate = newDate;
		RadCalendar1.FocusedDate = newDate;

		GridHelper("native");
	}

	protected void RadCalendar1_OnSelectionChanged(object sender, Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventArgs e)
	{
		cboMonth.SelectedValue = e.SelectedDates[0].Month.ToString();
		cboYear.SelectedValue = e.SelectedDates[0].Year.ToString();

		GridHelper("native");
	}

	protected void RadCalendar1_OnDefaultViewChanged(object sender, Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventArgs e)
	{
		ShowCalendar(RadCalendar1.CurrentView.TitleCaption);
	}
	#endregion
}
