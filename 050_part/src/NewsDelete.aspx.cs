/*
 * Shows one news record, picked by a GUID in the query string, in a one-row grid. On submit it
 * stores a success message in session and redirects to the news view page. On first load the
 * query-string values are copied into hidden fields. Those fields carry the GUID across postbacks,
 * so the submit and paging handlers read it back from txtNewsGuid. Errors are logged through
 * log4net, and a generic message is shown in lblMsg.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using log4net;

public partial class Home_Admin_News_NewsDelete : AuthenticatedPage
{
    #region Page Event

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Requests with no UserState session value are redirected to the configured WebDomain
            // address.
            if (Session["UserState"] == null) Response.Redirect(ResolveUrl(ConfigurationManager.AppSettings["WebDomain"]));

            // Query-string values are copied only on the first request; on postbacks the hidden
            // fields supply them.
            if (!Page.IsPostBack)
            {
                Utility.PageTitle(lblPageTitle, lblPageTitleDesc, PageTitle.Title.NewsDeleteTitle, PageTitle.Title.NewsDeleteDesc);

                // HtmlEncode runs before the value goes into the hidden field, so "<" would be
                // stored as "&lt;".
                if (!string.IsNullOrEmpty(Request.QueryString["DelNewsGuid"]))
                    txtNewsGuid.Value = Server.HtmlEncode(Request.QueryString["DelNewsGuid"]);

                if (!string.IsNullOrEmpty(Request.QueryString["DelNewsID"]))
                    txtNewsID.Value = Server.HtmlEncode(Request.QueryString["DelNewsID"]);

                if (!string.IsNullOrEmpty(Request.QueryString["DelNewsCID"]))
                    txtNewsCID.Value = Server.HtmlEncode(Request.QueryString["DelNewsCID"]);

                // An absent or malformed DelNewsGuid leaves an unparsable value, so the Guid
                // constructor throws and the catch below reports it.
                PopulateDeleteData(new Guid(txtNewsGuid.Value));
            }
        }
        catch (Exception ex)
        {
            Utility.LogMessage(this.GetType(), ex.Message, LogManager.GetLogger(this.GetType()), log4net.Core.Level.Error);
            Utility.UpdateStatus(lblMsg, "Unexpected Error. Please contact your administrator", true);
        }
    }

    
	#endregion
	#region User Function

    /// <summary>
    /// First throws when no News row has this GUID, so callers must pass an existing one.
    /// </summary>
    protected void PopulateDeleteData(Guid NewsGuid)
    {
        using (defaultEntity DB = new defaultEntity())
        {
            News news = DB.News.First(n => n.NewsGuid == NewsGuid);
            gridModel model = new gridModel();
            List<gridModel> modelList = new List<gridModel>();

            model.NewsGuid = news.NewsGuid;
            model.NewsID = news.NewsID;
            model.Title = news.Title;
            // StartDt becomes text in the current culture's date format.
            model.StartDt = news.StartDt.ToString();
            model.NewsEventCategory = news.NewsEventCategory;

            modelList.Add(model);
            // The list always holds exactly one model, so the table is built from that single
            // record.
            DataTable dt = Utility.CreateDataTableFromAnyCollection(modelList);

            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                dt.Rows.Add(new object[] { news.NewsGuid, news.NewsID, news.Title, news.Title, news.NewsEventCategory });
                GridView1.DataSource = dt;
                GridView1.DataBind();
                // Replaces the bound row's cells with one cell spanning every column (five columns
                // give ColumnSpan 5) that holds a centred message.
                int TotalColumns = GridView1.Rows[0].Cells.Count;
                GridView1.Rows[0].Cells.Clear();
                GridView1.Rows[0].Cells.Add(new TableCell());
                GridView1.Rows[0].Cells[0].ColumnSpan = TotalColumns;
                GridView1.Rows[0].Cells[0].Text = "You do not have hit yet.";
                GridView1.Rows[0].Cells[0].Attributes.Add("style", "text-align:center");
            }
        }
    }

    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        // Declared outside the try so the catch block can still close it.
        SqlConnection Conn = new SqlConnection(DBConnectParameter.HnConnectionString());
        try
        {
            // The GUID comes back from the hidden field posted with the form.
            Guid NewsGuid = new Guid(txtNewsGuid.Value);
            Conn.Open();                                   
            String[] SpParamArray = 
			{ 
		        Convert.ToString(NewsGuid)
		    };

            Conn.Close();
            
            PopulateDeleteData(new Guid(txtNewsGuid.Value));
            // The success message goes into session under PageNews.NEWS_DELETE_MSG before the
            // redirect.
            Session[PageNews.NEWS_DELETE_MSG] = Constant.Message.DELETE_MSG_SUCCESS;
            Response.Redirect(ResolveClientUrl("~/Home/Admin/NewsEvent/NewsEventView.aspx"));
        }
        catch (Exception ex)
        {
            Utility.LogMessage(this.GetType(), ex.Message, LogManager.GetLogger(this.GetType()), log4net.Core.Level.Error);
            Utility.UpdateStatus(lblMsg, "Unexpected Error. Please contact your administrator", true);
            // Closes the connection on failure too, because no using block disposes it.
            Conn.Close();
        }
    }       

	#endregion

    #region GridView

    protected void GridView1_OnPageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // GridView paging requires setting the new index and then rebinding the data source.
        GridView1.PageIndex = e.NewPageIndex;
        PopulateDeleteData(new Guid(txtNewsGuid.Value));
    }

    #endregion
}
