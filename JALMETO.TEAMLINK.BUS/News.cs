using System;
using System.Text;
using System.Data;
using System.Web;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Business logic for team News Stories.
	/// </summary>
	public class News
	{
		protected NewsDAM							_damNews;
		protected UserStateDTO						_userState;
		protected TeamsDAM							_damTeams;
		protected NewsXTeamsDAM						_damNewsXTeams;
		private	bool								disposed;

		public News()
		{
			disposed = false;
			_damNews = new NewsDAM();
			if(HttpContext.Current.Session != null)
				_userState = (UserStateDTO)HttpContext.Current.Session["userState"];

			//Security
			//Verify this Teams News function is On
			_damTeams = new TeamsDAM();
			_damNewsXTeams = new NewsXTeamsDAM();
			TeamStateDTO	t = (TeamStateDTO)HttpContext.Current.Application[("Team" + _userState.TeamID)];
			if(t != null && !t.FunctionNews)
			{
				ActionReturn actRet = new ActionReturn(false, "User attempted to use the News Functionality but this Teams News are disabled. Possible QueryString Tampering. [FileBus]",true);
			}
		}

		~News()
		{
			Dispose(false);
		}

		// <summary>
		/// Release all resources used by this object.
		/// </summary>
		/// <remarks>Call this method when you are finished using this object.</remarks>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			try
			{
				if(!disposed)
				{
					if(disposing)
					{
						if(_damNews != null)
						{
							_damNews.Dispose();
							_damNews = null;
						}
						if(_damNewsXTeams != null)
						{
							_damNewsXTeams.Dispose();
							_damNewsXTeams = null;
						}
						if(_damTeams != null)
						{
							_damTeams.Dispose();
							_damTeams = null;
						}
						if(_userState != null)
						{
							_userState = null;
						}
					}
				}
				disposed = true;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Returns a DataTable of News Stories that will show in the basic Portal News
		/// </summary>
		/// <param name="p_Month"></param>
		/// <param name="p_Year"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByMonth(int p_Month, int p_Year)
		{
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return dtData;
			if(p_Month < 1 || p_Month > 12) return null;
			if(p_Year < 2006 || p_Year > 2030) return null;

			int		daysInMonth =  DateTime.DaysInMonth(p_Year, p_Month);
			DateTime startDate = new DateTime(p_Year, p_Month, 1);
			DateTime endDate = new DateTime(p_Year, p_Month, daysInMonth);

			ActionReturn	actRet = _damNews.GetByDateRange(startDate, endDate, true, true, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("EndDt",				typeof(string));
				dt.Columns.Add("HomePageFlag",		typeof(bool));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescHtml",			typeof(string));
				dt.Columns.Add("DescText",			typeof(string));
				dt.Columns.Add("LocationHtml",		typeof(string));
				dt.Columns.Add("LocationText",		typeof(string));
				dt.Columns.Add("ContactHtml",		typeof(string));
				dt.Columns.Add("ContactText",		typeof(string));

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					DataRow newRow			= dt.NewRow();
					newRow["NewsID"]		= Db.getInt32(dtData, i, "NewsID");
					newRow["StartDt"]		= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
					newRow["EndDt"]			= Db.getDateTime(dtData, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]	= ConvertNull.ToString(Db.getBoolean(dtData, i, "HomePageFlag"));
					newRow["Title"]			= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
					newRow["DescHtml"]		= Db.getStringFromByteArray(dtData, i, "DescHtml");
					newRow["DescText"]		= Db.getString(dtData, i, "DescText");
					newRow["LocationHtml"]	= Db.getStringFromByteArray(dtData, i, "LocationHtml");
					newRow["LocationText"]	= Db.getString(dtData, i, "LocationText");
					newRow["ContactHtml"]	= Db.getStringFromByteArray(dtData, i, "ContactHtml");
					newRow["ContactText"]	= Db.getString(dtData, i, "ContactText");
					dt.Rows.Add(newRow);
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable of News Stories that will show in the admin screens
		/// </summary>
		/// <param name="p_Month"></param>
		/// <param name="p_Year"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByMonthAdmin(int p_Month, int p_Year)
		{
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return dtData;
			if(p_Month < 1 || p_Month > 12) return null;
			if(p_Year < 2006 || p_Year > 2030) return null;

			int		daysInMonth =  DateTime.DaysInMonth(p_Year, p_Month);
			DateTime startDate = new DateTime(p_Year, p_Month, 1);
			DateTime endDate = new DateTime(p_Year, p_Month, daysInMonth);

			ActionReturn	actRet = _damNews.GetByDateRange(startDate, endDate, VerifySharePermissions, true, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Build the Share Actions HTML
				StringBuilder	sbAction = new StringBuilder();
				string			imagePath = ConvertPaths.GetFullURLPath("imagePath");

				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("EndDt",				typeof(string));
				dt.Columns.Add("HomePageFlag",		typeof(bool));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescHtml",			typeof(string));
				dt.Columns.Add("DescText",			typeof(string));
				dt.Columns.Add("LocationHtml",		typeof(string));
				dt.Columns.Add("LocationText",		typeof(string));
				dt.Columns.Add("ContactHtml",		typeof(string));
				dt.Columns.Add("ContactText",		typeof(string));
				dt.Columns.Add("ActionsHtml",		typeof(string));

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					DataRow newRow			= dt.NewRow();
					newRow["NewsID"]		= Db.getInt32(dtData, i, "NewsID");
					newRow["StartDt"]		= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
					newRow["EndDt"]			= Db.getDateTime(dtData, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]	= ConvertNull.ToString(Db.getBoolean(dtData, i, "HomePageFlag"));
					newRow["Title"]			= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
					newRow["DescHtml"]		= Db.getStringFromByteArray(dtData, i, "DescHtml");
					newRow["DescText"]		= Db.getString(dtData, i, "DescText");
					newRow["LocationHtml"]	= Db.getStringFromByteArray(dtData, i, "LocationHtml");
					newRow["LocationText"]	= Db.getString(dtData, i, "LocationText");
					newRow["ContactHtml"]	= Db.getStringFromByteArray(dtData, i, "ContactHtml");
					newRow["ContactText"]	= Db.getString(dtData, i, "ContactText");

					//Create the ActionsHtml based on the current users role permissions

					//Clear the sbAction for this row
					if(sbAction.Length > 0)
					{
						sbAction.Remove(0, sbAction.Length);
					}

					if(VerifySharePermissions)
					{
						if(Db.getBoolean(dtData, i, "SuperFlag")) //We shouldn't be able to share a Personal News Story
						{
							sbAction.Append("<a href=\"NewsShare.aspx?");
							sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
							sbAction.Append("\">");
							sbAction.Append("<img src=\"" + imagePath + "icon_transfer.gif\" border=0 alt=\"Share\">");
							sbAction.Append("</a>");
							sbAction.Append("<img src=\"");
							sbAction.Append(imagePath);
							sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}

					//View is always available
					sbAction.Append("<a href=\"NewsAdmin.aspx?");
					sbAction.Append(tamperProof.HashQueryString("Action=view&nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
					sbAction.Append("\">");
					sbAction.Append("<img src=\"" + imagePath + "icon_view.gif\" border=0 alt=\"View\">");
					sbAction.Append("</a>");
					sbAction.Append("<img src=\"");
					sbAction.Append(imagePath);
					sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

					if(VerifyNewsModifyPermissions)
					{
						sbAction.Append("<a href=\"NewsAdmin.aspx?");
						sbAction.Append(tamperProof.HashQueryString("Action=edit&nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
						sbAction.Append("\">");
						sbAction.Append("<img src=\"" + imagePath + "icon_edit.gif\" border=0 alt=\"Edit\">");
						sbAction.Append("</a>");
						sbAction.Append("<img src=\"");
						sbAction.Append(imagePath);
						sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
					}
					if(VerifyNewsDeletePermissions)
					{
						if(Db.getBoolean(dtData, i, "SuperFlag")) //A shared story can only be deleted while linked to one team.
						{
							if(!IsNewsSharedMoreThanOne(Db.getInt32(dtData, i, "NewsID")))
							{
								sbAction.Append("<a href=\"NewsDelete.aspx?");
								sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
								sbAction.Append("\">");
								sbAction.Append("<img src=\"" + imagePath + "icon_basket.gif\" border=0 alt=\"Delete\">");
								sbAction.Append("</a>");
							}
						}
						else
						{
							sbAction.Append("<a href=\"NewsDelete.aspx?");
							sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
							sbAction.Append("\">");
							sbAction.Append("<img src=\"" + imagePath + "icon_basket.gif\" border=0 alt=\"Delete\">");
							sbAction.Append("</a>");
						}
					}

					newRow["ActionsHtml"]	= sbAction.ToString();
					dt.Rows.Add(newRow);
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable of News Stories for a specific Day.
		/// </summary>
		/// <param name="p_Date"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByDay(DateTime p_Date)
		{
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return dtData;
			ActionReturn	actRet = _damNews.GetByDateRange(p_Date, p_Date, true, true, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("EndDt",				typeof(string));
				dt.Columns.Add("HomePageFlag",		typeof(bool));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescHtml",			typeof(string));
				dt.Columns.Add("DescText",			typeof(string));
				dt.Columns.Add("LocationHtml",		typeof(string));
				dt.Columns.Add("LocationText",		typeof(string));
				dt.Columns.Add("ContactHtml",		typeof(string));
				dt.Columns.Add("ContactText",		typeof(string));

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					DataRow newRow			= dt.NewRow();
					newRow["NewsID"]		= Db.getInt32(dtData, i, "NewsID");
					newRow["StartDt"]		= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
					newRow["EndDt"]			= Db.getDateTime(dtData, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]	= ConvertNull.ToString(Db.getBoolean(dtData, i, "HomePageFlag"));
					newRow["Title"]			= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
					newRow["DescHtml"]		= Db.getStringFromByteArray(dtData, i, "DescHtml");
					newRow["DescText"]		= Db.getString(dtData, i, "DescText");
					newRow["LocationHtml"]	= Db.getStringFromByteArray(dtData, i, "LocationHtml");
					newRow["LocationText"]	= Db.getString(dtData, i, "LocationText");
					newRow["ContactHtml"]	= Db.getStringFromByteArray(dtData, i, "ContactHtml");
					newRow["ContactText"]	= Db.getString(dtData, i, "ContactText");
					dt.Rows.Add(newRow);
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable of News Stories for a specific Day that will show in the admin screens
		/// </summary>
		/// <param name="p_Date"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByDayAdmin(DateTime p_Date)
		{
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return dtData;
			ActionReturn	actRet = _damNews.GetByDateRange(p_Date, p_Date, true, true, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Build the Share Actions HTML
				StringBuilder	sbAction = new StringBuilder();
				string			imagePath = ConvertPaths.GetFullURLPath("imagePath");

				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("EndDt",				typeof(string));
				dt.Columns.Add("HomePageFlag",		typeof(bool));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescHtml",			typeof(string));
				dt.Columns.Add("DescText",			typeof(string));
				dt.Columns.Add("LocationHtml",		typeof(string));
				dt.Columns.Add("LocationText",		typeof(string));
				dt.Columns.Add("ContactHtml",		typeof(string));
				dt.Columns.Add("ContactText",		typeof(string));
				dt.Columns.Add("ActionsHtml",		typeof(string));

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					DataRow newRow			= dt.NewRow();
					newRow["NewsID"]		= Db.getInt32(dtData, i, "NewsID");
					newRow["StartDt"]		= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
					newRow["EndDt"]			= Db.getDateTime(dtData, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]	= ConvertNull.ToString(Db.getBoolean(dtData, i, "HomePageFlag"));
					newRow["Title"]			= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
					newRow["DescHtml"]		= Db.getStringFromByteArray(dtData, i, "DescHtml");
					newRow["DescText"]		= Db.getString(dtData, i, "DescText");
					newRow["LocationHtml"]	= Db.getStringFromByteArray(dtData, i, "LocationHtml");
					newRow["LocationText"]	= Db.getString(dtData, i, "LocationText");
					newRow["ContactHtml"]	= Db.getStringFromByteArray(dtData, i, "ContactHtml");
					newRow["ContactText"]	= Db.getString(dtData, i, "ContactText");

					//Create the ActionsHtml based on the current users role permissions

					//Clear the sbAction for this row
					if(sbAction.Length > 0)
					{
						sbAction.Remove(0, sbAction.Length);
					}

					if(VerifySharePermissions)
					{
						if(Db.getBoolean(dtData, i, "SuperFlag")) //We shouldn't be able to share a Personal News Story
						{
							sbAction.Append("<a href=\"NewsShare.aspx?");
							sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
							sbAction.Append("\">");
							sbAction.Append("<img src=\"" + imagePath + "icon_transfer.gif\" border=0 alt=\"Share\">");
							sbAction.Append("</a>");
							sbAction.Append("<img src=\"");
							sbAction.Append(imagePath);
							sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}

					//View is always available
					sbAction.Append("<a href=\"NewsAdmin.aspx?");
					sbAction.Append(tamperProof.HashQueryString("Action=view&nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
					sbAction.Append("\">");
					sbAction.Append("<img src=\"" + imagePath + "icon_view.gif\" border=0 alt=\"View\">");
					sbAction.Append("</a>");
					sbAction.Append("<img src=\"");
					sbAction.Append(imagePath);
					sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

					if(VerifyNewsModifyPermissions)
					{
						sbAction.Append("<a href=\"NewsAdmin.aspx?");
						sbAction.Append(tamperProof.HashQueryString("Action=edit&nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
						sbAction.Append("\">");
						sbAction.Append("<img src=\"" + imagePath + "icon_edit.gif\" border=0 alt=\"Edit\">");
						sbAction.Append("</a>");
						sbAction.Append("<img src=\"");
						sbAction.Append(imagePath);
						sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
					}
					if(VerifyNewsDeletePermissions)
					{
						if(Db.getBoolean(dtData, i, "SuperFlag")) //A shared story can only be deleted while linked to one team.
						{
							if(!IsNewsSharedMoreThanOne(Db.getInt32(dtData, i, "NewsID")))
							{
								sbAction.Append("<a href=\"NewsDelete.aspx?");
								sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
								sbAction.Append("\">");
								sbAction.Append("<img src=\"" + imagePath + "icon_basket.gif\" border=0 alt=\"Delete\">");
								sbAction.Append("</a>");
							}
						}
						else
						{
							sbAction.Append("<a href=\"NewsDelete.aspx?");
							sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
							sbAction.Append("\">");
							sbAction.Append("<img src=\"" + imagePath + "icon_basket.gif\" border=0 alt=\"Delete\">");
							sbAction.Append("</a>");
						}
					}

					newRow["ActionsHtml"]	= sbAction.ToString();
					dt.Rows.Add(newRow);
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable of News Stories that will show in the Home page Rotator
		/// </summary>
		/// <param name="p_Month"></param>
		/// <param name="p_Year"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByMonthHomePage(int p_Month, int p_Year)
		{
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return dtData;
			if(p_Month < 1 || p_Month > 12) return null;
			if(p_Year < 2006 || p_Year > 2030) return null;

			int		daysInMonth =  DateTime.DaysInMonth(p_Year, p_Month);
			DateTime startDate = new DateTime(p_Year, p_Month, 1);
			DateTime endDate = new DateTime(p_Year, p_Month, daysInMonth);

			ActionReturn	actRet = _damNews.GetByDateRange(startDate, endDate, true, true, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescText",			typeof(string));

				int		start = 0;
				int		maximum = 500;
				StringBuilder	sbDesc = new StringBuilder();

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					string strDesc = Db.getString(dtData, i, "DescText");
					strDesc = strDesc.Replace("\n", "");
					strDesc = strDesc.Replace("\r", "");	//CR
					strDesc = strDesc.Replace("\t", "");	//Tab
					if(Db.getBoolean(dtData, i, "HomePageFlag"))
					{
						DataRow newRow		= dt.NewRow();
						newRow["NewsID"]	= Db.getInt32(dtData, i, "NewsID");
						newRow["StartDt"]	= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
						newRow["Title"]		= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
						if(strDesc.Length > maximum)
						{
							//Make sure the Max is the last space
							start = maximum;
							for(int n = maximum; n < strDesc.Length; n++)
							{
								if(strDesc.Substring(n, 1) == " ")
								{
									start	= n;
									break;
								}
							}

							if(sbDesc.Length > 0) sbDesc.Remove(0, sbDesc.Length);
							sbDesc.Append("<a href=\"news/default.aspx?");
							sbDesc.Append(tamperProof.HashQueryString("nID=" + Db.getInt32(dtData, i, "NewsID")) + "#news");
							sbDesc.Append("\" class=\"NewsHomeRotatorStoryLine\">");
							sbDesc.Append(strDesc.Substring(0, start));
							sbDesc.Append(" ...");
							sbDesc.Append("</a>");
							newRow["DescText"] = sbDesc.ToString();
						}
						else
						{
							if(sbDesc.Length > 0) sbDesc.Remove(0, sbDesc.Length);
							sbDesc.Append("<a href=\"news/default.aspx?");
							sbDesc.Append(tamperProof.HashQueryString("nID=" + Db.getInt32(dtData, i, "NewsID")) + "#news");
							sbDesc.Append("\" class=\"NewsHomeRotatorStoryLine\">");
							sbDesc.Append(strDesc);
							sbDesc.Append("</a>");
							newRow["DescText"]	= sbDesc.ToString();
						}
	
						dt.Rows.Add(newRow);
					}
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable of News by Keyword for this team.
		/// </summary>
		/// <param name="p_Keyword"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByKeyword(string p_Keyword, out string p_Msg)
		{
			p_Msg = string.Empty;
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return null;
			string tmpKeyword = p_Keyword.Trim();

			if(!DataValidation.Validate(tmpKeyword, DataValidation.ValidationString(), 1, 50))
			{
				new ActionReturn(false, "Error: Bad Data passed to News.GetMyNewsByKeyword [keyword].");
				p_Msg = "Get My News by Keyword Failed. [Keyword] contains bad data.";
				return null;
			}

			ActionReturn	actRet = _damNews.GetByKeyword(tmpKeyword, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("EndDt",				typeof(string));
				dt.Columns.Add("HomePageFlag",		typeof(bool));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescHtml",			typeof(string));
				dt.Columns.Add("DescText",			typeof(string));
				dt.Columns.Add("LocationHtml",		typeof(string));
				dt.Columns.Add("LocationText",		typeof(string));
				dt.Columns.Add("ContactHtml",		typeof(string));
				dt.Columns.Add("ContactText",		typeof(string));

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					DataRow newRow			= dt.NewRow();
					newRow["NewsID"]		= Db.getInt32(dtData, i, "NewsID");
					newRow["StartDt"]		= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
					newRow["EndDt"]			= Db.getDateTime(dtData, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]	= ConvertNull.ToString(Db.getBoolean(dtData, i, "HomePageFlag"));
					newRow["Title"]			= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
					newRow["DescHtml"]		= Db.getStringFromByteArray(dtData, i, "DescHtml");
					newRow["DescText"]		= Db.getString(dtData, i, "DescText");
					newRow["LocationHtml"]	= Db.getStringFromByteArray(dtData, i, "LocationHtml");
					newRow["LocationText"]	= Db.getString(dtData, i, "LocationText");
					newRow["ContactHtml"]	= Db.getStringFromByteArray(dtData, i, "ContactHtml");
					newRow["ContactText"]	= Db.getString(dtData, i, "ContactText");
					dt.Rows.Add(newRow);
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable of News Stories by Keyword for this team. With Admin Links
		/// </summary>
		/// <param name="p_Keyword"></param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public DataTable GetMyNewsByKeywordAdmin(string p_Keyword, out string p_Msg)
		{
			p_Msg = string.Empty;
			DataTable	dt = new DataTable();
			DataTable	dtData = new DataTable();
			
			if(_userState == null) return null;
			string tmpKeyword = p_Keyword.Trim();

			if(!DataValidation.Validate(tmpKeyword, DataValidation.ValidationString(), 1, 50))
			{
				new ActionReturn(false, "Error: Bad Data passed to News.GetMyNewsByKeyword [keyword].");
				p_Msg = "Get My News by Keyword Failed. [Keyword] contains bad data.";
				return null;
			}

			ActionReturn	actRet = _damNews.GetByKeyword(tmpKeyword, _userState.TeamID, out dtData);
			if(actRet.Action)
			{
				//Build the Share Actions HTML
				StringBuilder	sbAction = new StringBuilder();
				string			imagePath = ConvertPaths.GetFullURLPath("imagePath");

				//Setup the schema for the new databsale
				dt.Columns.Add("NewsID",			typeof(int));
				dt.Columns.Add("StartDt",			typeof(string));
				dt.Columns.Add("EndDt",				typeof(string));
				dt.Columns.Add("HomePageFlag",		typeof(bool));
				dt.Columns.Add("Title",				typeof(string));
				dt.Columns.Add("DescHtml",			typeof(string));
				dt.Columns.Add("DescText",			typeof(string));
				dt.Columns.Add("LocationHtml",		typeof(string));
				dt.Columns.Add("LocationText",		typeof(string));
				dt.Columns.Add("ContactHtml",		typeof(string));
				dt.Columns.Add("ContactText",		typeof(string));
				dt.Columns.Add("ActionsHtml",		typeof(string));

				for(int i=0; i < dtData.Rows.Count; i++)
				{
					DataRow newRow			= dt.NewRow();
					newRow["NewsID"]		= Db.getInt32(dtData, i, "NewsID");
					newRow["StartDt"]		= Db.getDateTime(dtData, i, "StartDt").ToShortDateString();
					newRow["EndDt"]			= Db.getDateTime(dtData, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]	= ConvertNull.ToString(Db.getBoolean(dtData, i, "HomePageFlag"));
					newRow["Title"]			= System.Web.HttpUtility.HtmlDecode(Db.getString(dtData, i, "Title"));
					newRow["DescHtml"]		= Db.getStringFromByteArray(dtData, i, "DescHtml");
					newRow["DescText"]		= Db.getString(dtData, i, "DescText");
					newRow["LocationHtml"]	= Db.getStringFromByteArray(dtData, i, "LocationHtml");
					newRow["LocationText"]	= Db.getString(dtData, i, "LocationText");
					newRow["ContactHtml"]	= Db.getStringFromByteArray(dtData, i, "ContactHtml");
					newRow["ContactText"]	= Db.getString(dtData, i, "ContactText");

					//Create the ActionsHtml based on the current users role permissions

					//Clear the sbAction for this row
					if(sbAction.Length > 0)
					{
						sbAction.Remove(0, sbAction.Length);
					}

					if(VerifySharePermissions)
					{
						if(Db.getBoolean(dtData, i, "SuperFlag")) //We shouldn't be able to share a Personal News Story
						{
							sbAction.Append("<a href=\"NewsShare.aspx?");
							sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
							sbAction.Append("\">");
							sbAction.Append("<img src=\"" + imagePath + "icon_transfer.gif\" border=0 alt=\"Share\">");
							sbAction.Append("</a>");
							sbAction.Append("<img src=\"");
							sbAction.Append(imagePath);
							sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}

					//View is always available
					sbAction.Append("<a href=\"NewsAdmin.aspx?");
					sbAction.Append(tamperProof.HashQueryString("Action=view&nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
					sbAction.Append("\">");
					sbAction.Append("<img src=\"" + imagePath + "icon_view.gif\" border=0 alt=\"View\">");
					sbAction.Append("</a>");
					sbAction.Append("<img src=\"");
					sbAction.Append(imagePath);
					sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

					if(VerifyNewsModifyPermissions)
					{
						sbAction.Append("<a href=\"NewsAdmin.aspx?");
						sbAction.Append(tamperProof.HashQueryString("Action=edit&nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
						sbAction.Append("\">");
						sbAction.Append("<img src=\"" + imagePath + "icon_edit.gif\" border=0 alt=\"Edit\">");
						sbAction.Append("</a>");
						sbAction.Append("<img src=\"");
						sbAction.Append(imagePath);
						sbAction.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
					}
					if(VerifyNewsDeletePermissions)
					{
						if(Db.getBoolean(dtData, i, "SuperFlag")) //A shared story can only be deleted while linked to one team.
						{
							if(!IsNewsSharedMoreThanOne(Db.getInt32(dtData, i, "NewsID")))
							{
								sbAction.Append("<a href=\"NewsDelete.aspx?");
								sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
								sbAction.Append("\">");
								sbAction.Append("<img src=\"" + imagePath + "icon_basket.gif\" border=0 alt=\"Delete\">");
								sbAction.Append("</a>");
							}
						}
						else
						{
							sbAction.Append("<a href=\"NewsDelete.aspx?");
							sbAction.Append(tamperProof.HashQueryString("nID=" + Convert.ToInt32(Db.getInt32(dtData, i, "NewsID"))));
							sbAction.Append("\">");
							sbAction.Append("<img src=\"" + imagePath + "icon_basket.gif\" border=0 alt=\"Delete\">");
							sbAction.Append("</a>");
						}
					}

					newRow["ActionsHtml"]	= sbAction.ToString();
					dt.Rows.Add(newRow);
				}
			}
			return dt;
		}

		/// <summary>
		/// Returns a DataTable with News Story Details based on the p_NewsID;
		/// </summary>
		/// <param name="p_NewsID"></param>
		/// <returns></returns>
		public bool GetByID(int p_NewsID, out DataTable p_dt)
		{
			if(!VerifyNewsViewPermissions)
			{
				new ActionReturn(false, "User attempted to View News but doesn't have permissions. Possible QueryString Tampering. [News.GetByID]",true);
				p_dt = null;
				return false;
			}

			p_dt = new DataTable();
			DataTable		dt;
			ActionReturn actRet = _damNews.GetByID(p_NewsID,  out dt);
			if(actRet.Action)
			{
				p_dt.Columns.Add("NewsID",				typeof(int));
				p_dt.Columns.Add("StartDt",				typeof(string));
				p_dt.Columns.Add("EndDt",				typeof(string));
				p_dt.Columns.Add("HomePageFlag",		typeof(bool));
				p_dt.Columns.Add("Title",				typeof(string));
				p_dt.Columns.Add("DescHtml",			typeof(string));
				p_dt.Columns.Add("DescText",			typeof(string));
				p_dt.Columns.Add("LocationHtml",		typeof(string));
				p_dt.Columns.Add("LocationText",		typeof(string));
				p_dt.Columns.Add("ContactHtml",			typeof(string));
				p_dt.Columns.Add("ContactText",			typeof(string));
				p_dt.Columns.Add("ActiveFlag",			typeof(bool));
				p_dt.Columns.Add("NewsGuid",			typeof(string));
				p_dt.Columns.Add("ConcurrencyID",		typeof(int));
	
				for(int i=0; i < dt.Rows.Count; i++)
				{
					DataRow	newRow				= p_dt.NewRow();
					newRow["NewsID"]			= Db.getInt32(dt, i, "NewsID");
					newRow["StartDt"]			= Db.getDateTime(dt, i, "StartDt").ToShortDateString();
					newRow["EndDt"]				= Db.getDateTime(dt, i, "EndDt").ToShortDateString();
					newRow["HomePageFlag"]		= ConvertNull.ToString(Db.getBoolean(dt, i, "HomePageFlag"));
					newRow["Title"]				= System.Web.HttpUtility.HtmlDecode(Db.getString(dt, i, "Title"));
					newRow["DescHtml"]			= Db.getStringFromByteArray(dt, i, "DescHtml");
					newRow["DescText"]			= Db.getString(dt, i, "DescText");
					newRow["LocationHtml"]		= Db.getStringFromByteArray(dt, i, "LocationHtml");
					newRow["LocationText"]		= Db.getString(dt, i, "LocationText");
					newRow["ContactHtml"]		= Db.getStringFromByteArray(dt, i, "ContactHtml");
					newRow["ContactText"]		= Db.getString(dt, i, "ContactText");
					newRow["ActiveFlag"]		= ConvertNull.ToString(Db.getBoolean(dt, i, "ActiveFlag"));
					newRow["NewsGuid"]			= Db.getString(dt, i, "NewsGuid");
					newRow["ConcurrencyID"]		= Db.getInt32(dt, i, "ConcurrencyID");
					p_dt.Rows.Add(newRow);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true if News Insert was successful, false otherwise with a message in p_Msg
		/// </summary>
		/// <param name="p_Active">Is the story Active?</param>
		/// <param name="p_StartDt">start date that the story will be displayed</param>
		/// <param name="p_EndDt">end date that the story will be displayed</param>
		/// <param name="p_HomePageFlag">Toggle home page flag, true will allow news story to show up on the home page rotator</param>
		/// <param name="p_Title">Title of news story</param>
		/// <param name="p_DescHtml">HTML Version of main body content</param>
		/// <param name="p_DescText">Text version</param>
		/// <param name="p_LocationHtml">HTML Version of location</param>
		/// <param name="p_LocationText">Text Version</param>
		/// <param name="p_ContactHtml">HTML Version of contact</param>
		/// <param name="p_ContactText">Text Version</param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool Insert(bool p_Active, DateTime p_StartDt, DateTime p_EndDt, bool p_HomePageFlag, string p_Title, string p_DescHtml, 
			string p_DescText, string p_LocationHtml, string p_LocationText, string p_ContactHtml, 
			string p_ContactText, out string p_Msg)
		{
			p_Msg = string.Empty;
			//Verify Permissions
			if(!VerifyNewsCreatePermissions)
			{
				new ActionReturn(false, "User attempted to Create News but doesn't have permissions. Possible QueryString Tampering. [News.Isert]",true);
				return false;
			}
			
			//Do some Validations to make sure none of the user entered content is naughty for 5.0.0.0
			if(!DataValidation.Validate(p_Title, DataValidation.ValidationStringTicks(), 1, 255))
			{
				new ActionReturn(false, "Error: Bad Data passed to News.Insert [Title].");
				p_Msg = "News Insert Failed. [Title] contains bad data.";
				return false;
			}

			if(p_Title.Trim() == string.Empty)
			{
				new ActionReturn(false, "Error: [Title] is requred but not passed to News.Insert.");
				p_Msg = "News Insert Failed. [Title] is required.";
				return false;
			}

			if(p_DescHtml.Trim() == string.Empty)
			{
				new ActionReturn(false, "Error: [DescHtml] is requred but not passed to News.Insert.");
				p_Msg = "News Insert Failed. [Description] is required.";
				return false;
			}

			if(p_DescText.Trim() == string.Empty)
			{
				new ActionReturn(false, "Error: [DescText] is requred but not passed to News.Insert.");
				p_Msg = "News Insert Failed. [Description] is required.";
				return false;
			}

			p_Title = HttpUtility.HtmlEncode(p_Title);

			//Insert a new guid for Calendar linkup
			string calGUID = ConvertNull.ToGuidString(Guid.NewGuid().ToString());
			ActionReturn actRet = _damNews.Insert2(_userState.TeamID, calGUID, VerifySharePermissions, p_Active, p_StartDt, p_EndDt, p_HomePageFlag, p_Title, p_DescHtml, p_DescText, p_LocationHtml, p_LocationText, p_ContactHtml, p_ContactText);
			if(!actRet.Action)
			{
				p_Msg = "Error inserting News Story. Please try again or contact support.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true if News Update was successful, false otherwise with a message in p_Msg
		/// </summary>
		/// <param name="p_NewsGuid">News Story</param>
		/// <param name="p_Active">Is the story Active?</param>
		/// <param name="p_StartDt">start date that the story will be displayed</param>
		/// <param name="p_EndDt">end date that the story will be displayed</param>
		/// <param name="p_HomePageFlag">Toggle home page flag, true will allow news story to show up on the home page rotator</param>
		/// <param name="p_Title">Title of news story</param>
		/// <param name="p_DescHtml">HTML Version of main body content</param>
		/// <param name="p_DescText">Text version</param>
		/// <param name="p_LocationHtml">HTML Version of location</param>
		/// <param name="p_LocationText">Text Version</param>
		/// <param name="p_ContactHtml">HTML Version of contact</param>
		/// <param name="p_ContactText">Text Version</param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool Update(int p_NewsID, string p_NewsGuid, bool p_Active, DateTime p_StartDt, DateTime p_EndDt, bool p_HomePageFlag, string p_Title, string p_DescHtml, 
			string p_DescText, string p_LocationHtml, string p_LocationText, string p_ContactHtml, 
			string p_ContactText, int p_ConcurrencyID, out string p_Msg)
		{
			p_Msg = string.Empty;
			//Verify Permissions
			if(!VerifyNewsModifyPermissions)
			{
				new ActionReturn(false, "User attempted to Modify News but doesn't have permissions. Possible QueryString Tampering. [News.Update]",true);
				return false;
			}

			//Do some Validations to make sure none of the user entered content is naughty for 5.0.0.0
			if(!DataValidation.Validate(p_Title, DataValidation.ValidationStringTicks(), 1, 255))
			{
				new ActionReturn(false, "Error: Bad Data passed to News.Update [Title].");
				p_Msg = "News Insert Failed. [Title] contains bad data.";
				return false;
			}

			if(p_Title.Trim() == string.Empty)
			{
				new ActionReturn(false, "Error: [Title] is requred but not passed to News.Update.");
				p_Msg = "News Insert Failed. [Title] is required.";
				return false;
			}

			if(p_DescHtml.Trim() == string.Empty)
			{
				new ActionReturn(false, "Error: [DescHtml] is requred but not passed to News.Update.");
				p_Msg = "News Insert Failed. [Description] is required.";
				return false;
			}

			if(p_DescText.Trim() == string.Empty)
			{
				new ActionReturn(false, "Error: [DescText] is requred but not passed to News.Update.");
				p_Msg = "News Insert Failed. [Description] is required.";
				return false;
			}

			if(p_ConcurrencyID == 0)
			{
				new ActionReturn(false, "Error: [ConcurrencyID] is requred but not passed to News.Update.");
				p_Msg = "News Update Failed. [ConcurrencyID] cannot be zero.";
				return false;
			}

			p_Title = HttpUtility.HtmlEncode(p_Title);

			ActionReturn actRet = _damNews.Update2(p_NewsID, p_NewsGuid, p_Active, p_StartDt, p_EndDt, p_HomePageFlag, p_Title, p_DescHtml, p_DescText, p_LocationHtml, p_LocationText, p_ContactHtml, p_ContactText, p_ConcurrencyID);
			if(!actRet.Action)
			{
				p_Msg = "Error updating News Story. Please try again or contact support.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns a DataTable with all team information in Team Name order
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllTeams()
		{
			DataTable	dt;
			DataTable	dtData	= new DataTable();
			ActionReturn actRet = _damTeams.GetAllSorted(out dt);
			if(actRet.Action)
			{
				if(dt.Rows.Count > 0)
				{
					dtData.Columns.Add("TeamID",		typeof(int));
					dtData.Columns.Add("TeamNm",		typeof(string));

					for(int i=0; i < dt.Rows.Count; i++)
					{
						if(Db.getInt32(dt, i, "TeamID") != 1) //Do not show the root team
						{
							DataRow newRow		= dtData.NewRow();
							newRow["TeamID"]	= Db.getInt32(dt, i, "TeamID");
							newRow["TeamNm"]	= Db.getString(dt, i, "TeamNm");
							dtData.Rows.Add(newRow);
						}
					}
				}
			}
			return dtData;
		}

		/// <summary>
		/// Returns a DataTable with the Teams that has selected News Story.
		/// </summary>
		/// <param name="p_NewsID"></param>
		/// <returns></returns>
		public DataTable GetSelectedTeams(int p_NewsID)
		{
			DataTable	dt		= new DataTable();
			DataTable	dtData	= new DataTable();
			ActionReturn actRet = _damNewsXTeams.GetTeamsByNewsIDSorted(p_NewsID, ref dt);
			if(actRet.Action)
			{
				if(dt.Rows.Count > 0)
				{
					dtData.Columns.Add("TeamID",		typeof(int));
					dtData.Columns.Add("TeamNm",		typeof(string));

					for(int i=0; i < dt.Rows.Count; i++)
					{
						DataRow newRow		= dtData.NewRow();
						newRow["TeamID"]	= Db.getInt32(dt, i, "TeamID");
						newRow["TeamNm"]	= Db.getString(dt, i, "TeamNm");
						dtData.Rows.Add(newRow);
					}
				}
			}
			return dtData;
		}

		//Checks to see if the news story is shared to another team.
		public bool IsNewsSharedMoreThanOne(int p_NewsID)
		{
			DataTable dt = new DataTable();
			ActionReturn actRet = _damNewsXTeams.GetTeamsByNewsIDSorted(p_NewsID, ref dt);
			if(actRet.Action)
			{
				if(dt.Rows.Count > 1) //Any more than one means the story is shared with another team
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		///  Link a News Story to a TeamLink
		/// </summary>
		/// <param name="p_TeamID"></param>
		/// <param name="p_NewsID"></param>
		public void AddTeamLink(int p_TeamID, int p_NewsID)
		{
			//Verify to see if this user has permissions for this operation.
			if(!VerifySharePermissions)
			{
				ActionReturn actRet = new ActionReturn(false, "Error, User Attempted to Add a TeamLink to a News Story but does not have Share Permissions.", true);
				return;
			}

			//Just have a data layer insert a link no restrictions here!
			ActionReturn actRet2 = _damNewsXTeams.Insert(p_TeamID, p_NewsID);
		}

		/// <summary>
		/// Remove the News Story Link from the p_TeamID
		/// </summary>
		/// <param name="p_TeamID"></param>
		/// <param name="p_NewsID"></param>
		public void DeleteTeamLink(int p_TeamID, int p_NewsID)
		{
			//Verify to see if this user has permissions for this operation.
			if(!VerifySharePermissions)
			{
				//If Share Delete then they can do this to delete their own team the link only.
				if(!(p_TeamID == _userState.TeamID && _userState.PermNewsDelete))
				{
					ActionReturn actRet = new ActionReturn(false, "Error, User Attempted to Delete a TeamLink to a News Story but does not have Share Permissions.", true);
					return;
				}
			}

			int rowsAffected = 0;
			ActionReturn actRet2 = _damNewsXTeams.Delete(p_TeamID, p_NewsID, ref rowsAffected); //Don't worry if a link didn't exist
		}

		/// <summary>
		/// Remove all News Story Links from the p_NewsID
		/// </summary>
		public void DeleteAllTeamLink(int p_NewsID)
		{
			//Verify to see if this user has permissions for this operation.
			if(!VerifySharePermissions)
			{
				ActionReturn actRet = new ActionReturn(false, "Error, User Attempted to Delete all TeamLinks from a News Story but does not have Share Permissions.", true);
				return;
			}

			int rowsAffected = 0;
			ActionReturn actRet2 = _damNewsXTeams.DeleteAllByNewsID(p_NewsID, ref rowsAffected); //Don't worry if a link didn't exist
		}

		/// <summary>
		/// Returns the Title of the News Story
		/// </summary>
		/// <param name="p_NewsID"></param>
		/// <returns></returns>
		public string GetNewsTitle(int p_NewsID)
		{
			string newsTitle = string.Empty;
			ActionReturn actRet = _damNews.GetTitle(p_NewsID, out newsTitle);
			return newsTitle;
		}

		/// <summary>
		/// Checks the p_NewsID to see if SuperFlag is true or false.
		/// </summary>
		/// <param name="p_NewsID"></param>
		/// <returns></returns>
		public bool GetNewsSuperFlag(int p_NewsID)
		{
			bool isSuper = false;
			ActionReturn actRet = _damNews.GetSuperFlag(p_NewsID, out isSuper);
			return isSuper;
		}

		/// <summary>
		/// Returns true if News was deleted, false otherwise with a message in p_Msg
		/// </summary>
		/// <param name="p_NewsID">News Story</param>
		/// <param name="p_Msg"></param>
		/// <returns></returns>
		public bool DeleteNews(int p_NewsID, out string p_Msg)
		{
			p_Msg = string.Empty;
			//Verify Permissions
			if(!VerifyNewsDeletePermissions)
			{
				new ActionReturn(false, "Error, User attempted to delete NewsID=[" + p_NewsID + "] but does not have delete permissions. Possible Query string tampering.",true);
				return false;
			}

			//Remove all NewsXTeams references
			int rowsAffected = 0;
			ActionReturn actRet = _damNewsXTeams.DeleteAllByNewsID(p_NewsID, ref rowsAffected);
			if(actRet.Action)
			{
				if(rowsAffected > 0)
				{
					actRet	= _damNews.Delete(p_NewsID);
					if(actRet.Action)
					{
						return true;
					}
					else
					{
						p_Msg = actRet.ErrMsg;
					}
				}
			}
			else
			{
				p_Msg = actRet.ErrMsg;
			}
			return false;
		}

		public bool VerifyNewsCreatePermissions
		{
			get
			{
				if(_userState == null) return false;
				return _userState.PermNewsCreate;
			}
		}

		public bool VerifyNewsDeletePermissions
		{
			get
			{
				if(_userState == null) return false;
				return _userState.PermNewsDelete;
			}
		}

		public bool VerifyNewsViewPermissions
		{
			get
			{
				if(_userState == null) return false;
				return _userState.PermNewsView;
			}
		}

		public bool VerifyNewsModifyPermissions
		{
			get
			{
				if(_userState == null) return false;
				return _userState.PermNewsModify;
			}
		}

		public bool VerifySharePermissions
		{
			get
			{
				//Only Supers can share
				if(_userState == null) return false;
				AppRoles ar = new AppRoles();
				if(ar.IsSuper())
				{
					if(ar != null)
					{
						ar.Dispose();
						ar = null;
					}
					return true;
				}
				else
				{
					if(ar != null)
					{
						ar.Dispose();
						ar = null;
					}
				}
				return false;
			}
		}
	}
}
