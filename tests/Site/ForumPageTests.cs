/*
 * Exercises the forum pages as the signed-in admin, fetching and posting forms with Browser, then
 * checks the returned text and the rows read back with SiteHost.Scalar. The helpers build on each
 * other. AddForum posts a forum and ForumUrl finds it on the list by name. AddThread follows the
 * forum's ThreadAdd link and posts through Editor, and ThreadUrl passes through the counter page
 * to reach ThreadView. Link does the scraping for all of them, so every address a test uses comes
 * from a page's own links. The subscription test points the site's mail settings at a local
 * SmtpSink and reloads the application state.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests.Site
{
    /// <summary>
    /// The forum pages (forums, threads, posts, subscriptions and the subscriber e-mails), used as
    /// the admin behind the licence check through the hosted site.
    /// </summary>
    [Collection("Site")]
    public class ForumPageTests
    {
        /// <summary>
        /// Forum pages link to each other by relative address, so each scraped link is placed under
        /// this folder.
        /// </summary>
        private const string Dir = "/Home/Forum/";

        /// <summary>
        /// Each name is the given word followed by a space, passed on to SiteHost.Unique.
        /// </summary>
        private static string Unique(string p_Name)
        {
            return SiteHost.Unique(p_Name + " ");
        }

        // The address of the first link to p_Page on the page (relative links of the forum folder).
        private static string Link(Response p_Page, string p_Page2, string p_Text = null)
        {
            // Without p_Text, the first address that starts with p_Page2 and a query is taken, up
            // to a quote, a < or whitespace. With p_Text, only an anchor whose text is exactly
            // p_Text matches. For example, href="Forum.aspx?fID=5&amp;chk=ab">Garden< with the
            // text Garden returns /Home/Forum/Forum.aspx?fID=5&chk=ab.
            string v_Pattern = p_Text == null ? "(" + p_Page2 + "\\?[^\"'<\\s]+)"
                : "href=\"(" + p_Page2 + "\\?[^\"]+)\">" + Regex.Escape(p_Text) + "<";
            Match v_Match = Regex.Match(p_Page.Text, v_Pattern);
            Assert.True(v_Match.Success, "no link to " + p_Page2 + " " + p_Text);
            return Dir + HttpUtility.HtmlDecode(v_Match.Groups[1].Value);
        }

        private static Response Editor(Browser p_Browser, string p_Url, string p_Html, params string[] p_More)
        {
            // The editor posts its content encoded in its hidden field; the text area is not posted.
            string[] v_Fields = new string[p_More.Length + 6];
            // The caller's name/value pairs come first and the editor's three pairs fill the last
            // six slots. With p_More of txtDesc and a title, the array holds eight entries ending
            // btnSubmit, Submit. p_More must hold whole pairs, or names and values fall out of
            // step.
            p_More.CopyTo(v_Fields, 0);
            // The HTML goes URL-escaped into the RadEditorDesc value, and the text area's name is
            // paired with null.
            new[] { "RadEditorDesc", Uri.EscapeDataString(p_Html), "RadEditorDesc$content", null, "btnSubmit", "Submit" }.CopyTo(v_Fields, p_More.Length);
            return p_Browser.Post(p_Url, v_Fields);
        }

        /// <summary>
        /// Returns the page after the post without checking it, so a test can assert either the
        /// success message or a refusal.
        /// </summary>
        private static Response AddForum(Browser p_Browser, string p_Name)
        {
            p_Browser.Get(Dir + "ForumAdd.aspx");
            return p_Browser.Post(Dir + "ForumAdd.aspx", "txtName", p_Name, "txtDesc", "About " + p_Name, "btnSubmit", "Submit");
        }

        private static string ForumUrl(Browser p_Browser, string p_Forum)
        {
            // Matches the forum by its exact link text on the list, so forum names must not repeat
            // there.
            return Link(p_Browser.Get(Dir + "Default.aspx"), "Forum.aspx", p_Forum);
        }

        // A new forum with one thread; returns the address of the thread's page.
        private static string StartThread(Browser p_Browser, string p_Forum, string p_Thread, string p_FirstPost)
        {
            AddForum(p_Browser, p_Forum);
            return AddThread(p_Browser, p_Forum, p_Thread, p_FirstPost);
        }

        private static string AddThread(Browser p_Browser, string p_Forum, string p_Thread, string p_FirstPost)
        {
            // The first ThreadAdd link on the forum page is followed. The thread's description
            // goes in txtDesc and its first post goes through the editor.
            string v_Forum = ForumUrl(p_Browser, p_Forum);
            string v_Add = Link(p_Browser.Get(v_Forum), "ThreadAdd.aspx");
            p_Browser.Get(v_Add);
            Assert.Contains("Successfully created new Thread", Editor(p_Browser, v_Add, p_FirstPost, "txtDesc", p_Thread).Text);
            return ThreadUrl(p_Browser, v_Forum, p_Thread);
        }

        // Follows the forum page's link to the thread: the counter page, which sends on to ThreadView.
        private static string ThreadUrl(Browser p_Browser, string p_Forum, string p_Thread)
        {
            // ThreadViewCtr answers with a redirect. The part of its target from ThreadView.aspx
            // onward is kept and placed under the forum folder, so later visits go straight to
            // ThreadView and skip the counter page.
            Response v_Counter = p_Browser.Get(Link(p_Browser.Get(p_Forum), "ThreadViewCtr.aspx", p_Thread));
            Assert.Contains("ThreadView.aspx?", v_Counter.Location);
            return Dir + v_Counter.Location.Substring(v_Counter.Location.IndexOf("ThreadView.aspx"));
        }

        private static void Reply(Browser p_Browser, string p_Thread, string p_Text)
        {
            // The first PostAdd link on the thread page opens the reply form.
            string v_Add = Link(p_Browser.Get(p_Thread), "PostAdd.aspx");
            p_Browser.Get(v_Add);
            Assert.Contains("Successfully created new Post", Editor(p_Browser, v_Add, p_Text).Text);
        }

        [Fact]
        public void ForumAddedAppearsInTheList()
        {
            Browser v_Browser = Browser.Admin();
            string v_Name = Unique("Garden");
            Assert.Contains("Successfully created new Forum", AddForum(v_Browser, v_Name).Text);
            Response v_List = v_Browser.Get(Dir + "Default.aspx");
            Assert.Contains(">" + v_Name + "</a>", v_List.Text);
            Assert.Contains("About " + v_Name, v_List.Text);
        }

        [Fact]
        public void EmptyForumNameIsRefusedWithItsMessage()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get(Dir + "ForumAdd.aspx");
            Response v_Page = v_Browser.Post(Dir + "ForumAdd.aspx", "txtName", "", "txtDesc", "No name", "btnSubmit", "Submit");
            // The message is matched as the page writes it, and no forum row with this description
            // may exist.
            Assert.Contains("Must enter an forum name.", v_Page.Text);
            Assert.DoesNotContain("Successfully created new Forum", v_Page.Text);
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Forums WHERE ForumDesc = 'No name'"));
        }

        [Fact]
        public void ForumRenamedShowsItsNewNameAndAForumMarkedForDeleteNoLongerShows()
        {
            Browser v_Browser = Browser.Admin();
            string v_Name = Unique("Kitchen");
            AddForum(v_Browser, v_Name);
            // The list links each forum's pages with the same signed query string (fID).
            string v_Forum = Link(v_Browser.Get(Dir + "Default.aspx"), "Forum.aspx", v_Name);
            // The forum's ID is read from fID, so the delete flag can be checked by ID once the
            // name is gone from the list.
            string v_Id = Regex.Match(v_Forum, "fID=(\\d+)").Groups[1].Value;
            // The Modify and Delete pages are reached by reusing the Forum.aspx link's query
            // string, chk included.
            string v_Modify = Dir + "ForumModify.aspx?" + v_Forum.Substring(v_Forum.IndexOf('?') + 1);
            Assert.Contains("value=\"" + v_Name + "\"", v_Browser.Get(v_Modify).Text);
            string v_New = Unique("Pantry");
            Assert.Contains("Successfully updated Forum", v_Browser.Post(v_Modify, "txtName", v_New, "btnSubmit", "Submit").Text);
            Assert.Contains(">" + v_New + "</a>", v_Browser.Get(Dir + "Default.aspx").Text);

            string v_Delete = Dir + "ForumDelete.aspx?" + v_Forum.Substring(v_Forum.IndexOf('?') + 1);
            v_Browser.Get(v_Delete);
            Assert.Contains("Successfully marked entire Forum for deletion.", v_Browser.Post(v_Delete, "btnSubmit", "Yes").Text);
            Assert.DoesNotContain(v_New, v_Browser.Get(Dir + "Default.aspx").Text);
            // Deleting only marks the forum: its row stays in Forums with DeleteFlag 1.
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Forums WHERE DeleteFlag = 1 AND ForumID = " + v_Id));
        }

        [Fact]
        public void ThreadStartedInAForumShowsItsFirstPostInThreadView()
        {
            Browser v_Browser = Browser.Admin();
            string v_Thread = Unique("Seeds");
            Response v_View = v_Browser.Get(StartThread(v_Browser, Unique("Garden"), v_Thread, "<p>Sow the beans in April.</p>"));
            Assert.Contains("The thread description: <b>" + v_Thread + "</b>", v_View.Text);
            Assert.Contains("<p>Sow the beans in April.</p>", v_View.Text);
            // The first post is the thread's own: it can be edited but not deleted on its own.
            Assert.Contains("PostModify.aspx?", v_View.Text);
            Assert.DoesNotContain("PostDelete.aspx?", v_View.Text);
            // The only visit to ThreadViewCtr was the one ThreadUrl made inside StartThread; the
            // Get above went straight to ThreadView. The view total is therefore expected to be 1.
            Assert.Equal(1L, Convert.ToInt64(SiteHost.Scalar("master", "SELECT ViewTot FROM ForumThreads WHERE ThreadDesc = '" + v_Thread + "'")));
        }

        [Fact]
        public void ReplyAppearsAfterTheFirstPost()
        {
            Browser v_Browser = Browser.Admin();
            string v_Thread = StartThread(v_Browser, Unique("Garden"), Unique("Peas"), "First: peas need sticks.");
            Reply(v_Browser, v_Thread, "Reply: hazel sticks work well.");
            Response v_View = v_Browser.Get(v_Thread);
            int v_First = v_View.Text.IndexOf("First: peas need sticks.");
            // Both texts must be found, and the reply must come later in the page than the first
            // post.
            Assert.True(v_First > 0);
            Assert.True(v_View.Text.IndexOf("Reply: hazel sticks work well.") > v_First);
        }

        [Fact]
        public void ModifiedPostShowsItsNewText()
        {
            Browser v_Browser = Browser.Admin();
            string v_Thread = StartThread(v_Browser, Unique("Garden"), Unique("Leeks"), "Leeks in May.");
            // The thread has only one post, so the first PostModify link belongs to the first
            // post.
            string v_Modify = Link(v_Browser.Get(v_Thread), "PostModify.aspx");
            Assert.Contains("Leeks in May.", v_Browser.Get(v_Modify).Text);
            Assert.Contains("Successfully updated Post", Editor(v_Browser, v_Modify, "Leeks in June.").Text);
            Response v_View = v_Browser.Get(v_Thread);
            Assert.Contains("Leeks in June.", v_View.Text);
            Assert.DoesNotContain("Leeks in May.", v_View.Text);
        }

        [Fact]
        public void ThreadModifiedShowsItsNewDescriptionAndFirstPost()
        {
            Browser v_Browser = Browser.Admin();
            string v_Forum = Unique("Garden");
            StartThread(v_Browser, v_Forum, Unique("Onions"), "Onion sets.");
            string v_ForumPage = ForumUrl(v_Browser, v_Forum);
            string v_Modify = Link(v_Browser.Get(v_ForumPage), "ThreadModify.aspx");
            Assert.Contains("Onion sets.", v_Browser.Get(v_Modify).Text);
            string v_New = Unique("Shallots");
            Assert.Contains("Successfully updated Thread", Editor(v_Browser, v_Modify, "Shallot sets.", "txtDesc", v_New).Text);
            // Finding the thread on the forum page by its new description is itself a check of the
            // rename.
            Response v_View = v_Browser.Get(ThreadUrl(v_Browser, v_ForumPage, v_New));
            Assert.Contains("Shallot sets.", v_View.Text);
            Assert.DoesNotContain("Onion sets.", v_View.Text);
        }

        [Fact]
        public void DeletedPostAndThreadAreMarkedAndNoLongerShow()
        {
            Browser v_Browser = Browser.Admin();
            string v_Forum = Unique("Garden");
            string v_Thread = Unique("Slugs");
            string v_ThreadUrl = StartThread(v_Browser, v_Forum, v_Thread, "Slugs ate the lettuce.");
            Reply(v_Browser, v_ThreadUrl, "Try beer traps.");

            // The first post has no PostDelete link, so the first one on the page belongs to the
            // reply.
            string v_Delete = Link(v_Browser.Get(v_ThreadUrl), "PostDelete.aspx");
            Assert.Contains("Try beer traps.", v_Browser.Get(v_Delete).Text);
            Assert.Contains("Successfully marked Post for deletion.", v_Browser.Post(v_Delete, "btnSubmit", "Yes").Text);
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM ForumPosts WHERE DeleteFlag = 1 AND MsgText = 'Try beer traps.'"));
            Response v_View = v_Browser.Get(v_ThreadUrl);
            Assert.Contains("Slugs ate the lettuce.", v_View.Text);
            Assert.DoesNotContain("Try beer traps.", v_View.Text);

            string v_ForumPage = ForumUrl(v_Browser, v_Forum);
            // This is the forum's only thread, so the first ThreadDelete link is its own.
            string v_ThreadDelete = Link(v_Browser.Get(v_ForumPage), "ThreadDelete.aspx");
            Response v_Confirm = v_Browser.Get(v_ThreadDelete);
            Assert.Contains(v_Thread, v_Confirm.Text);
            Assert.Contains("Successfully marked entire Thread for deletion.", v_Browser.Post(v_ThreadDelete, "btnSubmit", "Yes").Text);
            Assert.DoesNotContain(v_Thread, v_Browser.Get(v_ForumPage).Text);
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM ForumThreads WHERE DeleteFlag = 1 AND ThreadDesc = '" + v_Thread + "'"));
            // The forum's figures count live threads and their replies: none are left.
            Assert.Equal("0 0", SiteHost.Scalar("master", "SELECT ThreadTot || ' ' || PostTot FROM Forums WHERE ForumNm = '" + v_Forum + "'"));
        }

        [Fact]
        public void ThreadDeletePageShowsOnlyTheThreadToDelete()
        {
            Browser v_Browser = Browser.Admin();
            string v_Forum = Unique("Garden");
            string v_Kept = Unique("Kept");
            StartThread(v_Browser, v_Forum, v_Kept, "Stays.");
            string v_Gone = Unique("Gone");
            AddThread(v_Browser, v_Forum, v_Gone, "Goes.");
            Response v_Forums = v_Browser.Get(ForumUrl(v_Browser, v_Forum));
            // Singleline lets .*? cross line breaks. The match starts at a ThreadViewCtr link on
            // the same line as v_Gone and ends at the first ThreadDelete link after it. That picks
            // the delete link in that thread's row, not the first one on the page.
            string v_Row = Regex.Match(v_Forums.Text, "ThreadViewCtr[^\\n]*" + Regex.Escape(v_Gone) + ".*?(ThreadDelete.aspx\\?[^\"]+)", RegexOptions.Singleline).Groups[1].Value;
            Response v_Confirm = v_Browser.Get(Dir + HttpUtility.HtmlDecode(v_Row));
            Assert.Contains(v_Gone, v_Confirm.Text);
            Assert.DoesNotContain(v_Kept, v_Confirm.Text);
        }

        [Fact]
        public void SubscriberGetsOneMailForANewPostWithALinkToTheThread()
        {
            using (SmtpSink v_Sink = new SmtpSink())
            {
                // Points the site's mail at the sink's local port; the reload makes the site read
                // the new settings.
                SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
                new Browser().Get("/test-session.axd?appstate=reload");
                Browser v_Browser = Browser.Admin();
                string v_Forum = Unique("Orchard");
                string v_Thread = Unique("Pruning");
                AddForum(v_Browser, v_Forum);

                Response v_Subs = v_Browser.Get(Dir + "Subscriptions.aspx");
                // The match reaches the forum's name without crossing a </tr>, but it may begin at
                // an earlier <tr that is still open. Cutting at the last <tr leaves only the
                // forum's own row, where the checkbox whose name ends in chkForumSet is found.
                string v_Row = Regex.Match(v_Subs.Text, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(v_Forum), RegexOptions.Singleline).Value;
                string v_Box = Regex.Match(v_Row.Substring(v_Row.LastIndexOf("<tr")), "name=\"([^\"]*chkForumSet)\"").Groups[1].Value;
                Assert.NotEqual("", v_Box);
                // Posting that checkbox as on with the Add button subscribes the admin to this
                // forum alone.
                Response v_Done = v_Browser.Post(Dir + "Subscriptions.aspx", v_Box, "on", "BtnAdd", "Add");
                Assert.Contains("Successfully subscribed to the marked Forums.", v_Done.Text);

                string v_ThreadUrl = AddThread(v_Browser, v_Forum, v_Thread, "When to prune plums?");
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));
                Assert.Contains("When to prune plums?", Mail.Body(v_Sink.Messages[0]));

                Reply(v_Browser, v_ThreadUrl, "In summer, after fruiting.");
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 2, 10));
                // Once the second mail has arrived, the pause and recount show the reply produced
                // exactly one mail.
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(2, v_Sink.Messages.Count);
                Assert.Equal("admin@teamsite.local", v_Sink.Messages[1].To[0]);
                string v_Body = Mail.Body(v_Sink.Messages[1]);
                Assert.Contains("In summer, after fruiting.", v_Body);
                // The mail links to login.aspx with a LinkID of 36 hex digits and hyphens, which
                // keys a row in the links database.
                string v_LinkID = Regex.Match(v_Body, "login.aspx\\?LinkID=([0-9a-fA-F-]{36})").Groups[1].Value;
                Assert.NotEqual("", v_LinkID);

                // Login.aspx (behind the licence check) sends the signed-in subscriber to the link's
                // PostUrl with its parameters signed: the address the forum page gives the thread.
                string v_Where = " FROM Links WHERE LinkGuid = '" + v_LinkID.ToLowerInvariant() + "'";
                string v_ThreadID = SiteHost.Scalar("master", "SELECT ThreadID FROM ForumThreads WHERE ThreadDesc = '" + v_Thread + "'").ToString();
                // The Links row, looked up by the lower-case form of the LinkID, names
                // ThreadViewCtr as its target and the admin's GUID without braces as its user.
                Assert.Equal("home/forum/ThreadViewCtr.aspx", SiteHost.Scalar("links", "SELECT PostUrl" + v_Where));
                Assert.Equal(TestSite.AdminGuid.Trim('{', '}'), SiteHost.Scalar("links", "SELECT UserGuid" + v_Where));
                string v_Params = (string)SiteHost.Scalar("links", "SELECT PostUrlParameters" + v_Where);
                // The parameters start with the thread's ID and then fID. The forum page holds a
                // ThreadViewCtr link with the same parameters followed by chk, so the mail leads
                // to the address the forum page gives.
                Assert.StartsWith("tID=" + v_ThreadID + "&fID=", v_Params);
                Assert.Contains("ThreadViewCtr.aspx?" + v_Params + "&chk=", v_Browser.Get(ForumUrl(v_Browser, v_Forum)).Text);
                // A browser that is not signed in gets the login form itself, with status 200, for
                // the link.
                Response v_Login = new Browser().Get("/login.aspx?LinkID=" + v_LinkID);
                Assert.Equal(200, v_Login.Status);
                Assert.Contains("txtLoginID", v_Login.Text);
            }
        }

        [Fact]
        public void UnsubscribedForumMovesBackToTheAvailableList()
        {
            Browser v_Browser = Browser.Admin();
            string v_Forum = Unique("Meadow");
            AddForum(v_Browser, v_Forum);
            // The subscription row is inserted directly for the admin with TeamID 1, so the test
            // starts from a subscribed forum without using the Add button.
            SiteHost.Sql("master", "INSERT INTO ForumsXUsers (UserID, ForumID, TeamID) SELECT u.UserID, f.ForumID, 1 FROM Users u, Forums f WHERE u.LoginID = 'admin' AND f.ForumNm = '" + v_Forum + "'");
            Response v_Subs = v_Browser.Get(Dir + "Subscriptions.aspx");
            // Subscribed forums are listed before the Available Forums heading, so the row and its
            // checkbox are looked for only in the text before it.
            int v_Split = v_Subs.Text.IndexOf("Available Forums");
            Assert.True(v_Subs.Text.IndexOf(v_Forum) < v_Split);
            string v_Row = Regex.Match(v_Subs.Text.Substring(0, v_Split), "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(v_Forum), RegexOptions.Singleline).Value;
            string v_Box = Regex.Match(v_Row.Substring(v_Row.LastIndexOf("<tr")), "name=\"([^\"]*chkForumSet)\"").Groups[1].Value;
            Response v_Done = v_Browser.Post(Dir + "Subscriptions.aspx", v_Box, "on", "BtnRemove", "Remove");
            Assert.Contains("Successfully unsubscribed the marked Forums.", v_Done.Text);
            // After removal, the forum is listed after the heading and no ForumsXUsers row for it
            // remains.
            Assert.True(v_Done.Text.IndexOf(v_Forum) > v_Done.Text.IndexOf("Available Forums"));
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM ForumsXUsers x JOIN Forums f ON f.ForumID = x.ForumID WHERE f.ForumNm = '" + v_Forum + "'"));
        }
    }
}
