/*
 * Builds a two-zone XML file in the temp folder and checks TimeZoneSource conversions in both
 * directions. A bias in minutes is added to local time to get UTC: 12:00 plus 300 gives 17:00 in
 * winter. In daylight time the daylight bias is added as well: 12:00 plus 300 minus 60 gives 16:00
 * in July. The file is deleted in finally.
 */
using System;
using System.IO;
using TimeZoneSourceCode;
using Xunit;

namespace Tests.Common
{
    public class TimeZoneSourceTests
    {
        // Code 35: UTC-5 with daylight time from the 2nd Sunday of March to the 1st Sunday of
        // November; code 15: UTC-7 with no daylight rule (StandardMonth 0).
        private static readonly string ZoneFile =
            "<?xml version=\"1.0\"?>\n<TimeZoneSource>\n"
            + Zone("35", "Eastern Time", "300", "-60", "11", "1", "3", "2")
            + Zone("15", "Arizona", "420", "0", "0", "0", "0", "0")
            + "</TimeZoneSource>\n";

        /// <summary>
        /// Both switches fall at 02:00:00 on day of week 0, and the Day field picks which such day
        /// of the month, so month 3 with day 2 is the second one in March. The year fields and
        /// StandardBias stay 0 for both zones.
        /// </summary>
        private static string Zone(string p_Code, string p_Name, string p_Bias, string p_DaylightBias,
            string p_StdMonth, string p_StdDay, string p_DstMonth, string p_DstDay)
        {
            return "<TimeZone><TimeZone_Code>" + p_Code + "</TimeZone_Code><TimeZone_Name>" + p_Name + "</TimeZone_Name>"
                + "<TimeZone_Bias>" + p_Bias + "</TimeZone_Bias><TimeZone_StandardBias>0</TimeZone_StandardBias>"
                + "<TimeZone_DaylightBias>" + p_DaylightBias + "</TimeZone_DaylightBias>"
                + "<TimeZone_StandardYear>0</TimeZone_StandardYear><TimeZone_StandardMonth>" + p_StdMonth + "</TimeZone_StandardMonth>"
                + "<TimeZone_StandardDay>" + p_StdDay + "</TimeZone_StandardDay><TimeZone_StandardDayOfWeek>0</TimeZone_StandardDayOfWeek>"
                + "<TimeZone_StandardHour>2</TimeZone_StandardHour><TimeZone_StandardMinute>0</TimeZone_StandardMinute><TimeZone_StandardSecond>0</TimeZone_StandardSecond>"
                + "<TimeZone_DaylightYear>0</TimeZone_DaylightYear><TimeZone_DaylightMonth>" + p_DstMonth + "</TimeZone_DaylightMonth>"
                + "<TimeZone_DaylightDay>" + p_DstDay + "</TimeZone_DaylightDay><TimeZone_DaylightDayOfWeek>0</TimeZone_DaylightDayOfWeek>"
                + "<TimeZone_DaylightHour>2</TimeZone_DaylightHour><TimeZone_DaylightMinute>0</TimeZone_DaylightMinute><TimeZone_DaylightSecond>0</TimeZone_DaylightSecond>"
                + "</TimeZone>\n";
        }

        [Fact]
        public void ConvertsBothWays()
        {
            // A unique name per run keeps separate runs from sharing a file, and the try/finally
            // removes it even when an assertion fails.
            string v_File = Path.Combine(Path.GetTempPath(), "tzs-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(v_File, ZoneFile);
            try
            {
                TimeZoneSource v_Tzs = new TimeZoneSource(v_File);
                Assert.Equal("Eastern Time", v_Tzs.GetTimeZoneInfo(35).TimeZone_Name);

                // Summer (daylight time) and winter in the zone with a daylight rule.
                Assert.Equal(new DateTime(2020, 7, 1, 16, 0, 0), v_Tzs.ConvertLocalToUtc(35, new DateTime(2020, 7, 1, 12, 0, 0)));
                Assert.Equal(new DateTime(2020, 7, 1, 12, 0, 0), v_Tzs.ConvertUtcToLocal(35, new DateTime(2020, 7, 1, 16, 0, 0)));
                // In January no daylight rule applies, so only the 300-minute bias moves noon to
                // 17:00.
                Assert.Equal(new DateTime(2020, 1, 15, 17, 0, 0), v_Tzs.ConvertLocalToUtc(35, new DateTime(2020, 1, 15, 12, 0, 0)));
                Assert.Equal(new DateTime(2020, 1, 15, 12, 0, 0), v_Tzs.ConvertUtcToLocal(35, new DateTime(2020, 1, 15, 17, 0, 0)));
                // Standard time from the 1st Sunday of November (1 November 2020).
                Assert.Equal(new DateTime(2020, 11, 5, 17, 0, 0), v_Tzs.ConvertLocalToUtc(35, new DateTime(2020, 11, 5, 12, 0, 0)));
                // Going back from UTC subtracts the same 300 minutes, because 5 November is after
                // the 1 November switch.
                Assert.Equal(new DateTime(2020, 11, 5, 12, 0, 0), v_Tzs.ConvertUtcToLocal(35, new DateTime(2020, 11, 5, 17, 0, 0)));

                // The zone without a daylight rule keeps its bias all year.
                Assert.Equal(new DateTime(2020, 7, 1, 19, 0, 0), v_Tzs.ConvertLocalToUtc(15, new DateTime(2020, 7, 1, 12, 0, 0)));
                // Code 15 adds its 420 minutes, seven hours, in July as in any other month, so
                // 12:00 local is 19:00 UTC.
                Assert.Equal(new DateTime(2020, 7, 1, 12, 0, 0), v_Tzs.ConvertUtcToLocal(15, new DateTime(2020, 7, 1, 19, 0, 0)));
            }
            finally
            {
                File.Delete(v_File);
            }
        }
    }
}
