/*
 * Tests EventsDAM and NewsDAM against a freshly reset site with the admin signed in. Events are
 * inserted the way EventsBus inserts them and get IDs counting up from 1. A month query must
 * return every event that overlaps the month, not only those that start in it. An update repeated
 * with the same concurrency value is refused and leaves the row unchanged. News queries return
 * only active items whose date range touches the requested days.
 */
using System;
using System.Data;
using System.Linq;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using Xunit;

namespace Tests.Data
{
    [Collection("Site")]
    public class CalendarDataTests
    {
        [Fact]
        public void EventInsertReturnsItsIdAndAMonthGivesTheEventsThatTouchIt()
        {
            TestSite.Reset();
            TestSite.SignedIn(TestSite.AdminGuid);
            EventsDAM v_Dam = new EventsDAM();
            int v_Before = AddEvent(v_Dam, "Before", new DateTime(2023, 12, 31, 22, 0, 0), new DateTime(2023, 12, 31, 23, 0, 0));
            int v_Whole = AddEvent(v_Dam, "Whole", new DateTime(2023, 12, 20, 9, 0, 0), new DateTime(2024, 2, 5, 17, 0, 0));
            int v_First = AddEvent(v_Dam, "First", new DateTime(2024, 1, 1, 1, 0, 0), new DateTime(2024, 1, 1, 2, 0, 0));
            int v_Last = AddEvent(v_Dam, "Last", new DateTime(2024, 1, 31, 23, 0, 0), new DateTime(2024, 2, 1, 1, 0, 0));
            int v_After = AddEvent(v_Dam, "After", new DateTime(2024, 2, 1, 10, 0, 0), new DateTime(2024, 2, 1, 11, 0, 0));
            // On the reset database the IDs start at 1 and rise by one per insert, so each
            // returned ID names its own row.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { v_Before, v_Whole, v_First, v_Last, v_After });
            Assert.Equal("First", TestSite.Scalar("master", "SELECT EventTitle FROM Events WHERE EventID = " + v_First));

            // January 2024 as EventsBus asks for it: from the 1st 00:00:00 to the 31st 23:59:59.
            DataTable v_Dt;
            // Before ends at 23:00 on 31 December and After starts on 1 February, so both are
            // outside the range. Whole covers January from both sides and Last starts inside and
            // ends in February, so those two are returned along with First.
            Assert.True(v_Dam.GetUserEvents(1, 1, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31, 23, 59, 59), out v_Dt).Action);
            Assert.Equal(new[] { v_Whole, v_First, v_Last }, v_Dt.Rows.Cast<DataRow>().Select(r => ConvertNull.ToInt32(r["EventID"])));
        }

        [Fact]
        public void AnEventUpdateWithAStaleConcurrencyIDIsRefused()
        {
            TestSite.Reset();
            TestSite.SignedIn(TestSite.AdminGuid);
            EventsDAM v_Dam = new EventsDAM();
            int v_ID = AddEvent(v_Dam, "Standup", new DateTime(2024, 1, 8, 9, 0, 0), new DateTime(2024, 1, 8, 10, 0, 0));
            DateTime v_Start = new DateTime(2024, 1, 9, 9, 0, 0);
            // The same arguments, including the same concurrency value, are sent twice. Only the
            // first update is accepted, and the title stays "Standup moved".
            Assert.True(v_Dam.Update(v_ID, v_Start, v_Start.AddHours(1), 3, 1, false, "Standup moved", "Desc", "Hall", 0, 1).Action);
            Assert.False(v_Dam.Update(v_ID, v_Start, v_Start.AddHours(1), 3, 1, false, "Standup again", "Desc", "Hall", 0, 1).Action);
            Assert.Equal("Standup moved", TestSite.Scalar("master", "SELECT EventTitle FROM Events WHERE EventID = " + v_ID));
        }

        [Fact]
        public void NewsCurrentOnADayAcrossTheYearsEnd()
        {
            TestSite.Reset();
            TestSite.SignedIn(TestSite.AdminGuid);
            NewsDAM v_Dam = new NewsDAM();
            AddNews(v_Dam, "Winter camp", true, new DateTime(2023, 12, 20), new DateTime(2024, 1, 5));
            AddNews(v_Dam, "Spring fair", true, new DateTime(2024, 1, 6), new DateTime(2024, 2, 10));
            AddNews(v_Dam, "Withdrawn", false, new DateTime(2023, 12, 1), new DateTime(2024, 12, 31));

            // A day as News.GetMyNewsByDay asks for it, then the month as GetMyNewsByMonth does.
            Assert.Equal(new[] { "Winter camp" }, Titles(v_Dam, new DateTime(2024, 1, 1), new DateTime(2024, 1, 1)));
            // Both ends of a news range are inclusive: Winter camp still shows on its end date, 5
            // January, and Spring fair shows on 10 February.
            Assert.Equal(new[] { "Winter camp" }, Titles(v_Dam, new DateTime(2024, 1, 5), new DateTime(2024, 1, 5)));
            Assert.Equal(new[] { "Spring fair" }, Titles(v_Dam, new DateTime(2024, 2, 10), new DateTime(2024, 2, 10)));
            // A whole month returns both overlapping items, while Withdrawn is left out because it
            // is inactive, although its dates cover every day asked for.
            Assert.Equal(new[] { "Spring fair", "Winter camp" }, Titles(v_Dam, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)));
            Assert.Empty(Titles(v_Dam, new DateTime(2023, 11, 30), new DateTime(2023, 11, 30)));
        }

        private static int AddEvent(EventsDAM p_Dam, string p_Title, DateTime p_Start, DateTime p_End)
        {
            // A personal public event (EventTypes 3) of the admin on team 1, as EventsBus.Add inserts it.
            int v_ID;
            Assert.True(p_Dam.Insert(1, 1, p_Start, p_End, 3, 1, false, p_Title, "Desc", "Hall", 0, out v_ID).Action);
            return v_ID;
        }

        private static void AddNews(NewsDAM p_Dam, string p_Title, bool p_Active, DateTime p_Start, DateTime p_End)
        {
            // Each item gets a new guid in ConvertNull's braced form, and the remaining text
            // arguments come in pairs of HTML and plain text.
            Assert.True(p_Dam.Insert2(1, ConvertNull.ToGuidString(Guid.NewGuid().ToString()), false, p_Active, p_Start, p_End, false,
                p_Title, "<p>" + p_Title + "</p>", p_Title, "<p>Hall</p>", "Hall", "<p>Ann</p>", "Ann").Action);
        }

        private static string[] Titles(NewsDAM p_Dam, DateTime p_Start, DateTime p_End)
        {
            DataTable v_Dt;
            // The flags and the 1 stay the same for every call, so only the date range varies
            // between checks.
            Assert.True(p_Dam.GetByDateRange(p_Start, p_End, true, true, 1, out v_Dt).Action);
            return v_Dt.Rows.Cast<DataRow>().Select(r => (string)r["Title"]).ToArray();
        }
    }
}
