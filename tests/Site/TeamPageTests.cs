/*
 * Exercises the member pages of the hosted site: the home dashboard with its news, events, saved
 * layout and team switch, the news search, the member list with its letter filter, member profiles
 * with the home-address setting, and team e-mail. Test data goes straight into the master database
 * through SiteHost.Sql, with Who filling the creator columns. After adding rows the site keeps in
 * memory, a test-session.axd request reloads them. AddMember makes a user, its details and its
 * team membership. Href and OpenProfile turn rendered pages into the next URL or postback, as a
 * click would.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Tests.SiteHost;

namespace Tests.Site
{
    /// <summary>
    /// The pages of a signed-in member: home dashboard, news, team members, member profile and
    /// team e-mail, requested through the hosted site behind the licence check.
    /// </summary>
    [Collection("Site")]
    public class TeamPageTests
    {
        /// <summary>
        /// The CreateWho and CreateWhen values appended to every insert that needs them.
        /// </summary>
        private const string Who = "'00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00'";

        // A news story for the team, running from p_Start to p_End.
        private static void AddNews(int p_TeamID, string p_Title, string p_Text, DateTime p_Start, DateTime p_End)
        {
            // The story is active and on the home page, running from midnight of p_Start to
            // midnight of p_End. DescHtml is stored as a blob literal of the text's UTF-16
            // little-endian bytes: for "Hi", BitConverter gives 48-00-69-00, and removing the
            // dashes yields X'48006900'.
            SiteHost.Sql("master", "INSERT INTO News (NewsGuid, SuperFlag, ActiveFlag, HomePageFlag, StartDt, EndDt, Title, DescText, DescHtml, CreateWho, CreateWhen) VALUES ('"
                + Guid.NewGuid() + "', 0, 1, 1, '" + p_Start.ToString("yyyy-MM-dd") + " 00:00:00', '" + p_End.ToString("yyyy-MM-dd") + " 00:00:00', '"
                + p_Title + "', '" + p_Text + "', X'" + BitConverter.ToString(System.Text.Encoding.Unicode.GetBytes(p_Text)).Replace("-", "") + "', " + Who + ")");
            // The story is tied to the team through MAX(NewsID). The Site collection keeps these
            // tests from running at the same time, so that is the row just inserted.
            SiteHost.Sql("master", "INSERT INTO NewsXTeams (TeamID, NewsID, CreateWho, CreateWhen) SELECT " + p_TeamID + ", MAX(NewsID), " + Who + " FROM News");
        }

        // An active member of the main team with these names; returns the UserID.
        private static long AddMember(string p_First, string p_Last, string p_Email, string p_City, int p_ViewResidence = 1)
        {
            string v_Guid;
            // The out value is dropped here; only the address test needs the guid, to sign in as
            // the member.
            return AddMember(p_First, p_Last, p_Email, p_City, p_ViewResidence, out v_Guid);
        }

        private static long AddMember(string p_First, string p_Last, string p_Email, string p_City, int p_ViewResidence, out string p_Guid)
        {
            // One guid keys both the Users and UserDetails rows, and it is handed back so a caller
            // can sign in as this member.
            string v_Guid = p_Guid = Guid.NewGuid().ToString();
            // Unique gives each member a login ID that no other run uses.
            SiteHost.Sql("master", "INSERT INTO Users (LoginID, UserGuid, ActiveFlag, Pwd, Attempts, Allowed, Locked) VALUES ('"
                + Unique("u") + "', '" + v_Guid + "', 1, 'x', 0, 7, 0)");
            // ViewResidence decides whether other members see the city on the profile; the address
            // test varies it between 1 and 0.
            SiteHost.Sql("master", "INSERT INTO UserDetails (UserGuid, FirstNm, LastNm, EmailAddress, TimeZoneNum, ViewResidence, City, CompanyNm) VALUES ('"
                + v_Guid + "', '" + p_First + "', '" + p_Last + "', '" + p_Email + "', 35, " + p_ViewResidence + ", '" + p_City + "', 'Acme Works')");
            // The user id is assigned by the database, so it is read back by guid.
            long v_UserID = (long)SiteHost.Scalar("master", "SELECT UserID FROM Users WHERE UserGuid = '" + v_Guid + "'");
            // Membership goes into team 1, the team whose member list the admin sees.
            SiteHost.Sql("master", "INSERT INTO TeamsXUsers (TeamID, UserID, RoleID, CreateWho, CreateWhen) VALUES (1, " + v_UserID + ", 6, " + Who + ")");
            return v_UserID;
        }

        private static string Href(string p_Html, string p_Pattern)
        {
            string v_Href = HttpUtility.HtmlDecode(Regex.Match(p_Html, "href=\"([^\"]*" + p_Pattern + "[^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
            return Regex.Replace(v_Href, "^https?://[^/]+", "");
        }

        [Fact]
        public void DashboardShowsTodaysNewsAndEventsAndSwitchesTeam()
        {
            Browser v_Browser = Browser.Admin();
            string v_News = Unique("Picnic");
            // This story runs for two days from today and the next runs for today only; both
            // belong to team 1.
            AddNews(1, v_News, "Bring a basket", DateTime.Today, DateTime.Today.AddDays(2));
            string v_OtherNews = Unique("Raffle");
            AddNews(1, v_OtherNews, "Tickets at the door", DateTime.Today, DateTime.Today);
            string v_Event = Unique("Standup");
            // An event from noon to one o'clock UTC today, flagged for the home page.
            SiteHost.Sql("master", "INSERT INTO Events (StartUtcDt, EndUtcDt, EventType, EventViewType, HomePageFlag, EventTitle, EventDesc, Location, Reminder) VALUES ('"
                + DateTime.UtcNow.Date.AddHours(12).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + DateTime.UtcNow.Date.AddHours(13).ToString("yyyy-MM-dd HH:mm:ss")
                + "', 1, 1, 1, '" + v_Event + "', 'Daily', 'Room 1', 0)");
            // MAX(EventID) again picks the event just inserted, which is tied to user 1 in team 1.
            SiteHost.Sql("master", "INSERT INTO EventsXUsers (EventID, UserID, TeamID, CreateWho, CreateWhen) SELECT MAX(EventID), 1, 1, " + Who + " FROM Events");
            string v_Team = Unique("Rowers");
            // A second team with every function switched on.
            SiteHost.Sql("master", "INSERT INTO Teams (TeamNm, TeamDesc, TeamGuid, FunctionFiles, FunctionProjects, FunctionForum, FunctionEmail, FunctionEvents, FunctionNews) VALUES ('"
                + v_Team + "', 'The rowing team', '" + Guid.NewGuid() + "', 1, 1, 1, 1, 1, 1)");
            long v_TeamID = (long)SiteHost.Scalar("master", "SELECT TeamID FROM Teams WHERE TeamNm = '" + v_Team + "'");
            // User 1 joins the new team, which gives the dashboard a link to switch to it.
            SiteHost.Sql("master", "INSERT INTO TeamsXUsers (TeamID, UserID, RoleID, CreateWho, CreateWhen) VALUES (" + v_TeamID + ", 1, 3, " + Who + ")");
            string v_TeamNews = Unique("Regatta");
            AddNews((int)v_TeamID, v_TeamNews, "Boats at dawn", DateTime.Today, DateTime.Today);
            // The site keeps teams in memory, so they are reloaded before the new team is used;
            // any value of teams works, because the handler checks only that it is present.
            new Browser().Get("/test-session.axd?teams=reload");

            string v_Home = v_Browser.Get("/Home/Default.aspx").Text;
            Assert.Contains(v_News, v_Home);
            Assert.Contains(v_Event, v_Home);
            // News of a team other than the current one stays off the dashboard.
            Assert.DoesNotContain(v_TeamNews, v_Home);
            // The first news link after the story's title is taken as that story's link; the
            // capture stops at a quote or #.
            string v_Story = Regex.Match(v_Home, v_News + ".*?(news/default.aspx\\?nID=[^\"#]*)").Groups[1].Value;
            string v_StoryPage = v_Browser.Get("/Home/" + HttpUtility.HtmlDecode(v_Story)).Text;
            Assert.Contains("Bring a basket", v_StoryPage);
            // The story page shows the chosen story and not the other story of the same day.
            Assert.DoesNotContain(v_OtherNews, v_StoryPage);

            // The team link is found by its tID followed by &, so a longer id cannot match.
            string v_Link = Href(v_Home, "teams/default.aspx\\?tID=" + v_TeamID + "&");
            Assert.Contains("Successfully changed your Team", v_Browser.Get("/Home/" + v_Link).Text);
            v_Home = v_Browser.Get("/Home/Default.aspx").Text;
            // After the switch the dashboard shows the new team's news and no longer that of team
            // 1.
            Assert.Contains(v_TeamNews, v_Home);
            Assert.DoesNotContain(v_News, v_Home);
        }

        [Fact]
        public void DashboardLayoutIsSavedInThePreferencesAndCleared()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get("/Home/Default.aspx");
            // An image button posts its click coordinates as .x and .y; this click enters edit
            // mode.
            v_Browser.Post("/Home/Default.aspx", "BtnEdit.x", "1", "BtnEdit.y", "1");
            // The posted docking fields put the welcome box in zone 3 and set the team members
            // box, then save the layout.
            Response v_Page = v_Browser.Post("/Home/Default.aspx", "RadDockingManager1$z$RadDockableObjWelcome", "RadDockingZone3",
                "RadDockingManager1$c$RadDockableObjTeamMembers", "on", "BtnSave", "Save");
            // The text shown under the default layout is gone once the layout is saved and after a
            // reload; clearing brings it back.
            Assert.DoesNotContain("No logins yet.", v_Page.Text);
            // The saved value records each box as name:zone:position, so both boxes sit in zone 3,
            // at positions 0 and 1. The query has no user filter and reads whichever
            // HomePageDockingManager row exists.
            string v_Saved = (string)SiteHost.Scalar("master", "SELECT PreferenceValue FROM UserPreferences WHERE PreferenceNm = 'HomePageDockingManager'");
            Assert.Contains("RadDockableObjWelcome:RadDockingZone3:0", v_Saved);
            Assert.Contains("RadDockableObjTeamMembers:RadDockingZone3:1", v_Saved);
            Assert.DoesNotContain("No logins yet.", v_Browser.Get("/Home/Default.aspx").Text);

            // Edit mode is entered again before Clear is posted.
            v_Browser.Post("/Home/Default.aspx", "BtnEdit.x", "1", "BtnEdit.y", "1");
            v_Browser.Post("/Home/Default.aspx", "BtnClear", "Clear");
            // Clearing deletes the preference row rather than storing an empty layout.
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM UserPreferences WHERE PreferenceNm = 'HomePageDockingManager'"));
            Assert.Contains("No logins yet.", v_Browser.Get("/Home/Default.aspx").Text);
        }

        [Fact]
        public void NewsIsFoundByKeywordAndAMonthWithoutNewsShowsNone()
        {
            Browser v_Browser = Browser.Admin();
            string v_Title = Unique("Bakesale");
            AddNews(1, v_Title, "Cakes in the hall", DateTime.Today, DateTime.Today.AddDays(1));

            // The story runs from today, so the news page lists it by default.
            Assert.Contains(v_Title, v_Browser.Get("/Home/News/Default.aspx").Text);
            // A month long before the story lists nothing and says so.
            Response v_Page = v_Browser.Post("/Home/News/Default.aspx", "cboMonth", "3", "cboYear", "2007", "btnMonth", "Go");
            Assert.DoesNotContain(v_Title, v_Page.Text);
            Assert.Contains("No News Stories Found.", v_Page.Text);

            v_Page = v_Browser.Post("/Home/News/Default.aspx", "txtKeyword", v_Title, "btnKeyword", "Search");
            Assert.Contains(v_Title, v_Page.Text);
            Assert.Contains("Cakes in the hall", v_Page.Text);

            // A keyword with double quotes is refused with a message instead of being searched.
            v_Page = v_Browser.Post("/Home/News/Default.aspx", "txtKeyword", "\"quoted\"", "btnKeyword", "Search");
            Assert.Contains("Keyword contains bad data.", v_Page.Text);
        }

        [Fact]
        public void MembersAreFilteredByTheFirstLetterOfTheLastName()
        {
            Browser v_Browser = Browser.Admin();
            // Unique with an empty prefix gives eight hex digits, which are appended to names and
            // addresses so that rows from other runs never match the assertions.
            string v_Tag = Unique("");
            AddMember("Ann", "Quill" + v_Tag, "ann" + v_Tag + "@teamsite.local", "Leeds");
            AddMember("Bob", "Quarry" + v_Tag, "bob" + v_Tag + "@teamsite.local", "York");
            AddMember("Cy", "Zed" + v_Tag, "cy" + v_Tag + "@teamsite.local", "Hull");

            string v_All = v_Browser.Get("/Home/Teams/Default.aspx").Text;
            // The letter links are found on the unfiltered list by f=<letter>&.
            Assert.Contains("Zed" + v_Tag, v_Browser.Get(Href(v_All, "f=z&")).Text);
            string v_Page = v_Browser.Get(Href(v_All, "f=q&")).Text;
            Assert.Contains("Quill" + v_Tag, v_Page);
            Assert.Contains("Quarry" + v_Tag, v_Page);
            Assert.DoesNotContain("Zed" + v_Tag, v_Page);
            // Members whose last name starts with another letter, the admin among them, are left
            // out.
            Assert.DoesNotContain("admin@teamsite.local", v_Page);
        }

        [Fact]
        public void ChosenMemberShowsTheProfile()
        {
            Browser v_Browser = Browser.Admin();
            string v_Tag = Unique("");
            long v_UserID = AddMember("Dora", "Xylo" + v_Tag, "dora" + v_Tag + "@teamsite.local", "Bristol");

            // The letter is the first one of the member's last name, so the member appears in the
            // filtered list.
            string v_Profile = OpenProfile(v_Browser, "x", v_UserID);
            // The profile shows the details as input values.
            Assert.Contains("value=\"Dora\"", v_Profile);
            Assert.Contains("value=\"Xylo" + v_Tag + "\"", v_Profile);
            Assert.Contains("value=\"dora" + v_Tag + "@teamsite.local\"", v_Profile);
            Assert.Contains("value=\"Bristol\"", v_Profile);
            Assert.Contains("value=\"Acme Works\"", v_Profile);
        }

        [Fact]
        public void MemberSeesAHomeAddressOnlyWhereItsOwnerAllowsIt()
        {
            // This call is made for its effect alone: the admin's first login attempt makes the
            // admin's Users row.
            Browser.Admin();
            string v_Tag = Unique(""), v_Guid;
            // The viewing member hides its own city, with 0, and keeps its guid for signing in;
            // the other two members differ only in ViewResidence.
            AddMember("Eve", "Viewer" + v_Tag, "eve" + v_Tag + "@teamsite.local", "Bath", 0, out v_Guid);
            long v_Open = AddMember("Fay", "Vale" + v_Tag, "fay" + v_Tag + "@teamsite.local", "Derby", 1);
            long v_Closed = AddMember("Gil", "Vole" + v_Tag, "gil" + v_Tag + "@teamsite.local", "Ripon", 0);
            // Signing in by guid puts this member, not the admin, behind the licence check.
            Browser v_Member = new Browser().SignIn(v_Guid);

            // All three last names in this test start with V, so one filter reaches both profiles.
            Assert.Contains("value=\"Derby\"", OpenProfile(v_Member, "v", v_Open));
            string v_Profile = OpenProfile(v_Member, "v", v_Closed);
            Assert.Contains("value=\"Gil\"", v_Profile);
            // The closed member's profile still shows the name but not the city.
            Assert.DoesNotContain("Ripon", v_Profile);
        }

        // Picks the member from the team list filtered by the letter, as a click on the row does;
        // returns the profile page.
        private static string OpenProfile(Browser p_Browser, string p_Letter, long p_UserID)
        {
            // The letter link comes from the unfiltered list and is fetched, so the filtered page
            // is the last page when the postback is made.
            string v_Filtered = Href(p_Browser.Get("/Home/Teams/Default.aspx").Text, "f=" + p_Letter + "&");
            string v_List = p_Browser.Get(v_Filtered).Text;
            // Each grid row carries a Select$<index> postback in its onclick, with the apostrophe
            // encoded as &#39;, followed by a hidden cell holding the user id; both values are
            // captured.
            MatchCollection v_Rows = Regex.Matches(v_List, "Select\\$(\\d+)&#39;\\)\" style=\"cursor:pointer;\">\\s*<td style=\"display:none;\">(\\d+)</td>");
            string v_Index = null;
            // The row whose hidden cell equals the user id gives the grid index; if several
            // matched, the last one would win.
            foreach (Match v_Row in v_Rows) if (v_Row.Groups[2].Value == p_UserID.ToString()) v_Index = v_Row.Groups[1].Value;
            // Posting RadGrid2 as event target with Select$<index> does what a click on the row
            // does, and the site answers with a redirect to the profile.
            Response v_Redirect = p_Browser.Post(v_Filtered, "__EVENTTARGET", "RadGrid2", "__EVENTARGUMENT", "Select$" + v_Index);
            Assert.Contains("UserView.aspx?uID=" + p_UserID + "&", v_Redirect.Location);
            // The Location is cut from UserView.aspx onward and placed under /Home/Teams/,
            // whatever host or path came before it.
            return p_Browser.Get("/Home/Teams/" + v_Redirect.Location.Substring(v_Redirect.Location.IndexOf("UserView.aspx"))).Text;
        }

        [Fact]
        public void EmailToTwoMembersReachesTheMailServerAndAnEmptyToIsRefused()
        {
            using (SmtpSink v_Sink = new SmtpSink())
            {
                SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
                new Browser().Get("/test-session.axd?appstate=reload");
                Browser v_Browser = Browser.Admin();
                string v_Tag = Unique("");

                Response v_Page = v_Browser.Get("/Home/Email/Default.aspx");
                Assert.Contains("admin@teamsite.local", v_Page.Text);
                // A null value drops the editor's content field from the posted form, so the
                // message travels only in RadEditorMsg, URL-escaped.
                v_Page = v_Browser.Post("/Home/Email/Default.aspx", "txtTo", "", "txtSub", "Hello", "RadEditorMsg", Uri.EscapeDataString("<p>Hi</p>"), "RadEditorMsg$content", null, "btnSubmit", "Send");
                Assert.Contains("Must enter an email address [To].", v_Page.Text);
                // The refused message never reaches the mail server.
                Assert.Empty(v_Sink.Messages);

                // Two addresses, separated by a comma, in one To field.
                v_Page = v_Browser.Post("/Home/Email/Default.aspx", "txtTo", "ann" + v_Tag + "@teamsite.local,bob" + v_Tag + "@teamsite.local",
                    "txtSub", "Meeting " + v_Tag, "RadEditorMsg", Uri.EscapeDataString("<p>See you at " + v_Tag + "</p>"), "RadEditorMsg$content", null, "btnSubmit", "Send");
                Assert.Contains("Successfully sent email message.", v_Page.Text);
                // Sending is awaited through WaitFor with a limit of 10, and a single message
                // carries both recipients.
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
                Assert.Contains("ann" + v_Tag + "@teamsite.local", v_Sink.Messages[0].To);
                Assert.Contains("bob" + v_Tag + "@teamsite.local", v_Sink.Messages[0].To);
                Assert.Contains("See you at " + v_Tag, Mail.Body(v_Sink.Messages[0]));
                // The admin's address, as sender, appears in the headers.
                Assert.Contains("admin@teamsite.local", Mail.Headers(v_Sink.Messages[0]));
            }
        }
    }
}
