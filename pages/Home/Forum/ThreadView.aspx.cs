/*
 * Shows one forum thread as a paged grid of posts whose times are shifted to a chosen time zone.
 * Page_Load takes the forum and thread IDs from the query string, or else from the page visited
 * before. It sends the user to default.aspx when either ID is zero or thread-view permission is
 * denied. Only on the first request does it fill the header and time-zone list and then bind the
 * grid. Changing the time zone saves it as a preference and rebinds; paging rebinds at the new
 * index.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TimeZoneSourceCode;

using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Forum_ThreadView : BasePage
{
	#region variable and constant declarations

	/// <summary>
	/// Created in Page_Load on every request and disposed in Page_Unload, as is _userPreferences.
	/// </summary>
	protected ForumBus _forumBus;
	protected int _ForumID;
	protected int _ThreadID;
	protected UserPreferences _userPreferences;

	#endregion

	protected void Page_Load(object sender, EventArgs e)
	{
		PageInit();

		this.ClientScript.RegisterClientScriptInclude("text/javascript", scriptPath + "OverLib.js");

		_forumBus = new ForumBus();
		_userPreferences = new UserPreferences();
		if (Request.QueryString["fID"] != null)
		{
			_ForumID = Qs.getInt32("fID");
		}
		else
		{
			// Without fID the ID of the forum visited earlier is used; zero means none is known.
			_ForumID = _forumBus.GetfIDFromPrevPageVisited();
		}

		if (_ForumID == 0)
		{
			Response.Redirect("default.aspx");
			Response.Flush();
			Response.End();
		}

		if (Request.QueryString["tID"] != null)
		{
			_ThreadID = Qs.getInt32("tID");
		}
		else
		{
			_ThreadID = _forumBus.GettIDFromPrevPageVisited();

			if (_ThreadID != 0 && _ForumID != 0)
			{
				// A recovered thread is put back into the URL. For tID 7 and fID 3 the page
				// reloads itself with the hashed query string of "tID=7&fID=3", so the request
				// that renders the thread carries both IDs.
				Response.Redirect(Request.ServerVariables["SCRIPT_NAME"] + "?" + tamperProof.HashQueryString("tID=" + _ThreadID + "&fID=" + _ForumID));
				Response.Flush();
				Response.End();
			}
		}

		if (_ThreadID == 0)
		{
			Response.Redirect("default.aspx");
			Response.Flush();
			Response.End();
		}

		// Make sure user has appropriate rights to view this page/thread
		if (_forumBus.VerifyThreadViewPermissions == false)
		{
			ActionReturn _ar = new ActionReturn(false, "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] with fID=[" + _ForumID + "] and tID=[" + _ThreadID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
			Response.Redirect("default.aspx");
			Response.Flush();
			Response.End();
		}

		if (!Page.IsPostBack)
		{
			InitFlds();
			CreateView();
		}
	}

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
				lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
			}
		}

		lblMsgTitle.Text = "Additional Information";
		// Both names are HTML-encoded because they are written into markup beside literal tags.
		lblMsgDesc.Text = "The forum name: <b>" + HttpUtility.HtmlEncode(ConvertNull.ToString(_forumBus.GetForumNm(_ForumID))) + "</b><br /><br />The thread description: <b>" + HttpUtility.HtmlEncode(ConvertNull.ToString(_forumBus.GetThreadDesc(_ForumID, _ThreadID))) + "</b><br /><br />";

		TimeZoneSource tzs = (TimeZoneSource)HttpContext.Current.Application["tzs"];

		try
		{
			cboTimeZone.DataSource = tzs.GetTimeZoneList();
			cboTimeZone.DataTextField = "TimeZone_Name";
			cboTimeZone.DataValueField = "TimeZone_Code";

			// With no saved preference the user's own time zone number is preselected. A value set
			// before DataBind is applied while binding, and a value not in the list makes binding
			// throw. Control then goes to the catch, which rebinds with "0" selected.
			string _timeZonePref = _userPreferences.Get("TimeZonePref");
			if (_timeZonePref == string.Empty)
			{
				cboTimeZone.SelectedValue = ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);
			}
			else
			{
				cboTimeZone.SelectedValue = _timeZonePref;
			}

			cboTimeZone.DataBind();
		}
		catch (System.Exception exc)
		{
			string _err = exc.Message;
			cboTimeZone.DataSource = tzs.GetTimeZoneList();
			cboTimeZone.DataTextField = "TimeZone_Name";
			cboTimeZone.DataValueField = "TimeZone_Code";
			cboTimeZone.SelectedValue = "0";
			cboTimeZone.DataBind();
		}
	}

	private void CreateView()
	{
		// The time zone is read from the dropdown, so InitFlds must bind it before the first call;
		// on postbacks view state keeps the selection.
		DataTable _dt = _forumBus.CreateThreadView(_ThreadID, ConvertNull.ToInt32(cboTimeZone.SelectedValue));

		GridView1.DataSource = _dt;
		GridView1.DataBind();
	}

	protected void cboTimeZone_OnSelectedIndexChanged(object sender, EventArgs e)
	{
		_userPreferences.Set("TimeZonePref", cboTimeZone.SelectedValue);
		CreateView();
	}

	protected void GridView1_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
	{
		// The index is set before rebinding so the grid shows the requested page of the rebuilt
		// table.
		GridView1.PageIndex = e.NewPageIndex;
		CreateView();
	}
}
