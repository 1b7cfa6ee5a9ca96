/*
 * Drives the admin pages of the hosted site through a signed-in admin browser and checks what each
 * page shows, stores or mails. The tests post form fields as the pages expect them, follow
 * redirect Locations and links found in the HTML, and read the database through SiteHost.Scalar
 * and SiteHost.Sql to check the result. The helpers create members and teams through the pages, so
 * most tests start from fresh rows named with Unique. Tests that need mail start an SmtpSink,
 * point the application's SMTP server and port at it, and wait for the messages it receives.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Tests.SiteHost;

namespace Tests.Site
{
    /// <summary>
    /// The admin area's settings, users, members across teams and teams pages, used through the
    /// hosted site by the admin (a super admin) behind the licence check.
    /// </summary>
    [Collection("Site")]
    public class AdminPageTests
    {
        // The first link of the last page whose address matches the pattern, ready to request.
        private static string Link(Response p_Page, string p_Pattern)
        {
            // Matches the first href that holds the pattern; the lazy prefix drops whatever comes
            // before the pattern, so callers add the folder themselves. IgnoreCase lets lower-case
            // patterns such as /home/admin/... match the page's mixed case. For example,
            // href="userAdmin.aspx?Action=edit&amp;uID=5&amp;x=1" with pattern userAdmin\.aspx
            // gives "userAdmin.aspx?Action=edit&uID=5&x=1".
            Match v_Match = Regex.Match(p_Page.Text, "href=\"[^\"]*?(" + p_Pattern + "[^\"]*)\"", RegexOptions.IgnoreCase);
            Assert.True(v_Match.Success, "no link " + p_Pattern);
            // Links are HTML-encoded in the page, so &amp; must become & before the address can be
            // requested.
            return HttpUtility.HtmlDecode(v_Match.Groups[1].Value);
        }

        // Adds a member to the admin's team through Member Administration's New button and UserAdmin.
        private static Response AddUser(Browser p_Admin, string p_LoginID, string p_LastName, string p_Password)
        {
            p_Admin.Get("/Home/Admin/User/Default.aspx");
            // The New button answers with a redirect, and its Location holds the UserAdmin address
            // with its query.
            string v_AddUrl = p_Admin.Post("/Home/Admin/User/Default.aspx", "btnNew", "Add New Member").Location;
            Assert.Contains("UserAdmin.aspx?", v_AddUrl);
            // Keeps the Location from UserAdmin.aspx onward and prefixes the admin user folder, so
            // the request works whatever path the redirect carries before it.
            string v_Url = "/Home/Admin/User/" + v_AddUrl.Substring(v_AddUrl.IndexOf("UserAdmin.aspx", StringComparison.Ordinal));
            p_Admin.Get(v_Url);
            // Every new member gets the same first name, hint answer and upload limit, so later
            // checks can compare against "250" and login ID + "@teamsite.local".
            return p_Admin.Post(v_Url, "txtFirstName", "Pat", "txtLastName", p_LastName, "txtEmail", p_LoginID + "@teamsite.local",
                "txtLoginID", p_LoginID, "txtPwd", p_Password, "txtPasswordHintAnswer", "Blue", "txtMaxTotFileSizeUpload", "250", "btnSubmit", "Submit");
        }

        // The value of the input of this name on the page.
        private static string Value(string p_Html, string p_Name)
        {
            // Finds the whole input tag by its name attribute first, then reads value from inside
            // that tag only, so another input's value is never taken.
            Match v_Input = Regex.Match(p_Html, "<input[^>]*name=\"" + p_Name + "\"[^>]*>");
            Assert.True(v_Input.Success, "no input " + p_Name);
            // An input with no value attribute gives an empty string here rather than failing.
            return HttpUtility.HtmlDecode(Regex.Match(v_Input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        private static string UserGuid(string p_LoginID)
        {
            // The UserGuid is wrapped in braces, which is the form SignIn is given in
            // ANonAdminMemberIsRefusedTheAdminPages.
            return "{" + SiteHost.Scalar("master", "SELECT UserGuid FROM Users WHERE LoginID = '" + p_LoginID + "'") + "}";
        }

        private static long UserID(string p_LoginID)
        {
            return (long)SiteHost.Scalar("master", "SELECT UserID FROM Users WHERE LoginID = '" + p_LoginID + "'");
        }

        private static long TeamID(string p_TeamNm)
        {
            return (long)SiteHost.Scalar("master", "SELECT TeamID FROM Teams WHERE TeamNm = '" + p_TeamNm + "'");
        }

        private static Response AddTeam(Browser p_Admin, string p_TeamNm)
        {
            // The list page is fetched before posting, which mirrors how a browser would reach the
            // New Team button.
            p_Admin.Get("/Home/Admin/Team/Default.aspx");
            string v_AddUrl = p_Admin.Post("/Home/Admin/Team/Default.aspx", "btnNewTeam", "Add New Team").Location;
            string v_Url = "/Home/Admin/Team/" + v_AddUrl.Substring(v_AddUrl.IndexOf("TeamAdmin.aspx", StringComparison.Ordinal));
            p_Admin.Get(v_Url);
            // The forum option is posted as "True" so the team is created with it switched on.
            return p_Admin.Post(v_Url, "txtTeamName", p_TeamNm, "txtTeamDesc", "Team " + p_TeamNm, "cboForum", "True", "btnSubmit", "Submit");
        }

        [Fact]
        public void SavedSettingsShowAgainAndTheMailerUsesTheNewPort()
        {
            // The sink is disposed at the end of the using block, after the forgotten-password
            // mail has been awaited.
            using (SmtpSink v_Sink = new SmtpSink())
            {
                Browser v_Browser = Browser.Admin();
                v_Browser.Get("/Home/Admin/App/Default.aspx");
                // Only three settings are posted; the others keep what the form already had.
                Response v_Page = v_Browser.Post("/Home/Admin/App/Default.aspx", "txtEmailSMTPServer", "127.0.0.1",
                    "txtEmailSMTPServerPort", v_Sink.Port.ToString(), "txtMaxTeamsAllowedApp", "60", "btnSubmit", "Submit");
                Assert.Contains("Successfully updated the Application settings.", v_Page.Text);

                v_Page = v_Browser.Get("/Home/Admin/App/Default.aspx");
                Assert.Equal(v_Sink.Port.ToString(), Value(v_Page.Text, "txtEmailSMTPServerPort"));
                Assert.Equal("60", Value(v_Page.Text, "txtMaxTeamsAllowedApp"));
                // This field was not posted, so reading 100 shows that saving the other fields
                // left it as it was.
                Assert.Equal("100", Value(v_Page.Text, "txtMaxMemberUploadFileSize"));

                // The forgotten password mail goes through the mailer with the saved server and port.
                Browser v_Visitor = new Browser();
                v_Visitor.Get("/ForgotPassword.aspx");
                // The visitor must read the captcha before posting, and the same text "ridge" is
                // then posted as txtCaptcha.
                v_Visitor.ReadCaptcha("ridge");
                v_Visitor.Post("/ForgotPassword.aspx", "txtEmail", "admin@teamsite.local", "cboPasswordHint", "Favorite color",
                    "txtPasswordHintAnswer", "Blue", "txtCaptcha", "ridge", "BtnSubmit", "Submit");
                // WaitFor polls for up to 10 seconds; exactly one message must reach the sink on
                // the saved port.
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
            }
        }

        [Fact]
        public void SettingsRefuseAPortOutOfRangeAndKeepTheStoredOne()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get("/Home/Admin/App/Default.aspx");
            // The stored port is read before posting so the comparison below does not depend on
            // what earlier tests saved.
            object v_Before = SiteHost.Scalar("master", "SELECT EmailSMTPServerPort FROM ApplicationState");
            // 70000 is above 65535, the largest TCP port.
            Response v_Page = v_Browser.Post("/Home/Admin/App/Default.aspx", "txtEmailSMTPServerPort", "70000", "btnSubmit", "Submit");
            Assert.Contains("Error: Server Port out of range.", v_Page.Text);
            // Scalar returns object, so Assert.Equal compares the two boxed values by Equals.
            Assert.Equal(v_Before, SiteHost.Scalar("master", "SELECT EmailSMTPServerPort FROM ApplicationState"));
        }

        [Fact]
        public void SetupCheckReportsTheFoldersWritableAndTheStateMachineWorking()
        {
            Response v_Page = Browser.Admin().Get("/Home/Admin/App/SetupCheck.aspx");
            // The setup check must show exactly nine green Success markers and no Failure anywhere
            // on the page.
            Assert.Equal(9, Regex.Matches(v_Page.Text, "Color=\"Green\">Success").Count);
            Assert.Contains("State Machine Test: <Font style=\"font-weight:bold\" Color=\"Green\">Success", v_Page.Text);
            Assert.DoesNotContain("Failure", v_Page.Text);
        }

        [Fact]
        public void UserAddedThroughUserAdminIsFoundByLetterAndViewed()
        {
            Browser v_Browser = Browser.Admin();
            string v_Login = Unique("q");
            Assert.Contains("Successfully Added User", AddUser(v_Browser, v_Login, "Quist" + v_Login, "secret12").Text);

            Response v_List = v_Browser.Get("/Home/Admin/User/Default.aspx");
            // The last name starts with Q, so the f=q letter link must list the member, and the
            // f=z link below must not.
            Response v_Filtered = v_Browser.Get(Link(v_List, "/home/admin/user/default\\.aspx\\?f=q"));
            Assert.Contains("Quist" + v_Login, v_Filtered.Text);
            Response v_Other = v_Browser.Get(Link(v_List, "/home/admin/user/default\\.aspx\\?f=z"));
            Assert.DoesNotContain("Quist" + v_Login, v_Other.Text);

            // (amp;)? accepts the ampersand whether or not it is encoded; the raw match is decoded
            // on the next line before it is requested.
            string v_View = Regex.Match(v_Filtered.Text, "userAdmin\\.aspx\\?Action=view&(amp;)?uID=" + UserID(v_Login) + "[^\"]*").Value;
            Response v_Page = v_Browser.Get("/Home/Admin/User/" + HttpUtility.HtmlDecode(v_View));
            Assert.Equal("Quist" + v_Login, Value(v_Page.Text, "txtLastName"));
            Assert.Equal(v_Login + "@teamsite.local", Value(v_Page.Text, "txtEmail"));
            Assert.Equal("250", Value(v_Page.Text, "txtMaxTotFileSizeUpload"));
        }

        [Fact]
        public void UserAdminRefusesALoginIDInUse()
        {
            // "admin" is the login of the signed-in admin, so it is always taken.
            Assert.Contains("[Login ID] is empty or already in use.", AddUser(Browser.Admin(), "admin", "Again", "secret12").Text);
        }

        [Fact]
        public void ChangedPasswordLetsLoginPastThePasswordCheckWithTheNewOneOnly()
        {
            Browser v_Browser = Browser.Admin();
            string v_Login = Unique("p");
            AddUser(v_Browser, v_Login, "Pwd" + v_Login, "oldpass1");
            // Reaching the License Exception page means the login got past the password check.
            Assert.Contains("License Exception", new Browser().LogIn(v_Login, "oldpass1").Text);

            Response v_List = v_Browser.Get(Link(v_Browser.Get("/Home/Admin/User/Default.aspx"), "/home/admin/user/default\\.aspx\\?f=p"));
            // The pattern ends with "&" so that uID=5 cannot match the link of uID=51.
            Response v_Edit = v_Browser.Get("/Home/Admin/User/" + Link(v_List, "userAdmin\\.aspx\\?Action=edit&(amp;)?uID=" + UserID(v_Login) + "&"));
            // The lookahead ends the address at either a plain quote or an encoded &quot;, so it
            // works whether the link sits in an attribute or inside encoded script text.
            string v_Url = "/Home/Admin/User/" + HttpUtility.HtmlDecode(Regex.Match(v_Edit.Text, "ChgPwd\\.aspx\\?[^\"]*?(?=&quot;|\")").Value);
            v_Browser.Get(v_Url);
            Response v_Page = v_Browser.Post(v_Url, "txtPwd", "newpass1", "txtPwd2", "newpass1", "btnSubmit", "Submit");
            Assert.Contains("Successfully Changed Password", v_Page.Text);

            Assert.Contains("License Exception", new Browser().LogIn(v_Login, "newpass1").Text);
            // After the change, the old password must fail at the password check itself.
            Assert.Contains("Login ID and/or Password is incorrect.", new Browser().LogIn(v_Login, "oldpass1").Text);
        }

        [Fact]
        public void TeamAddedAppearsInTheListAndCanBeEdited()
        {
            Browser v_Browser = Browser.Admin();
            string v_Team = Unique("Team");
            Assert.Contains("Successfully Added Team", AddTeam(v_Browser, v_Team).Text);

            Response v_List = v_Browser.Get("/Home/Admin/Team/Default.aspx");
            Assert.Contains(v_Team, v_List.Text);
            // Team IDs come from the database, and the trailing "&" keeps tID=5 from matching
            // tID=52.
            string v_Edit = "/Home/Admin/Team/" + Link(v_List, "TeamAdmin\\.aspx\\?Action=edit&(amp;)?tID=" + TeamID(v_Team) + "&");
            Response v_Page = v_Browser.Get(v_Edit);
            Assert.Equal(v_Team, Value(v_Page.Text, "txtTeamName"));
            v_Page = v_Browser.Post(v_Edit, "txtTeamDesc", "Changed description", "cboNews", "True", "btnSubmit", "Submit");
            Assert.Contains("Successfully Updated Team", v_Page.Text);
            // The description is checked in the table as well as on the page, so a page that only
            // echoes the post would not pass.
            Assert.Equal("Changed description", SiteHost.Scalar("master", "SELECT TeamDesc FROM Teams WHERE TeamNm = '" + v_Team + "'"));

            string v_View = "/Home/Admin/Team/" + Link(v_Browser.Get("/Home/Admin/Team/Default.aspx"), "TeamAdmin\\.aspx\\?Action=view&(amp;)?tID=" + TeamID(v_Team) + "&");
            v_Page = v_Browser.Get(v_View);
            Assert.Contains("Changed description", v_Page.Text);
            // The view page must be read-only, with no submit button.
            Assert.DoesNotContain("name=\"btnSubmit\"", v_Page.Text);
        }

        [Fact]
        public void AddingAUserToATeamMailsTheJoinTemplateAndShowsTheTeam()
        {
            using (SmtpSink v_Sink = new SmtpSink())
            {
                // The sink's port is written straight into ApplicationState; the reload request
                // below makes the site read it again before any mail is sent.
                SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
                new Browser().Get("/test-session.axd?appstate=reload");
                Browser v_Browser = Browser.Admin();
                string v_Login = Unique("j");
                string v_Team = Unique("Join");
                AddUser(v_Browser, v_Login, "Joiner" + v_Login, "secret12");
                AddTeam(v_Browser, v_Team);

                // The f=j letter link on the members-across-teams page is expected to list the new
                // member, whose login and last name begin with j.
                string v_Url = Link(v_Browser.Get("/Home/Admin/AppUser/Default.aspx"), "/home/admin/appuser/default\\.aspx\\?f=j");
                Response v_Page = v_Browser.Get(v_Url);
                // Counts the grid's Select$ postbacks before the member's last name; minus one
                // gives the zero-based row. For example, three Select$ links before "Joiner..."
                // give row 2.
                int v_Row = Regex.Matches(v_Page.Text.Substring(0, v_Page.Text.IndexOf("Joiner" + v_Login, StringComparison.Ordinal)), "Select\\$").Count - 1;
                // Posting RadGridUsers with Select$row as the event argument selects that row, as
                // clicking it would.
                v_Page = v_Browser.Post(v_Url, "__EVENTTARGET", "RadGridUsers", "__EVENTARGUMENT", "Select$" + v_Row);
                Assert.Contains("Main Team", v_Page.Text);
                // lstAvailable takes the team's ID, the option value of that team in the available
                // list.
                v_Page = v_Browser.Post(v_Url, "lstAvailable", TeamID(v_Team).ToString(),
                    "BtnAddTeam", "Add selected 'Available Team'");
                Assert.Contains("This User successfully joined the selected Team.", v_Page.Text);
                Assert.Contains(v_Team, v_Page.Text);
                // Exactly one TeamsXUsers row must join this member to this team.
                Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM TeamsXUsers WHERE UserID = " + UserID(v_Login) + " AND TeamID = " + TeamID(v_Team)));
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
                // Joins every To address of the one message so the member's address can be found
                // among them.
                Assert.Contains(v_Login + "@teamsite.local", string.Join(",", v_Sink.Messages[0].To.ToArray()));
            }
        }

        [Fact]
        public void DeletingATeamRemovesIt()
        {
            Browser v_Browser = Browser.Admin();
            string v_Team = Unique("Gone");
            AddTeam(v_Browser, v_Team);
            long v_TeamID = TeamID(v_Team);
            // Two members whose only team is this one go back to team 1.
            string v_Ann = Unique("a"), v_Bob = Unique("b");
            AddUser(v_Browser, v_Ann, "Ann" + v_Ann, "secret12");
            AddUser(v_Browser, v_Bob, "Bob" + v_Bob, "secret12");
            string v_Members = "UserID IN (" + UserID(v_Ann) + ", " + UserID(v_Bob) + ")";
            // Both members' TeamsXUsers rows are moved to the new team, so that deleting the team
            // has members to reassign.
            SiteHost.Sql("master", "UPDATE TeamsXUsers SET TeamID = " + v_TeamID + " WHERE " + v_Members);

            // The delete link takes the team ID from the database, and the trailing "&" keeps it
            // from matching a longer ID.
            string v_Url = "/Home/Admin/Team/" + Link(v_Browser.Get("/Home/Admin/Team/Default.aspx"), "TeamDelete\\.aspx\\?tID=" + v_TeamID + "&");
            Response v_Page = v_Browser.Get(v_Url);
            Assert.Equal(v_Team, Value(v_Page.Text, "txtTeamName"));
            v_Page = v_Browser.Post(v_Url, "btnSubmit", "Delete Team");
            Assert.Contains("Successfully removed this Team.", v_Page.Text);
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Teams WHERE TeamNm = '" + v_Team + "'"));
            Assert.DoesNotContain(v_Team, v_Browser.Get("/Home/Admin/Team/Default.aspx").Text);
            // Concatenates MIN, MAX and COUNT of the two members' rows: "1 1 2" means both rows
            // now point at team 1 and neither row was removed.
            Assert.Equal("1 1 2", Convert.ToString(SiteHost.Scalar("master", "SELECT MIN(TeamID) || ' ' || MAX(TeamID) || ' ' || COUNT(*) FROM TeamsXUsers WHERE " + v_Members)));
        }

        [Fact]
        public void ANonAdminMemberIsRefusedTheAdminPages()
        {
            string v_Login = Unique("m");
            Browser v_Admin = Browser.Admin();
            AddUser(v_Admin, v_Login, "Member" + v_Login, "secret12");
            string v_Team = Unique("Kept");
            AddTeam(v_Admin, v_Team);
            // The delete link is read as the admin, so the member tries the real delete address of
            // a team that exists.
            string v_Delete = "/Home/Admin/Team/" + Link(v_Admin.Get("/Home/Admin/Team/Default.aspx"), "TeamDelete\\.aspx\\?tID=" + TeamID(v_Team) + "&");
            // Each refusal signs the member out and sends them to the login page, so each page is
            // tried from a new sign-in.
            foreach (string v_Url in new[] { "/Home/Admin/App/Default.aspx", "/Home/Admin/App/SetupCheck.aspx", v_Delete })
            {
                // SignIn uses the member's UserGuid, so each page is requested as that member and
                // never as the admin.
                Response v_Page = new Browser().SignIn(UserGuid(v_Login)).Get(v_Url);
                Assert.Contains("Login.aspx?sID=3", v_Page.Location);
            }
            // The team is still there after the member's request to the delete page.
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Teams WHERE TeamNm = '" + v_Team + "'"));
        }
        [Fact]
        public void ATeamTakenOffAUserMailsTheQuitTemplate()
        {
            using (SmtpSink v_Sink = new SmtpSink())
            {
                SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
                new Browser().Get("/test-session.axd?appstate=reload");
                Browser v_Browser = Browser.Admin();
                string v_Login = Unique("k");
                string v_Team = Unique("Quit");
                AddUser(v_Browser, v_Login, "Keeper" + v_Login, "secret12");
                AddTeam(v_Browser, v_Team);
                // The membership is written straight to the table instead of through the join
                // page, so the join page and its mail are not involved.
                SiteHost.Sql("master", "INSERT INTO TeamsXUsers (TeamID, UserID, RoleID) VALUES (" + TeamID(v_Team) + ", " + UserID(v_Login) + ", 6)");

                string v_Url = Link(v_Browser.Get("/Home/Admin/AppUser/Default.aspx"), "/home/admin/appuser/default\\.aspx\\?f=k");
                Response v_Page = v_Browser.Get(v_Url);
                int v_Row = Regex.Matches(v_Page.Text.Substring(0, v_Page.Text.IndexOf("Keeper" + v_Login, StringComparison.Ordinal)), "Select\\$").Count - 1;
                v_Page = v_Browser.Post(v_Url, "__EVENTTARGET", "RadGridUsers", "__EVENTARGUMENT", "Select$" + v_Row);
                // Selecting the row shows the member's teams, each with a UserTeamDelete link for
                // that team's ID.
                string v_Remove = "/Home/Admin/AppUser/" + Link(v_Page, "UserTeamDelete\\.aspx\\?tID=" + TeamID(v_Team) + "&");
                Assert.Equal(v_Team, Value(v_Browser.Get(v_Remove).Text, "txtTeamNm"));
                v_Page = v_Browser.Post(v_Remove, "btnSubmit", "Remove Team");
                Assert.Contains("Successfully removed this Team", v_Page.Text);
                // The link row between member and team must be gone.
                Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM TeamsXUsers WHERE UserID = " + UserID(v_Login) + " AND TeamID = " + TeamID(v_Team)));
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
                Assert.Contains(v_Login + "@teamsite.local", string.Join(",", v_Sink.Messages[0].To.ToArray()));
            }
        }

        [Fact]
        public void AMemberDeletedIsNoLongerListed()
        {
            Browser v_Browser = Browser.Admin();
            string v_Login = Unique("d");
            AddUser(v_Browser, v_Login, "Dropped" + v_Login, "secret12");
            string v_Letter = Link(v_Browser.Get("/Home/Admin/User/Default.aspx"), "/home/admin/user/default\\.aspx\\?f=d");
            // The letter page from the f=d link lists the member, and its delete link is matched
            // by the member's database ID followed by "&".
            string v_Delete = "/Home/Admin/User/" + Link(v_Browser.Get(v_Letter), "userDelete\\.aspx\\?uID=" + UserID(v_Login) + "&");
            Assert.Equal("Dropped" + v_Login, Value(v_Browser.Get(v_Delete).Text, "txtLastName"));
            // The page's button is named BtnDelete, unlike btnSubmit on the other forms.
            Assert.Contains("Successfully deleted this User.", v_Browser.Post(v_Delete, "BtnDelete", "Delete").Text);
            // The same letter page is fetched again and must no longer list the last name.
            Assert.DoesNotContain("Dropped" + v_Login, v_Browser.Get(v_Letter).Text);
        }
    }
}
