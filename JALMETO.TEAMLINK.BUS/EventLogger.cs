/*
 * Writes event records through EventLogDAM and attaches a snapshot of the caller's context. The
 * constructor reads the user, application and team state once from the current ASP.NET Session and
 * Application stores. Each Write method builds a DataSet from an XSD in the configured xmlPath
 * folder, adds one EventState row, passes the DataSet through GenerateXML on each captured state
 * object, and inserts the message with the DataSet's XML. The NUS variants use another schema and
 * leave out the user state, and the audit methods store the message with no snapshot.
 */
using System;
using System.Web;
using System.Data;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
// md: hide
    internal class EventLogger
    {
 /// <summary>
 /// Optional context captured once at construction. Each field stays null when its Session or
 /// Application entry was absent, and the Write methods then skip it.
 /// </summary>
 private AppStateDTO _appState;
 private UserStateDTO _userState;
 private TeamStateDTO _teamState;
 private EventLogDAM _eventLog;
 /// <summary>
 /// Set by Dispose(bool) so that a repeated call returns at once.
 /// </summary>
 private bool disposed;

        public EventLogger()
        {
            disposed = false;

            //Need to new up.
            _eventLog = new EventLogDAM();

            // Needs HttpContext.Current and its Session to exist, so the logger can only be built
            // inside a request that has session state. A later replacement of the Session or
            // Application entry is not seen by this instance.
            if (System.Web.HttpContext.Current.Session["userState"] != null)
                _userState = (UserStateDTO)System.Web.HttpContext.Current.Session["userState"];

            if (HttpContext.Current.Application["appState"] != null)
                _appState = (AppStateDTO)HttpContext.Current.Application["appState"];

            if (HttpContext.Current.Application["teamState"] != null)
                _teamState = (TeamStateDTO)HttpContext.Current.Application["teamState"];
        }

        ~EventLogger()
        {
            // Finalizer path: passing false means no managed member, EventLogDAM included, is
            // touched.
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        // This method disposes the base object's resources.

        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Only the DAM is disposed. The state objects come from the shared Session and
            // Application stores, so only this instance's references are cleared and the shared
            // objects stay usable.
            if (disposing)
            {
                if(_appState != null)
                {
                    _appState = null;
                }

                if(_eventLog != null)
                {
                    _eventLog.Dispose();
                    _eventLog = null;
                }

                if(_teamState != null)
                {
                    _teamState = null;
                }

                if(_userState != null)
                {
                    _userState = null;
                }
            }

            disposed = true;
        }


        #endregion

        #region  -- Public Methods --

         public void WriteInfo(string p_Msg)
        {
        // The schema is reread on every call. It must define an EventState table with the four
        // columns set below, or NewRow or the column assignments throw.
        string strSchemaPath = ConvertPaths.GetPath("xmlPath") + "EventInfo.xsd";
        System.Data.DataSet dsEventInfo= new System.Data.DataSet();
        dsEventInfo.ReadXmlSchema(strSchemaPath);
        System.Data.DataTable  dtEventState = dsEventInfo.Tables["EventState"];
        System.Data.DataRow   drEventState = dtEventState.NewRow();

            drEventState["EventType"] =  "Information";
            drEventState["EventSeverity"] =  "Information";
            drEventState["EventDesc"] =  p_Msg;
            // Local server time, formatted with the current culture and stored as text.
            drEventState["EventCreateWhen"] =  System.DateTime.Now.ToString();
            dtEventState.Rows.Add(drEventState);

            // The state objects are added after the event row and before GetXml, so the snapshot
            // holds the event and every context that was available.
            if(_userState != null)
            {
                _userState.GenerateXML(ref dsEventInfo);
            }

            if (_appState != null)
            {
                _appState.GenerateXML(ref dsEventInfo);
            }

            if (_teamState != null)
            {
                _teamState.GenerateXML(ref dsEventInfo);
            }

            // The message goes to Insert both as its own argument and inside the XML. GetXml
            // serialises the DataSet at this moment, so nothing added afterward is logged.
            _eventLog.Insert("Information", EventSeverityTypes.Information, p_Msg, dsEventInfo.GetXml());

            if(dsEventInfo != null)
            {
                dsEventInfo.Dispose();
                dsEventInfo = null;
            }

            if (dtEventState != null)
            {
                dtEventState.Dispose();
                dtEventState = null;
            }

            drEventState = null;
        }

         /// <summary>
         /// Same steps as WriteInfo, with Error as both type and severity.
         /// </summary>
         public void WriteError(string p_Msg)
        {
        string strSchemaPath = ConvertPaths.GetPath("xmlPath") + "EventInfo.xsd";
        System.Data.DataSet dsEventInfo= new System.Data.DataSet();
        dsEventInfo.ReadXmlSchema(strSchemaPath);
        System.Data.DataTable  dtEventState = dsEventInfo.Tables["EventState"];
        System.Data.DataRow   drEventState = dtEventState.NewRow();


            drEventState["EventType"] =  "Error";
            drEventState["EventSeverity"] =  "Error";
            drEventState["EventDesc"] =  p_Msg;
            drEventState["EventCreateWhen"] =  System.DateTime.Now.ToString();
            dtEventState.Rows.Add(drEventState);


            if(_userState != null)
            {
                _userState.GenerateXML(ref dsEventInfo);
            }

            if (_appState != null)
            {
                _appState.GenerateXML(ref dsEventInfo);
            }

            if (_teamState != null)
            {
                _teamState.GenerateXML(ref dsEventInfo);
            }

             _eventLog.Insert("Error", EventSeverityTypes.Error, p_Msg, dsEventInfo.GetXml());

            if(dsEventInfo != null)
            {
                dsEventInfo.Dispose();
                dsEventInfo = null;
            }

            if (dtEventState != null)
            {
                dtEventState.Dispose();
                dtEventState = null;
            }

            drEventState = null;
        }

        public void WriteInfoNUS(string p_Msg)
        {
            // Uses the EventInfoNUS schema and never adds the user state, so the snapshot holds
            // only the event, application and team data.
            string strSchemaPath = ConvertPaths.GetPath("xmlPath") + "EventInfoNUS.xsd";
            System.Data.DataSet dsEventInfo = new System.Data.DataSet();
            dsEventInfo.ReadXmlSchema(strSchemaPath);
            System.Data.DataTable dtEventState = dsEventInfo.Tables["EventState"];
            System.Data.DataRow drEventState = dtEventState.NewRow();

            drEventState["EventType"] = "Information";
            drEventState["EventSeverity"] = "Information";
            drEventState["EventDesc"] = p_Msg;
            drEventState["EventCreateWhen"] = System.DateTime.Now.ToString();
            dtEventState.Rows.Add(drEventState);

            if (_appState != null)
            {
                _appState.GenerateXML(ref dsEventInfo);
            }

            if (_teamState != null)
            {
                _teamState.GenerateXML(ref dsEventInfo);
            }

            _eventLog.Insert("Information", EventSeverityTypes.Information, p_Msg, dsEventInfo.GetXml());

            if (dsEventInfo != null)
            {
                dsEventInfo.Dispose();
                dsEventInfo = null;
            }

            if (dtEventState != null)
            {
                dtEventState.Dispose();
                dtEventState = null;
            }

            drEventState = null;
        }

        public void WriteErrorNUS(string p_Msg)
        {
            // Error counterpart of WriteInfoNUS, with the same schema and the same omission of the
            // user state.
            string strSchemaPath = ConvertPaths.GetPath("xmlPath") + "EventInfoNUS.xsd";
            System.Data.DataSet dsEventInfo = new System.Data.DataSet();
            dsEventInfo.ReadXmlSchema(strSchemaPath);
            System.Data.DataTable dtEventState = dsEventInfo.Tables["EventState"];
            System.Data.DataRow drEventState = dtEventState.NewRow();


            drEventState["EventType"] = "Error";
            drEventState["EventSeverity"] = "Error";
            drEventState["EventDesc"] = p_Msg;
            drEventState["EventCreateWhen"] = System.DateTime.Now.ToString();
            dtEventState.Rows.Add(drEventState);


            if (_appState != null)
            {
                _appState.GenerateXML(ref dsEventInfo);
            }

            if (_teamState != null)
            {
                _teamState.GenerateXML(ref dsEventInfo);
            }

            _eventLog.Insert("Error", EventSeverityTypes.Error, p_Msg, dsEventInfo.GetXml());

            if (dsEventInfo != null)
            {
                dsEventInfo.Dispose();
                dsEventInfo = null;
            }

            if (dtEventState != null)
            {
                dtEventState.Dispose();
                dtEventState = null;
            }

            drEventState = null;
        }

         public void WriteSuccessAudit(string p_Msg)
        {
            // Audit entries skip the schema and DataSet entirely and pass string.Empty as the XML
            // argument, so no context snapshot is stored with them.
            _eventLog.Insert("SuccessAudit", EventSeverityTypes.SuccessAudit, p_Msg, string.Empty);
        }

         public void WriteFailureAudit(string p_Msg)
         {
            _eventLog.Insert("FailureAudit", EventSeverityTypes.FailureAudit, p_Msg, string.Empty);
        }
        
        #endregion
    }
}
