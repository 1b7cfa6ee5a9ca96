/*
 * Drives the admin news, e-mail template and event log pages through the hosted site as the admin,
 * checking both the pages and the rows behind them. Link pulls out links the grids write, and
 * Redirected follows the redirect after an Add button. Rich-text editors are posted with Editor,
 * whose arrays Concat joins with ordinary fields into one post. AddNews and AddTemplate each go
 * list, add button, redirected form, submit; NewsByMonth and TemplateLink find the item again
 * through the month filter or across list pages. The last test makes a news insert fail so the
 * event log has an entry to open and delete.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Tests.SiteHost;

namespace Tests.Site
{
    /// <summary>
    /// The admin pages for news, e-mail templates and the event log, used by the admin behind the
    /// licence check.
    /// </summary>
    [Collection("Site")]
    public class AdminNewsEmailLogPageTests
    {
        // A link the page wrote (signed query string), made requestable from the page's folder.
        private static string Link(Response p_Page, string p_Folder, string p_Pattern)
        {
            // [^"]* extends the match to the end of the href value, so the pattern only needs to
            // reach a unique prefix. Decoding and the folder prefix turn
            // NewsShare.aspx?nID=5&amp;x=y into /Home/Admin/News/NewsShare.aspx?nID=5&x=y.
            Match v_Match = Regex.Match(p_Page.Text, p_Pattern + "[^\"]*");
            Assert.True(v_Match.Success, "no link " + p_Pattern);
            return p_Folder + HttpUtility.HtmlDecode(v_Match.Value);
        }

        private static string Redirected(Response p_Page, string p_Folder)
        {
            Assert.NotNull(p_Page.Location);
            // A Location starting with / is already site-absolute; anything else is taken as
            // relative to the folder.
            return p_Page.Location.StartsWith("/") ? p_Page.Location : p_Folder + p_Page.Location;
        }

        // The editor stand-in posts its content encoded in a hidden field and its text area not at all.
        private static string[] Editor(string p_Name, string p_Html)
        {
            // Returns two name-value pairs: the content field with a null value, and the editor's
            // own name with the HTML URI-escaped, so <p> becomes %3Cp%3E.
            return new[] { p_Name + "$content", null, p_Name, Uri.EscapeDataString(p_Html) };
        }

        private static string[] Concat(params string[][] p_Parts)
        {
            // Parts are flattened in order, so pairs stay intact as long as each part holds whole
            // pairs.
            int v_Length = 0;
            foreach (string[] v_Part in p_Parts) v_Length += v_Part.Length;
            string[] v_All = new string[v_Length];
            int i = 0;
            foreach (string[] v_Part in p_Parts) { v_Part.CopyTo(v_All, i); i += v_Part.Length; }
            return v_All;
        }

        private const string NewsFolder = "/Home/Admin/News/";
        private const string EmailFolder = "/Home/Admin/Email/";

        // Adds a news item through the admin list's "Add" button with the default dates (today
        // to ten days on); returns the page after the submit.
        private static Response AddNews(Browser p_Browser, string p_Title, string p_DescHtml)
        {
            p_Browser.Get(NewsFolder + "Default.aspx");
            // The Add button answers with a redirect, and the form is fetched from there before
            // being submitted.
            string v_Add = Redirected(p_Browser.Post(NewsFolder + "Default.aspx", "btnNew", "Add New News Article"), NewsFolder);
            p_Browser.Get(v_Add);
            return p_Browser.Post(v_Add, Concat(new[] { "txtTitle", p_Title, "btnSubmit", "Submit" },
                Editor("RadEditorDesc", p_DescHtml), Editor("RadEditorLocation", ""), Editor("RadEditorContact", "")));
        }

        private static Response NewsByMonth(Browser p_Browser, DateTime p_Month)
        {
            p_Browser.Get(NewsFolder + "Default.aspx");
            // Month and year are posted as numbers (for March, 3 and the year) together with the
            // month Go button.
            return p_Browser.Post(NewsFolder + "Default.aspx", "cboMonth", p_Month.Month.ToString(), "cboYear", p_Month.Year.ToString(), "btnMonth", "Go");
        }

        private static long NewsID(string p_Title)
        {
            // The cast expects Scalar to return the ID as a long.
            return (long)SiteHost.Scalar("master", "SELECT NewsID FROM News WHERE Title = '" + p_Title + "'");
        }

        [Fact]
        public void NewsItemAddedIsListedForItsDatesAndNotAfterItsEnd()
        {
            Browser v_Browser = Browser.Admin();
            string v_Title = Unique("Picnic ");
            Assert.Contains("Successfully Added News", AddNews(v_Browser, v_Title, "<p>Bring <b>food</b></p>").Text);

            // The item, dated from today, is listed for the current month but not two months on,
            // past its end date.
            Assert.Contains(v_Title, NewsByMonth(v_Browser, DateTime.Today).Text);
            Assert.DoesNotContain(v_Title, NewsByMonth(v_Browser, DateTime.Today.AddMonths(2)).Text);

            // The view shows the stored HTML as HTML.
            Response v_List = NewsByMonth(v_Browser, DateTime.Today);
            // (?:amp;)? accepts the & between parameters whether or not the page HTML-encoded it,
            // and the trailing & keeps ID 12 from matching 123.
            string v_View = Link(v_List, NewsFolder, "NewsAdmin.aspx\\?Action=view&(?:amp;)?nID=" + NewsID(v_Title) + "&");
            Assert.Contains("Bring <b>food</b>", v_Browser.Get(v_View).Text);
            // The public news page shows the same markup unescaped.
            Assert.Contains("Bring <b>food</b>", v_Browser.Get("/Home/News/Default.aspx").Text);
        }

        [Fact]
        public void NewsItemEditedKeepsItsNewTitle()
        {
            Browser v_Browser = Browser.Admin();
            string v_Title = Unique("Meeting ");
            AddNews(v_Browser, v_Title, "<p>Room 4</p>");
            string v_Edit = Link(NewsByMonth(v_Browser, DateTime.Today), NewsFolder, "NewsAdmin.aspx\\?Action=edit&(?:amp;)?nID=" + NewsID(v_Title) + "&");
            Response v_Form = v_Browser.Get(v_Edit);
            Assert.Contains("Room 4", v_Form.Text);

            string v_NewTitle = v_Title + " moved";
            // The edit posts the new title with all three editors, including the empty ones.
            Response v_Saved = v_Browser.Post(v_Edit, Concat(new[] { "txtTitle", v_NewTitle, "btnSubmit", "Submit" },
                Editor("RadEditorDesc", "<p>Room 5</p>"), Editor("RadEditorLocation", ""), Editor("RadEditorContact", "")));
            Assert.Contains("Successfully Updated News", v_Saved.Text);
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM News WHERE Title = '" + v_NewTitle + "'"));
        }

        [Fact]
        public void NewsItemSharedWithASecondTeamIsLinkedToIt()
        {
            Browser v_Browser = Browser.Admin();
            string v_Team = Unique("Sharing Team ");
            // A second team is seeded with all six functions on, and its ID is read back by name.
            SiteHost.Sql("master", "INSERT INTO Teams (TeamNm, TeamDesc, TeamGuid, FunctionFiles, FunctionProjects, FunctionForum, FunctionEmail, FunctionEvents, FunctionNews, ConcurrencyID) "
                + "VALUES ('" + v_Team + "', 'x', '" + Guid.NewGuid() + "', 1, 1, 1, 1, 1, 1, 1)");
            long v_TeamID = (long)SiteHost.Scalar("master", "SELECT TeamID FROM Teams WHERE TeamNm = '" + v_Team + "'");
            string v_Title = Unique("Shared ");
            AddNews(v_Browser, v_Title, "<p>For everyone</p>");
            long v_NewsID = NewsID(v_Title);

            string v_Share = Link(NewsByMonth(v_Browser, DateTime.Today), NewsFolder, "NewsShare.aspx\\?nID=" + v_NewsID + "&");
            Assert.Contains(v_Title, v_Browser.Get(v_Share).Text);
            // Moving the team from the available list to the selected list writes a NewsXTeams
            // link at once.
            Response v_Page = v_Browser.Post(v_Share, "lstAvail", v_TeamID.ToString(), "BtnAdd", ">");
            // The pattern requires, inside the lstSel select, an option whose value is the new
            // team's ID, after any number of earlier options.
            Assert.Matches("<select[^>]*lstSel[^>]*>[^<]*(<option[^>]*>[^<]*</option>\\s*)*<option[^>]*value=\"" + v_TeamID + "\"", v_Page.Text);
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM NewsXTeams WHERE NewsID = " + v_NewsID + " AND TeamID = " + v_TeamID));

            // Shared with two teams, the item offers no delete link any more.
            Assert.DoesNotContain("NewsDelete.aspx?nID=" + v_NewsID + "&", NewsByMonth(v_Browser, DateTime.Today).Text);
        }

        [Fact]
        public void NewsItemDeletedIsGone()
        {
            Browser v_Browser = Browser.Admin();
            string v_Title = Unique("Cancelled ");
            AddNews(v_Browser, v_Title, "<p>Soon gone</p>");
            long v_NewsID = NewsID(v_Title);
            string v_Delete = Link(NewsByMonth(v_Browser, DateTime.Today), NewsFolder, "NewsDelete.aspx\\?nID=" + v_NewsID + "&");
            Assert.Contains(v_Title, v_Browser.Get(v_Delete).Text);
            // The delete link leads to a confirm page; posting Yes removes the row, and the item
            // leaves the month list.
            Assert.Contains("Successfully deleted News Story.", v_Browser.Post(v_Delete, "BtnSubmit", "Yes").Text);

            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM News WHERE NewsID = " + v_NewsID));
            Assert.DoesNotContain(v_Title, NewsByMonth(v_Browser, DateTime.Today).Text);
        }

        private static long TemplateID(string p_Desc)
        {
            return (long)SiteHost.Scalar("master", "SELECT EmailTemplateID FROM EmailTemplates WHERE TemplateDesc = '" + p_Desc + "'");
        }

        private static string TemplateLink(Browser p_Browser, string p_Page, long p_ID)
        {
            // The list shows ten templates a page: the next-page link leads on to the template.
            Response v_List = p_Browser.Get(EmailFolder + "Default.aspx");
            string v_Pattern = p_Page + "\\?eID=" + p_ID + "&";
            // At most five next-page postbacks are made, stopping once the link appears or the
            // pager has no next button, so templates up to the sixth page are reachable. A
            // template on page 3 costs two postbacks.
            for (int i = 0; i < 5 && !Regex.IsMatch(v_List.Text, v_Pattern) && v_List.Text.Contains("RadGridEmailTemplates$m$p$next"); i++)
            {
                v_List = p_Browser.Post(EmailFolder + "Default.aspx", "__EVENTTARGET", "RadGridEmailTemplates$m$p$next", "__EVENTARGUMENT", "");
            }
            return Link(v_List, EmailFolder, v_Pattern);
        }

        // Type 4 is an application template, type 5 a template of a team (chosen once the type is).
        private static Response AddTemplate(Browser p_Browser, string p_Type, string p_Desc, string p_Subject)
        {
            p_Browser.Get(EmailFolder + "Default.aspx");
            string v_Add = Redirected(p_Browser.Post(EmailFolder + "Default.aspx", "btnNew", "Add New Email Template"), EmailFolder);
            p_Browser.Get(v_Add);
            // Changing the type is a postback on the drop-down, and the assert checks that only
            // type 5 brings up the team drop-down.
            Response v_Form = p_Browser.Post(v_Add, "cboTemplateType", p_Type, "__EVENTTARGET", "cboTemplateType", "__EVENTARGUMENT", "");
            Assert.Equal(p_Type == "5", v_Form.Text.Contains("id=\"cboTeamNm\""));
            return p_Browser.Post(v_Add, Concat(new[] { "txtTemplateDesc", p_Desc, "txtTemplateSubject", p_Subject,
                "txtReplyEmailAddress", "team@teamsite.local", "btnSubmit", "Submit" }, Editor("RadEditorEmailTemplate", "<p>Hello [Name]</p>")));
        }

        [Fact]
        public void ApplicationTemplateAddedModifiedAndDeletedByTheSuperAdmin()
        {
            Browser v_Browser = Browser.Admin();
            string v_Desc = Unique("Welcome note ");
            Assert.Contains("Successfully created new Email Template.", AddTemplate(v_Browser, "4", v_Desc, "Hello").Text);
            long v_ID = TemplateID(v_Desc);

            string v_Modify = TemplateLink(v_Browser, "EmailTemplateModify.aspx", v_ID);
            Assert.Contains("Hello [Name]", v_Browser.Get(v_Modify).Text);
            // Only the subject and body change; the view page then shows both new values.
            Response v_Saved = v_Browser.Post(v_Modify, Concat(new[] { "txtTemplateSubject", "Welcome aboard", "btnSubmit", "Submit" },
                Editor("RadEditorEmailTemplate", "<p>Hi [Name]</p>")));
            Assert.Contains("Successfully updated Email Template.", v_Saved.Text);

            Response v_View = v_Browser.Get(TemplateLink(v_Browser, "EmailTemplateView.aspx", v_ID));
            Assert.Contains("value=\"Welcome aboard\"", v_View.Text);
            Assert.Contains("<p>Hi [Name]</p>", v_View.Text);

            string v_Delete = TemplateLink(v_Browser, "EmailTemplateDelete.aspx", v_ID);
            v_Browser.Get(v_Delete);
            Assert.Contains("The Email Template was successfully deleted.", v_Browser.Post(v_Delete, "btnSubmit", "Yes").Text);
        }

        [Fact]
        public void TemplateMissingARequiredPlaceholderIsRefused()
        {
            Browser v_Browser = Browser.Admin();
            // The type 9 template has required fields, so posting a body without them is refused,
            // and the stored body must equal the one read beforehand.
            long v_ID = (long)SiteHost.Scalar("master", "SELECT EmailTemplateID FROM EmailTemplates WHERE TemplateType = 9");
            object v_Body = SiteHost.Scalar("master", "SELECT TemplateBodyHtml FROM EmailTemplates WHERE EmailTemplateID = " + v_ID);
            string v_Modify = TemplateLink(v_Browser, "EmailTemplateModify.aspx", v_ID);
            v_Browser.Get(v_Modify);
            Response v_Page = v_Browser.Post(v_Modify, Concat(new[] { "btnSubmit", "Submit" }, Editor("RadEditorEmailTemplate", "<p>No fields left</p>")));
            Assert.Contains("This Email Template has required FIELDS that must not be removed.", v_Page.Text);
            Assert.Equal(v_Body, SiteHost.Scalar("master", "SELECT TemplateBodyHtml FROM EmailTemplates WHERE EmailTemplateID = " + v_ID));
        }

        [Fact]
        public void TemplateDeletedIsGone()
        {
            Browser v_Browser = Browser.Admin();
            string v_Desc = Unique("Old note ");
            AddTemplate(v_Browser, "5", v_Desc, "Old");
            long v_ID = TemplateID(v_Desc);
            // A type 5 template created by the admin belongs to team 1.
            Assert.Equal(1L, Convert.ToInt64(SiteHost.Scalar("master", "SELECT TeamID FROM EmailTemplates WHERE EmailTemplateID = " + v_ID)));
            string v_Delete = TemplateLink(v_Browser, "EmailTemplateDelete.aspx", v_ID);
            Assert.Contains(v_Desc, v_Browser.Get(v_Delete).Text);
            Assert.Contains("The Email Template was successfully deleted.", v_Browser.Post(v_Delete, "btnSubmit", "Yes").Text);
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM EmailTemplates WHERE EmailTemplateID = " + v_ID));
            Assert.DoesNotContain(v_Desc, v_Browser.Get(EmailFolder + "Default.aspx").Text);
        }

        [Fact]
        public void FailedActionIsLoggedListedWithDetailsAndDeleted()
        {
            Browser v_Browser = Browser.Admin();
            // A description without any text fails in the business layer, which logs it.
            Response v_Failed = AddNews(v_Browser, Unique("Empty "), "<p></p>");
            Assert.Contains("News Insert Failed. [Description] is required.", v_Failed.Text);
            // MAX picks the newest matching entry, since the same failure may be logged more than
            // once; the LIKE text is matched as the log writes it.
            long v_LogID = (long)SiteHost.Scalar("eventlog", "SELECT MAX(EventLogID) FROM EventLog WHERE EventDesc LIKE 'Error: [DescText] is requred%'");

            Response v_Log = v_Browser.Get("/Home/Admin/EventLog/Default.aspx");
            Assert.Contains("Error: [DescText] is requred but not passed to News.Insert.", v_Log.Text);

            // The entry's row opens its details below it.
            Match v_Expand = Regex.Match(v_Log.Text, "<td[^>]*>" + v_LogID + "</td>");
            Assert.True(v_Expand.Success);
            // The text before the ID cell, cut at its last <tr, is the start of that entry's row.
            // The postback target is read from either an HTML-encoded (&#39;) or a plain-quoted
            // __doPostBack call, whichever group matched.
            string v_Row = v_Log.Text.Substring(0, v_Expand.Index);
            Match v_Button = Regex.Match(v_Row.Substring(v_Row.LastIndexOf("<tr")), "__doPostBack\\(&#39;([^&]*)&#39;|__doPostBack\\('([^']*)'");
            Assert.True(v_Button.Success);
            string v_Target = v_Button.Groups[1].Success && v_Button.Groups[1].Length > 0 ? v_Button.Groups[1].Value : v_Button.Groups[2].Value;
            // Posting that target as __EVENTTARGET expands the entry, and only the part after
            // Event Details is searched for the method name.
            Response v_Details = v_Browser.Post("/Home/Admin/EventLog/Default.aspx", "__EVENTTARGET", v_Target, "__EVENTARGUMENT", "");
            Assert.Contains("News.Insert", Regex.Match(v_Details.Text, "Event Details.*", RegexOptions.Singleline).Value);

            // Checking its box and pressing Delete removes it.
            Match v_Box = Regex.Match(v_Details.Text, "name=\"([^\"]*chkEventLogSet)\"[^>]*>(?:(?!name=\"[^\"]*chkEventLogSet).)*?>" + v_LogID + "</td>", RegexOptions.Singleline);
            Assert.True(v_Box.Success);
            Response v_Deleted = v_Browser.Post("/Home/Admin/EventLog/Default.aspx", v_Box.Groups[1].Value, "on", "BtnDelete", "Delete");
            Assert.Contains("Successfully deleted selected event log entries.", v_Deleted.Text);
            // The entry is checked as gone in the separate eventlog database.
            Assert.Equal(0L, SiteHost.Scalar("eventlog", "SELECT COUNT(*) FROM EventLog WHERE EventLogID = " + v_LogID));
        }
    }
}
