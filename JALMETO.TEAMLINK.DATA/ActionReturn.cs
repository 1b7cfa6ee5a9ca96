/*
 * Carries the outcome of a data-layer action as a success flag plus error text, and records the
 * text in the event log whenever the flag is false. Each constructor stores the flag and builds
 * the message from plain text or from a SqlException or general exception via the Format helpers.
 * LogError packs the message into a DataSet shaped by EventInfo.xsd, adds XML from the session
 * user, the user's team and the application state where present, and passes it to
 * EventLogDAM.Insert. One constructor also signs the user out and redirects to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Text;
using System.Data;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	[Serializable]
	public class ActionReturn
	{
		public bool Action{get{return _Action;}}
		public string ErrMsg{get{return _ErrMsg;}}

		protected bool _Action=false;
		protected string _ErrMsg="";

		public ActionReturn(bool p_Action)
		{
			_Action=p_Action;

			if(!p_Action)
			{
				LogError();
			}
		}

		public ActionReturn(bool p_Action, string p_ErrMsg)
		{
			_Action=p_Action;
			_ErrMsg=p_ErrMsg;			

			if(!p_Action)
			{
				LogError();
			}
		}

		public ActionReturn(bool p_Action, System.Data.SqlClient.SqlException p_SqlExc)
		{
			_Action=p_Action;
			// The SQL details are formatted even when p_Action is true, so a successful result
			// built this way still carries error text.
			_ErrMsg="An error occurred.\n" + FormatSqlException(p_SqlExc);

			if(!p_Action)
			{
				LogError();
			}
		}

		public ActionReturn(bool p_Action, System.Exception p_SysExc)
		{
			_Action=p_Action;

			// The message is built only on failure, so a true result keeps ErrMsg empty.
			if(!p_Action)
			{
				_ErrMsg="An error occurred.\n" + FormatSysException(p_SysExc);
				LogError();
			}	
		}

		public ActionReturn(bool p_Action, string p_Msg, System.Exception p_SysExc)
		{
			_Action = p_Action;

			if(!p_Action)
			{
				// p_Msg must not be null because Trim is called on it. A blank prefix is dropped.
				// Otherwise the prefix is joined to the formatted text with no separator.
				if ( p_Msg.Trim() != "" )
					_ErrMsg = p_Msg + FormatSysException(p_SysExc);
				else
					_ErrMsg = FormatSysException(p_SysExc);

				LogError();
			}	
		}

		public ActionReturn(bool p_Action, string p_ErrMsg, bool p_KickOut)
		{
			_Action = p_Action;
			_ErrMsg = p_ErrMsg;			

			if(!p_Action)
			{
				LogError();
			}

			// Logging runs before sign-out, so LogError can still read the session user state.
			try
			{
				UserStateDTO user = (UserStateDTO) HttpContext.Current.Session["userState"];
				if ( user != null )
				{
					// The user state is saved and disposed before its session entry is removed.
					user.Save();
					user.Dispose();
				
					user = null;

					HttpContext.Current.Session.Remove("userState");
				}
				
				FormsAuthentication.SignOut();
			}
			catch (Exception e)
			{
				LogError("Error Logging Off - " + e.Message);
			}
			// The redirect runs even when sign-out threw, because that exception is only logged.
			HttpContext.Current.Response.Redirect(HttpContext.Current.Request.ApplicationPath.ToLower() + "/Login.aspx?" + tamperProof.HashQueryString("sID=3"));
		}

		private void LogError()
		{
			LogError(this._ErrMsg);
		}

		private void LogError(string p_Msg)
		{
			string path = ConvertPaths.GetPath("xmlPath") + "EventInfo.xsd";

			DataSet ds = new DataSet();

			ds.ReadXmlSchema(path);

			DataTable tableES = ds.Tables["EventState"];

			DataRow newES = tableES.NewRow();

			newES["EventType"] = "Error";
			newES["EventSeverity"] = "Error";
			newES["EventDesc"] = p_Msg;
			// The timestamp is UTC, written as text in the server's current culture format.
			newES["EventCreateWhen"] = DateTime.UtcNow.ToString();

			tableES.Rows.Add(newES); 
       
			UserStateDTO user;
			TeamStateDTO team;

			try
			{
				// Each state snapshot is optional. Any exception while reading one is swallowed,
				// so the error still reaches the log.
				if(HttpContext.Current.Session["userState"] != null)
				{

					user = (UserStateDTO) HttpContext.Current.Session["userState"];
					user.GenerateXML(ref ds);

					try
					{
						// Team state is keyed by "team" plus the user's TeamID. For example,
						// TeamID 7 reads Application["team7"].
						if(HttpContext.Current.Application["team" + user.TeamID] != null)
						{
							team = (TeamStateDTO) HttpContext.Current.Application["team" + user.TeamID];
							team.GenerateXML(ref ds);
						}
					}
					catch{}

					if(user != null)
					{
						user = null;
					}
				}
			}
			catch{}

			AppStateDTO app;

			try
			{
				if(HttpContext.Current.Application["appState"] != null)
				{
					app = (AppStateDTO) HttpContext.Current.Application["appState"];
					app.GenerateXML(ref ds);

					if(app != null)
					{
						app = null;
					}
				} 
			}
			catch{}

			EventLogDAM logDAM = new EventLogDAM();

			// The insert passes _ErrMsg, not p_Msg. When called with "Error Logging Off", that
			// text appears only in EventDesc inside the XML.
			logDAM.Insert(
				"Error",
				EventSeverityTypes.Error,
				this._ErrMsg,
				ds.GetXml());

			if(logDAM != null)
			{
				logDAM.Dispose();
				logDAM = null;
			}

			if(newES != null)
			{
				newES = null;
			}

			if(tableES != null)
			{
				tableES.Dispose();
				tableES = null;
			}
			
			if(ds != null)
			{
				ds.Dispose();
				ds = null;
			}	
		}

		private string FormatSqlException(System.Data.SqlClient.SqlException p_SqlExc)
		{
			StringBuilder sb = new StringBuilder();

			// Writes one labelled block per SqlError, numbered from zero, then appends the stack
			// trace once after all the blocks.
			for (int i=0;i<p_SqlExc.Errors.Count;i++)
			{
				sb.Append("Index # [");
				sb.Append(i.ToString());
				sb.Append("]\n");
				sb.Append("Message: [");
				sb.Append(p_SqlExc.Errors[i].Message);
				sb.Append("]\n");
				sb.Append("Error Number: [");
				sb.Append(p_SqlExc.Errors[i].Number);
				sb.Append("]\n");
				sb.Append("LineNumber: [");
				sb.Append(p_SqlExc.Errors[i].LineNumber);
				sb.Append("]\n");
				sb.Append("Source: [");
				sb.Append(p_SqlExc.Errors[i].Source);
				sb.Append("]\n");
				sb.Append("Server: [");
				sb.Append(p_SqlExc.Errors[i].Server);
				sb.Append("]\n");				
				sb.Append("State: [");
				sb.Append(p_SqlExc.Errors[i].State);
				sb.Append("]\n");
				sb.Append("Class: [");
				sb.Append(p_SqlExc.Errors[i].Class);
				sb.Append("]\n");
				sb.Append("Procedure: [");
				sb.Append(p_SqlExc.Errors[i].Procedure);
				sb.Append("]\n\n");
			}

			sb.Append("Exception StackTrace: [");
			sb.Append(p_SqlExc.StackTrace);
			sb.Append("]\n\n");

			return sb.ToString();

		}

		private string FormatSysException(System.Exception p_SysExc)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Exception Message: [");
			sb.Append(p_SysExc.Message.ToString());
			sb.Append("]\n");
			sb.Append("Exception Source: [");
			sb.Append(p_SysExc.Source.ToString());
			sb.Append("]\n");
			sb.Append("Inner Exception: [");
			sb.Append(p_SysExc.InnerException);
			sb.Append("]\n");
			sb.Append("Exception StackTrace: [");
			sb.Append(p_SysExc.StackTrace);
			sb.Append("]\n\n");			

			return sb.ToString();
		}
	}
}
