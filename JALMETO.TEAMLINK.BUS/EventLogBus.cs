/*
 * Serves event log entries to pages for users who pass role checks, converting between the
 * caller's time zone and the UTC times the log stores. The constructor reads the user state from
 * the session and creates the data-access and role objects. Each query returns an empty table when
 * there is no user state or the user is not Super. The day and month queries turn local bounds
 * into UTC through the time zone source in application state, fetch rows by date range, and copy
 * them into a new table with each creation time shown in local time. Deletion requires SuperAdmin.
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
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;

namespace JALMETO.TEAMLINK.BUS
{
    public class EventLogBus : System.IDisposable
    {
        #region *** Protected Properties ***

        protected JALMETO.TEAMLINK.DATA.EventLogDAM _damEventLog;
        /// <summary>
        /// Taken from the session at construction; when the session has no userState entry it is
        /// null, which makes the queries return an empty table and makes GetThisUserTimeZoneNum
        /// throw NullReferenceException.
        /// </summary>
        protected UserStateDTO _userState;
        protected AppRoles _appRoles;

        #endregion

        #region *** Attributes ***

        private bool disposed;

        #endregion

        #region *** Class implementation ***
        public EventLogBus()
        {
            this.disposed = false;
            _damEventLog = new JALMETO.TEAMLINK.DATA.EventLogDAM();
            // Reads HttpContext.Current, so the object can only be built during a web request; the
            // cast expects a UserStateDTO under the userState key.
            _userState = (JALMETO.TEAMLINK.DATA.UserStateDTO)HttpContext.Current.Session["userState"];
            _appRoles = new AppRoles();   
        }
        ~EventLogBus()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            try
            {
                if (this.disposed == false)
                {
                    if (disposing == true)
                    {
                        if (_damEventLog != null)
                        {
                            _damEventLog.Dispose();
                            _damEventLog = null;
                        }
                        // The user state belongs to the session, so it is only dropped here, not
                        // disposed.
                        if (_userState != null)
                        {
                            _userState = null;
                        }
                        if (_appRoles != null)
                        {
                            _appRoles.Dispose();
                            _appRoles = null;
                        }
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// Returns the entries whose stored UTC time falls within the local calendar day of p_Date
        /// in zone p_TimeZoneCode; the time of day in p_Date is ignored.
        /// </summary>
        public DataTable GetEventLogEntriesByDay(DateTime p_Date, int p_TimeZoneCode)
        {
            DataTable dtByTypeAndDates = new DataTable();
            DataTable dt = new DataTable();

            if (_userState == null) return dt;

           
            // A caller who is not Super gets an empty table with no columns, the same result as
            // when there is no user state.
            if (!_appRoles.IsSuper())
            {
                ActionReturn arNotSuper = new ActionReturn(false, "Error: User is not Super but tried to get EventLogBus.GetEventLogEntriesByDay", true);
                return dt;
            }
            
            // The time zone source is read from application state under tzs and must be present
            // for the conversions below.
            TimeZoneSource tz = (TimeZoneSource)HttpContext.Current.Application["tzs"];
            // The local day runs from 00:00:00 to 23:59:59. If the zone is five hours behind UTC,
            // 10 March becomes 10 March 05:00:00 to 11 March 04:59:59 UTC.
            DateTime inDate = new DateTime(p_Date.Year, p_Date.Month, p_Date.Day, 0, 0, 0);
            DateTime toDate = new DateTime(p_Date.Year, p_Date.Month, p_Date.Day, 23, 59, 59);
            DateTime beginDate = tz.ConvertLocalToUtc(p_TimeZoneCode, inDate);
            DateTime endDate = tz.ConvertLocalToUtc(p_TimeZoneCode, toDate);

            dtByTypeAndDates = _damEventLog.GetByDateRange(beginDate, endDate);
            // If GetByDateRange returns null, no columns are added and the caller gets a table
            // with no columns.
            if (dtByTypeAndDates != null)
            {
                System.Text.StringBuilder sbProperty = new System.Text.StringBuilder();
                string imgUrl = ConvertPaths.GetFullURLPath("imagePath");

                dt.Columns.Add("EventLogID", typeof(int));
                dt.Columns.Add("EventType", typeof(string));
                dt.Columns.Add("EventDesc", typeof(string));
                dt.Columns.Add("EventXML", typeof(string));
                // EventCreateWhen is declared as a string column, so the converted local time is
                // stored as text, not as a DateTime.
                dt.Columns.Add("EventCreateWhen", typeof(string));

                for (int i = 0; i < dtByTypeAndDates.Rows.Count; i++)
                {
                    DataRow row = dt.NewRow();
                    row["EventLogID"] = (int)Db.getInt32(dtByTypeAndDates, i, "EventLogID");
                    row["EventType"] = Db.getString(dtByTypeAndDates, i, "EventType");
                    row["EventDesc"] = Db.getString(dtByTypeAndDates, i, "EventDesc");
                    row["EventXML"] = Db.getString(dtByTypeAndDates, i, "EventXML");
                    // Each stored time is converted from UTC back to the same zone used for the
                    // query bounds, so the times shown fall within the requested local day.
                    row["EventCreateWhen"] = tz.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dtByTypeAndDates, i, "EventCreateWhen"));

                    dt.Rows.Add(row);
                }
            }

            if (tz != null)
            {
                tz = null;
            }            
            return dt;
        }

        /// <summary>
        /// Covers the first day at 00:00:00 through the last day at 23:59:59 of the month in the
        /// caller's zone. Unlike the other queries, an out-of-range month or year returns null
        /// instead of an empty table, so callers must check for null.
        /// </summary>
        public DataTable GetEventLogEntriesByMonth(int p_Month, int p_Year, int p_TimeZoneCode)
        {

            DataTable dtByTypeAndDates = new DataTable();
            DataTable dt = new DataTable();


            if (_userState == null) return dt;
            
            if (!_appRoles.IsSuper())
            {
                ActionReturn arNotSuper = new ActionReturn(false, "Error: User is not Super but tried to get EventLogBus.GetEventLogEntriesByMonth", true);
                return dt;
            }

            // The year must be from 2006 to 2030 inclusive.
            if (!(p_Month >= 1 && p_Month <= 12)) return null;
            if (!(p_Year >= 2006 && p_Year <= 2030)) return null;

            TimeZoneSource tz = (TimeZoneSource)HttpContext.Current.Application["tzs"];            
            // DaysInMonth takes leap years into account: for p_Month 2 and p_Year 2024 it gives
            // 29, so toDate is 29 February 23:59:59.
            int lastDayOfMonth = DateTime.DaysInMonth(p_Year, p_Month);
            DateTime inDate = new DateTime(p_Year, p_Month, 1, 0, 0, 0);
            DateTime toDate = new DateTime(p_Year, p_Month, lastDayOfMonth, 23, 59, 59);
            DateTime beginDate = tz.ConvertLocalToUtc(p_TimeZoneCode, inDate);
            DateTime endDate = tz.ConvertLocalToUtc(p_TimeZoneCode, toDate);
            
            dtByTypeAndDates = _damEventLog.GetByDateRange(beginDate,endDate);
            if (dtByTypeAndDates != null)
            {
                System.Text.StringBuilder sbProperty = new System.Text.StringBuilder();
                string imgUrl = ConvertPaths.GetFullURLPath("imagePath");

                dt.Columns.Add("EventLogID", typeof(int));
                dt.Columns.Add("EventType", typeof(string));
                dt.Columns.Add("EventDesc", typeof(string));
                dt.Columns.Add("EventXML", typeof(string));
                dt.Columns.Add("EventCreateWhen", typeof(string));
                
                for (int i = 0; i < dtByTypeAndDates.Rows.Count; i++)
                {
                    DataRow row = dt.NewRow();
                    row["EventLogID"] = (int)Db.getInt32(dtByTypeAndDates, i, "EventLogID");
                    row["EventType"] = Db.getString(dtByTypeAndDates, i, "EventType");
                    row["EventDesc"] = Db.getString(dtByTypeAndDates, i, "EventDesc");
                    row["EventXML"] = Db.getString(dtByTypeAndDates, i, "EventXML");
                    row["EventCreateWhen"] = tz.ConvertUtcToLocal(p_TimeZoneCode, Db.getDateTime(dtByTypeAndDates, i, "EventCreateWhen"));

                    dt.Rows.Add(row);
                }
            }

            if (tz != null)
            {
                tz = null;
            }  
            return dt;

        }

        /// <summary>
        /// Builds one row per entry for the given ID, holding the ID and the entry's EventXML
        /// turned into HTML text by ConvertXmlTextToHtmlText.
        /// </summary>
        public DataTable GetDetailsGrid(int p_EventLogID)
        {
            DataTable dt = new DataTable();
            DataTable dtLogEntry = new DataTable();


            if (_userState == null) return dtLogEntry;
            
            if (!_appRoles.IsSuper())
            {
                ActionReturn arNotSuper = new ActionReturn(false, "Error: User is not Super but tried to get EventLogBus.GetDetailsGrid", true);
                return dt;
            }
            // The return value of GetByID is not used; the method reads the result only from
            // dtLogEntry.
            _damEventLog.GetByID(p_EventLogID, out dtLogEntry);

            if (dtLogEntry != null)
            {
                System.Text.StringBuilder sbProperty = new System.Text.StringBuilder();
                string imgUrl = ConvertPaths.GetFullURLPath("imagePath");

                dt.Columns.Add("EventLogID", typeof(int));
                dt.Columns.Add("EventDetails", typeof(string));
                
                for (int i = 0; i < dtLogEntry.Rows.Count; i++)
                {
                    DataRow row = dt.NewRow();
                    row["EventLogID"] = (int)Db.getInt32(dtLogEntry, i, "EventLogID");
                    row["EventDetails"] = conversions.ConvertXmlTextToHtmlText(Db.getString(dtLogEntry, i, "EventXML"));
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// Checks IsSuperAdmin rather than IsSuper and returns without any signal when the check
        /// fails; the result of Delete is not passed back either, so callers cannot tell whether a
        /// row was removed.
        /// </summary>
        public void DeleteLogEntry(int p_EventLogID)
        {
            if (!_appRoles.IsSuperAdmin())
            {
                ActionReturn arNotSuper = new ActionReturn(false, "Error: User is not SuperAdmin but tried to get EventLogBus.DeleteLogEntry", true);
                return;
            }
            _damEventLog.Delete(p_EventLogID);
        }

        /// <summary>
        /// Exposes the same role check that DeleteLogEntry uses, so pages can ask it before calling
        /// DeleteLogEntry.
        /// </summary>
        public bool IsSuperAdmin()
        {
            return _appRoles.IsSuperAdmin();
        }


        #region *** Public properties ***

        /// <summary>
        /// Reads the time zone number from the user state; throws NullReferenceException if the
        /// session had no user state when the object was built.
        /// </summary>
        public int GetThisUserTimeZoneNum
        {
            get
            {
                return _userState.TimeZoneNum;
            }
        }
        #endregion
    }
}
