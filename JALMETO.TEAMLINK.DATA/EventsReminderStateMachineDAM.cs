/*
 * Reads event reminder data from a VistaDB database: events, the users linked to an event, active
 * user details, email templates and teams. Each public method builds a SQL string from its integer
 * argument, fills a new DataSet through a VistaDBDataAdapter on the master connection string and
 * returns the named table. Any exception is logged and turns into a null return, so callers must
 * check for null before using a result.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class EventsReminderStateMachineDAM
    {
        /// <summary>
        /// Set once in the constructor, so a later reassignment of DbConn.MasterDbConnectionString
        /// is not seen by an existing instance.
        /// </summary>
        private string _MasterDbConnectionString = String.Empty;
        
        public EventsReminderStateMachineDAM()
        {
            _MasterDbConnectionString = DbConn.MasterDbConnectionString;
        }


        /// <summary>
        /// Returns the Events rows matching the ID. It returns null both when no row matches and
        /// when the query fails, so a null alone does not say which happened.
        /// </summary>
        public DataTable GetEventsByID(int p_EventID)
        {
            DataTable objDt = new DataTable();
            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT * FROM Events WHERE EventID = " + p_EventID + ";";
                VistaDBDataAdapter da = new VistaDBDataAdapter(strSQL, _MasterDbConnectionString);
                // The adapter is built from a connection string, so Fill opens and closes its own
                // connection and no connection is held between calls.
                da.Fill(ds, "Events");
                da.Dispose(); da = null;

                objDt = ds.Tables["Events"];
                // An empty result is turned into null here, unlike GetUserDetails,
                // GetEmailTemplate and GetTeam, which return an empty table.
                if (objDt.Rows.Count > 0)
                    return objDt; 
                 else
                    return null;
            }
            catch (Exception ex)
            {
                // Only ex.Message goes to the event log, not the stack trace.
                EventLogging.Write("Error in EventsReminderStateMachineDAM.GetEventsByID. Error Msg[" + ex.Message + "].",EventLoggingType.Error);
                return null;
            }
        }

        /// <summary>
        /// DISTINCT collapses duplicate links, so a user attached to the event twice appears once.
        /// The table holds only the UserID column, or is null when the event has no users.
        /// </summary>
        public DataTable GetEventsXUsersByEventID(int p_EventID)
        {
            DataTable objDt = new DataTable();
            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT DISTINCT EventsXUsers.UserID FROM EventsXUsers WHERE "+
                                    "EventsXUsers.EventID = " + p_EventID + ";";
                VistaDBDataAdapter da = new VistaDBDataAdapter(strSQL, _MasterDbConnectionString);
                da.Fill(ds, "EventsXUsers");
                da.Dispose(); da = null;

                objDt = ds.Tables["EventsXUsers"];
                if (objDt.Rows.Count > 0)
                    return objDt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in EventsReminderStateMachineDAM.GetEventsXUsersByEventID. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
                return null;
            }
        }

        /// <summary>
        /// Joins on UserGuid and keeps only users whose ActiveFlag is true. A missing or inactive
        /// user yields an empty table, not null. Null means the query failed.
        /// </summary>
        public DataTable GetUserDetails(int p_UserID)
        {
            DataTable objDt = new DataTable();
            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT UserDetails.* FROM Users INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid "+
                                    "WHERE Users.ActiveFlag = True AND Users.UserID = " + p_UserID + ";";
                VistaDBDataAdapter da = new VistaDBDataAdapter(strSQL, _MasterDbConnectionString);
                da.Fill(ds, "UserDetails");
                da.Dispose(); da = null;
                objDt = ds.Tables["UserDetails"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in EventsReminderStateMachineDAM.GetUserDetails. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
                return null;
            }
            return objDt;
        }

        /// <summary>
        /// Returns every template of the given type, which may be several rows or none. Null means
        /// an error.
        /// </summary>
        public DataTable GetEmailTemplate(int p_TemplateType)
        {
            DataTable objDt = new DataTable();
            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT * FROM EmailTemplates WHERE TemplateType=" + p_TemplateType;
              
                VistaDBDataAdapter da = new VistaDBDataAdapter(strSQL, _MasterDbConnectionString);
                da.Fill(ds, "EmailTemplates");
                da.Dispose(); da = null;
                objDt = ds.Tables["EmailTemplates"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in EventsReminderStateMachineDAM.GetEmailTemplate. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
                return null;
            }
            return objDt;
        }

        /// <summary>
        /// Returns the Teams rows for the ID, or an empty table when there is none. Null is
        /// returned only when the query throws.
        /// </summary>
        public DataTable GetTeam(int p_TeamID)
        {
            DataTable objDt = new DataTable();
            DataSet ds = new DataSet();
            try
            {
                string strSQL = "SELECT * FROM Teams WHERE TeamID=" + p_TeamID ;
              
                VistaDBDataAdapter da = new VistaDBDataAdapter(strSQL, _MasterDbConnectionString);
                da.Fill(ds, "Teams");
                da.Dispose(); da = null;
                objDt = ds.Tables["Teams"];
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error in EventsReminderStateMachineDAM.GetTeam. Error Msg[" + ex.Message + "].", EventLoggingType.Error);
                return null;
            }
            return objDt;
        }
    }
}
