/*
 * An ASP.NET news page fills one grid with rows from a News business object. It picks them by
 * story id from the query string, by the month and year lists, by keyword, by a calendar day, or
 * by the month the calendar shows. Page_Load creates the News object and Page_Unload disposes it,
 * so every handler in between shares one instance. On the first request the month controls default
 * to today, and paging repeats either the story query or the month query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;

using Telerik.WebControls.Base.Calendar.Events;

public partial class Home_News_Default : BasePage
{
    #region Global Objects
    /// <summary>
    /// Set in Page_Load and released in Page_Unload, so it is null outside one request.
    /// </summary>
    private News _news;
    #endregion

    #region  Event Handling
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        // Postback event handlers run after Page_Load, so they always find this set.
        _news = new News();
        InitFlds();

        if (!this.Page.IsPostBack)
        {
            // Only set on the first request, so the user's later choices survive postbacks.
            cboMonth.SelectedValue = DateTime.Now.Month.ToString();
            cboYear.SelectedValue = DateTime.Now.Year.ToString();
            RadCalendar1.SelectedDate = DateTime.Now;

            // An nID parameter shows that one story instead of the month list.
            if (Request.QueryString["nID"] != null)
            {
                int nID = int.Parse(Request.QueryString["nID"]);
                BindDataNewsByStory(nID);
            }
            else
            {
                BindDataNewsByMonth();
            }
        }
    }

    /// <summary>
    /// Handles page unloading event
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">EventArgs</param>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_news != null)
        {
            // Nulling after Dispose makes a repeated unload do nothing.
            _news.Dispose();
            _news = null;
        }
    }

    /// <summary> 
    /// Handles initialization of the page 
    /// </summary> 
    protected void InitFlds()
    {
        // Title and description are only set for pages found in the site map; ResourceKey names an
        // .inc file under the incPath folder.
        if (SiteMap.CurrentNode != null)
        {
            // ** Get page information
            lblPageTitle.Text = SiteMap.CurrentNode.Title;

            // ** is there an include file for this page?
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // ** has include file so load contents
                lblPageTitleDesc.Text = IncUtils.FormatParams(
                    FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc")
                );
            }
        }

        btnKeyword.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnKeyword.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnKeyword.Attributes.Add("Title", "Search by Keyword");
        btnMonth.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnMonth.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnMonth.Attributes.Add("Title", "Browse by Month");
        revKeyword.ErrorMessage = "Keyword contains bad data.";
        // Appends a {1,50} quantifier to the shared pattern from DataValidation.
        revKeyword.ValidationExpression = DataValidation.ValidationString() + "{1,50}";
        // Skin name is the theme plus "News", so a theme "Blue" gives "BlueNews".
        RadCalendar1.Skin = this.Page.Theme + "News";
    }
    #endregion

    #region Methods

    private void BindDataNewsByMonth()
    {
        DataTable dtbl = _news.GetMyNewsByMonth(ConvertNull.ToInt32(cboMonth.SelectedValue), ConvertNull.ToInt32(cboYear.SelectedValue));
        // When no table comes back, the grid keeps whatever it showed before.
        if (dtbl != null)
        {
            GridView1.DataSource = dtbl;
            GridView1.DataBind();
        }
    }

    private void BindDataNewsByStory(int p_NewsID)
    {
        DataTable dtbl;
        // The grid is rebound only when GetByID reports success and also returns a table.
        bool isOk = _news.GetByID(p_NewsID, out dtbl);
        if (isOk)
        {
            if (dtbl != null)
            {
                GridView1.DataSource = dtbl;
                GridView1.DataBind();
            }
        }
    }

    #endregion

    #region Event Handling
    protected void GridView1_OnPageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The index is set before rebinding so the new page is shown; the data source is chosen
        // again from the query string, as in Page_Load.
        GridView1.PageIndex = e.NewPageIndex;
        if (Request.QueryString["nID"] != null)
        {
            int nID = int.Parse(Request.QueryString["nID"]);
            BindDataNewsByStory(nID);
        }
        else
        {
            BindDataNewsByMonth();
        }
    }

    protected void btnMonth_Click(object sender, EventArgs e)
    {
        BindDataNewsByMonth();
    }

    protected void btnKeyword_Click(object sender, EventArgs e)
    {
        // A blank or whitespace-only keyword does nothing; the message returned by the search is
        // not used.
        if (txtKeyword.Text.Trim() != string.Empty)
        {
            string msg = string.Empty;
            DataTable dtbl = _news.GetMyNewsByKeyword(txtKeyword.Text, out msg);
            if (dtbl != null)
            {
                GridView1.DataSource = dtbl;
                GridView1.DataBind();
            }
        }
    }

    protected void RadCalendar1_OnSelectionChanged(object sender, SelectedDatesEventArgs e)
    {
        // Only the first selected date is used.
        if (e.SelectedDates.Count > 0)
        {
            DateTime myDate = ConvertNull.ToDateTime(e.SelectedDates[0].Date);
            DataTable dtbl = _news.GetMyNewsByDay(myDate);
            if (dtbl != null)
            {
                GridView1.DataSource = dtbl;
                GridView1.DataBind();
            }
        }
    }

    protected void RadCalendar1_OnDefaultViewChanged(object sender, DefaultViewChangedEventArgs e)
    {
        // The calendar's title text is parsed as a date using the current culture, and only its
        // month and year are kept.
        DateTime myDate = Convert.ToDateTime(e.NewView.TitleContent);
        DataTable dtbl = _news.GetMyNewsByMonth(myDate.Month, myDate.Year);
        if (dtbl != null)
        {
            GridView1.DataSource = dtbl;
            GridView1.DataBind();
        }
    }

    #endregion
}
