/*
 * Sends a calendar reminder for one event to every user linked to it. The work is split over three
 * states that the alarm message source advances one step per message. The first state only waits,
 * and the second state's EnterState does the work. That work loads the team and event, writes one
 * .ics file, and mails it with a filled HTML template to each user. The last state disposes the
 * shared mailer. The machine's public fields carry all inputs and shared objects, so EventID,
 * TeamID and the objects made in the constructor must be in place before the second state is
 * entered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Web;
using Desaware.StateCoder;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using TimeZoneSourceCode;
using System.Configuration;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// These attributes register the state classes by full name, and NextState switches by the
    /// short class name. Renaming a state class means changing its attribute string and every
    /// NextState call that targets it.
    /// </summary>
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.EventReminderFirstState")]
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.EventReminderSecondState")]
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.EventReminderLastState")]

    public class EventReminderStateMachine : StateMachine
    {
        /// <summary>
        /// Read only in the second state's EnterState. With the default of 0 for either ID, the
        /// team or event lookup is what decides whether anything is sent.
        /// </summary>
        public int EventID = 0;
        public int TeamID = 0;
        /// <summary>
        /// Created in the constructor, used once per recipient in the second state, and disposed
        /// and nulled by the last state.
        /// </summary>
        public EmailIPWorks EmailIPWorks = null;
        /// <summary>
        /// Directory for the generated .ics file. The file name is appended with no separator, so
        /// this path must already end in one.
        /// </summary>
        public string UploadPath = string.Empty;
        public EventsReminderStateMachineDAM damEventsReminderStateMachine = null;
        public string VirDir = string.Empty;
        /// <summary>
        /// The second state converts the event's UTC times into each member's zone with this, and
        /// gets the zone's display name from it.
        /// </summary>
        public TimeZoneSource ZoneSource = null;

        /// <summary>
        /// Builds every shared object up front, so the states only read fields and never create
        /// their own helpers.
        /// </summary>
        public EventReminderStateMachine()
            : base(StateMachineFlags.WarnErrorConditions | StateMachineFlags.IgnoreBadMessages)
        {
            // Turns on full library tracing for every state transition of this machine.
            SetTraceLevel(Desaware.StateCoder.SCTraceSwitch.TraceOptions.All);
            this.ActiveMessageSource = new AlarmMessageSource(TimeSpan.FromSeconds(5.0), TimeSpan.FromSeconds(5.0)); // 5 second delay between messages
            this.EmailIPWorks = new EmailIPWorks();
            this.damEventsReminderStateMachine = new EventsReminderStateMachineDAM();
            UploadPath = ConvertPaths.GetPath("uploadPath");
            VirDir = ConvertPaths.VirDir();
            // The time zone data path is the XML folder joined with the TimeZoneSource app
            // setting. A missing setting leaves only the folder path.
            ZoneSource = new TimeZoneSource(ConvertPaths.GetXmlPath() + ConfigurationManager.AppSettings["TimeZoneSource"]);
        }
    }

    #region EventReminderFirstState
    /// <summary>
    /// Initial state. Go right into the reminder.
    /// </summary>
    [InitialState]
    class EventReminderFirstState : State<EventReminderStateMachine>
    {
        /// <summary>
        /// The content and source of the message are ignored. The first message of any kind moves
        /// the machine to the second state, where the work is done.
        /// </summary>
        public override void MessageReceived(object message, IMessageSource source)
        {
            base.NextState("EventReminderSecondState");
        }

        /// <summary>
        /// Nothing happens on entry; the machine waits here for the first alarm message.
        /// </summary>
        public override void EnterState()
        {
        }

        /// <summary>
        /// Exceptions reported to this state are not acted on.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
        }
    }
    #endregion

    #region EventReminderSecondState

    /// <summary>
    /// Second State in state machine
    /// </summary>
    class EventReminderSecondState : State<EventReminderStateMachine>
    {

        /// <summary>
        /// After the second state's work, the next message of any kind moves on to the final state,
        /// which releases the mailer.
        /// </summary>
        public override void MessageReceived(object message, IMessageSource source)
        {
            base.NextState("EventReminderLastState");
        }

        /// <summary>
        /// Does the whole reminder pass on entry. Each failed check returns early with nothing
        /// sent, and the machine still moves on at the next message.
        /// </summary>
        public override void EnterState()
        {
            EmailIPWorks emailIPWorks;
            EventsReminderStateMachineDAM damEventReminderStateMachine;
            int teamID = 0;
            string fileName = string.Empty;
            int eventID = 0;
            string virDir = string.Empty;

            String teamNm = string.Empty;
            String eventTitle = string.Empty;
            string eventDesc = string.Empty;
            string location = string.Empty;
            DateTime startDt;
            DateTime endDt;
            DataTable dt_Team = null;
            DataTable dt_Event = null;
            DataTable dt_EventsXUsers = null;
            string fileICS = string.Empty;
            DataTable dt_User = null;
            String memberFirstNm = string.Empty;
            String memberLastNm = string.Empty;
            String memberEmailAddress = string.Empty;
            String timeZoneNm = string.Empty;
            int timeZoneNum = 0;
            TimeZoneSource tzs;
            TZSClass tzsClass;
            StringBuilder sb;

            try
            {
                sb = new StringBuilder();
                ConvHex convertHex = new ConvHex();
                // A missing time zone source, data object or mailer ends the pass before any
                // database call is made.
                tzs = Machine.ZoneSource;

                if (tzs == null)
                {
                    return;
                }

                damEventReminderStateMachine = Machine.damEventsReminderStateMachine;

                if (damEventReminderStateMachine == null)
                {
                    return;
                }

                emailIPWorks = Machine.EmailIPWorks;

                if (emailIPWorks == null)
                {
                    return;
                }

                teamID = Machine.TeamID;
                fileName = Machine.UploadPath;
                eventID = Machine.EventID;
                virDir = Machine.VirDir;

                #region Get Team Name
                dt_Team = damEventReminderStateMachine.GetTeam(teamID);

                if (dt_Team == null)
                {
                    return;
                }
                else
                {
                    // The team lookup must return exactly one row. Zero rows or several rows end
                    // the pass without mail.
                    if (dt_Team.Rows.Count == 1)
                    {
                        teamNm = Db.getString(dt_Team, 0, "TeamNm");
                    }
                    else
                    {
                        return;
                    }
                }
                #endregion

                #region Validate Team Name
                // A team row with an empty TeamNm is treated like a missing team.
                if (teamNm == string.Empty)
                {
                    return;
                }
                #endregion

                #region get Event Information.
                fileICS = string.Empty;
                dt_Event = damEventReminderStateMachine.GetEventsByID(eventID);

                if (dt_Event != null)
                {
                    // Mail goes out only when there is exactly one event row, its Reminder flag is
                    // true, and at least one user row is linked. In every other case no file is
                    // written.
                    if (dt_Event.Rows.Count == 1)
                    {
                        if (Db.getBoolean(dt_Event, 0, "Reminder"))
                        {
                            dt_EventsXUsers = damEventReminderStateMachine.GetEventsXUsersByEventID(eventID);

                            if (dt_EventsXUsers != null)
                            {
                                if (dt_EventsXUsers.Rows.Count > 0)
                                {
                                    #region Prepare I CAL File
                                    eventTitle = Db.getString(dt_Event, 0, "EventTitle");
                                    eventDesc = Db.getString(dt_Event, 0, "EventDesc");
                                    location = Db.getString(dt_Event, 0, "Location");
                                    // These UTC values go into the .ics file unchanged, with a Z
                                    // suffix. Each recipient's email body gets its own converted
                                    // copy later.
                                    startDt = Db.getDateTime(dt_Event, 0, "StartUtcDt");
                                    endDt = Db.getDateTime(dt_Event, 0, "EndUtcDt");

                                    if (sb.Length > 0)
                                    {
                                        sb.Remove(0, sb.Length);
                                    }

                                    sb.Append("BEGIN:vCalendar\n");
                                    sb.Append("VERSION:2.0\n");
                                    sb.Append("METHOD:PUBLISH\n");
                                    sb.Append("BEGIN:vEvent\n");
                                    sb.Append("DTSTART:");
                                    // The date and time are written as two separate formatted
                                    // parts joined by T. For example, a start of 14:05:00 becomes
                                    // ...T140500Z.
                                    sb.Append(startDt.ToString("yyyyMMdd"));
                                    sb.Append("T");
                                    sb.Append(startDt.ToString("HHmmss"));
                                    sb.Append("Z\n");
                                    sb.Append("DTEND:");
                                    sb.Append(endDt.ToString("yyyyMMdd"));
                                    sb.Append("T");
                                    sb.Append(endDt.ToString("HHmmss"));
                                    sb.Append("Z\n");
                                    sb.Append("UID:");
                                    // The event ID is zero-padded to ten digits to form the UID.
                                    // For example, 42 becomes 0000000042.
                                    sb.Append(eventID.ToString("0000000000"));
                                    sb.Append("\n");
                                    sb.Append("DTSTAMP:");
                                    sb.Append(DateTime.UtcNow.ToString("yyyyMMdd"));
                                    sb.Append("T");
                                    sb.Append(DateTime.UtcNow.ToString("HHmmss"));
                                    sb.Append("Z\n");
                                    sb.Append("DESCRIPTION:");
                                    sb.Append(eventDesc);
                                    sb.Append("\n");
                                    sb.Append("SUMMARY:");
                                    sb.Append(eventTitle);
                                    sb.Append("\n");
                                    sb.Append("PRIORITY:3\n");
                                    sb.Append("BEGIN:vAlarm\n");
                                    // The alarm block uses a fixed offset of 0 days, 0 hours and
                                    // 15 minutes, with a display action.
                                    sb.Append("TRIGGER:P0DT0H15M\n");
                                    sb.Append("ACTION:DISPLAY\n");
                                    sb.Append("DESCRIPTION:Reminder\n");
                                    sb.Append("END:vAlarm\n");
                                    sb.Append("END:vEvent\n");
                                    sb.Append("END:vCalendar\n");

                                    // The UTC time down to seven fractional second digits keeps
                                    // the names of repeated runs apart. The file stays in the
                                    // upload directory after sending.
                                    fileICS = fileName + "Reminder" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfffffff") + ".ics";

                                    // Any file that already has this exact name is removed before
                                    // the new one is written.
                                    if (File.Exists(fileICS))
                                    {
                                        File.Delete(fileICS);
                                    }

                                    using (FileStream fs = File.Create(fileICS, 1024))
                                    {
                                        Byte[] info = new UTF8Encoding(true).GetBytes(sb.ToString());
                                        fs.Write(info, 0, info.Length);
                                    }

                                    // One attachment array is built once and passed with every
                                    // recipient's email.
                                    string[] AryAttachmentFiles = { fileICS };

                                    #endregion

                                    #region send
                                    dt_User = new DataTable();

                                    // Each linked row supplies a UserID, and that user's own
                                    // details row is then loaded.
                                    for (int i = 0; i < dt_EventsXUsers.Rows.Count; i++)
                                    {
                                        dt_User = damEventReminderStateMachine.GetUserDetails(Db.getInt32(dt_EventsXUsers, i, "UserID"));

                                        if (dt_EventsXUsers != null)
                                        {
                                            // Only users whose details query returns exactly one
                                            // row are mailed. Others are skipped without a log
                                            // entry.
                                            if (dt_User.Rows.Count == 1)
                                            {
                                                #region Get User Information
                                                timeZoneNum = Db.getInt32(dt_User, 0, "TimeZoneNum");
                                                tzsClass = tzs.GetTimeZoneInfo(timeZoneNum);
                                                timeZoneNm = tzsClass.TimeZone_Name;
                                                // Start and end are converted again from the event's
                                                // UTC columns using the member's TimeZoneNum, so
                                                // each recipient sees local times.
                                                startDt = tzs.ConvertUtcToLocal(timeZoneNum, Db.getDateTime(dt_Event, 0, "StartUtcDt"));
                                                endDt = tzs.ConvertUtcToLocal(timeZoneNum, Db.getDateTime(dt_Event, 0, "EndUtcDt"));
                                                memberFirstNm = Db.getString(dt_User, 0, "FirstNm");
                                                memberLastNm = Db.getString(dt_User, 0, "LastNm");
                                                memberEmailAddress = Db.getString(dt_User, 0, "EmailAddress");

                                                DataTable dt_EmailTemplate;
                                                string content;

                                                // The AppEventReminder template is read inside the
                                                // loop, once per recipient, always from its first
                                                // row.
                                                dt_EmailTemplate = damEventReminderStateMachine.GetEmailTemplate((int)EmailTemplateTypes.AppEventReminder);
                                                // The stored body is bytes turned into text and
                                                // HTML-decoded. Each text placeholder is then
                                                // replaced with an HTML-encoded value.
                                                content = HttpUtility.HtmlDecode(Db.getStringFromByteArray(dt_EmailTemplate, 0, "TemplateBodyhtml"));
                                                content = content.Replace("[TeamNm]", HttpUtility.HtmlEncode(teamNm));
                                                content = content.Replace("[MemberFirstNm]", HttpUtility.HtmlEncode(memberFirstNm));
                                                content = content.Replace("[MemberLastNm]", HttpUtility.HtmlEncode(memberLastNm));
                                                content = content.Replace("[EventTitle]", HttpUtility.HtmlEncode(eventTitle));
                                                content = content.Replace("[EventDesc]", HttpUtility.HtmlEncode(eventDesc));
                                                content = content.Replace("[Location]", HttpUtility.HtmlEncode(location));
                                                // Dates use a 12-hour clock with an AM/PM marker
                                                // plus a literal format hint. For example, 14:05
                                                // shows as 02:05 PM. The date and time zone values
                                                // are inserted without HTML encoding.
                                                content = content.Replace("[StartDt]", startDt.ToString("MM/dd/yyyy hh:mm tt") + " - Format: mm/dd/yyyy hh:mm ");
                                                content = content.Replace("[EndDt]", endDt.ToString("MM/dd/yyyy hh:mm tt") + " - Format: mm/dd/yyyy hh:mm ");
                                                content = content.Replace("[TimeZone]", timeZoneNm);

                                                // The template's ReplyEmailAddress fills both the
                                                // second and third arguments. Two empty strings
                                                // follow, then the template subject, the filled
                                                // body, normal priority and the .ics attachment.
                                                emailIPWorks.Send(memberEmailAddress,
                                                    Db.getString(dt_EmailTemplate, 0, "ReplyEmailAddress"),
                                                    Db.getString(dt_EmailTemplate, 0, "ReplyEmailAddress"),
                                                    string.Empty,
                                                    string.Empty,
                                                    Db.getString(dt_EmailTemplate, 0, "TemplateSubject"),
                                                    content,
                                                    nsoftware.IPWorks.HtmlmailerPriorities.epNormal,
                                                    AryAttachmentFiles);
                                                #endregion
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // Any exception in the pass is caught here and logged with its message at
                // Information level. Recipients after the failing one are not mailed.
                EventLogging.Write("Error in EventReminderStateMachine.SecondState. Error Msg[" + ex.Message + "].",
                    EventLoggingType.Information);
            }
        }

        /// <summary>
        /// Exceptions reported to this state are not acted on.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
        }
    }
    #endregion

    #region EventReminderLastState
    /// <summary>
    /// Final state in state machine
    /// </summary>
    [FinalState]
    class EventReminderLastState : State<EventReminderStateMachine>
    {
        /// <summary>
        /// Releases the mailer when the machine finishes, and nulls the field so nothing else
        /// reuses it.
        /// </summary>
        public override void EnterState()
        {
            #region Email
            if (Machine.EmailIPWorks != null)
            {
                Machine.EmailIPWorks.Dispose();
                Machine.EmailIPWorks = null;
            }
            #endregion
        }
    }
    #endregion
}
