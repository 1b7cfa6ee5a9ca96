/*
 * Drives the hosted site's projects pages as a signed-in admin. Each test adds a project, then a
 * milestone and a task under it, through the same forms a person fills in. It then checks the
 * resulting tree, the attached-file lists or the deletion, both in the HTML and in the master
 * database. The helpers build on each other: AddMilestone and AddTask go through OpenTaskAdd,
 * which goes through ShowProject, and TaskID reads ids back so that Link can find a task's own
 * link in the tree. Every Post sends the Browser's last page, so each helper fetches a page before
 * posting its form.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Tests.SiteHost;

namespace Tests.Site
{
    /// <summary>
    /// Projects with their task trees, and library files attached to tasks.
    /// </summary>
    [Collection("Site")]
    public class ProjectsPageTests
    {
        /// <summary>
        /// Finds a task's id by project and description, which come from Unique, so one row
        /// matches. Scalar hands back an object, and Convert.ToInt32 narrows it to the int the
        /// helpers pass around.
        /// </summary>
        private static int TaskID(int p_ProjectID, string p_Desc)
        {
            return Convert.ToInt32(SiteHost.Scalar("master", "SELECT TaskID FROM ProjectTasks WHERE ProjectID = " + p_ProjectID + " AND TaskDesc = '" + p_Desc + "'"));
        }

        // Adds a project on ProjectAdd.aspx and returns its id.
        private static int AddProject(Browser p_Browser, string p_Name)
        {
            // Post sends the last page's form fields back, so the form is fetched first; without
            // this the post would carry only the name and the button.
            p_Browser.Get("/Home/Projects/ProjectAdd.aspx");
            Assert.Contains("Successfully created Project.", p_Browser.Post("/Home/Projects/ProjectAdd.aspx", "txtProjectName", p_Name, "btnSubmit", "Submit").Text);
            // The project's id is assigned by the database and read back by its name, which the
            // caller makes unique.
            return Convert.ToInt32(SiteHost.Scalar("master", "SELECT ProjectID FROM Projects WHERE ProjectNm = '" + p_Name + "'"));
        }

        // Shows the project's tree on the projects page (choosing it in the list).
        private static string ShowProject(Browser p_Browser, int p_ProjectID)
        {
            p_Browser.Get("/Home/Projects/Default.aspx");
            // Setting __EVENTTARGET to the list box imitates the postback it makes when an item is
            // chosen, which renders that project's tree.
            return p_Browser.Post("/Home/Projects/Default.aspx", "__EVENTTARGET", "lstProjects", "lstProjects", p_ProjectID.ToString()).Text;
        }

        // Opens TaskAdd.aspx through the projects page's Add Task button.
        private static string OpenTaskAdd(Browser p_Browser, int p_ProjectID)
        {
            ShowProject(p_Browser, p_ProjectID);
            // The Add Task button answers with a redirect. Its Location, passed through
            // FilesPageTests.Local, is fetched so the TaskAdd form becomes the last page, and the
            // URL is returned for the post that follows.
            Response v_Add = p_Browser.Post("/Home/Projects/Default.aspx", "lstProjects", p_ProjectID.ToString(), "btnAddTask", "Add Task");
            string v_Url = FilesPageTests.Local(v_Add.Location);
            p_Browser.Get(v_Url);
            return v_Url;
        }

        private static void AddMilestone(Browser p_Browser, int p_ProjectID, string p_Name)
        {
            string v_Url = OpenTaskAdd(p_Browser, p_ProjectID);
            // Task type 1 is the type this page confirms as a milestone.
            Assert.Contains("Successfully Added Milestone.", p_Browser.Post(v_Url, "cboTaskType", "1", "txtTaskName", p_Name, "btnSubmit", "Submit").Text);
        }

        private static void AddTask(Browser p_Browser, int p_ProjectID, string p_Name, int p_UnderTaskID)
        {
            string v_Url = OpenTaskAdd(p_Browser, p_ProjectID);
            // Choosing type 2 posts back first, and the task is submitted from the page that
            // postback returns.
            p_Browser.Post(v_Url, "__EVENTTARGET", "cboTaskType", "cboTaskType", "2");
            // The value behind the High option is read from that page rather than fixed in the
            // test; choosing it is what later makes the tree show the high-priority icon.
            string v_High = Regex.Match(p_Browser.Last.Text, "<option value=\"(\\d+)\">High<").Groups[1].Value;
            Assert.Contains("Successfully Added Task.", p_Browser.Post(v_Url, "cboMilestone", p_UnderTaskID.ToString(), "cboPriority", v_High,
                "txtTaskName", p_Name, "btnSubmit", "Submit").Text);
        }

        private static string Link(string p_Html, string p_Page, int p_ProjectID, int p_TaskID)
        {
            // Tree links carry pID, tID and a hex chk value, with ampersands either raw or written
            // as &amp;. For example TaskModify.aspx?pID=5&amp;tID=9&amp;chk=ab12 is decoded to
            // TaskModify.aspx?pID=5&tID=9&chk=ab12 and prefixed with /Home/Projects/, because the
            // links are relative to that folder.
            Match v_Link = Regex.Match(p_Html, p_Page + "\\?pID=" + p_ProjectID + "&(amp;)?tID=" + p_TaskID + "&(amp;)?chk=[0-9a-fA-F]+");
            Assert.True(v_Link.Success, p_Page + " link for task " + p_TaskID + " not found");
            return "/Home/Projects/" + HttpUtility.HtmlDecode(v_Link.Value);
        }

        // The name of the check box in the grid row that shows the given file name.
        private static string CheckBoxOf(string p_Html, string p_Grid, string p_FileName)
        {
            // Each match runs from a <tr to the first </tr> after the file name, and the (?!</tr>)
            // guard keeps it from starting in an earlier row, so the name and the box come from
            // one row. Singleline lets a row span lines.
            foreach (Match v_Row in Regex.Matches(p_Html, "<tr[^>]*>(?:(?!</tr>).)*?" + p_FileName + ".*?</tr>", RegexOptions.Singleline))
            {
                // Only a box whose name begins with the grid's id and a dollar sign and ends in
                // chkFileSet counts, so a box in the other grid is not taken; rows without one are
                // skipped and the first found wins.
                Match v_Box = Regex.Match(v_Row.Value, "name=\"(" + p_Grid + "\\$[^\"]*chkFileSet)\"");
                if (v_Box.Success) return v_Box.Groups[1].Value;
            }
            // No row holding both the name and such a box means the file is not listed in that
            // grid.
            throw new Exception(p_FileName + " has no check box in " + p_Grid);
        }

        [Fact]
        public void AProjectWithAMilestoneAndATaskShowsBothInItsTree()
        {
            Browser v_Browser = Browser.Admin();
            int v_ProjectID = AddProject(v_Browser, Unique("Launch"));
            string v_Milestone = Unique("Design done");
            string v_Task = Unique("Draw plans");
            AddMilestone(v_Browser, v_ProjectID, v_Milestone);
            // The milestone's id can only be looked up once it exists, and the task is placed
            // under it.
            AddTask(v_Browser, v_ProjectID, v_Task, TaskID(v_ProjectID, v_Milestone));

            string v_Tree = ShowProject(v_Browser, v_ProjectID);
            Assert.Contains(v_Milestone, v_Tree);
            Assert.Contains(v_Task, v_Tree);
            // The milestone comes before its task in the tree's HTML.
            Assert.True(v_Tree.IndexOf(v_Milestone) < v_Tree.IndexOf(v_Task));
            // The task entered as High shows the high icon.
            Assert.Contains("icon_priority_high.gif", v_Tree);

            // A project needs a name.
            v_Browser.Get("/Home/Projects/ProjectAdd.aspx");
            // An empty name must neither bring the success message nor leave a Projects row with
            // an empty name.
            Assert.DoesNotContain("Successfully created Project.", v_Browser.Post("/Home/Projects/ProjectAdd.aspx", "txtProjectName", "", "btnSubmit", "Submit").Text);
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Projects WHERE ProjectNm = ''"));
        }

        [Fact]
        public void FilesAttachedToATaskAreListedAndARemovedOneIsTakenOff()
        {
            Browser v_Browser = Browser.Admin();
            // Two uploaded files give one to keep attached and one to remove later.
            v_Browser.Get("/Home/Files/Default.aspx");
            string v_Kept = Unique("spec");
            string v_Removed = Unique("draft");
            FilesPageTests.Upload(v_Browser, "/Home/Files/UploadFile.aspx", v_Kept, Encoding.UTF8.GetBytes("spec"), 1);
            FilesPageTests.Upload(v_Browser, "/Home/Files/UploadFile.aspx", v_Removed, Encoding.UTF8.GetBytes("draft"), 1);
            // The ampersand and space in the project name check that the attach and list pages
            // encode it, since the assertions compare against HtmlEncode.
            string v_Project = Unique("R&D ");
            int v_ProjectID = AddProject(v_Browser, v_Project);
            string v_Milestone = Unique("Review");
            AddMilestone(v_Browser, v_ProjectID, v_Milestone);
            string v_Task = Unique("Read spec");
            AddTask(v_Browser, v_ProjectID, v_Task, TaskID(v_ProjectID, v_Milestone));
            int v_TaskID = TaskID(v_ProjectID, v_Task);

            // The tree row's TaskModify link, with its chk value, is the way in; Attach Files
            // there redirects to the page where files are marked.
            string v_TaskModify = Link(ShowProject(v_Browser, v_ProjectID), "TaskModify.aspx", v_ProjectID, v_TaskID);
            v_Browser.Get(v_TaskModify);
            Response v_Attach = v_Browser.Post(v_TaskModify, "btnAttachFiles", "Attach Files");
            string v_Modify = FilesPageTests.Local(v_Attach.Location);
            string v_Page = v_Browser.Get(v_Modify).Text;
            Assert.Contains("The Project name is: <b>" + HttpUtility.HtmlEncode(v_Project) + "</b>", v_Page);
            // Both files are marked in the grid of available files and BtnAdd is posted; the box
            // names are read from the page because the grid generates them.
            v_Page = v_Browser.Post(v_Modify, CheckBoxOf(v_Page, "RadGridAvailable", v_Kept), "on", CheckBoxOf(v_Page, "RadGridAvailable", v_Removed), "on", "BtnAdd", "x").Text;
            Assert.Contains("Successfully attached the marked Files.", v_Page);

            string v_Attached = Link(ShowProject(v_Browser, v_ProjectID), "FilesAttached.aspx", v_ProjectID, v_TaskID);
            string v_List = v_Browser.Get(v_Attached).Text;
            Assert.Contains("The Project name is: <b>" + HttpUtility.HtmlEncode(v_Project) + "</b>", v_List);
            Assert.Contains(v_Kept, v_List);
            Assert.Contains(v_Removed, v_List);
            // Listed files link to the files view page by file id.
            Assert.Contains("href=\"../Files/View.aspx?fID=", v_List);

            // The marking page is fetched again so the form holds the current attached grid before
            // one file is marked there for removal.
            v_Page = v_Browser.Get(v_Modify).Text;
            Assert.Contains("Successfully removed the marked attached Files.",
                v_Browser.Post(v_Modify, CheckBoxOf(v_Page, "RadGridAttached", v_Removed), "on", "BtnRemove", "x").Text);
            v_List = v_Browser.Get(v_Attached).Text;
            Assert.Contains(v_Kept, v_List);
            Assert.DoesNotContain(v_Removed, v_List);
        }

        [Fact]
        public void DeletingAMilestoneRemovesTheTasksUnderIt()
        {
            Browser v_Browser = Browser.Admin();
            int v_ProjectID = AddProject(v_Browser, Unique("Move"));
            string v_Milestone = Unique("Pack");
            AddMilestone(v_Browser, v_ProjectID, v_Milestone);
            int v_MilestoneID = TaskID(v_ProjectID, v_Milestone);
            string v_Task = Unique("Boxes");
            AddTask(v_Browser, v_ProjectID, v_Task, v_MilestoneID);

            // The delete link is taken for the milestone, not the task.
            string v_Delete = Link(ShowProject(v_Browser, v_ProjectID), "TaskDelete.aspx", v_ProjectID, v_MilestoneID);
            // Before anything is deleted, the confirmation page lists the task under the
            // milestone.
            Assert.Contains(v_Task, v_Browser.Get(v_Delete).Text);
            Assert.Contains("Successfully Deleted Task(s) / Milestone(s).", v_Browser.Post(v_Delete, "btnSubmit", "Submit").Text);

            // Deleting the milestone removes both rows from ProjectTasks, not only from the tree.
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM ProjectTasks WHERE ProjectID = " + v_ProjectID
                + " AND TaskDesc IN ('" + v_Milestone + "', '" + v_Task + "')"));
            string v_Tree = ShowProject(v_Browser, v_ProjectID);
            Assert.DoesNotContain(v_Milestone, v_Tree);
            Assert.DoesNotContain(v_Task, v_Tree);
        }
    }
}
