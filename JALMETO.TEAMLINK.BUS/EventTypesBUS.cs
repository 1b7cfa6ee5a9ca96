/*
 * Enumerations for calendar events: who an event belongs to, whether it shows on the home page or
 * sends reminders, availability, AM/PM, half-hour start times and calendar views.
 */
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public enum EventTypes
    {
        ApplicationEvent = 1,
        TeamEvent = 2,
        PersonalPublicEvent = 3,
        PersonalPrivateEvent = 4,
    };

    public enum EventHomePage
    {
        /// <summary>
        /// Yes/no choices here and in EventReminder are stored as 1 and 2 rather than as booleans,
        /// so 0 is not a member and an unset value matches neither choice.
        /// </summary>
        No_DontShowOnHomePage = 1,
        Yes_ShowOnHomePage = 2,
    };

    public enum EventReminder
    {
        No_DoNotSendReminder = 1,
        Yes_SendReminder = 2,
    };

    public enum EventViewTypes
    {
        Bust = 1,
        Tentative = 2,
        Free = 3,
    };

    public enum EventAMPM
    {
        AM = 1,
        PM = 2,
    };

    /// <summary>
    /// Each value writes the clock time as hour and minute digits, e.g. Hour_130 = 130 for 1:30 and
    /// Hour_12 = 1200 for 12:00; the half of the day comes from EventAMPM.
    /// </summary>
    public enum EventHour
    {
        Hour_12 = 1200,
        Hour_1230 = 1230,
        Hour_1 = 100,
        Hour_130 = 130,
        Hour_2 = 200,
        Hour_230 = 230,
        Hour_3 = 300,
        Hour_330 = 330,
        Hour_4 = 400,
        Hour_430 = 430,
        Hour_5 = 500,
        Hour_530 = 530,
        Hour_6 = 600,
        Hour_630 = 630,
        Hour_7 = 700,
        Hour_730 = 730,
        Hour_8 = 800,
        Hour_830 = 830,
        Hour_9 = 900,
        Hour_930 = 930,
        Hour_10 = 1000,
        Hour_1030 = 1030,
        Hour_11 = 1100,
        Hour_1130 = 1130,

    };

    public enum EventDisplayView
    {
        DailyThisTeam = 1,
        FiveDaysThisTeam = 2,
        SevenDaysThisTeam = 3,
        MonthThisTeam = 4,
        TeamAllThisTeamMembers = 5,
        DailyAllYourTeams = 6,
        FiveDaysAllYourTeams = 7,
        SevenDaysAllYourTeams = 8,
        MonthAllYourTeams = 9,
    };

}
