/*
 * Handles calendar events for the signed-in user, reading a UserStateDTO from the session and a
 * shared time-zone converter from application state. Each public method checks the per-type
 * permission flags on that state, changes local times to UTC before calling the events data object
 * and back to local afterwards, then reshapes the returned rows into DataTables. Those tables hold
 * per-hour grid HTML, per-day calendar segments, combo options or homepage links. Add and Modify
 * validate input, write through _damEvents and may start a reminder state machine.
 * GetEventForModify, GetEventForView and Delete load the stored event and check team membership
 * and ownership first. All methods share _userState, _damEvents, _imgDir and the inherited string
 * builder, and Dispose releases the events data object.
 */
using System;
using System.Data;
using System.Web;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// _sb and ClearSb are not declared in this class, so they come from BaseStd or its ancestors.
    /// Every rendering method here reuses that one builder, so each use starts with ClearSb, and
    /// two renderings must not interleave on the same instance.
    /// </summary>
    public class EventsBus : BaseStd
    {

        /// <summary>
        /// URL prefix placed in front of every image file name written into the HTML. It is filled
        /// once in the constructor from the "imagePath" setting and set to an empty string on
        /// Dispose.
        /// </summary>
        protected string _imgDir;
        /// <summary>
        /// Per-session user state that supplies TeamID, UserID, names, time zone and every
        /// permission flag. Dispose sets it to null, and after that every Verify… getter returns
        /// false.
        /// </summary>
        private UserStateDTO _userState;
        /// <summary>
        /// Events data object created in the constructor and used by every read, insert, update and
        /// delete in this class. Only Dispose(true) disposes it.
        /// </summary>
        private EventsDAM _damEvents;
        /// <summary>
        /// Set once the dispose logic has run, so a second Dispose call, or the finalizer after an
        /// explicit Dispose, does no further cleanup.
        /// </summary>
        private bool disposed;
        

        /// <summary>
        /// Must run inside an HTTP request whose session already holds the user state, because the
        /// constructor reads HttpContext.Current.Session and HttpContext.Current.Application
        /// directly.
        /// </summary>
        public EventsBus()
        {
            disposed = false;

            // The cast yields null when the session has no "userState" entry. The TeamID read a
            // few lines below would then throw NullReferenceException, so a populated session is a
            // precondition for constructing this class.
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            // Resolved once per instance, so every image tag this instance builds uses the same
            // prefix.
            _imgDir = ConvertPaths.GetFullURLPath("imagePath");
            
            // Created before the team check below, so it exists even when that check finds the
            // team's events turned off.
            _damEvents = new EventsDAM();

            // The application-state key joins "Team" with the numeric team id; team 42, for
            // example, reads Application["Team42"]. A missing entry gives null and skips the
            // FunctionEvents check entirely.
            TeamStateDTO dtoTeamState = (TeamStateDTO)HttpContext.Current.Application["Team" + _userState.TeamID];
            if (dtoTeamState != null && !dtoTeamState.FunctionEvents)
            {
                ActionReturn retActionReturn = new ActionReturn(false, "User attempted to use the Events Functionality but this Teams Events are disabled. Possible QueryString Tampering. [FileBus]", true);
            }

        }


        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It
        /// passes false so no managed object is touched from the finalizer thread.
        /// </summary>
        ~EventsBus()
        {
            Dispose(false);
        }


        /// <summary>
        /// Managed cleanup runs first; SuppressFinalize then removes the finalizer, so the object
        /// is not finalized again later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// With disposing true it releases _damEvents and clears references. With disposing false
        /// (finalizer) it only marks the object as disposed, because other managed objects may
        /// already have been finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        // Dropping the reference makes every permission getter return false from
                        // here on, since each getter checks for null.
                        if (_userState != null)
                        {
                            _userState = null;
                        }
                        if (_damEvents != null)
                        {
                            // The data object is disposed and then nulled, so a repeated call
                            // cannot dispose it twice even though the disposed flag already
                            // prevents it.
                            _damEvents.Dispose();
                            _damEvents = null;
                        }
                        _imgDir = String.Empty;
                    }
                }
                // Set whether or not disposing was true, so the finalizer path also marks the
                // instance as done.
                disposed = true;
            }
            finally
            {
                // Release your resource and base class here if needed.
                // Don't do this if you've inherited from a disposable BCL class.
            }
        }

        /// <summary>
        /// Builds a team grid for the local day p_DisplayStartDt: one row per team member and 24
        /// HTML columns, one per local hour. A cell holds a linked image when any of that member's
        /// events covers the :15 mark, the :45 mark or both within that hour. Returns null when
        /// either the events query or the member-name query fails.
        /// </summary>
        public DataTable GetTeamGrid(int p_TimeZoneCode, DateTime p_DisplayStartDt, int p_NumberOfDays)
        {
            DataTable dtCom = new DataTable();
            dtCom.Columns.Add("start", typeof(DateTime));
            dtCom.Columns.Add("end", typeof(DateTime));
            dtCom.Columns.Add("name", typeof(string));
            dtCom.Columns.Add("id", typeof(string));
            DateTime dtStart;
            DateTime dtEnd;

            DataTable dtEvents = new DataTable();
            string _imgName = string.Empty;

            DateTime viewDtStart;
            DateTime viewDtEnd;
            DateTime _Today = DateTime.Now;

            // Local midnight and 23:59:59 of the display date. Despite the Utc in their names
            // these are local times; they only become UTC through the conversion a few lines
            // below.
            DateTime dtUtcStart = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                p_DisplayStartDt.Day, 0, 0, 0);
            DateTime dtUtcEnd = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                p_DisplayStartDt.Day, 23, 59, 59);

            // Shared converter kept in application state and cast on every use; p_TimeZoneCode
            // selects the zone for both directions of conversion in this method.
            TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];

            // Converts the local day bounds to UTC so the events query matches the UTC columns
            // StartUtcDt and EndUtcDt.
            DateTime utcStart = tzs.ConvertLocalToUtc(p_TimeZoneCode, dtUtcStart);
            DateTime utcEnd = tzs.ConvertLocalToUtc(p_TimeZoneCode, dtUtcEnd);


            // Returns every event of the session team in the UTC window through dtEvents; this
            // table is later filtered per member with Select.
            ActionReturn actReturn = _damEvents.GetTeamEvents(_userState.TeamID, utcStart, utcEnd, out dtEvents);

            // On failure nothing is built and the method falls through to return null.
            if (actReturn.Action)
            {
                // ColHtml_0 through ColHtml_23 map to local hours 0 to 23, and cell j is filled
                // from the loop variable j below, so the column names must keep this exact
                // numbering.
                DataTable dtCal = new DataTable();
                dtCal.Columns.Add("UserID", typeof(int));
                dtCal.Columns.Add("UserNm", typeof(string));
                dtCal.Columns.Add("ColHtml_0", typeof(string));
                dtCal.Columns.Add("ColHtml_1", typeof(string));
                dtCal.Columns.Add("ColHtml_2", typeof(string));
                dtCal.Columns.Add("ColHtml_3", typeof(string));
                dtCal.Columns.Add("ColHtml_4", typeof(string));
                dtCal.Columns.Add("ColHtml_5", typeof(string));
                dtCal.Columns.Add("ColHtml_6", typeof(string));
                dtCal.Columns.Add("ColHtml_7", typeof(string));
                dtCal.Columns.Add("ColHtml_8", typeof(string));
                dtCal.Columns.Add("ColHtml_9", typeof(string));
                dtCal.Columns.Add("ColHtml_10", typeof(string));
                dtCal.Columns.Add("ColHtml_11", typeof(string));
                dtCal.Columns.Add("ColHtml_12", typeof(string));
                dtCal.Columns.Add("ColHtml_13", typeof(string));
                dtCal.Columns.Add("ColHtml_14", typeof(string));
                dtCal.Columns.Add("ColHtml_15", typeof(string));
                dtCal.Columns.Add("ColHtml_16", typeof(string));
                dtCal.Columns.Add("ColHtml_17", typeof(string));
                dtCal.Columns.Add("ColHtml_18", typeof(string));
                dtCal.Columns.Add("ColHtml_19", typeof(string));
                dtCal.Columns.Add("ColHtml_20", typeof(string));
                dtCal.Columns.Add("ColHtml_21", typeof(string));
                dtCal.Columns.Add("ColHtml_22", typeof(string));
                dtCal.Columns.Add("ColHtml_23", typeof(string));

                DataRow[] dtrRows = null;

                // A second data object is needed to list member names; it is disposed only after
                // the grid loop finishes.
                UserDetailsDAM damUsersDetails = new UserDetailsDAM();
                DataTable dtUserDetails = new DataTable();
                // The grid has one row per returned member, including members who have no events
                // (their 24 cells stay empty strings).
                actReturn = damUsersDetails.GetAllNamesByTeamID(_userState.TeamID, out dtUserDetails);
                if (actReturn.Action)
                {
                    for (int i = 0; i < dtUserDetails.Rows.Count; i++)
                    {
                        // These two flags record whether any event covers the first or second half
                        // of the current hour and are reset for every hour j.
                        bool IsStartFull = false;
                        bool IsEndFull = false;

                        DataRow dtrCal = dtCal.NewRow();
                        // UserID is stored alongside the HTML name so callers can tie grid rows
                        // back to members.
                        dtrCal["UserID"] = Db.getInt32(dtUserDetails, i, "UserID");
                        // The first and last name sit between two 4-pixel-wide spacer images,
                        // which pad the name cell on both sides.
                        dtrCal["UserNm"] = "<img src=\"" + _imgDir + "spacer.gif\" border=0 width=4 height=1 alt=\"\">" +
                                    Db.getString(dtUserDetails, i, "FirstNm") +
                                    " " + Db.getString(dtUserDetails, i, "LastNm") +
                                    "<img src=\"" + _imgDir + "spacer.gif\" border=0 width=4 height=1 alt=\"\">";

                        // Filters the team's events down to this member with a DataTable.Select
                        // expression; the id is an int, so the expression is a numeric comparison
                        // such as "UserID = 7".
                        dtrRows = dtEvents.Select("UserID = " + Db.getInt32(dtUserDetails, i, "UserID"));

                        // One pass per local hour; each pass writes exactly one ColHtml_j cell,
                        // even when no event touches the hour.
                        for (int j = 0; j < 24; j++)
                        {
                            IsStartFull = false;
                            IsEndFull = false;
                            // Empties the shared builder so this cell does not carry HTML from the
                            // previous hour or member.
                            ClearSb();

                            // Despite its name, hour indexes this member's events, not hours;
                            // every event is tested against every hour j.
                            for (int hour = 0; hour < dtrRows.Length; hour++)
                            {
                                // Event times are converted back to local time in the same zone so
                                // they can be compared with the local :15 and :45 marks.
                                dtStart = tzs.ConvertUtcToLocal(p_TimeZoneCode,
                                        Dbr.getDateTime(dtrRows, hour, "StartUtcDt"));

                                dtEnd = tzs.ConvertUtcToLocal(p_TimeZoneCode,
                                    Dbr.getDateTime(dtrRows, hour, "EndUtcDt"));

                                // The two test points sit at minute 15 and minute 45 of hour j on
                                // the display date. For j = 9 they are 09:15 and 09:45, and an
                                // event counts for the hour only if it overlaps that window.
                                viewDtStart = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                                    p_DisplayStartDt.Day, j, 15, 0);
                                viewDtEnd = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                                    p_DisplayStartDt.Day, j, 45, 0);

                                // See if this falls within viewable space (15 - 45)




                                if (dtStart <= viewDtStart && dtEnd >= viewDtEnd ||
                                     dtStart >= viewDtStart && dtStart <= viewDtEnd ||
                                     dtEnd >= viewDtStart && dtEnd <= viewDtEnd)
                                {
                                    // True when the event spans the :15 mark, inclusive at both
                                    // ends; the two equality-only clauses fall inside the first
                                    // clause. Such an event lights the first half of the hour.
                                    if (dtStart <= viewDtStart && dtEnd >= viewDtStart ||
                                        dtStart >= viewDtStart && dtStart <= viewDtStart ||
                                        dtEnd >= viewDtStart && dtEnd <= viewDtStart)
                                    {
                                        // The event spans both marks; for example 08:30–10:00
                                        // against hour 9 sets both flags, giving the full-hour
                                        // image.
                                        if (dtStart <= viewDtEnd && dtEnd >= viewDtEnd ||
                                            dtStart >= viewDtEnd && dtStart <= viewDtEnd ||
                                            dtEnd >= viewDtEnd && dtEnd <= viewDtEnd)
                                        {
                                            IsStartFull = true;
                                            IsEndFull = true;
                                        }
                                        else
                                        {
                                            // Flags are only ever set to true inside the event
                                            // loop, so several events combine. For hour 9, an
                                            // event 09:00–09:20 sets IsStartFull and a second
                                            // event 09:40–10:00 later sets IsEndFull, giving the
                                            // full-hour image.
                                            IsStartFull = true;
                                        }
                                    }
                                    else
                                    {
                                        // Reached for an event inside the 15–45 window that does
                                        // not cover :15. It sets IsEndFull only if the event
                                        // covers :45, so an event wholly between the marks, such
                                        // as 09:20–09:30, sets neither flag and leaves the cell
                                        // empty.
                                        if (dtStart <= viewDtEnd && dtEnd >= viewDtEnd ||
                                            dtStart >= viewDtEnd && dtStart <= viewDtEnd ||
                                            dtEnd >= viewDtEnd && dtEnd <= viewDtEnd)
                                        {
                                            IsEndFull = true;
                                        }
                                        else
                                        {

                                        }
                                    }

                                }
                            }

                            // We determined there is an event on this hour lets set the graphic
                            if (IsStartFull || IsEndFull)
                            {
                                // Picks one of three images: both halves give Event_Blue_0030.gif,
                                // only the first half gives Event_Blue_00.gif and only the second
                                // half gives Event_Blue_30.gif.
                                if (IsStartFull && IsEndFull)
                                {
                                    _imgName = "Event_Blue_0030.gif";
                                }
                                else
                                {
                                    if (IsStartFull)
                                    {
                                        _imgName = "Event_Blue_00.gif"; 
                                    }
                                    else
                                    {
                                        if (IsEndFull)
                                        {
                                            _imgName = "Event_Blue_30.gif"; 
                                        }
                                    }
                                }

                                // Each image links to default.aspx with a query string built for
                                // this member and display date.
                                _sb.Append("<a href=\"");
                                _sb.Append("default.aspx?");
                               // The plain query is uID=<member id>&dv=1&stdt=<yyyy>-<MM>-<dd> and
                               // is passed through HashQueryString before being appended; the date
                               // parts come from p_DisplayStartDt, not from the UTC window.
                               _sb.Append(tamperProof.HashQueryString("uID=" +
                                             Db.getString(dtUserDetails, i, "UserID") +
                                             "&dv=1&stdt=" + p_DisplayStartDt.ToString("yyyy") +
                                             "-" + p_DisplayStartDt.ToString("MM") + "-" +
                                             p_DisplayStartDt.ToString("dd")));

                                _sb.Append("\">");
                                _sb.Append("<img src=\"");
                                _sb.Append(_imgDir);
                                _sb.Append(_imgName);
                                _sb.Append("\" border=0>");
                                _sb.Append("</a>");
                            }

                            // Written on every hour, so a cell with no event holds an empty string
                            // rather than DBNull.
                            dtrCal["ColHtml_" + j] = _sb.ToString();
                        }
                        // The row is added only after all 24 cells are set.
                        dtCal.Rows.Add(dtrCal);
                    }

                    // Released after the loop because dtUserDetails is read inside it; the
                    // reference is then cleared.
                    if (damUsersDetails != null)
                    {
                        damUsersDetails.Dispose();
                        damUsersDetails = null;
                    }

                    if (tzs != null)
                    {
                        tzs = null;
                    }

                    // Only the fully built grid is returned; dtCom declared at the top plays no
                    // part in the result.
                    return dtCal;
                }
            }

            // Reached when either data call reports failure.
            return null;
        }

        /// <summary>
        /// Returns an image tag for Event_Blue_0030.gif under _imgDir, using p_Alt as the alt
        /// attribute exactly as given.
        /// </summary>
        private string Blue0030(string p_Alt)
        {
            return "<img src=\"" + _imgDir + "Event_Blue_0030.gif\" border=0 alt=\"" + p_Alt + "\">";
        }

        /// <summary>
        /// Same as Blue0030 but for Event_Blue_00.gif.
        /// </summary>
        private string Blue00(string p_Alt)
        {
            return "<img src=\"" + _imgDir + "Event_Blue_00.gif\" border=0 alt=\"" + p_Alt + "\">";
        }

        /// <summary>
        /// Same as Blue0030 but for Event_Blue_30.gif.
        /// </summary>
        private string Blue30(string p_Alt)
        {
            return "<img src=\"" + _imgDir + "Event_Blue_30.gif\" border=0 alt=\"" + p_Alt + "\">";
        }



        /// <summary>
        /// Returns 1 when p_SearchDt lies strictly between p_StartDt and p_EndDt and 0 otherwise;
        /// the extracted day, month, year, hour and minute values and p_SearchHour do not affect
        /// the result.
        /// </summary>
        private int CheckTime(DateTime p_StartDt, DateTime p_EndDt, DateTime p_SearchDt, int p_SearchHour)
        {
            int search_day = p_SearchDt.Day;
            int search_month = p_SearchDt.Month;
            int search_year = p_SearchDt.Year;
            int dt_day = p_StartDt.Day;
            int dt_month = p_StartDt.Month;
            int dt_year = p_StartDt.Year;
            int dt_hour = p_StartDt.Hour;
            int dt_minute = p_StartDt.Minute;
            int dt_end_day = p_EndDt.Day;
            int dt_end_month = p_EndDt.Month;
            int dt_end_year = p_EndDt.Year;
            int dt_end_hour = p_EndDt.Hour;
            int dt_end_minute = p_EndDt.Minute;

            // Both comparisons are strict, so a search time equal to either end returns 0.
            if (p_StartDt < p_SearchDt && p_SearchDt < p_EndDt)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Creates an event after a fixed sequence of checks: type permission, rights to act for
        /// another user, text fields, the two hour codes, 12-to-24-hour conversion, start/end
        /// ordering and UTC conversion. Only then does it insert and optionally send a reminder.
        /// Returns true only when the insert succeeds; p_Msg carries text only for user-facing
        /// validation failures.
        /// </summary>
        public bool Add(int p_UserID, EventTypes p_EventType, EventViewTypes p_EventViewType,
                        EventReminder p_EmailReminder, EventHomePage p_HomePageFlag,
            int p_TimeZone, DateTime p_StartDt, string p_StartHr, EventAMPM p_StartAMPM, DateTime p_EndDt,
            string p_EndHr, EventAMPM p_EndAMPM, string p_Title, string p_Location, string p_Desc, out string p_Msg)
        {
            // Cleared first so every return path leaves p_Msg defined; permission and hour-code
            // failures return false with it still empty.
            p_Msg = string.Empty;

            ActionReturn retActionReturn;

            // Application and team events need their create flag. Personal events pass with either
            // the own-calendar flag or the Any flag for that privacy level, and enum values not
            // listed fall through with no check.
            switch (p_EventType)
            {
                case EventTypes.ApplicationEvent:
                    if (!VerifyEventApplicationCreatePermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to create an Application Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Add]", true);
                        return false;
                    }
                    break;
                case EventTypes.TeamEvent:
                    if (!VerifyEventTeamCreatePermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to create a Team Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Add]", true);
                        return false;
                    }
                    break;
                case EventTypes.PersonalPublicEvent:
                    if (!VerifyEventPersonalPublicCreatePermissions && !VerifyEventAnyPersonalPublicCreatePermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to create a Personal Public Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Add]", true);
                        return false;
                    }
                    break;
                case EventTypes.PersonalPrivateEvent:
                    if (!VerifyEventPersonalPrivateCreatePermissions && !VerifyEventAnyPersonalPrivateCreatePermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to create a Personal Private Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Add]", true);
                        return false;
                    }
                    break;
            }

            // Verify UserID passed is either the Contributing User(Default =0) or a diff valid user if AnyPersonal perm's.
            if (p_UserID != _userState.UserID)
            {
                // The only way we should be here is that this user has AnyPersonal Rights.
                // lets validate that's correct.
                if (!VerifyEventAnyPersonalPrivateCreatePermissions && !VerifyEventAnyPersonalPublicCreatePermissions)
                {
                    // Acting for a different user needs one of the two Any…Create flags, whatever
                    // event type was requested.
                    retActionReturn = new ActionReturn(false, "Error: User Tried to add an event for another person but does not have any permissions. EventBus.Add.", true);
                    return false;
                }

                // We validate the UserID incase they tampered with the data, no user should have been able to
                // modify the user dd except if they have Any perms, but even then, that dd should only have been for
                // a user part of this team.
                if (!ValidateUserIDWithThisTeam(p_UserID))
                {
                    // Even with Any rights, the target user must have a membership row in the
                    // session team, checked by ValidateUserIDWithThisTeam.
                    retActionReturn = new ActionReturn(false, "Error: User tried to add event for another person but this person does not belong to this Team. Possible hacking. EventBus.Add.", true);
                    return false;
                }

            }

            // Validate Event Title.
            if (!DataValidation.Validate(p_Title, DataValidation.ValidationString(), 1, 255))
            {
                // The title is checked against ValidationString with bounds 1 and 255, while
                // location and description below use 0. Each failure returns false with its own
                // message for the user.
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Add [Event Title].");
                p_Msg = "Error: Event Title contains bad data.";
                return false;
            }

            // Validate Event Location.
            if (!DataValidation.Validate(p_Location, DataValidation.ValidationString(), 0, 255))
            {
                // The location check uses bounds 0 and 255.
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Add [Event Location].");
                p_Msg = "Error: Event Location contains bad data.";
                return false;
            }

            // Validate Event Description.
            if (!DataValidation.Validate(p_Desc, DataValidation.ValidationString(), 0, 10000))
            {
                // The description check uses bounds 0 and 10000; its user message refers to the
                // field as Comments.
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Add [Event Description].");
                p_Msg = "Error: Event Comments contains bad data.";
                return false;
            }



            // Validate Start Hour
            try
            {

                // The start code is converted to an int and cast to EventHour, and only the listed
                // enum members are accepted. Any other number returns false with an empty p_Msg,
                // and a conversion exception is swallowed by the catch and also returns false.
                switch ((EventHour)ConvertNull.ToInt32(p_StartHr))
                {
                    case EventHour.Hour_1:
                        break;
                    case EventHour.Hour_130:
                        break;
                    case EventHour.Hour_2:
                        break;
                    case EventHour.Hour_230:
                        break;
                    case EventHour.Hour_3:
                        break;
                    case EventHour.Hour_330:
                        break;
                    case EventHour.Hour_4:
                        break;
                    case EventHour.Hour_430:
                        break;
                    case EventHour.Hour_5:
                        break;
                    case EventHour.Hour_530:
                        break;
                    case EventHour.Hour_6:
                        break;
                    case EventHour.Hour_630:
                        break;
                    case EventHour.Hour_7:
                        break;
                    case EventHour.Hour_730:
                        break;
                    case EventHour.Hour_8:
                        break;
                    case EventHour.Hour_830:
                        break;
                    case EventHour.Hour_9:
                        break;
                    case EventHour.Hour_930:
                        break;
                    case EventHour.Hour_10:
                        break;
                    case EventHour.Hour_1030:
                        break;
                    case EventHour.Hour_11:
                        break;
                    case EventHour.Hour_1130:
                        break;
                    case EventHour.Hour_12:
                        break;
                    case EventHour.Hour_1230:
                        break;
                    default:
                        return false;
                }
            }
            catch
            {
                // Any exception from the conversion returns false without a message or log entry.
                return false;
            }

            // Validate End Hour
            try
            {
                // Same whitelist as the start code, applied to the end code.
                switch ((EventHour)ConvertNull.ToInt32(p_EndHr))
                {
                    case EventHour.Hour_1:
                        break;
                    case EventHour.Hour_130:
                        break;
                    case EventHour.Hour_2:
                        break;
                    case EventHour.Hour_230:
                        break;
                    case EventHour.Hour_3:
                        break;
                    case EventHour.Hour_330:
                        break;
                    case EventHour.Hour_4:
                        break;
                    case EventHour.Hour_430:
                        break;
                    case EventHour.Hour_5:
                        break;
                    case EventHour.Hour_530:
                        break;
                    case EventHour.Hour_6:
                        break;
                    case EventHour.Hour_630:
                        break;
                    case EventHour.Hour_7:
                        break;
                    case EventHour.Hour_730:
                        break;
                    case EventHour.Hour_8:
                        break;
                    case EventHour.Hour_830:
                        break;
                    case EventHour.Hour_9:
                        break;
                    case EventHour.Hour_930:
                        break;
                    case EventHour.Hour_10:
                        break;
                    case EventHour.Hour_1030:
                        break;
                    case EventHour.Hour_11:
                        break;
                    case EventHour.Hour_1130:
                        break;
                    case EventHour.Hour_12:
                        break;
                    case EventHour.Hour_1230:
                        break;
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }


            // really should never occur w/ DataValidation functions in place
            // but I like to validate it everywhere and keep us safe
            if (p_StartHr.Length != 4)
            {
                retActionReturn = new ActionReturn(false, "StartHr is not the correct length. [EventBus.Add]", true);
            }

            // The first two characters are the hour and the last two the minutes, so "0930" gives
            // hour 9 and minute 30. A string shorter than four characters makes Substring throw
            // ArgumentOutOfRangeException, which nothing in this method catches.
            int _StartHr = ConvertNull.ToInt32(p_StartHr.Substring(0, 2));
            int _StartMin = ConvertNull.ToInt32(p_StartHr.Substring(2, 2));

            // Converts to a 24-hour clock: 12 AM becomes 0, PM adds 12 except to 12. For example,
            // "0930" PM becomes 21:30, "1200" AM becomes 00:00 and "1200" PM stays 12:00.
            if (p_StartAMPM == EventAMPM.AM)
            {
                if (_StartHr == 12)
                {
                    _StartHr = 0;
                }
            }
            if (p_StartAMPM == EventAMPM.PM)
            {
                if (_StartHr != 12)
                {
                    _StartHr += 12;
                }
            }


            // really should never occurr w/ DataValidation functions in place
            // but I like to validate it everywhere and keep us safe
            if (p_EndHr.Length != 4)
            {
                retActionReturn = new ActionReturn(false, "EndHr is not the correct length. [EventBus.Add]", true);
            }

            // End hour and minute are split the same way, with the same four-character
            // requirement.
            int _EndHr = ConvertNull.ToInt32(p_EndHr.Substring(0, 2));
            int _EndMin = ConvertNull.ToInt32(p_EndHr.Substring(2, 2));


            // Same AM/PM rule as the start time, so "1230" AM becomes 00:30.
            if (p_EndAMPM == EventAMPM.AM)
            {
                if (_EndHr == 12)
                {
                    _EndHr = 0;
                }
            }
            if (p_EndAMPM == EventAMPM.PM)
            {
                if (_EndHr != 12)
                {
                    _EndHr += 12;
                }
            }


            // Check that the times arn't the same.
            if (p_StartDt.CompareTo(p_EndDt) == 0 && _StartHr == _EndHr && _StartMin == _EndMin)
            {
                // Rejects a zero-length event when both DateTime values compare equal and the
                // converted hour and minute match.
                p_Msg = "Error: Event Start [date and time] and End [date and time] are the same.";
                return false;
            }


            DateTime _StartDtUtc;
            DateTime _EndDtUtc;

            // Check Start is before End
            DateTime _tmpStart;
            DateTime _tmpEnd;
            try
            {
                // The DateTime constructor throws for impossible components; the catch below turns
                // that into a logged ActionReturn and a false result.
                _tmpStart = new DateTime(p_StartDt.Year, p_StartDt.Month, p_StartDt.Day, _StartHr, _StartMin, 0);
                _tmpEnd = new DateTime(p_EndDt.Year, p_EndDt.Month, p_EndDt.Day, _EndHr, _EndMin, 0);

                // Equal times were already rejected above, so a start at or after the end never
                // reaches the insert.
                if (_tmpStart > _tmpEnd)
                {
                    p_Msg = "Error: Event Start [date and time] must be before End [date and time].";
                    return false;
                }


                // Local times become UTC in the zone p_TimeZone; a conversion exception is caught
                // by the same catch block.
                TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];
                _StartDtUtc = tzs.ConvertLocalToUtc(p_TimeZone, _tmpStart);
                _EndDtUtc = tzs.ConvertLocalToUtc(p_TimeZone, _tmpEnd);
            }
            catch (Exception ex)
            {
                // The exception message is passed on with the method tag appended, and the caller
                // gets false with p_Msg still empty.
                retActionReturn = new ActionReturn(false, ex.Message + " in [EventBus.Add]", true);
                return false;
            }

            // Assign HomePageFlag
            bool homePageFlag;

            // Only No_DontShowOnHomePage gives false; every other EventHomePage value shows the
            // event on the home page.
            if (p_HomePageFlag == EventHomePage.No_DontShowOnHomePage)
            {
                homePageFlag = false;
            }
            else
            {
                homePageFlag = true;
            }


            // We are Good.
            int UserID = _userState.UserID;
            // A p_UserID of 0 keeps the session user as owner; any other value owns the event,
            // which the checks above allowed only with Any rights and team membership.
            if (p_UserID != 0)
            {
                UserID = p_UserID;
            }

            int NewEventID = 0;
            // Stores UTC times and the enum values as ints; the new event's id comes back through
            // NewEventID for the reminder step.
            retActionReturn = _damEvents.Insert(UserID, _userState.TeamID,
                                                _StartDtUtc, _EndDtUtc,
                                                (int)p_EventType, (int)p_EventViewType,
                                                homePageFlag, p_Title, p_Desc, p_Location,
                                                (int)p_EmailReminder, out NewEventID);

            // Handle Good (well mostly bad) Data Layer Ret.
            if (retActionReturn.Action)
            {
                // If we are here the new event was Saved to the Database
                // Check if we neet to Email for reminder.
                if (p_EmailReminder == EventReminder.Yes_SendReminder && NewEventID != 0)
                {
                    // A reminder is sent only when one was requested and the insert returned a
                    // non-zero id.
                    SendEmailReminder(NewEventID);
                }

                return true;
            }

            // A failed insert returns false with p_Msg empty.
            return false;

        }


        /// <summary>
        /// Filters the full event-type list from Combo down to the types the user may create. Each
        /// row keeps the source order and its OptionValue and OptionText; rows whose value is not 1
        /// to 4 are dropped.
        /// </summary>
        public DataTable GetEventTypeCreateCbo()
        {
            Combo cboThemes = new Combo();
            DataTable dtEventType = cboThemes.GetEventType();

            DataTable dtEventCbo = new DataTable();
            dtEventCbo.Columns.Add("OptionValue", typeof(string));
            dtEventCbo.Columns.Add("OptionText", typeof(string));

            for (int i = 0; i < dtEventType.Rows.Count; i++)
            {
                // Value 1 is paired with the application create flag.
                if (ConvertNull.ToInt32(Db.getString(dtEventType, i, "OptionValue")) == 1)
                {
                    if (VerifyEventApplicationCreatePermissions)
                    {
                        DataRow newRow = dtEventCbo.NewRow();
                        newRow["OptionValue"] = Db.getString(dtEventType, i, "OptionValue");
                        newRow["OptionText"] = Db.getString(dtEventType, i, "OptionText");
                        dtEventCbo.Rows.Add(newRow);
                    }
                }

                // Value 2 is paired with the team create flag.
                if (ConvertNull.ToInt32(Db.getString(dtEventType, i, "OptionValue")) == 2)
                {
                    if (VerifyEventTeamCreatePermissions)
                    {
                        DataRow newRow = dtEventCbo.NewRow();
                        newRow["OptionValue"] = Db.getString(dtEventType, i, "OptionValue");
                        newRow["OptionText"] = Db.getString(dtEventType, i, "OptionText");
                        dtEventCbo.Rows.Add(newRow);
                    }
                }

                // Value 3 is allowed with either the personal-public or the any-personal-public
                // create flag.
                if (ConvertNull.ToInt32(Db.getString(dtEventType, i, "OptionValue")) == 3)
                {
                    if (VerifyEventPersonalPublicCreatePermissions ||
                        VerifyEventAnyPersonalPublicCreatePermissions)
                    {
                        DataRow newRow = dtEventCbo.NewRow();
                        newRow["OptionValue"] = Db.getString(dtEventType, i, "OptionValue");
                        newRow["OptionText"] = Db.getString(dtEventType, i, "OptionText");
                        dtEventCbo.Rows.Add(newRow);
                    }
                }

                // Value 4 is allowed with either the personal-private or the any-personal-private
                // create flag.
                if (ConvertNull.ToInt32(Db.getString(dtEventType, i, "OptionValue")) == 4)
                {
                    if (VerifyEventPersonalPrivateCreatePermissions ||
                        VerifyEventAnyPersonalPrivateCreatePermissions)
                    {
                        DataRow newRow = dtEventCbo.NewRow();
                        newRow["OptionValue"] = Db.getString(dtEventType, i, "OptionValue");
                        newRow["OptionText"] = Db.getString(dtEventType, i, "OptionText");
                        dtEventCbo.Rows.Add(newRow);
                    }
                }

            }
            // Can be empty when the user has no create flags; it is never null.
            return dtEventCbo;
        }

        /// <summary>
        /// Builds a member combo with the session user first and then every other team member by id
        /// and full name. Returns null when the name query fails.
        /// </summary>
        public DataTable GetTeamMemberCbo()
        {
            UserDetailsDAM damUsersDetails = new UserDetailsDAM();
            DataTable dtTeamMembers = new DataTable();
            ActionReturn actreturn = damUsersDetails.GetAllNamesByTeamID(_userState.TeamID, out dtTeamMembers);

            // Disposed before the result is checked, because only the already-filled DataTable is
            // read after this point.
            if (damUsersDetails != null)
            {
                damUsersDetails.Dispose();
                damUsersDetails = null;
            }

            if (actreturn.Action)
            {
                // Create new Datatable and current User Row
                DataTable dtMembers = new DataTable();
                dtMembers.Columns.Add("OptionValue", typeof(string));
                dtMembers.Columns.Add("OptionText", typeof(string));

                DataRow newRow;
                // The current user's row comes from session data rather than the query, so it is
                // present even if the query omits that user.
                newRow = dtMembers.NewRow();
                newRow["OptionValue"] = _userState.UserID.ToString();
                newRow["OptionText"] = _userState.FirstName + " " + _userState.LastName;
                dtMembers.Rows.Add(newRow);

                for (int i = 0; i < dtTeamMembers.Rows.Count; i++)
                {
                    // Don't add dup rows..
                    if (_userState.UserID != Db.getInt32(dtTeamMembers, i, "UserID"))
                    {
                        // Rows whose UserID equals the session user are skipped, so that user
                        // appears only once, at the top.
                        newRow = dtMembers.NewRow();
                        newRow["OptionValue"] = Db.getString(dtTeamMembers, i, "UserID");
                        newRow["OptionText"] = Db.getString(dtTeamMembers, i, "FirstNm") + " " +
                            Db.getString(dtTeamMembers, i, "LastNm");
                        dtMembers.Rows.Add(newRow);
                    }
                }

                return dtMembers;
            }
            else
            {
                // A failed query gives null, not an empty table.
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the membership lookup succeeds and returns at least one row for
        /// p_UserID in the session team; any failure gives false.
        /// </summary>
        private bool ValidateUserIDWithThisTeam(int p_UserID)
        {
            DataTable dtUserTeam = new DataTable();
            TeamsXUsersDAM damTeamUsers = new TeamsXUsersDAM();
            // The result table is filled through a ref parameter; the data object is disposed
            // before the rows are inspected.
            ActionReturn actRtn = damTeamUsers.GetUserByUserIDTeamID(p_UserID, _userState.TeamID, ref dtUserTeam);
            if (damTeamUsers != null)
            {
                damTeamUsers.Dispose();
                damTeamUsers = null;
            }

            if (actRtn.Action)
            {
                // Any positive row count passes, so several membership rows still count as a
                // match.
                if (dtUserTeam.Rows.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lists one member's events for calendar display as rows of start, end, name and id in
        /// local time. Events that cross midnight are split into one row per day. Returns null when
        /// p_UserID is not exactly once a member of the session team, and an empty table when the
        /// events query fails.
        /// </summary>
        public DataTable GetByDate(int p_TimeZoneCode, DateTime p_DisplayStartDt, int p_NumberOfDays,
                                    int p_UserID, bool p_ThisTeamOnlyFlag)
        {
            // validate userid $ team is were good. this makes sure for separate teams the userid deleted and matches the team sent

            DataTable dtrUser = new DataTable();
            TeamsXUsersDAM damTeamUsers = new TeamsXUsersDAM();
            // Looks up p_UserID within the session's team, so any id from outside that team fails
            // here before any event is read.
            ActionReturn actReturn = damTeamUsers.GetUserByUserIDTeamID(p_UserID, _userState.TeamID, ref dtrUser);
            if (damTeamUsers != null)
            {
                damTeamUsers.Dispose();
                damTeamUsers = null;
            }

            if (!actReturn.Action)
            {
                return null;
            }
            // Zero rows or more than one row both count as failure, and the method returns null.
            if (dtrUser.Rows.Count != 1)
            {
                actReturn = new ActionReturn(false, "Error, User attempted to get Events by Date for a Member that does not belong to this team. Possible Tampering.",
                                             true);
                return null;
            } 


            // Populate dates for calendar.
            DataTable dtCom = new DataTable();
            dtCom.Columns.Add("start", typeof(DateTime));
            dtCom.Columns.Add("end", typeof(DateTime));
            dtCom.Columns.Add("name", typeof(string));
            dtCom.Columns.Add("id", typeof(string));

            DataTable dtEvents = new DataTable();

            // Titles of private events are shown only on the user's own calendar or with the
            // any-personal-private view flag; otherwise they are replaced by "Private Event".
            bool SeePrivate = false;

            if (_userState.UserID == p_UserID)
            {
                SeePrivate = true;
            }
            else
            {
                if (VerifyEventAnyPersonalPrivateViewPermissions)
                {
                    SeePrivate = true;
                }
            }



            DateTime _Today = DateTime.Now;

            // The window runs from local midnight of the display date to 23:59:59 that day.
            DateTime dtUtcStart = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                p_DisplayStartDt.Day, 0, 0, 0);
            DateTime dtUtcEnd = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                p_DisplayStartDt.Day, 23, 59, 59);

            // The window end is extended by p_NumberOfDays, so 6 covers seven local days and 0
            // covers only the display date.
            dtUtcEnd = dtUtcEnd.AddDays(p_NumberOfDays);

            TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];

            // From here on both bounds are UTC, which is what the events query expects.
            dtUtcStart = tzs.ConvertLocalToUtc(p_TimeZoneCode, dtUtcStart);
            dtUtcEnd = tzs.ConvertLocalToUtc(p_TimeZoneCode, dtUtcEnd);


            // 0 = Team Member Events + Team Public Events I can see
            // UserID + Userstatedto Team + Date + Branch A) Personal Public and Personal Private. 
            // Branch B) Any Personal Public and Any Personal Private, and Team Events.
            int GetWhichTeam = 0;
            // The team argument is 0 unless the caller asks for this team only, in which case the
            // session TeamID is passed.
            if (p_ThisTeamOnlyFlag)
            {
                GetWhichTeam = _userState.TeamID;
            }


            // The events data object applies the user and team scope; this method only reshapes
            // what it returns.
            actReturn = _damEvents.GetUserEvents(p_UserID, GetWhichTeam,
                                                 dtUtcStart, dtUtcEnd, out dtEvents);

            if (actReturn.Action)
            {
                DateTime dtStart;
                DateTime dtEnd;

                DateTime dtSearch;
                DateTime dtStartSearch;
                DateTime dtEndSearch;

                DateTime dtDisplayEnd;

                // Used as the stop point for multi-day loops; it keeps p_DisplayStartDt's time of
                // day and falls back to the start itself when p_NumberOfDays is 0 or negative.
                if (p_NumberOfDays > 0)
                {
                    dtDisplayEnd = p_DisplayStartDt.AddDays(p_NumberOfDays);
                }
                else
                {
                    dtDisplayEnd = p_DisplayStartDt;
                }



                int j;
                // Each event gives one row when it starts and ends on the same local date, and one
                // row per covered day otherwise.
                for (int i = 0; i < dtEvents.Rows.Count; i++)
                {

                    // Converted back to the caller's zone, so the day split below follows local
                    // calendar dates, not UTC dates.
                    dtStart = tzs.ConvertUtcToLocal(p_TimeZoneCode,
                            Db.getDateTime(dtEvents, i, "StartUtcDt"));

                    dtEnd = tzs.ConvertUtcToLocal(p_TimeZoneCode,
                        Db.getDateTime(dtEvents, i, "EndUtcDt"));

                    // Get Entire Events
                    if (dtStart.Year != dtEnd.Year || dtStart.Month != dtEnd.Month || dtStart.Day != dtEnd.Day)
                    {
                        // check for everything before our dates..   98% of the time it'll continue.
                        if (dtUtcStart.CompareTo(dtStart) < 0 && dtStart.CompareTo(dtUtcEnd) < 0)
                        {
                            // The first segment runs from the event's local start to 23:59:59 of
                            // that same day.
                            DataRow newRow = dtCom.NewRow();
                            newRow["id"] = Db.getInt32(dtEvents, i, "EventID");
                            newRow["start"] = dtStart;
                            newRow["end"] = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 23, 59, 59);
                            // The same naming rule appears in every branch: private events show
                            // the title only when SeePrivate is true, and all other types always
                            // show the title.
                            if (Db.getInt32(dtEvents, i, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                            {
                                // Private Event, NAME IS OWNERS NAME IF USER HAS VIEWANYPRIVATE PERMISSIONS
                                if (SeePrivate)
                                {
                                    newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                }
                                else
                                {
                                    newRow["name"] = "Private Event";
                                }
                            }
                            else
                            {
                                newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                            }
                            dtCom.Rows.Add(newRow);


                            // This is going to start with Today and continue to loop until we've gotten
                            // up to our end point.
                            dtSearch = dtStart;
                            dtStartSearch = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day,
                                                                          0, 0, 0);
                            dtEndSearch = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day,
                                                                         23, 59, 59);
                            // fict use as temp..
                            j = 0;

                            // we aren't on the event itself, move it to the next
                            dtSearch = dtSearch.AddDays(1);
                            // All three cursors move one day ahead, so the loop begins with the
                            // day after the start. j is already 1 at that point, so this branch
                            // yields at most ten rows in total.
                            dtStartSearch = dtStartSearch.AddDays(1);
                            dtEndSearch = dtEndSearch.AddDays(1);

                            j++;

                            // For a start at 22:00 on day D and an end at 03:00 on day D+2, the
                            // rows are D 22:00–23:59:59, D+1 00:00–23:59:59 and D+2 00:00–03:00.
                            // The D+2 row appears only if dtDisplayEnd reaches D+2 23:59:59,
                            // because the loop test runs after each full day.
                            do
                            {

                                // Check if this is the event
                                if (dtSearch.Year == dtEnd.Year && dtSearch.Month == dtEnd.Month &&
                                    dtSearch.Day == dtEnd.Day)
                                {
                                    newRow = dtCom.NewRow();
                                    newRow["id"] = Db.getInt32(dtEvents, i, "EventID");
                                    // On the event's last local day the segment runs from midnight
                                    // to the real end, and break stops the loop.
                                    newRow["start"] = dtStartSearch;
                                    newRow["end"] = dtEnd;
                                    if (Db.getInt32(dtEvents, i, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                    {
                                        // Private Event, NAME IS OWNERS NAME IF USER HAS VIEWANYPRIVATE PERMISSIONS
                                        if (SeePrivate)
                                        {
                                            newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                        }
                                        else
                                        {
                                            newRow["name"] = "Private Event";
                                        }
                                    }
                                    else
                                    {
                                        newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                    }
                                    dtCom.Rows.Add(newRow);
                                    break;
                                }

                                // Any day before the end day gets a full-day segment from 00:00:00
                                // to 23:59:59.
                                newRow = dtCom.NewRow();
                                newRow["id"] = Db.getInt32(dtEvents, i, "EventID");
                                newRow["start"] = dtStartSearch;
                                newRow["end"] = dtEndSearch;
                                if (Db.getInt32(dtEvents, i, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                {
                                    // Private Event, NAME IS OWNERS NAME IF USER HAS VIEWANYPRIVATE PERMISSIONS
                                    if (SeePrivate)
                                    {
                                        newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                    }
                                    else
                                    {
                                        newRow["name"] = "Private Event";
                                    }
                                }
                                else
                                {
                                    newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                }
                                dtCom.Rows.Add(newRow);





                                // Keep on Going..
                                dtSearch = dtSearch.AddDays(1);
                                dtStartSearch = dtStartSearch.AddDays(1);
                                dtEndSearch = dtEndSearch.AddDays(1);

                                j++;


                            } while (dtEndSearch.CompareTo(dtDisplayEnd) <= 0 && j < 10);
                        }
                        else
                        {
                            // Taken for multi-day events whose local start fails the window test
                            // above; segments are counted from midnight of the display start date
                            // instead of from the event's start.
                            dtSearch = p_DisplayStartDt;
                            dtStartSearch = new DateTime(p_DisplayStartDt.Year, p_DisplayStartDt.Month,
                                                                          p_DisplayStartDt.Day, 0, 0, 0);
                            // This cursor starts at 23:59:59 of the event's end date, and the loop
                            // test compares it with dtDisplayEnd.
                            dtEndSearch = new DateTime(dtEnd.Year, dtEnd.Month,
                                                                         dtEnd.Day, 23, 59, 59);
                            // fict use as temp..
                            j = 0;
                            DataRow newRow;

                            // A do-while loop, so at least one row is added even when the stop
                            // test already fails; j starts at 0 here, allowing up to ten rows.
                            do
                            {

                                // Check if this is the event
                                if (dtSearch.Year == dtEnd.Year && dtSearch.Month == dtEnd.Month &&
                                    dtSearch.Day == dtEnd.Day)
                                {
                                    newRow = dtCom.NewRow();
                                    newRow["id"] = Db.getInt32(dtEvents, i, "EventID");
                                    newRow["start"] = dtStartSearch;
                                    newRow["end"] = dtEnd;
                                    if (Db.getInt32(dtEvents, i, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                    {
                                        // Private Event, NAME IS OWNERS NAME IF USER HAS VIEWANYPRIVATE PERMISSIONS
                                        if (SeePrivate)
                                        {
                                            newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                        }
                                        else
                                        {
                                            newRow["name"] = "Private Event";
                                        }
                                    }
                                    else
                                    {
                                        newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                    }
                                    dtCom.Rows.Add(newRow);
                                    break;
                                }

                                newRow = dtCom.NewRow();
                                newRow["id"] = Db.getInt32(dtEvents, i, "EventID");
                                newRow["start"] = dtStartSearch;
                                newRow["end"] = dtEndSearch;
                                if (Db.getInt32(dtEvents, i, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                {
                                    // Private Event, NAME IS OWNERS NAME IF USER HAS VIEWANYPRIVATE PERMISSIONS
                                    if (SeePrivate)
                                    {
                                        newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                    }
                                    else
                                    {
                                        newRow["name"] = "Private Event";
                                    }
                                }
                                else
                                {
                                    newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                                }
                                dtCom.Rows.Add(newRow);


                                // Keep on Going..
                                dtSearch = dtSearch.AddDays(1);
                                dtStartSearch = dtStartSearch.AddDays(1);
                                dtEndSearch = dtEndSearch.AddDays(1);

                                j++;


                            } while (dtEndSearch.CompareTo(dtDisplayEnd) <= 0 && j < 10);
                        }
                    }
                    else
                    {
                        // Events that start and end on the same local date produce a single row
                        // with their converted times.
                        DataRow newRow = dtCom.NewRow();
                        newRow["id"] = Db.getInt32(dtEvents, i, "EventID");
                        newRow["start"] = dtStart;
                        newRow["end"] = dtEnd;
                        if (Db.getInt32(dtEvents, i, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                        {
                            // Private Event, NAME IS OWNERS NAME IF USER HAS VIEWANYPRIVATE PERMISSIONS
                            if (SeePrivate)
                            {
                                newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                            }
                            else
                            {
                                newRow["name"] = "Private Event";
                            }
                        }
                        else
                        {
                            newRow["name"] = Db.getString(dtEvents, i, "EventTitle");
                        }
                        dtCom.Rows.Add(newRow);
                    }
                }


            }


            // Reached both after filling rows and when the events query fails, so callers see an
            // empty table rather than null in that case.
            return dtCom;
        }

        /// <summary>
        /// Returns the stored event row when the session user may modify it, and null otherwise.
        /// Modify also calls this as a gate before updating. Every return path disposes the
        /// events-by-user data object first.
        /// </summary>
        public DataTable GetEventForModify(int p_EventID)
        {
            DataTable dtEvent = new DataTable();
            EventsXUsersDAM damEventsXUsers = new EventsXUsersDAM();

            // The stored row, not any caller value, decides which permission rules apply.
            ActionReturn actReturn = _damEvents.GetByID(p_EventID, out dtEvent);
            if (actReturn.Action)
            {
                if (dtEvent.Rows.Count == 1)
                {
                    // EventType values other than ApplicationEvent and TeamEvent all take the
                    // personal (default) path.
                    switch ((EventTypes)Db.getInt32(dtEvent, 0, "EventType"))
                    {
                        case EventTypes.ApplicationEvent:
                            // Application events need only the modify flag; no team link is
                            // checked.
                            if (!VerifyEventApplicationModifyPermissions)
                            {
                                actReturn = new ActionReturn(false,
                                                             "Error: User attempted to get an Application Wide Event for Modification but User does not have these rights",
                                                             true);
                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                return null;
                            }
                            break;
                        case EventTypes.TeamEvent:
                            // Team events also need a link row carrying the session team, checked
                            // through the events-by-user data object below.
                            if (!VerifyEventTeamModifyPermissions)
                            {
                                actReturn = new ActionReturn(false,
                                                             "Error: User attempted to get an Team Wide Event for Modification but User does not have these rights",
                                                             true);
                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                return null;
                            }

                            DataTable dtTeam = new DataTable();
                            // Fills dtTeam with the event's link rows; a match on TeamID with any
                            // one of them is enough.
                            actReturn = damEventsXUsers.GetByEventID(p_EventID, ref dtTeam);
                            if (actReturn.Action)
                            {
                                if (dtTeam.Rows.Count > 0)
                                {
                                    bool ValidateTeamID = false;
                                    for (int i = 0; i < dtTeam.Rows.Count; i++)
                                    {
                                        // Stops at the first link row whose TeamID equals the
                                        // session team.
                                        if (Db.getInt32(dtTeam, i, "TeamID") == _userState.TeamID)
                                        {
                                            ValidateTeamID = true;
                                            break;
                                        }
                                    }

                                    if (!ValidateTeamID)
                                    {
                                        if (damEventsXUsers != null)
                                        {
                                            damEventsXUsers.Dispose();
                                            damEventsXUsers = null;
                                        }
                                        return null;
                                    }
                                }
                                else
                                {
                                    if (damEventsXUsers != null)
                                    {
                                        damEventsXUsers.Dispose();
                                        damEventsXUsers = null;
                                    }
                                    return null;
                                }
                            }
                            break;
                        default:
                            // Personal events must have exactly one link row; zero or several rows
                            // return null.
                            DataTable dtPersonal = new DataTable();

                            actReturn = damEventsXUsers.GetByEventID(p_EventID, ref dtPersonal);
                            if (actReturn.Action)
                            {
                                if (dtPersonal.Rows.Count == 1)
                                {
                                    // Validate that this person is a user of this team
                                    // and that the UserID exists.
                                    if (Db.getInt32(dtPersonal, 0, "TeamID") != _userState.TeamID)
                                    {
                                        if (damEventsXUsers != null)
                                        {
                                            damEventsXUsers.Dispose();
                                            damEventsXUsers = null;
                                        }
                                        return null;
                                    }

                                    // An owner may always open their own personal event for
                                    // change, with no modify flag needed; others need the Any
                                    // modify flag for that privacy level.
                                    if (Db.getInt32(dtPersonal, 0, "UserID") == _userState.UserID)
                                    {
                                        // This was our personal event so nothing needs to be done
                                    }
                                    else
                                    {
                                        // Check permissions and get out if none
                                        if (Db.getInt32(dtEvent, 0, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                        {
                                            // PersonalPrivate
                                            if (!VerifyEventAnyPersonalPrivateModifyPermissions)
                                            {
                                                // A private event of another user requires the
                                                // any-personal-private modify flag.
                                                actReturn = new ActionReturn(false,
                                                                             "Error: User attempted to get a Personal Private Event of another User for Modification but User does not have these rights",
                                                                             true);
                                                if (damEventsXUsers != null)
                                                {
                                                    damEventsXUsers.Dispose();
                                                    damEventsXUsers = null;
                                                }
                                                return null;
                                            }
                                        }
                                        else
                                        {
                                            //PersonalPublic
                                            if (!VerifyEventAnyPersonalPublicModifyPermissions)
                                            {
                                                // A public event of another user requires the
                                                // any-personal-public modify flag.
                                                actReturn = new ActionReturn(false,
                                                                             "Error: User attempted to get a Personal Public Event of another User for Modification but User does not have these rights",
                                                                             true);
                                                if (damEventsXUsers != null)
                                                {
                                                    damEventsXUsers.Dispose();
                                                    damEventsXUsers = null;
                                                }
                                                return null;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (damEventsXUsers != null)
                                    {
                                        damEventsXUsers.Dispose();
                                        damEventsXUsers = null;
                                    }
                                    return null;
                                }
                            }
                            break;
                    }

                    // Every passing path releases the data object before returning the event row.
                    if (damEventsXUsers != null)
                    {
                        damEventsXUsers.Dispose();
                        damEventsXUsers = null;
                    }

                    return dtEvent;
                }
            }

            if (damEventsXUsers != null)
            {
                damEventsXUsers.Dispose();
                damEventsXUsers = null;
            }

            // Also reached when the lookup fails or does not return exactly one row.
            return null;
        }

        /// <summary>
        /// Session user's id, read directly from the state loaded in the constructor.
        /// </summary>
        public int GetThisUserID()
        {
            return _userState.UserID;
        }

        /// <summary>
        /// First and last name of the session user joined by one space.
        /// </summary>
        public string GetThisUserNm()
        {
            return _userState.FirstName + " " + _userState.LastName;
        }

        /// <summary>
        /// Returns the full name of a personal event's owner, or an empty string for any other
        /// type, a missing event or a failed lookup. It goes from event to owner link, then by the
        /// owner's guid to user details.
        /// </summary>
        public string GetUserName(int p_EventID)
        {
            DataTable dtEvent = new DataTable();

            ActionReturn actReturn = _damEvents.GetByID(p_EventID, out dtEvent);
            if (!actReturn.Action)
            {
                return string.Empty;
            }
            if (dtEvent.Rows.Count != 1)
            {
                return string.Empty;
            }

            // Application and team events have no single owner, so only the two personal types
            // continue.
            int _EventType = Db.getInt32(dtEvent, 0, "EventType");

            if (_EventType != (int)EventTypes.PersonalPublicEvent && _EventType != (int)EventTypes.PersonalPrivateEvent)
            {
                return string.Empty;
            }

            EventsXUsersDAM damEventsXUsers = new EventsXUsersDAM();
            // dtEvent is reused as the ref target, so from here it holds the owner link rows
            // instead of the event row.
            actReturn = damEventsXUsers.GetUsersByEventID(p_EventID, ref dtEvent);
            if (damEventsXUsers != null)
            {
                damEventsXUsers.Dispose();
                damEventsXUsers = null;
            }


            if (actReturn.Action)
            {
                if (dtEvent.Rows.Count == 1)
                {
                    // The owner is found by the link row's UserGuid rather than by UserID.
                    string UserGuid = ConvertNull.ToGuidString(Db.getString(dtEvent, 0, "UserGuid"));

                    UserDetailsDAM damUserDetails = new UserDetailsDAM();
                    DataTable dtUserDetails = new DataTable();

                    actReturn = damUserDetails.GetByGuid(UserGuid, out dtUserDetails);
                    if (damUserDetails != null)
                    {
                        damUserDetails.Dispose();
                        damUserDetails = null;
                    }
                    if (actReturn.Action)
                    {
                        if (dtUserDetails.Rows.Count == 1)
                        {
                            // Requires exactly one user-detail row; the name is first and last
                            // name joined by a space.
                            return Db.getString(dtUserDetails, 0, "FirstNm") + " " + Db.getString(dtUserDetails, 0, "LastNm");
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Updates an event with the same validation and conversion steps as Add, but with modify
        /// permissions. It also checks a positive event id, passes the stored event through
        /// GetEventForModify and requires a positive concurrency id. p_EventType is used only in
        /// the permission switch and is not passed to Update.
        /// </summary>
        public bool Modify(int p_EventID, EventTypes p_EventType, EventViewTypes p_EventViewType,
                        EventReminder p_EmailReminder, EventHomePage p_HomePageFlag,
            int p_TimeZone, DateTime p_StartDt, string p_StartHr, EventAMPM p_StartAMPM, DateTime p_EndDt,
            string p_EndHr, EventAMPM p_EndAMPM, string p_Title, string p_Location, string p_Desc,
            int p_ConcurrencyID, out string p_Msg)
        {
            p_Msg = string.Empty;

            ActionReturn retActionReturn;

            // To get to this point the User had VEIW permission,
            // to modify first check permissions and exit if not allowed
            // only exception is if the even therein is a personal and was
            // created by the user, then user still may modify it even if no perms
            switch (p_EventType)
            {
                // The caller-supplied type picks which modify flag is checked first;
                // GetEventForModify then applies the stored event's own type.
                case EventTypes.ApplicationEvent:
                    if (!VerifyEventApplicationModifyPermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to Modify an Application Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Modify]", true);
                        return false;
                    }
                    break;
                case EventTypes.TeamEvent:
                    if (!VerifyEventTeamModifyPermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to Modify a Team Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Modify]", true);
                        return false;
                    }
                    break;
                case EventTypes.PersonalPublicEvent:
                    if (!VerifyEventPersonalPublicModifyPermissions && !VerifyEventAnyPersonalPublicModifyPermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to Modify a Personal Public Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Modify]", true);
                        return false;
                    }
                    break;
                case EventTypes.PersonalPrivateEvent:
                    if (!VerifyEventPersonalPrivateModifyPermissions && !VerifyEventAnyPersonalPrivateModifyPermissions)
                    {
                        retActionReturn = new ActionReturn(false, "User attempted to Modify a Personal Private Event but doesn't have permissions. Possible QueryString Tampering. [EventBus.Modify]", true);
                        return false;
                    }
                    break;
            }


            // Ids below 1 are rejected before any database access.
            if (p_EventID < 1)
            {
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Modify [EventID].");
                p_Msg = "Error: EventID contains bad data.";
                return false;
            }
            // Re-reads the stored event and applies its type, team and ownership rules, so a
            // mismatched p_EventType cannot bypass checks on the stored row.
            if (GetEventForModify(p_EventID) == null)
            {
                retActionReturn = new ActionReturn(false, "User attempted to Modify an Event without rights to the stored Event. [EventBus.Modify]", true);
                return false;
            }
            // The concurrency id goes to Update unchanged; values below 1 are refused here.
            if (p_ConcurrencyID < 1)
            {
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Modify [ConcurrencyID].");
                p_Msg = "Error: CCID contains bad data.";
                return false;
            }

            // Validate Event Title.
            if (!DataValidation.Validate(p_Title, DataValidation.ValidationString(), 1, 255))
            {
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Modify [Event Title].");
                p_Msg = "Error: Event Title contains bad data.";
                return false;
            }

            // Validate Event Location.
            if (!DataValidation.Validate(p_Location, DataValidation.ValidationString(), 0, 255))
            {
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Modify [Event Location].");
                p_Msg = "Error: Event Location contains bad data.";
                return false;
            }

            // Validate Event Description.
            if (!DataValidation.Validate(p_Desc, DataValidation.ValidationString(), 0, 10000))
            {
                retActionReturn = new ActionReturn(false, "Error: Bad Data passed to EventBus.Modify [Event Description].");
                p_Msg = "Error: Event Comments contains bad data.";
                return false;
            }

  

            // Validate Start Hour
            try
            {

                // Same EventHour whitelist as in Add; an unlisted code or a conversion exception
                // returns false with no message.
                switch ((EventHour)ConvertNull.ToInt32(p_StartHr))
                {
                    case EventHour.Hour_1:
                        break;
                    case EventHour.Hour_130:
                        break;
                    case EventHour.Hour_2:
                        break;
                    case EventHour.Hour_230:
                        break;
                    case EventHour.Hour_3:
                        break;
                    case EventHour.Hour_330:
                        break;
                    case EventHour.Hour_4:
                        break;
                    case EventHour.Hour_430:
                        break;
                    case EventHour.Hour_5:
                        break;
                    case EventHour.Hour_530:
                        break;
                    case EventHour.Hour_6:
                        break;
                    case EventHour.Hour_630:
                        break;
                    case EventHour.Hour_7:
                        break;
                    case EventHour.Hour_730:
                        break;
                    case EventHour.Hour_8:
                        break;
                    case EventHour.Hour_830:
                        break;
                    case EventHour.Hour_9:
                        break;
                    case EventHour.Hour_930:
                        break;
                    case EventHour.Hour_10:
                        break;
                    case EventHour.Hour_1030:
                        break;
                    case EventHour.Hour_11:
                        break;
                    case EventHour.Hour_1130:
                        break;
                    case EventHour.Hour_12:
                        break;
                    case EventHour.Hour_1230:
                        break;
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }

            // Validate End Hour
            try
            {
                switch ((EventHour)ConvertNull.ToInt32(p_EndHr))
                {
                    case EventHour.Hour_1:
                        break;
                    case EventHour.Hour_130:
                        break;
                    case EventHour.Hour_2:
                        break;
                    case EventHour.Hour_230:
                        break;
                    case EventHour.Hour_3:
                        break;
                    case EventHour.Hour_330:
                        break;
                    case EventHour.Hour_4:
                        break;
                    case EventHour.Hour_430:
                        break;
                    case EventHour.Hour_5:
                        break;
                    case EventHour.Hour_530:
                        break;
                    case EventHour.Hour_6:
                        break;
                    case EventHour.Hour_630:
                        break;
                    case EventHour.Hour_7:
                        break;
                    case EventHour.Hour_730:
                        break;
                    case EventHour.Hour_8:
                        break;
                    case EventHour.Hour_830:
                        break;
                    case EventHour.Hour_9:
                        break;
                    case EventHour.Hour_930:
                        break;
                    case EventHour.Hour_10:
                        break;
                    case EventHour.Hour_1030:
                        break;
                    case EventHour.Hour_11:
                        break;
                    case EventHour.Hour_1130:
                        break;
                    case EventHour.Hour_12:
                        break;
                    case EventHour.Hour_1230:
                        break;
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }

            // really should never occurr w/ DataValidation functions in place
            // but I like to validate it everywhere and keep us safe
            if (p_StartHr.Length != 4)
            {
                retActionReturn = new ActionReturn(false, "StartHr is not the correct length. [EventBus.Modify]", true);
            }

            // Four-character code: the first two characters are the hour and the last two the
            // minutes, so "0130" gives 1 and 30.
            int _StartHr = ConvertNull.ToInt32(p_StartHr.Substring(0, 2));
            int _StartMin = ConvertNull.ToInt32(p_StartHr.Substring(2, 2));

            // 12 AM becomes hour 0 and PM adds 12 except to 12, matching Add.
            if (p_StartAMPM == EventAMPM.AM)
            {
                if (_StartHr == 12)
                {
                    _StartHr = 0;
                }
            }
            if (p_StartAMPM == EventAMPM.PM)
            {
                if (_StartHr != 12)
                {
                    _StartHr += 12;
                }
            }


            // really should never occurr w/ DataValidation functions in place
            // but I like to validate it everywhere and keep us safe
            if (p_EndHr.Length != 4)
            {
                retActionReturn = new ActionReturn(false, "EndHr is not the correct length. [EventBus.Modify]", true);
            }

            int _EndHr = ConvertNull.ToInt32(p_EndHr.Substring(0, 2));
            int _EndMin = ConvertNull.ToInt32(p_EndHr.Substring(2, 2));


            if (p_EndAMPM == EventAMPM.AM)
            {
                if (_EndHr == 12)
                {
                    _EndHr = 0;
                }
            }
            if (p_EndAMPM == EventAMPM.PM)
            {
                if (_EndHr != 12)
                {
                    _EndHr += 12;
                }
            }


            // Check that the times arn't the same.
            if (p_StartDt.CompareTo(p_EndDt) == 0 && _StartHr == _EndHr && _StartMin == _EndMin)
            {
                // Same zero-length check as Add, based on equal dates and identical hour and
                // minute.
                p_Msg = "Error: Event Start [date and time] and End [date and time] are the same.";
                return false;
            }


            DateTime _StartDtUtc;
            DateTime _EndDtUtc;

            // Check Start is before End
            DateTime _tmpStart;
            DateTime _tmpEnd;
            try
            {
                // An out-of-range component throws and is reported by the catch below.
                _tmpStart = new DateTime(p_StartDt.Year, p_StartDt.Month, p_StartDt.Day, _StartHr, _StartMin, 0);
                _tmpEnd = new DateTime(p_EndDt.Year, p_EndDt.Month, p_EndDt.Day, _EndHr, _EndMin, 0);

                if (_tmpStart > _tmpEnd)
                {
                    p_Msg = "Error: Event Start [date and time] must be before End [date and time].";
                    return false;
                }


                TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];
                _StartDtUtc = tzs.ConvertLocalToUtc(p_TimeZone, _tmpStart);
                _EndDtUtc = tzs.ConvertLocalToUtc(p_TimeZone, _tmpEnd);
                // Clears only the local reference; the shared converter stays in application
                // state.
                tzs = null;
            }
            catch (Exception ex)
            {
                retActionReturn = new ActionReturn(false, ex.Message + " in [EventBus.Modify]", true);
                return false;
            }


            // Assign HomePageFlag
            bool homePageFlag;

            if (p_HomePageFlag == EventHomePage.No_DontShowOnHomePage)
            {
                homePageFlag = false;
            }
            else
            {
                homePageFlag = true;
            }

            // The update sends UTC times, view type, home-page flag, text fields, reminder setting
            // and the concurrency id; the data layer decides how the concurrency id is matched.
            retActionReturn = _damEvents.Update(p_EventID, _StartDtUtc, _EndDtUtc, 
                                                (int)p_EventViewType, homePageFlag, 
                                                p_Title, p_Desc, p_Location, (int) p_EmailReminder,
                                                p_ConcurrencyID);

            // We finally got past the gauntlet to Save the data.
            if (retActionReturn.Action)
            {
                // The reminder is started again for this event after each successful update that
                // requests one.
                if (p_EmailReminder == EventReminder.Yes_SendReminder && p_EventID != 0)
                {
                    SendEmailReminder(p_EventID);
                }

                return true;

            }

            return false;
        }


        /// <summary>
        /// Returns the event for display together with edit, delete and add flags for the viewer.
        /// Other teams' events and other users' private or public events the viewer may not see
        /// come back as a copy with title, description and location replaced. Returns null when
        /// access is refused outright or the lookups fail.
        /// </summary>
        public DataTable GetEventForView(int p_EventID, out bool p_EditPerm, out bool p_DelPerm, out bool p_AddPerm)
        {
            // All three flags start false and are only turned on by the type-specific checks
            // below.
            p_EditPerm = false;
            p_DelPerm = false;
            p_AddPerm = false;
            DataTable dtEvent = new DataTable();
            EventsXUsersDAM damEventsXUsers = new EventsXUsersDAM();

            // Looks up the event by id; anything other than exactly one row ends with null.
            ActionReturn actReturn = _damEvents.GetByID(p_EventID, out dtEvent);
            if (actReturn.Action)
            {
                if (dtEvent.Rows.Count == 1)
                {
                    switch ((EventTypes)Db.getInt32(dtEvent, 0, "EventType"))
                    {
                        case EventTypes.ApplicationEvent:
                            // Application events need the view flag; the three flags then copy the
                            // application modify, delete and create flags.
                            if (!VerifyEventApplicationViewPermissions)
                            {
                                actReturn = new ActionReturn(false,
                                                             "Error: User attempted to get an Application Wide Event for view but User does not have these rights",
                                                             true);
                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                return null;
                            }
                            if (VerifyEventApplicationModifyPermissions)
                            {
                                p_EditPerm = true;
                            }
                            if (VerifyEventApplicationDeletePermissions)
                            {
                                p_DelPerm = true;
                            }
                            if (VerifyEventApplicationCreatePermissions)
                            {
                                p_AddPerm = true;
                            }
                            break;
                        case EventTypes.TeamEvent:
                            if (!VerifyEventTeamViewPermissions)
                            {
                                actReturn = new ActionReturn(false,
                                                             "Error: User attempted to get a Team Wide Event for view but User does not have these rights",
                                                             true);
                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                return null;
                            }

                            DataTable dtTeam = new DataTable();
                            // Team events with no link rows return null; a lookup failure skips
                            // the team check and keeps the original row.
                            actReturn = damEventsXUsers.GetByEventID(p_EventID, ref dtTeam);
                            if (actReturn.Action)
                            {
                                if (dtTeam.Rows.Count > 0)
                                {
                                    bool ValidateTeamID = false;
                                    for (int i = 0; i < dtTeam.Rows.Count; i++)
                                    {
                                        // A match on any one link row's TeamID keeps the original,
                                        // unmasked row.
                                        if (Db.getInt32(dtTeam, i, "TeamID") == _userState.TeamID)
                                        {
                                            ValidateTeamID = true;
                                            break;
                                        }
                                    }

                                    if (!ValidateTeamID)
                                    {
                                        // Return Teams events from different Teams that is still a TeamEvent since everyone can see these
                                        DataTable dtReturnTeam = new DataTable();
                                        // The masked copy keeps the same columns as the stored
                                        // row, except that it sets its own text placeholders.
                                        dtReturnTeam.Columns.Add("EventID", typeof (int));
                                        dtReturnTeam.Columns.Add("StartUtcDt", typeof (DateTime));
                                        dtReturnTeam.Columns.Add("EndUtcDt", typeof (DateTime));
                                        dtReturnTeam.Columns.Add("EventType", typeof (int));
                                        dtReturnTeam.Columns.Add("EventViewType", typeof (int));
                                        dtReturnTeam.Columns.Add("HomePageFlag", typeof (bool));
                                        dtReturnTeam.Columns.Add("EventTitle", typeof (string));
                                        dtReturnTeam.Columns.Add("EventDesc", typeof (string));
                                        dtReturnTeam.Columns.Add("Location", typeof (string));
                                        dtReturnTeam.Columns.Add("Reminder", typeof (int));

                                        for (int i = 0; i < dtEvent.Rows.Count; i++)
                                        {
                                            DataRow newRow = dtReturnTeam.NewRow();
                                            newRow["EventID"] = Db.getInt32(dtEvent, i, "EventID");
                                            newRow["StartUtcDt"] = Db.getDateTime(dtEvent, i, "StartUtcDt");
                                            newRow["EndUtcDt"] = Db.getDateTime(dtEvent, i, "EndUtcDt");
                                            newRow["EventType"] = Db.getInt32(dtEvent, i, "EventType");
                                            newRow["EventViewType"] = Db.getInt32(dtEvent, i, "EventViewType");
                                            newRow["HomePageFlag"] = Db.getBoolean(dtEvent, i, "HomePageFlag");
                                            // Only the three text columns are replaced; id, times,
                                            // type, view type, home-page flag and reminder are
                                            // copied as stored.
                                            newRow["EventTitle"] = "Event Hidden - Different Team";
                                            newRow["EventDesc"] = "Event Hidden - Different Team";
                                            newRow["Location"] = "Event Hidden - Different Team";
                                            newRow["Reminder"] = Db.getInt32(dtEvent, i, "Reminder");
                                            dtReturnTeam.Rows.Add(newRow);
                                        }
                                        // Pass back NonModified DataTable.
                                        dtEvent = dtReturnTeam;
                                    }
                                }
                                else
                                {
                                    // Zero link rows for a team event means no team owns it, and
                                    // the view is refused.
                                    if (damEventsXUsers != null)
                                    {
                                        damEventsXUsers.Dispose();
                                        damEventsXUsers = null;
                                    }
                                    return null;
                                }
                            }

                            // The flags depend only on the team permission flags, even when the
                            // row was masked for another team.
                            if (VerifyEventTeamModifyPermissions)
                            {
                                p_EditPerm = true;
                            }
                            if (VerifyEventTeamDeletePermissions)
                            {
                                p_DelPerm = true;
                            }
                            if (VerifyEventTeamCreatePermissions)
                            {
                                p_AddPerm = true;
                            }

                            break;
                        default:
                            DataTable dtPersonal = new DataTable();

                            // Personal events, and any type not matched above, must have exactly
                            // one link row.
                            actReturn = damEventsXUsers.GetByEventID(p_EventID, ref dtPersonal);
                            if (actReturn.Action)
                            {
                                if (dtPersonal.Rows.Count == 1)
                                {
                                    // Validate userid exist and is on this team
                                    if (Db.getInt32(dtPersonal, 0, "TeamID") != _userState.TeamID)
                                    {
                                        // Return Teams events from different Teams that is still a TeamEvent since everyone can see these
                                        DataTable dtReturnTeam = new DataTable();
                                        // An event owned by another team is replaced by the masked
                                        // copy, but the checks below still run and can set flags.
                                        dtReturnTeam.Columns.Add("EventID", typeof(int));
                                        dtReturnTeam.Columns.Add("StartUtcDt", typeof(DateTime));
                                        dtReturnTeam.Columns.Add("EndUtcDt", typeof(DateTime));
                                        dtReturnTeam.Columns.Add("EventType", typeof(int));
                                        dtReturnTeam.Columns.Add("EventViewType", typeof(int));
                                        dtReturnTeam.Columns.Add("HomePageFlag", typeof(bool));
                                        dtReturnTeam.Columns.Add("EventTitle", typeof(string));
                                        dtReturnTeam.Columns.Add("EventDesc", typeof(string));
                                        dtReturnTeam.Columns.Add("Location", typeof(string));
                                        dtReturnTeam.Columns.Add("Reminder", typeof(int));

                                        for (int i = 0; i < dtEvent.Rows.Count; i++)
                                        {
                                            DataRow newRow = dtReturnTeam.NewRow();
                                            newRow["EventID"] = Db.getInt32(dtEvent, i, "EventID");
                                            newRow["StartUtcDt"] = Db.getDateTime(dtEvent, i, "StartUtcDt");
                                            newRow["EndUtcDt"] = Db.getDateTime(dtEvent, i, "EndUtcDt");
                                            newRow["EventType"] = Db.getInt32(dtEvent, i, "EventType");
                                            newRow["EventViewType"] = Db.getInt32(dtEvent, i, "EventViewType");
                                            newRow["HomePageFlag"] = Db.getBoolean(dtEvent, i, "HomePageFlag");
                                            newRow["EventTitle"] = "Event Hidden - Different Team";
                                            newRow["EventDesc"] = "Event Hidden - Different Team";
                                            newRow["Location"] = "Event Hidden - Different Team";
                                            newRow["Reminder"] = Db.getInt32(dtEvent, i, "Reminder");
                                            dtReturnTeam.Rows.Add(newRow);
                                        }
                                        // Pass back NonModified DataTable.
                                        dtEvent = dtReturnTeam;
                                    }


                                    // The owner gets all three flags regardless of any permission
                                    // setting.
                                    if (Db.getInt32(dtPersonal, 0, "UserID") == _userState.UserID)
                                    {
                                        p_AddPerm = true;
                                        p_DelPerm = true;
                                        p_EditPerm = true;
                                    }
                                    else
                                    {
                                        // EventType is read from dtEvent, which may already be the
                                        // masked copy; the copy keeps EventType, so this test
                                        // still holds.
                                        if (Db.getInt32(dtEvent, 0, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                        {
                                            // PersonalPrivate
                                            if (!VerifyEventAnyPersonalPrivateViewPermissions)
                                            {
                                                // Without the any-personal-private view flag,
                                                // another user's private event is returned with its
                                                // text replaced by the private placeholder.
                                                DataTable dtReturnTeam = new DataTable();
                                                dtReturnTeam.Columns.Add("EventID", typeof (int));
                                                dtReturnTeam.Columns.Add("StartUtcDt", typeof (DateTime));
                                                dtReturnTeam.Columns.Add("EndUtcDt", typeof (DateTime));
                                                dtReturnTeam.Columns.Add("EventType", typeof (int));
                                                dtReturnTeam.Columns.Add("EventViewType", typeof (int));
                                                dtReturnTeam.Columns.Add("HomePageFlag", typeof (bool));
                                                dtReturnTeam.Columns.Add("EventTitle", typeof (string));
                                                dtReturnTeam.Columns.Add("EventDesc", typeof (string));
                                                dtReturnTeam.Columns.Add("Location", typeof (string));
                                                dtReturnTeam.Columns.Add("Reminder", typeof (int));
                                                for (int i = 0; i < dtEvent.Rows.Count; i++)
                                                {
                                                    DataRow newRow = dtReturnTeam.NewRow();
                                                    newRow["EventID"] = Db.getInt32(dtEvent, i, "EventID");
                                                    newRow["StartUtcDt"] = Db.getDateTime(dtEvent, i, "StartUtcDt");
                                                    newRow["EndUtcDt"] = Db.getDateTime(dtEvent, i, "EndUtcDt");
                                                    newRow["EventType"] = Db.getInt32(dtEvent, i, "EventType");
                                                    newRow["EventViewType"] = Db.getInt32(dtEvent, i, "EventViewType");
                                                    newRow["HomePageFlag"] = Db.getBoolean(dtEvent, i, "HomePageFlag");
                                                    newRow["EventTitle"] = "Event Hidden - Private Event";
                                                    newRow["EventDesc"] = "Event Hidden - Private Event";
                                                    newRow["Location"] = "Event Hidden - Private Event";
                                                    newRow["Reminder"] = Db.getInt32(dtEvent, i, "Reminder");
                                                    dtReturnTeam.Rows.Add(newRow);
                                                }
                                                // Pass back NonModified DataTable.
                                                dtEvent = dtReturnTeam;
                                            }

                                            // Edit, delete and add follow the any-personal-private
                                            // flags even when the text was hidden.
                                            if (VerifyEventAnyPersonalPrivateModifyPermissions)
                                            {
                                                p_EditPerm = true;
                                            }
                                            if (VerifyEventAnyPersonalPrivateDeletePermissions)
                                            {
                                                p_DelPerm = true;
                                            }
                                            if (VerifyEventAnyPersonalPrivateCreatePermissions)
                                            {
                                                p_AddPerm = true;
                                            }

                                        }
                                        else
                                        {
                                            //PersonalPublic
                                            if (!VerifyEventAnyPersonalPublicViewPermissions)
                                            {
                                                // Public events of other users also use the private
                                                // placeholder text when the any-personal-public view
                                                // flag is missing.
                                                DataTable dtReturnTeam = new DataTable();
                                                dtReturnTeam.Columns.Add("EventID", typeof(int));
                                                dtReturnTeam.Columns.Add("StartUtcDt", typeof(DateTime));
                                                dtReturnTeam.Columns.Add("EndUtcDt", typeof(DateTime));
                                                dtReturnTeam.Columns.Add("EventType", typeof(int));
                                                dtReturnTeam.Columns.Add("EventViewType", typeof(int));
                                                dtReturnTeam.Columns.Add("HomePageFlag", typeof(bool));
                                                dtReturnTeam.Columns.Add("EventTitle", typeof(string));
                                                dtReturnTeam.Columns.Add("EventDesc", typeof(string));
                                                dtReturnTeam.Columns.Add("Location", typeof(string));
                                                dtReturnTeam.Columns.Add("Reminder", typeof(int));
                                                for (int i = 0; i < dtEvent.Rows.Count; i++)
                                                {
                                                    DataRow newRow = dtReturnTeam.NewRow();
                                                    newRow["EventID"] = Db.getInt32(dtEvent, i, "EventID");
                                                    newRow["StartUtcDt"] = Db.getDateTime(dtEvent, i, "StartUtcDt");
                                                    newRow["EndUtcDt"] = Db.getDateTime(dtEvent, i, "EndUtcDt");
                                                    newRow["EventType"] = Db.getInt32(dtEvent, i, "EventType");
                                                    newRow["EventViewType"] = Db.getInt32(dtEvent, i, "EventViewType");
                                                    newRow["HomePageFlag"] = Db.getBoolean(dtEvent, i, "HomePageFlag");
                                                    newRow["EventTitle"] = "Event Hidden - Private Event";
                                                    newRow["EventDesc"] = "Event Hidden - Private Event";
                                                    newRow["Location"] = "Event Hidden - Private Event";
                                                    newRow["Reminder"] = Db.getInt32(dtEvent, i, "Reminder");
                                                    dtReturnTeam.Rows.Add(newRow);
                                                }
                                                // Pass back NonModified DataTable.
                                                dtEvent = dtReturnTeam;
                                            }

                                            // The three flags follow the any-personal-public
                                            // modify, delete and create flags.
                                            if (VerifyEventAnyPersonalPublicModifyPermissions)
                                            {
                                                p_EditPerm = true;
                                            }
                                            if (VerifyEventAnyPersonalPublicDeletePermissions)
                                            {
                                                p_DelPerm = true;
                                            }
                                            if (VerifyEventAnyPersonalPublicCreatePermissions)
                                            {
                                                p_AddPerm = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (damEventsXUsers != null)
                                    {
                                        damEventsXUsers.Dispose();
                                        damEventsXUsers = null;
                                    }
                                    return null;
                                }
                            }
                            break;
                    }

                    if (damEventsXUsers != null)
                    {
                        damEventsXUsers.Dispose();
                        damEventsXUsers = null;
                    }

                    // Returns either the stored row or a masked copy; the data object is already
                    // released at this point.
                    return dtEvent;
                }
            }

            if (damEventsXUsers != null)
            {
                damEventsXUsers.Dispose();
                damEventsXUsers = null;
            }

            return null;
        }

        /// <summary>
        /// Deletes an event after the same team and ownership checks as GetEventForModify, but with
        /// delete permissions. It then writes an informational log entry describing the removed
        /// event. p_Msg is set to empty at the start and not changed on any path.
        /// </summary>
        public bool Delete(int p_EventID, out string p_Msg)
        {
            p_Msg = string.Empty;

            DataTable dtEvent = new DataTable();
            EventsXUsersDAM damEventsXUsers = new EventsXUsersDAM();

            // The first read decides permissions; a second read after the checks supplies the
            // values for the log entry.
            ActionReturn actReturn = _damEvents.GetByID(p_EventID, out dtEvent);
            if (actReturn.Action)
            {
                if (dtEvent.Rows.Count == 1)
                {
                    switch ((EventTypes)Db.getInt32(dtEvent, 0, "EventType"))
                    {
                        case EventTypes.ApplicationEvent:
                            // Application events need only the application delete flag.
                            if (!VerifyEventApplicationDeletePermissions)
                            {
                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                actReturn = new ActionReturn(false,
                                                             "Error: User attempted to delete an Application Wide Event but User does not have these rights",
                                                             true);
                                return false;
                            }
                            break;
                        case EventTypes.TeamEvent:
                            if (!VerifyEventTeamDeletePermissions)
                            {
                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                actReturn = new ActionReturn(false,
                                                             "Error: User attempted to delete a Team Wide Event but User does not have these rights",
                                                             true);
                                return false;
                            }

                            DataTable dtTeam = new DataTable();
                            // A team event needs a link row carrying the session team; zero rows
                            // or no match return false.
                            actReturn = damEventsXUsers.GetByEventID(p_EventID, ref dtTeam);
                            if (actReturn.Action)
                            {
                                if (dtTeam.Rows.Count > 0)
                                {
                                    bool ValidateTeamID = false;
                                    for (int i = 0; i < dtTeam.Rows.Count; i++)
                                    {
                                        if (Db.getInt32(dtTeam, i, "TeamID") == _userState.TeamID)
                                        {
                                            ValidateTeamID = true;
                                            break;
                                        }
                                    }

                                    if (!ValidateTeamID)
                                    {
                                        if (damEventsXUsers != null)
                                        {
                                            damEventsXUsers.Dispose();
                                            damEventsXUsers = null;
                                        }
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (damEventsXUsers != null)
                                    {
                                        damEventsXUsers.Dispose();
                                        damEventsXUsers = null;
                                    }
                                    return false;
                                }
                            }
                            break;
                        default:
                            DataTable dtPersonal = new DataTable();

                            actReturn = damEventsXUsers.GetByEventID(p_EventID, ref dtPersonal);
                            if (actReturn.Action)
                            {
                                // Personal events need exactly one link row, with the session
                                // TeamID, before ownership is checked.
                                if (dtPersonal.Rows.Count == 1)
                                {
                                    // Validate that this person is a user of this team
                                    // and that the UserID exists.
                                    if (Db.getInt32(dtPersonal, 0, "TeamID") != _userState.TeamID)
                                    {
                                        if (damEventsXUsers != null)
                                        {
                                            damEventsXUsers.Dispose();
                                            damEventsXUsers = null;
                                        }
                                        return false;
                                    }

                                    // Owners may delete their own personal events with no delete
                                    // flag; others need the Any delete flag for that privacy
                                    // level.
                                    if (Db.getInt32(dtPersonal, 0, "UserID") == _userState.UserID)
                                    {
                                        // This was our personal event so nothing needs to be done
                                    }
                                    else
                                    {
                                        // Check permissions and get out if none
                                        if (Db.getInt32(dtEvent, 0, "EventType") == (int)EventTypes.PersonalPrivateEvent)
                                        {
                                            // PersonalPrivate
                                            if (!VerifyEventAnyPersonalPrivateDeletePermissions)
                                            {
                                                actReturn = new ActionReturn(false,
                                                                             "Error: User attempted to delete a Personal Private Event of another User but User does not have these rights",
                                                                             true);
                                                if (damEventsXUsers != null)
                                                {
                                                    damEventsXUsers.Dispose();
                                                    damEventsXUsers = null;
                                                }
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            //PersonalPublic
                                            if (!VerifyEventAnyPersonalPublicDeletePermissions)
                                            {
                                                actReturn = new ActionReturn(false,
                                                                             "Error: User attempted to delete a Personal Public Event of another User but User does not have these rights",
                                                                             true);
                                                if (damEventsXUsers != null)
                                                {
                                                    damEventsXUsers.Dispose();
                                                    damEventsXUsers = null;
                                                }
                                                return false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (damEventsXUsers != null)
                                    {
                                        damEventsXUsers.Dispose();
                                        damEventsXUsers = null;
                                    }
                                    return false;
                                }
                            }
                            break;
                    }

                    // The event is read again right before deletion; the delete goes ahead only if
                    // exactly one row comes back.
                    DataTable dtoldEvent = new DataTable();
                    actReturn = _damEvents.GetByID(p_EventID, out dtoldEvent);
                    if ( actReturn.Action)
                    {
                        if (dtoldEvent.Rows.Count == 1)
                        {
                            // The log entry is written only after a successful delete, so a failed
                            // delete leaves no log entry.
                            actReturn = _damEvents.DeleteByID(p_EventID);
                            if (actReturn.Action)
                            {
                                // Resets the shared builder before composing the log text.
                                ClearSb();                                
                                Combo cboCommon = new Combo();

                                // The log text has the form "Event deleted by User.
                                // EventType=[<type text>], EventTitle=[<title>],
                                // StartUtcDt=[<utc>], EndUtcDt=[<utc>]." and the times stay in
                                // UTC.
                                _sb.Append("Event deleted by User. ");
                                _sb.Append("EventType=[");
                                _sb.Append(cboCommon.GetEventTypeText(ConvertNull.ToString(Db.getInt32(dtoldEvent, 0, "EventType"))));
                                _sb.Append("], EventTitle=[");
                                _sb.Append(Db.getString(dtoldEvent, 0, "EventTitle"));
                                _sb.Append("], StartUtcDt=[");
                                _sb.Append(ConvertNull.ToString(Db.getDateTime(dtoldEvent, 0, "StartUtcDt")));
                                _sb.Append("], EndUtcDt=[");
                                _sb.Append(ConvertNull.ToString(Db.getDateTime(dtoldEvent, 0, "EndUtcDt")));
                                _sb.Append("].");

                                // The logger is created and disposed around one WriteInfo call.
                                EventLogger LogEvent = new EventLogger();
                                LogEvent.WriteInfo(_sb.ToString());
                                if (LogEvent != null)
                                {
                                    LogEvent.Dispose();
                                    LogEvent = null;
                                }


                                if (damEventsXUsers != null)
                                {
                                    damEventsXUsers.Dispose();
                                    damEventsXUsers = null;
                                }
                                
                                return true;
                            }
                        }
                    }
                }
            }

            if (damEventsXUsers != null)
            {
                damEventsXUsers.Dispose();
                damEventsXUsers = null;
            }
            // Every refusal or data failure ends here or in an earlier return false.
            return false;
        }




        
        #region Permission Area

        /// <summary>
        /// Each Verify… getter returns false when _userState is null and otherwise returns the
        /// matching flag; these four cover application-wide events, used by Add, Modify, Delete,
        /// the views and the create combo.
        /// </summary>
        public bool VerifyEventApplicationCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventApplicationCreate;
            }
        }

        /// <summary>
        /// Checked by Delete for application events and used to set the delete flag in
        /// GetEventForView.
        /// </summary>
        public bool VerifyEventApplicationDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventApplicationDelete;
            }
        }

        /// <summary>
        /// Checked by Modify and GetEventForModify for application events.
        /// </summary>
        public bool VerifyEventApplicationModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventApplicationModify;
            }
        }

        /// <summary>
        /// Only GetEventForView checks this before returning an application event.
        /// </summary>
        public bool VerifyEventApplicationViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventApplicationView;
            }
        }





        /// <summary>
        /// These four cover team events and follow the same null rule as the application group.
        /// </summary>
        public bool VerifyEventTeamCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventTeamCreate;
            }
        }

        public bool VerifyEventTeamDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventTeamDelete;
            }
        }

        public bool VerifyEventTeamModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventTeamModify;
            }
        }

        /// <summary>
        /// Only GetEventForView checks this for team events.
        /// </summary>
        public bool VerifyEventTeamViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventTeamView;
            }
        }





        /// <summary>
        /// Own-calendar private-event flags. Add and Modify accept either these or the matching Any
        /// flag for the private type.
        /// </summary>
        public bool VerifyEventPersonalPrivateCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPrivateCreate;
            }
        }

        public bool VerifyEventPersonalPrivateDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPrivateDelete;
            }
        }

        public bool VerifyEventPersonalPrivateModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPrivateModify;
            }
        }

        public bool VerifyEventPersonalPrivateViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPrivateView;
            }
        }





        /// <summary>
        /// Own-calendar public-event flags; the Any public flags can stand in for them.
        /// </summary>
        public bool VerifyEventPersonalPublicCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPublicCreate;
            }
        }

        public bool VerifyEventPersonalPublicDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPublicDelete;
            }
        }

        public bool VerifyEventPersonalPublicModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPublicModify;
            }
        }

        public bool VerifyEventPersonalPublicViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventPersonalPublicView;
            }
        }






        /// <summary>
        /// Flags for acting on other users' private events. Add also needs an Any create flag
        /// before creating an event for someone else.
        /// </summary>
        public bool VerifyEventAnyPersonalPrivateCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPrivateCreate;
            }
        }

        public bool VerifyEventAnyPersonalPrivateDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPrivateDelete;
            }
        }

        public bool VerifyEventAnyPersonalPrivateModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPrivateModify;
            }
        }

        /// <summary>
        /// Lets GetByDate show real titles of others' private events and lets GetEventForView
        /// return them unmasked.
        /// </summary>
        public bool VerifyEventAnyPersonalPrivateViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPrivateView;
            }
        }





        /// <summary>
        /// Flags for acting on other users' public events.
        /// </summary>
        public bool VerifyEventAnyPersonalPublicCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPublicCreate;
            }
        }

        public bool VerifyEventAnyPersonalPublicDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPublicDelete;
            }
        }

        public bool VerifyEventAnyPersonalPublicModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPublicModify;
            }
        }

        /// <summary>
        /// Without this, GetEventForView masks another user's public event text.
        /// </summary>
        public bool VerifyEventAnyPersonalPublicViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                return _userState.PermEventAnyPersonalPublicView;
            }
        }


        #endregion




        // Email Area

        private delegate void EndStateHandler(object sender);


        /// <summary>
        /// Starts a reminder state machine for one event of the session team, then runs a
        /// maintenance pass. Add and Modify call it only after their data call succeeds.
        /// </summary>
        public void SendEmailReminder(int p_EventID)
        {
            // The machine receives only the event id and session team id; it finds recipients and
            // content on its own.
            EventReminderStateMachine SendEmailReminderState = new EventReminderStateMachine();
            SendEmailReminderState.EventID = p_EventID;
            SendEmailReminderState.TeamID = _userState.TeamID;
            EventsBus.EndStateHandler endHandler = new EventsBus.EndStateHandler(ReachedEndStateEvent);
            // The handler is attached through the delegate's Invoke method, so
            // ReachedEndStateEvent runs when the machine reports its end state.
            SendEmailReminderState.ReachedEndState += endHandler.Invoke;
            // Subscription happens before Start, so an end state reached during Start still
            // reaches the handler.
            SendEmailReminderState.Start();

            // A MaintenanceBus is created and Perform runs on every reminder request, after the
            // state machine has started.
            MaintenanceBus mBus = new MaintenanceBus();
            mBus.Perform();
            mBus = null;
        }

        /// <summary>
        /// Called with the finished state machine as sender; it casts it back and disposes it.
        /// </summary>
        private void ReachedEndStateEvent(object sender)
        {
            EventReminderStateMachine SendEmailReminderState = (EventReminderStateMachine)sender;
            EventsBus.EndStateHandler endHandler = new EventsBus.EndStateHandler(ReachedEndStateEvent);
            SendEmailReminderState.ReachedEndState -= endHandler.Invoke;

            if (SendEmailReminderState != null)
            {
                // Disposes the machine that raised the end state.
                SendEmailReminderState.Dispose();
                SendEmailReminderState = null;
            }
        }





        // Used on the Session Timezone Roll
        public int GetThisUserTimeZoneNum
        {
            // Time-zone number from session state; GetTodayHomePage uses the same value for its
            // conversions.
            get { return _userState.TimeZoneNum; }
        }






        // Used On HomepageBus.cs
        // returns datatable as such columns
        // eventHref  (string)
        // eventText  (string) 
        public DataTable GetTodayHomePage()
        {
            // Builds homepage event links for the session user in a window from local midnight
            // today to 23:59:59 tomorrow. Only rows with HomePageFlag set are kept, and events
            // that cross midnight are split per day. Each row holds a hashed eventView.aspx link
            // and the text "start - end: title", in short-time format for the current culture.
            ActionReturn actReturn;
            UserPreferences userPref = new UserPreferences();

            int UserTimeZone = _userState.TimeZoneNum;
            // "Today" is the current UTC time converted to the user's zone, so it carries the
            // current time of day as well as the date.
            DateTime _Today = ((TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"]).ConvertUtcToLocal(UserTimeZone, DateTime.UtcNow);

            // change this value to change the number of days that page displays on the homeadmin page only
            int _DisplayNumOfDays = 1;

            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("eventHref", typeof(string));
            dtReturn.Columns.Add("eventText", typeof(string));

            // Every link starts with the application's virtual directory followed by the event
            // view page and "?", and the hashed "eID=<id>" query is appended after it.
            string _HrefStart = ConvertPaths.VirDir() + "/home/events/eventView.aspx?";

            DataRow newRow;

            // Populate dates for calendar.
            DataTable dtEvents = new DataTable();

            // The window runs from local midnight of today to 23:59:59, then is widened below.
            DateTime dtUtcStart = new DateTime(_Today.Year, _Today.Month,
                _Today.Day, 0, 0, 0);
            DateTime dtUtcEnd = new DateTime(_Today.Year, _Today.Month,
                _Today.Day, 23, 59, 59);
            // With _DisplayNumOfDays at 1 the window ends at 23:59:59 tomorrow, local time.
            dtUtcEnd = dtUtcEnd.AddDays(_DisplayNumOfDays);
            TimeZoneSourceCode.TimeZoneSource tzs = (TimeZoneSourceCode.TimeZoneSource)HttpContext.Current.Application["tzs"];

            // Converted to UTC for the query; the names only match their contents after this step.
            dtUtcStart = tzs.ConvertLocalToUtc(UserTimeZone, dtUtcStart);
            dtUtcEnd = tzs.ConvertLocalToUtc(UserTimeZone, dtUtcEnd);

            // Queries with both the session user and the session team, unlike GetByDate, which may
            // pass 0 for the team.
            actReturn = _damEvents.GetUserEvents(_userState.UserID, _userState.TeamID,
                                                 dtUtcStart, dtUtcEnd, out dtEvents);

            if (actReturn.Action)
            {
                DateTime dtStart;
                DateTime dtEnd;
                DateTime dtStartSearch;
                DateTime dtEndSearch;
                DateTime dtStopSearch;
                DateTime dtDisplayEnd;

                // The stop point is now plus one day in local time, because _Today keeps its time
                // of day.
                if (_DisplayNumOfDays > 0)
                {
                    dtDisplayEnd = _Today.AddDays(_DisplayNumOfDays);
                }
                else
                {
                    dtDisplayEnd = _Today;
                }

                int j;
                // Each homepage event produces one row on a single day and one row per covered day
                // otherwise.
                for (int i = 0; i < dtEvents.Rows.Count; i++)
                {
                    // only display 'homepage' events.
                    if (!Db.getBoolean(dtEvents, i, "HomePageFlag"))
                    {
                        // Events without the home-page flag are skipped before any conversion.
                        continue;
                    }

                    // Local times decide both the day split and the displayed times.
                    dtStart = tzs.ConvertUtcToLocal(UserTimeZone,
                            Db.getDateTime(dtEvents, i, "StartUtcDt"));

                    dtEnd = tzs.ConvertUtcToLocal(UserTimeZone,
                        Db.getDateTime(dtEvents, i, "EndUtcDt"));

                    // Get Entire Events
                    if (dtStart.Year != dtEnd.Year || dtStart.Month != dtEnd.Month || dtStart.Day != dtEnd.Day)
                    {
                        // check for everything before our dates..   98% of the time it'll continue.
                        if (dtUtcStart.CompareTo(dtStart) < 0 && dtStart.CompareTo(dtUtcEnd) < 0)
                        {
                            // The first row runs from the local start to 23:59:59 that day,
                            // linking to the event by its hashed id.
                            newRow = dtReturn.NewRow();
                            newRow["eventHref"] = _HrefStart +
                                        tamperProof.HashQueryString("eID=" +
                                            Db.getInt32(dtEvents, i, "EventID"));
                            ClearSb();
                            // In an en-US culture an event from 22:00 reads "10:00 PM - 11:59 PM:
                            // <title>", because short time drops the seconds.
                            _sb.Append(dtStart.ToShortTimeString() + " - " + new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 23, 59, 59).ToShortTimeString() + ": ");
                            _sb.Append(Db.getString(dtEvents, i, "EventTitle"));
                            newRow["eventText"] = _sb.ToString();
                            dtReturn.Rows.Add(newRow);


                            // This is going to start with Today and continue to loop until we've gotten
                            // up to our end point.
                            dtStartSearch = dtStart;
                            // In this branch dtEndSearch holds each day's midnight, dtStopSearch
                            // that day's 23:59:59, and dtStartSearch tracks the date used to find
                            // the end day.
                            dtEndSearch = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day,
                                                                          0, 0, 0);
                            dtStopSearch = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day,
                                                                         23, 59, 59);
                            // fict use as temp..
                            j = 0;

                            // we aren't on the event itself, move it to the next
                            dtStartSearch = dtStartSearch.AddDays(1);
                            dtEndSearch = dtEndSearch.AddDays(1);
                            dtStopSearch = dtStopSearch.AddDays(1);

                            j++;

                            // For an event from 22:00 today to 03:00 tomorrow, the first pass
                            // matches the end date and adds "12:00 AM - 3:00 AM: <title>" (en-US),
                            // then stops. The do-while runs that pass even when dtStopSearch is
                            // already past dtDisplayEnd.
                            do
                            {

                                // Check if this is the event
                                if (dtStartSearch.Year == dtEnd.Year && dtStartSearch.Month == dtEnd.Month &&
                                    dtStartSearch.Day == dtEnd.Day)
                                {
                                    newRow = dtReturn.NewRow();
                                    newRow["eventHref"] = _HrefStart +
                                                          tamperProof.HashQueryString("eID=" +
                                            Db.getInt32(dtEvents, i, "EventID"));
                                    ClearSb();
                                    // The last day's row runs from midnight to the real end time.
                                    _sb.Append(dtEndSearch.ToShortTimeString() + " - " + dtEnd.ToShortTimeString() + ": ");
                                    _sb.Append(Db.getString(dtEvents, i, "EventTitle"));
                                    newRow["eventText"] = _sb.ToString();
                                    dtReturn.Rows.Add(newRow);

                                    break;



                                }

                                newRow = dtReturn.NewRow();
                                newRow["eventHref"] = _HrefStart +
                                                      tamperProof.HashQueryString("eID=" +
                                            Db.getInt32(dtEvents, i, "EventID"));
                                ClearSb();
                                // A day before the end day shows midnight through 23:59:59, which
                                // short time renders as "12:00 AM - 11:59 PM" in en-US.
                                _sb.Append(dtEndSearch.ToShortTimeString() + " - " + dtStopSearch.ToShortTimeString() + ": ");
                                _sb.Append(Db.getString(dtEvents, i, "EventTitle"));
                                newRow["eventText"] = _sb.ToString();
                                dtReturn.Rows.Add(newRow);




                                // Keep on Going..
                                dtStartSearch = dtStartSearch.AddDays(1);
                                dtEndSearch = dtEndSearch.AddDays(1);
                                dtStopSearch = dtStopSearch.AddDays(1);

                                j++;


                            } while (dtStopSearch.CompareTo(dtDisplayEnd) <= 0 && j < 10);
                        }
                        else
                        {
                            // Taken for multi-day events whose local start fails the window test;
                            // rows count from today's midnight, and j starts at 0, allowing up to
                            // ten rows.
                            dtStartSearch = _Today;
                            dtEndSearch = new DateTime(_Today.Year, _Today.Month,
                                                                          _Today.Day, 0, 0, 0);
                            dtStopSearch = new DateTime(dtEnd.Year, dtEnd.Month,
                                                                         dtEnd.Day, 23, 59, 59);
                            // fict use as temp..
                            j = 0;

                            do
                            {

                                // Check if this is the event
                                if (dtStartSearch.Year == dtEnd.Year && dtStartSearch.Month == dtEnd.Month &&
                                    dtStartSearch.Day == dtEnd.Day)
                                {
                                    newRow = dtReturn.NewRow();
                                    newRow["eventHref"] = _HrefStart +
                                                          tamperProof.HashQueryString("eID=" +
                                            Db.getInt32(dtEvents, i, "EventID"));
                                    ClearSb();
                                    // The end-day row again runs from midnight to the real end
                                    // time.
                                    _sb.Append(dtEndSearch.ToShortTimeString() + " - " + dtEnd.ToShortTimeString() + ": ");
                                    _sb.Append(Db.getString(dtEvents, i, "EventTitle"));
                                    newRow["eventText"] = _sb.ToString();
                                    dtReturn.Rows.Add(newRow);

                                    break;
                                }

                                newRow = dtReturn.NewRow();
                                newRow["eventHref"] = _HrefStart +
                                                      tamperProof.HashQueryString("eID=" +
                                            Db.getInt32(dtEvents, i, "EventID"));
                                ClearSb();
                                _sb.Append(dtEndSearch.ToShortTimeString() + " - " + dtStopSearch.ToShortTimeString() + ": ");
                                _sb.Append(Db.getString(dtEvents, i, "EventTitle"));
                                newRow["eventText"] = _sb.ToString();
                                dtReturn.Rows.Add(newRow);



                                // Keep on Going..
                                dtStartSearch = dtStartSearch.AddDays(1);
                                dtEndSearch = dtEndSearch.AddDays(1);
                                dtStopSearch = dtStopSearch.AddDays(1);

                                j++;


                            } while (dtStopSearch.CompareTo(dtDisplayEnd) <= 0 && j < 10);
                        }
                    }
                    else
                    {
                        newRow = dtReturn.NewRow();
                        newRow["eventHref"] = _HrefStart +
                                                      tamperProof.HashQueryString("eID=" +
                                            Db.getInt32(dtEvents, i, "EventID"));
                        ClearSb();
                        // Single-day events give one row showing their local start and end in
                        // short-time form.
                        _sb.Append(dtStart.ToShortTimeString() + " - " + dtEnd.ToShortTimeString() + ": ");
                        _sb.Append(Db.getString(dtEvents, i, "EventTitle"));
                        newRow["eventText"] = _sb.ToString();
                        dtReturn.Rows.Add(newRow);
                    }
                }
            }

            if (userPref != null)
            {
                userPref.Dispose();
                userPref = null;
            }


            if (tzs != null)
            {
                tzs = null;
            }

            // Returns an empty table, never null, when the query fails or no event has the
            // home-page flag.
            return dtReturn;
        }



    }
}
