/*
 * Drives the events calendar through a signed-in admin browser: events are added through EventAdd,
 * found again in the calendar's month view, then viewed, modified or deleted through the links and
 * postbacks the pages render. The tests then check the pages, the Events table and, for reminders,
 * the mails an SmtpSink receives. MonthView moves the calendar month by month through the
 * calendar's own navigation postbacks, and NextMonth builds the matching picker dates, so events
 * placed next month show after one step. Parts splits a received multipart mail so its HTML body
 * and calendar attachment can be checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests.Site
{
    /// <summary>
    /// The events calendar and its add, view, modify and delete pages, signed in behind the licence
    /// check as the admin (team 1).
    /// </summary>
    [Collection("Site")]
    public class EventsPageTests
    {
        /// <summary>
        /// Every events page sits in this folder, and addresses taken from links or redirects are
        /// joined onto it.
        /// </summary>
        private const string Events = "/Home/Events/";

        // Adds an event through EventAdd (dates as the picker shows them, MM/dd/yyyy; hours as hhmm).
        private static Response AddEvent(Browser p_Browser, string p_Title, string p_Start, string p_StartHr, string p_End, string p_EndHr,
            string p_Type = "3", string p_Reminder = "1")
        {
            p_Browser.Get(Events + "EventAdd.aspx");
            // The type is changed by its own postback first, so the final post goes to the form as
            // it stands for that type.
            if (p_Type != "3") p_Browser.Post(Events + "EventAdd.aspx", "cboEventType", p_Type, "__EVENTTARGET", "cboEventType");
            // Both AM/PM lists are always posted as 1, the value the 09:30 free-time slot also
            // selects.
            return p_Browser.Post(Events + "EventAdd.aspx", "cboReminder", p_Reminder,
                "RadDatePickerStartDate$dateInput", p_Start, "cboStartHr", p_StartHr, "cboStartAMPM", "1",
                "RadDatePickerEndDate$dateInput", p_End, "cboEndHr", p_EndHr, "cboEndAMPM", "1",
                "txtEventTitle", p_Title, "txtLocation", "Room 4", "txtDesc", "Agenda", "btnSubmit", "Submit");
        }

        // The calendar in its month view (this month), turned on by the given number of months.
        private static Response MonthView(Browser p_Browser, int p_MonthsOn)
        {
            Response v_Page = p_Browser.Get(Events + "Default.aspx");
            // The chosen view is stored between visits, so the view change is posted only when
            // option 9 is not already selected.
            if (!v_Page.Text.Contains("<option selected=\"selected\" value=\"9\">"))
                v_Page = p_Browser.Post(Events + "Default.aspx", "cboEventDisplayView", "9", "__EVENTTARGET", "cboEventDisplayView");
            for (int i = 0; i < p_MonthsOn; i++)
            {
                // Reads the V-number event argument of the calendar's "&gt;" (next month) link
                // from the current page; each pass moves one month, so 1 gives next month.
                string v_Next = Regex.Match(v_Page.Text, "RadCalendarMonthly\\$cal','(V\\d+)'\\)\"[^>]*>&gt;<").Groups[1].Value;
                v_Page = p_Browser.Post(Events + "Default.aspx", "__EVENTTARGET", "RadCalendarMonthly$cal", "__EVENTARGUMENT", v_Next);
            }
            return v_Page;
        }

        // A day of next month as the date picker shows it.
        private static string NextMonth(int p_Day)
        {
            // The day is set in the current month and the month is then moved on, so the day must
            // exist this month. For example, on 20 March NextMonth(11) gives 04/11 of the same
            // year.
            return new DateTime(DateTime.Today.Year, DateTime.Today.Month, p_Day).AddMonths(1).ToString("MM/dd/yyyy");
        }

        private static string Select(Response p_Page, string p_Name)
        {
            // The lazy [\s\S]*? takes the select over several lines and stops at its own closing
            // tag.
            return Regex.Match(p_Page.Text, "<select name=\"" + p_Name + "\"[\\s\\S]*?</select>").Value;
        }

        // The parts of a multipart mail, each as its headers and its decoded body.
        private static List<string[]> Parts(SmtpSink.Message p_Mail)
        {
            // The boundary may be quoted or bare; the group stops at a quote, semicolon or space.
            string v_Boundary = Regex.Match(Mail.Headers(p_Mail), "boundary=\"?([^\";\\s]+)").Groups[1].Value;
            List<string[]> v_Parts = new List<string[]>();
            // Splitting on "--" plus the boundary also yields the text before the first part and
            // the closing "--" piece.
            foreach (string v_Part in p_Mail.Data.Split(new[] { "--" + v_Boundary }, StringSplitOptions.None))
            {
                int v_End = v_Part.IndexOf("\n\n", StringComparison.Ordinal);
                // Pieces without a blank line or a content-type header, such as the preamble and
                // closing piece, are skipped.
                if (v_End < 0 || v_Part.IndexOf("content-type", StringComparison.OrdinalIgnoreCase) < 0) continue;
                string v_Head = v_Part.Substring(0, v_End), v_Body = v_Part.Substring(v_End).Trim();
                // Base64 bodies are joined into one line and decoded as UTF-8; other bodies stay
                // as they were sent.
                if (v_Head.Contains("base64")) v_Body = Encoding.UTF8.GetString(Convert.FromBase64String(v_Body.Replace("\n", "")));
                v_Parts.Add(new[] { v_Head, v_Body });
            }
            return v_Parts;
        }

        // The signed link of the month view to the event with this title.
        private static string EventLink(Browser p_Browser, string p_Title)
        {
            // An event's link text ends with "<br />" then its title, so the title must be
            // followed directly by "<".
            Match v_Link = Regex.Match(MonthView(p_Browser, 1).Text, "href=\"(EventView.aspx\\?[^\"]+)\">[^<]*<br />" + p_Title + "<");
            Assert.True(v_Link.Success, p_Title + " is not in the month view");
            return Events + HttpUtility.HtmlDecode(v_Link.Groups[1].Value);
        }

        [Fact]
        public void AnAddedEventShowsInTheMonthViewOfItsMonthAndNotTheNext()
        {
            Browser v_Browser = Browser.Admin();
            // The event runs 09:00 to 10:00 on the 11th of next month.
            Assert.Contains("Successfully added an Event.", AddEvent(v_Browser, "Kickoff meeting", NextMonth(11), "0900", NextMonth(11), "1000").Text);

            Assert.Contains("Kickoff meeting", MonthView(v_Browser, 1).Text);
            // Two steps on, the calendar shows the month after the event's month.
            Assert.DoesNotContain("Kickoff meeting", MonthView(v_Browser, 2).Text);
        }

        [Fact]
        public void AnEventOverThreeDaysShowsOnThoseDaysAndItsMonthStaysWhenTheTimeZoneChanges()
        {
            Browser v_Browser = Browser.Admin();
            AddEvent(v_Browser, "Offsite", NextMonth(10), "0900", NextMonth(12), "1000");
            Response v_Page = MonthView(v_Browser, 1);
            // Running from the 10th to the 12th, the event gets one entry on each of three days.
            Assert.Equal(3, Regex.Matches(v_Page.Text, "<br />Offsite<").Count);

            // Options carrying selected="selected" do not match this pattern, so the zone picked
            // is one that is not selected now.
            string v_Zone = Regex.Match(Select(v_Page, "cboTimeZone"), "<option value=\"(\\d+)\">").Groups[1].Value;
            Assert.Contains("Offsite", v_Browser.Post(Events + "Default.aspx", "cboTimeZone", v_Zone, "__EVENTTARGET", "cboTimeZone").Text);
        }

        [Fact]
        public void ModifyingTheTitleShowsTheNewTitleInTheEventView()
        {
            Browser v_Browser = Browser.Admin();
            AddEvent(v_Browser, "Review meeting", NextMonth(6), "0200", NextMonth(6), "0300");
            string v_View = EventLink(v_Browser, "Review meeting");

            v_Browser.Get(v_View);
            // Start and end are read before the change so the stored times can be compared after
            // it.
            object v_Times = SiteHost.Scalar("master", "SELECT StartUtcDt || ' ' || EndUtcDt FROM Events WHERE EventTitle = 'Review meeting'");
            // The Modify button redirects, and its Location is the modify page of this event.
            string v_Modify = v_Browser.Post(v_View, "btnModify", "Modify").Location;
            v_Browser.Get(v_Modify);
            // The start date's popup offers the days of next month.
            Assert.Matches("RadDatePickerStartDate\\$calendar\\$cal','\\d+'\\)\"[^>]*>6<",
                v_Browser.Post(v_Modify, "__EVENTTARGET", "RadDatePickerStartDate$popupButton").Text);
            // Only the title is posted; every other field keeps what the modify page loaded.
            Response v_Page = v_Browser.Post(v_Modify, "txtEventTitle", "Design review", "btnSubmit", "Submit");
            Assert.Contains("Successfully updated this Event.", v_Page.Text);
            // The AM times, not touched, are kept.
            Assert.Equal(v_Times, SiteHost.Scalar("master", "SELECT StartUtcDt || ' ' || EndUtcDt FROM Events WHERE EventTitle = 'Design review'"));

            // The view link from before the change still opens the same event.
            Response v_Shown = v_Browser.Get(v_View);
            Assert.Contains("value=\"Design review\"", v_Shown.Text);
            Assert.Contains("value=\"Room 4\"", v_Shown.Text);
        }

        [Fact]
        public void DeletingAnEventRemovesItFromTheCalendar()
        {
            Browser v_Browser = Browser.Admin();
            AddEvent(v_Browser, "Retro meeting", NextMonth(17), "1000", NextMonth(17), "1100");
            string v_View = EventLink(v_Browser, "Retro meeting");

            v_Browser.Get(v_View);
            // The Delete button redirects to a confirmation page that shows the event's title.
            string v_Delete = v_Browser.Post(v_View, "btnDelete", "Delete").Location;
            Assert.Contains("value=\"Retro meeting\"", v_Browser.Get(v_Delete).Text);
            Assert.Contains("Successfully deleted event.", v_Browser.Post(v_Delete, "btnSubmit", "Yes").Text);

            // After the delete, the month view that showed the event must no longer show it.
            Assert.DoesNotContain("Retro meeting", MonthView(v_Browser, 1).Text);
        }

        [Fact]
        public void AnEventWithAReminderMailsEachMemberTheReminderWithItsCalendarFile()
        {
            using (SmtpSink v_Sink = new SmtpSink())
            {
                SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
                new Browser().Get("/test-session.axd?appstate=reload");
                Browser v_Browser = Browser.Admin();
                // Counts active users of team 1 who have a UserDetails row; one reminder is
                // expected for each.
                long v_Members = (long)SiteHost.Scalar("master", "SELECT COUNT(*) FROM TeamsXUsers x JOIN Users u ON u.UserID = x.UserID "
                    + "JOIN UserDetails d ON d.UserGuid = u.UserGuid WHERE x.TeamID = 1 AND u.ActiveFlag");

                Assert.Contains("Successfully added an Event.",
                    AddEvent(v_Browser, "Planning meeting", NextMonth(1), "0900", NextMonth(1), "1000", "2", "2").Text);

                // Waits up to 60 seconds for the expected count, then pauses one more second so
                // any extra mail would also arrive and fail the equality.
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count >= v_Members, 60));
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(v_Members, v_Sink.Messages.Count);
                // The first mail received goes to the admin.
                Assert.Contains("admin@teamsite.local", v_Sink.Messages[0].To[0]);
                foreach (SmtpSink.Message v_Mail in v_Sink.Messages)
                {
                    List<string[]> v_Parts = Parts(v_Mail);
                    // Each mail needs an HTML part naming the event and a Reminder<number>.ics
                    // part with the event as SUMMARY.
                    Assert.Contains(v_Parts, p => p[1].Contains("Planning meeting") && p[0].Contains("text/html"));
                    Assert.Contains(v_Parts, p => Regex.IsMatch(p[0], "name=\"?Reminder\\d+\\.ics") && p[1].Contains("SUMMARY:Planning meeting"));
                }
            }
        }

        [Fact]
        public void AnEndBeforeTheStartIsRefused()
        {
            Browser v_Browser = Browser.Admin();
            // The end is the 4th and the start the 5th at the same hour, so the end comes a day
            // before the start.
            Response v_Page = AddEvent(v_Browser, "Backwards meeting", NextMonth(5), "1100", NextMonth(4), "1100");
            Assert.Contains("Error: Event Start [date and time] must be before End [date and time].", v_Page.Text);
            // The refused event must not be stored.
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Events WHERE EventTitle = 'Backwards meeting'"));
        }
        [Fact]
        public void ClickingFreeTimeOpensEventAddAtThatTimeAndClickingAnEventOpensItsView()
        {
            Browser v_Browser = Browser.Admin();
            Response v_Page = v_Browser.Get(Events + "Default.aspx");
            // View 1 is the one whose calendar takes the DayPilotCalendar1 postbacks below.
            if (!v_Page.Text.Contains("<option selected=\"selected\" value=\"1\">"))
                v_Browser.Post(Events + "Default.aspx", "cboEventDisplayView", "1", "__EVENTTARGET", "cboEventDisplayView");
            string v_Slot = DateTime.Today.ToString("yyyy-MM-dd") + "T09:30:00";
            // "F:" and the slot time ask the calendar for free time at 09:30 today; the answer is
            // a redirect to EventAdd.
            string v_Add = v_Browser.Post(Events + "Default.aspx", "__EVENTTARGET", "DayPilotCalendar1", "__EVENTARGUMENT", "F:" + v_Slot).Location;
            Assert.Contains("EventAdd.aspx?", v_Add);

            // The address is cut from /Home/ onward so it is requested relative to the site.
            v_Page = v_Browser.Get(v_Add.Substring(v_Add.IndexOf("/Home/", StringComparison.Ordinal)));
            Assert.Contains("value=\"" + DateTime.Today.ToString("MM/dd/yyyy") + "\" name=\"RadDatePickerStartDate$dateInput\"", v_Page.Text);
            Assert.Contains("<option selected=\"selected\" value=\"0930\">", Select(v_Page, "cboStartHr"));
            // Clicking 09:30 gives a half-hour event ending at 10:00.
            Assert.Contains("<option selected=\"selected\" value=\"1000\">", Select(v_Page, "cboEndHr"));
            Assert.Contains("<option selected=\"selected\" value=\"1\">", Select(v_Page, "cboStartAMPM"));

            v_Browser.Post(v_Add.Substring(v_Add.IndexOf("/Home/", StringComparison.Ordinal)), "txtEventTitle", "Standup call", "btnSubmit", "Submit");
            v_Browser.Get(Events + "Default.aspx");
            // MAX picks the newest event of this title in case several exist.
            string v_ID = SiteHost.Scalar("master", "SELECT MAX(EventID) FROM Events WHERE EventTitle = 'Standup call'").ToString();
            // Last is the Default page fetched just before, which must now show the event.
            Assert.Contains("Standup call", v_Browser.Last.Text);
            // "E:" with the event's ID asks the calendar to open that event, which redirects to
            // its view.
            string v_View = v_Browser.Post(Events + "Default.aspx", "__EVENTTARGET", "DayPilotCalendar1", "__EVENTARGUMENT", "E:" + v_ID).Location;
            Assert.Contains("value=\"Standup call\"", v_Browser.Get(v_View.Substring(v_View.IndexOf("/Home/", StringComparison.Ordinal))).Text);
        }

        [Fact]
        public void TheChosenDisplayViewIsKeptForTheNextVisit()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get(Events + "Default.aspx");
            v_Browser.Post(Events + "Default.aspx", "cboEventDisplayView", "5", "__EVENTTARGET", "cboEventDisplayView");

            // A second admin browser still finds view 5 selected, and that view shows the Members
            // column.
            Response v_Page = Browser.Admin().Get(Events + "Default.aspx");
            Assert.Contains("<option selected=\"selected\" value=\"5\">", v_Page.Text);
            Assert.Contains("<span>Members</span>", v_Page.Text);
        }
    }
}
