/*
 * Admin page that lists news articles in a Telerik grid, filtered by month and year, by a calendar
 * day or month, or by keyword. Page_Load creates a News business object for each request, checks
 * the user's modify permission and shows the new-article panel only with create permission. On the
 * first request InitFlds sets up the controls and binds the current month. Every filter path ends
 * in BindDataNews, and Page_Unload disposes the News object.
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
using JALMETO.TEAMLINK.DATA;
using Telerik.WebControls;
using Telerik.WebControls.Base.Calendar.Events;

public partial class Home_Admin_News_Default : BasePage
{
    private News _news;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        _news = new News();
        // Modify permission is checked on every request, postbacks included, before any data is
        // bound.
        if (!_news.VerifyNewsModifyPermissions)
            new ActionReturn(false, "Error: User attempted to access to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);

        if (_news.VerifyNewsCreatePermissions)
            pnlNew.Visible = true;
        else
            pnlNew.Visible = false;

        // Runs only on the first request, so postbacks keep the user's dropdown choices instead of
        // resetting them to today.
        if (this.Page.IsPostBack == false)
            InitFlds();
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_news != null)
        {
            _news.Dispose();
            // Clearing the field means a second unload cannot dispose the same object twice.
            _news = null;
        }
    }

    protected void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
        }

        // Skin for RadGridNews
        RadGridNews.Skin = this.Page.Theme;

        // RegularExpressionValidator: Expression 
        revKeyword.ErrorMessage = "Keyword contains bad data.";
        // The {1,50} quantifier is applied to what ValidationString returns, which limits the
        // keyword to 1 to 50 matches of that pattern.
        revKeyword.ValidationExpression = DataValidation.ValidationString() + "{1,50}";

        // RadCalendar Skin
        RadCalendar1.Skin = this.Page.Theme + "News";

        btnMonth.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnMonth.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnMonth.Attributes.Add("Title", "Browse by Month");

        btnKeyword.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnKeyword.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnKeyword.Attributes.Add("Title", "Search by Keyword");

        btnNew.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnNew.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnNew.Attributes.Add("Title", "Add New News Article");

        // In March 2024 these become "3" and "2024", which must match the dropdown item values for
        // the selection to take effect.
        cboMonth.SelectedValue = DateTime.Now.Month.ToString();
        cboYear.SelectedValue = DateTime.Now.Year.ToString();
        RadCalendar1.SelectedDate = DateTime.Now;

        BindDataNewsByMonth();
    }

    protected void cboNewsPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        RadGridNews.PageSize = ConvertNull.ToInt32(cboNewsPerPage.SelectedValue);
        // Returns to the first page, because the old page index may not exist at the new size. For
        // example, page 5 at 10 rows per page does not exist at 50 rows per page when there are 60
        // rows.
        RadGridNews.CurrentPageIndex = 0;
        BindDataNewsByMonth();
    }

    protected void RadGridNews_PageIndexChanged(object source, Telerik.WebControls.GridPageChangedEventArgs e)
    {
        // Paging always rebinds from the month and year dropdowns.
        RadGridNews.CurrentPageIndex = e.NewPageIndex;
        BindDataNewsByMonth();
    }

    private void BindDataNewsByMonth()
    {
        DataTable rtVal = _news.GetMyNewsByMonthAdmin(ConvertNull.ToInt32(cboMonth.SelectedValue), ConvertNull.ToInt32(cboYear.SelectedValue));
        BindDataNews(rtVal);
    }

    private void BindDataNews(DataTable p_dt)
    {
        // A null table leaves both the grid and the page-size selector as they were.
        if (p_dt != null)
        {
            RadGridNews.DataSource = p_dt;
            RadGridNews.DataBind();

            // The selector shows only when there are more rows than the first option's value. For
            // example, with a first option of 10, 12 rows show it and 10 rows hide it.
            if (p_dt.Rows.Count > Convert.ToInt32(cboNewsPerPage.Items[0].Value))
                divNewsPerPage.Visible = true;
            else
                divNewsPerPage.Visible = false;
        }
    }

    protected void btnNew_OnClick(object sender, EventArgs e)
    {
        // Passing true ends the response, so nothing after the redirect runs.
        Response.Redirect("NewsAdmin.aspx?" + tamperProof.HashQueryString("Action=Add"), true);
    }

    protected void btnMonth_OnClick(object sender, EventArgs e)
    {
        BindDataNewsByMonth();
    }

    protected void btnKeyword_OnClick(object sender, EventArgs e)
    {
        // A blank or whitespace-only keyword does nothing. The untrimmed text is what gets
        // searched.
        if (txtKeyword.Text.Trim() != string.Empty)
        {
            string strMsg = string.Empty;
            DataTable rtVal = _news.GetMyNewsByKeywordAdmin(txtKeyword.Text, out strMsg);
            // A null result means the search failed, and its out message is shown instead of
            // changing the grid.
            if (rtVal != null)
                BindDataNews(rtVal);
            else
            {
                lblMsg.Text = strMsg;
                lblMsg.Visible = true;
            }
        }
    }

    protected void RadCalendar1_OnSelectionChanged(object sender, SelectedDatesEventArgs e)
    {
        // Only the first selected date is used.
        if (e.SelectedDates.Count > 0)
        {
            DateTime dVal = ConvertNull.ToDateTime(e.SelectedDates[0].Date);
            DataTable rtVal = _news.GetMyNewsByDayAdmin(dVal);
            BindDataNews(rtVal);
        }
    }

    protected void RadCalendar1_OnDefaultViewChanged(object sender, DefaultViewChangedEventArgs e)
    {
        // The calendar's title text is parsed as a date to get the new view's month and year. The
        // month dropdowns are not updated to match.
        DateTime dtTmp = System.Convert.ToDateTime(e.NewView.TitleContent);
        DataTable rtVal = _news.GetMyNewsByMonthAdmin(dtTmp.Month, dtTmp.Year);
        BindDataNews(rtVal);
    }
}
