/*
 * Drives the admin invitation pages, the one-time registration page the invitation mail links to,
 * and the admin forum and file recovery pages through the hosted site. Each test checks both the
 * returned HTML and the database rows behind it. Tests that send mail first call Sink, which
 * points the site's SMTP settings at a local sink and reloads the site's application state; they
 * then read the kept messages with Mail. InviteThroughAdd, PostEditor and LinkOn chain the add,
 * list and per-invitation pages together. Apply picks a grid row by its text and posts a bulk
 * action; the recovery tests seed marked-for-delete rows with SQL, then recover and purge them.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Tests.SiteHost;

namespace Tests.Site
{
    /// <summary>
    /// The admin's invitation pages, the page the invitation mail links to, and the forum and file
    /// recovery pages, requested through the hosted site.
    /// </summary>
    [Collection("Site")]
    public class AdminInviteRecoveryPageTests
    {
        /// <summary>
        /// Written as the creator and the delete marker of the seeded forum post and file rows.
        /// </summary>
        private const string Admin = "87946074-b785-4b0c-828d-527ac6bda6b2";
        private const string Invite = "/Home/Admin/Invite/";

        private static SmtpSink Sink()
        {
            SmtpSink v_Sink = new SmtpSink();
            // The site's SMTP server and port come from ApplicationState, and the reload request
            // makes the running site use the sink's port, so mail sent by later requests reaches
            // the sink.
            SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
            new Browser().Get("/test-session.axd?appstate=reload");
            return v_Sink;
        }

        /// <summary>
        /// Posts back as a browser does with the editor's script: the editor's value travels in its
        /// hidden field, its text area is sent without a name.
        /// </summary>
        private static Response PostEditor(Browser p_Browser, string p_Url, params string[] p_NamesAndValues)
        {
            // Two slots are added in front: the editor's content field with slot 1 left null,
            // followed by the caller's name-value pairs from slot 2 on.
            string[] v_Fields = new string[p_NamesAndValues.Length + 2];
            v_Fields[0] = "RadEditorEmailTemplate$content";
            p_NamesAndValues.CopyTo(v_Fields, 2);
            return p_Browser.Post(p_Url, v_Fields);
        }

        /// <summary>Invites p_Login (last name p_Last) through InviteAdd: preview, then send.</summary>
        private static Response InviteThroughAdd(Browser p_Admin, string p_Last, string p_Login)
        {
            p_Admin.Get(Invite + "InviteAdd.aspx");
            Response v_Preview = PostEditor(p_Admin, Invite + "InviteAdd.aspx", "txtFirstName", "Ann", "txtLastName", p_Last, "txtLoginID", p_Login,
                "txtEmail", p_Login + "@example.org", "Btn_Preview", "Preview Email and Send Invitation");
            Assert.Contains("invites you to join the team", v_Preview.Text);
            // The submit carries none of the invitee fields, so it must come straight after the
            // preview post that filled them in.
            return PostEditor(p_Admin, Invite + "InviteAdd.aspx", "Btn_Submit", "Send Invitation");
        }

        private static string LinkOn(Response p_Page, string p_PageName, string p_Last)
        {
            // Singleline lets .*? run across lines from the last name to the first following href
            // for the page. The query is HTML-decoded and placed under the Invite folder, so
            // href="InviteView.aspx?a=1&amp;b=2" becomes
            // /Home/Admin/Invite/InviteView.aspx?a=1&b=2.
            Match v_Row = Regex.Match(p_Page.Text, p_Last + ".*?href=\"(" + p_PageName + "\\?[^\"]+)\"", RegexOptions.Singleline);
            Assert.True(v_Row.Success, p_PageName + " link for " + p_Last);
            return Invite + HttpUtility.HtmlDecode(v_Row.Groups[1].Value);
        }

        [Fact]
        public void InvitationIsListedAndMailsTheInviteeALink()
        {
            using (SmtpSink v_Sink = Sink())
            {
                Browser v_Admin = Browser.Admin();
                string v_Last = Unique("Inv");
                Assert.Contains("Invitation has been sent successfully", InviteThroughAdd(v_Admin, v_Last, v_Last.ToLower()).Text);
                // The mail may arrive after the page returns, so the test waits with WaitFor,
                // bounded by 10, for exactly one message.
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
                Assert.Contains("You are invited to join a team", Mail.Headers(v_Sink.Messages[0]));
                // The link must carry a 36-character guid, checked in the decoded body.
                Assert.Matches("InvitedUserOTL.aspx\\?LinkID=[0-9a-f-]{36}", Mail.Body(v_Sink.Messages[0]));

                Response v_List = v_Admin.Get(Invite + "Default.aspx");
                Assert.Contains(v_Last, v_List.Text);
                Response v_View = v_Admin.Get(LinkOn(v_List, "InviteView.aspx", v_Last));
                Assert.Contains(v_Last.ToLower() + "@example.org", v_View.Text);
                Assert.Contains("Ann " + v_Last, v_View.Text);
            }
        }

        [Fact]
        public void InviteAddRefusesALoginIDAlreadyInUse()
        {
            Browser v_Admin = Browser.Admin();
            v_Admin.Get(Invite + "InviteAdd.aspx");
            // "admin" is an existing LoginID, so the preview is refused and no UsersInvited row
            // may be written.
            Response v_Page = PostEditor(v_Admin, Invite + "InviteAdd.aspx", "txtFirstName", "Ann", "txtLastName", "Taken", "txtLoginID", "admin",
                "txtEmail", "taken@example.org", "Btn_Preview", "Preview Email and Send Invitation");
            Assert.Contains("This LoginID is already being used by another User", v_Page.Text);
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM UsersInvited WHERE LastNm = 'Taken'"));
        }

        [Fact]
        public void InvitedPersonRegistersThroughTheLinkOnceAndCanLogIn()
        {
            using (SmtpSink v_Sink = Sink())
            {
                string v_Login = Unique("join").ToLower();
                InviteThroughAdd(Browser.Admin(), "Joiner", v_Login);
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
                string v_Link = "/" + Regex.Match(Mail.Body(v_Sink.Messages[0]), "InvitedUserOTL.aspx\\?LinkID=[0-9a-f-]+").Value;

                Browser v_Invitee = new Browser();
                Assert.Contains(v_Login, v_Invitee.Get(v_Link).Text);
                // An e-mail address another member already has is refused before the valid post
                // succeeds.
                Response v_Taken = v_Invitee.Post("/InvitedUserOTL.aspx", "txtEmail", "admin@teamsite.local", "txtPwd", "secret12", "txtPwd2", "secret12", "txtPasswordHintAnswer", "Blue", "BtnSubmit", "Join Team");
                Assert.Contains("Another Member already has this Email Address", v_Taken.Text);
                Response v_Done = v_Invitee.Post("/InvitedUserOTL.aspx", "txtEmail", v_Login + "@example.org", "txtPwd", "secret12", "txtPwd2", "secret12", "txtPasswordHintAnswer", "Blue", "BtnSubmit", "Join Team");
                Assert.Contains("Welcome to the team", v_Done.Text);

                // After joining, the user is on team 1 and the invitation row is gone. The login
                // reaches the License Exception page, and reusing the link redirects to
                // ErrDefault.aspx, so the link works only once.
                Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Users u JOIN TeamsXUsers t ON t.UserID = u.UserID WHERE u.LoginID = '" + v_Login + "' AND t.TeamID = 1"));
                Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM UsersInvited WHERE LoginID = '" + v_Login + "'"));
                Assert.Contains("License Exception", new Browser().LogIn(v_Login, "secret12").Text);
                Assert.Contains("ErrDefault.aspx", new Browser().Get(v_Link).Location);
            }
        }

        [Fact]
        public void ModifiedInvitationIsResentWithTheNewSubject()
        {
            using (SmtpSink v_Sink = Sink())
            {
                Browser v_Admin = Browser.Admin();
                string v_Last = Unique("Mod");
                InviteThroughAdd(v_Admin, v_Last, v_Last.ToLower());
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));

                string v_Url = LinkOn(v_Admin.Get(Invite + "Default.aspx"), "InviteModify.aspx", v_Last);
                Assert.Contains(v_Last, v_Admin.Get(v_Url).Text);
                // The preview post carries the new subject; the submit then sends the modified
                // invitation as a second message.
                PostEditor(v_Admin, v_Url, "txtSubject", "Please join us " + v_Last, "Btn_Preview", "Preview Email and Send Invitation");
                Assert.Contains("Invitation has been sent successfully", PostEditor(v_Admin, v_Url, "Btn_Submit", "Send Invitation").Text);

                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 2, 10));
                Assert.Contains("Please join us " + v_Last, Mail.Headers(v_Sink.Messages[1]));
                // The new subject is also stored on the invitation row.
                Assert.Equal("Please join us " + v_Last, SiteHost.Scalar("master", "SELECT TemplateSubject FROM UsersInvited WHERE LastNm = '" + v_Last + "'"));
            }
        }

        [Fact]
        public void DeletedInvitationIsGone()
        {
            using (SmtpSink v_Sink = Sink())
            {
                Browser v_Admin = Browser.Admin();
                string v_Last = Unique("Del");
                InviteThroughAdd(v_Admin, v_Last, v_Last.ToLower());

                string v_Url = LinkOn(v_Admin.Get(Invite + "Default.aspx"), "InviteDelete.aspx", v_Last);
                Assert.Contains(v_Last.ToLower() + "@example.org", v_Admin.Get(v_Url).Text);
                // The delete page shows the invitee's address before the confirm post removes the
                // row and its list entry.
                Assert.Contains("Successfully deleted User invitation.", v_Admin.Post(v_Url, "btnYes", "Yes, Delete").Text);
                Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM UsersInvited WHERE LastNm = '" + v_Last + "'"));
                Assert.DoesNotContain(v_Last, v_Admin.Get(Invite + "Default.aspx").Text);
            }
        }

        /// <summary>Checks the box of the grid row that shows p_Text and applies p_Action with Go.</summary>
        private static Response Apply(Browser p_Admin, string p_Url, string p_Text, string p_Box, string p_Action)
        {
            // The tempered token stops the match from crossing a </tr> before p_Text, so the
            // captured group is the row holding the text. The checkbox whose name ends in p_Box is
            // taken from that row, set to on, and posted with the chosen action and Go.
            Match v_Row = Regex.Match(p_Admin.Last.Text, "<tr[^>]*>((?:(?!</tr>).)*?" + p_Text + ".*?)</tr>", RegexOptions.Singleline);
            Assert.True(v_Row.Success, p_Text + " listed");
            string v_Name = Regex.Match(v_Row.Groups[1].Value, "name=\"([^\"]*" + p_Box + ")\"").Groups[1].Value;
            return p_Admin.Post(p_Url, v_Name, "on", "lstAction", p_Action, "btnGo", "Go");
        }

        [Fact]
        public void PostMarkedForDeleteIsRecoveredThenDeletedForGood()
        {
            string v_Forum = Unique("Forum"), v_Msg = Unique("Post");
            // Forum, thread and post are seeded by SQL, with the post already flagged for delete
            // and given a marker and time, so it appears on the admin recovery grid.
            SiteHost.Sql("master", "INSERT INTO Forums (TeamID, ForumNm, ForumDesc, ThreadTot, PostTot, DeleteFlag, ConcurrencyID) VALUES (1, '" + v_Forum + "', 'd', 1, 1, 0, 1)");
            SiteHost.Sql("master", "INSERT INTO ForumThreads (TeamID, ForumID, SortIdx, ThreadDesc, CreateNm, ReplyTot, ViewTot, DeleteFlag, ConcurrencyID) " +
                "SELECT 1, ForumID, 1, 'Thread of " + v_Forum + "', 'Admin', 1, 0, 0, 1 FROM Forums WHERE ForumNm = '" + v_Forum + "'");
            string v_Post = "INSERT INTO ForumPosts (TeamID, ForumID, ThreadID, SortIdx, MsgText, CreateNm, DeleteFlag, MarkedForDeleteWho, MarkedForDeleteWhen, CreateWho, CreateWhen, ConcurrencyID) " +
                "SELECT 1, ForumID, ThreadID, 1, '" + v_Msg + "', 'Admin', 1, '" + Admin + "', '2024-01-01 00:00:00', '" + Admin + "', '2024-01-01 00:00:00', 1 FROM ForumThreads WHERE ThreadDesc = 'Thread of " + v_Forum + "'";
            SiteHost.Sql("master", v_Post);
            string v_Deleted = "SELECT DeleteFlag FROM ForumPosts WHERE MsgText = '" + v_Msg + "'";

            Browser v_Admin = Browser.Admin();
            const string Url = "/Home/Admin/Forum/Default.aspx";
            v_Admin.Get(Url);
            Assert.Contains("Successfully recovered selected post(s) from deletion.", Apply(v_Admin, Url, v_Msg, "chkPostSet", "RecoverForum").Text);
            // Recover clears DeleteFlag, and the post drops off the list in Apply's response.
            Assert.Equal(false, SiteHost.Scalar("master", v_Deleted));
            Assert.DoesNotContain(v_Msg, v_Admin.Last.Text);

            // The post is marked again and the page reloaded so the grid lists it before
            // DeleteForum purges it; Scalar then finds no row and returns null.
            SiteHost.Sql("master", "UPDATE ForumPosts SET DeleteFlag = 1, MarkedForDeleteWho = '" + Admin + "', MarkedForDeleteWhen = '2024-01-01 00:00:00' WHERE MsgText = '" + v_Msg + "'");
            v_Admin.Get(Url);
            Assert.Contains("Successfully deleted the marked forum post(s) data.", Apply(v_Admin, Url, v_Msg, "chkPostSet", "DeleteForum").Text);
            Assert.Null(SiteHost.Scalar("master", v_Deleted));
        }

        [Fact]
        public void FileMarkedForDeleteIsRecoveredThenDeletedForGood()
        {
            string v_File = Unique("file");
            SiteHost.Sql("master", "INSERT INTO FileInfo (MasterFileInfoID, VersionNum, LatestVersion, TeamID, FolderID, FileNm, FileSz, FileExt, FileMimeType, FileDesc, StoredFileNm, " +
                "DeleteFlag, MarkedForDeleteWho, MarkedForDeleteWhen, CreateWho, CreateWhen, ConcurrencyID) VALUES (0, 1, 1, 1, 0, '" + v_File + "', 10, '.txt', 'text/plain', 'd', '" + v_File + "', " +
                "1, '" + Admin + "', '2024-01-01 00:00:00', '" + Admin + "', '2024-01-01 00:00:00', 1)");
            // FileInfoID exists only after the insert, so the row is made its own master in a
            // second step, as a first version.
            SiteHost.Sql("master", "UPDATE FileInfo SET MasterFileInfoID = FileInfoID WHERE FileNm = '" + v_File + "'");
            string v_Deleted = "SELECT DeleteFlag FROM FileInfo WHERE FileNm = '" + v_File + "'";

            Browser v_Admin = Browser.Admin();
            const string Url = "/Home/Admin/Files/Default.aspx";
            v_Admin.Get(Url);
            Assert.Contains("Successfully recovered selected file(s) from deletion.", Apply(v_Admin, Url, v_File, "chkFileSet", "RecoverFile").Text);
            Assert.Equal(false, SiteHost.Scalar("master", v_Deleted));

            // Marking the file again and reloading puts it back on the grid for DeleteFile, which
            // removes the row.
            SiteHost.Sql("master", "UPDATE FileInfo SET DeleteFlag = 1 WHERE FileNm = '" + v_File + "'");
            v_Admin.Get(Url);
            Assert.Contains("Successfully deleted the marked file(s).", Apply(v_Admin, Url, v_File, "chkFileSet", "DeleteFile").Text);
            Assert.Null(SiteHost.Scalar("master", v_Deleted));
        }
    }
}
