/*
 * Drives the file library pages as the admin and checks each result in three ways: the page or
 * redirect that comes back, rows read back with SiteHost.Scalar, and files under the site's
 * App_Data folders. AddFolder creates a folder and returns its tree link. Opening that link makes
 * it the folder the next upload goes into. Upload posts a file and waits for its FileInfo row, and
 * LinkTo then finds a signed link for that row on a folder page.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Tests.SiteHost;

namespace Tests.Site
{
    /// <summary>
    /// The file library: folders, uploads into the zipped library, downloads and the large-file path.
    /// </summary>
    [Collection("Site")]
    public class FilesPageTests
    {
        internal static string Local(string p_Location)
        {
            return HttpUtility.HtmlDecode(Regex.Replace(p_Location, "^https?://[^/]+", ""));
        }

        // Uploads a file from the upload page (a new file, or a new version through its grid link),
        // then waits for the state machine to record it.
        internal static int Upload(Browser p_Browser, string p_Url, string p_Name, byte[] p_Bytes, int p_Version)
        {
            p_Browser.Get(p_Url);
            Response v_Done = p_Browser.PostFile(p_Url, "RadUpload1$file0", p_Name + ".txt", "text/plain", p_Bytes,
                "txtDescription", "About " + p_Name, "btnSubmit", "Submit");
            Assert.Contains("Action=success", v_Done.Location);
            // The FileInfo row shows up after the response, so this polls WaitFor, with a limit of
            // 30, until exactly one row has this name and version, then reads that row's ID.
            // Looking rows up by name relies on no other test using the same name.
            Assert.True(TestSite.WaitFor(() => Convert.ToInt32(SiteHost.Scalar("master",
                "SELECT COUNT(*) FROM FileInfo WHERE FileNm = '" + p_Name + "' AND VersionNum = " + p_Version)) == 1, 30));
            return Convert.ToInt32(SiteHost.Scalar("master", "SELECT FileInfoID FROM FileInfo WHERE FileNm = '" + p_Name + "' AND VersionNum = " + p_Version));
        }

        /// <summary>
        /// Finds this file's link to p_Page on a folder page: fID equal to the ID, then a hex chk,
        /// with the ampersand either raw or written as &amp;amp;. The default is the root files
        /// page, so a file in another folder needs that folder's address passed in. If no link
        /// matches, the test fails.
        /// </summary>
        private static string LinkTo(Browser p_Browser, string p_Page, int p_FileInfoID, string p_Folder = "/Home/Files/Default.aspx")
        {
            string v_Html = p_Browser.Get(p_Folder).Text;
            Match v_Link = Regex.Match(v_Html, p_Page + "\\?fID=" + p_FileInfoID + "&(amp;)?chk=[0-9a-fA-F]+");
            Assert.True(v_Link.Success, p_Page + " link for file " + p_FileInfoID + " not on the files page");
            return "/Home/Files/" + HttpUtility.HtmlDecode(v_Link.Value);
        }

        // Adds a folder under Root through the Add Folder button; returns the link of its node in the tree,
        // where it must appear.
        private static string AddFolder(Browser p_Browser, string p_Name)
        {
            p_Browser.Get("/Home/Files/Default.aspx");
            // The Add Folder button redirects to FolderAdd.aspx for the parent node. That page is
            // fetched and then posted with the new name.
            Response v_Add = p_Browser.Post("/Home/Files/Default.aspx", "btnAddFolder", "Add Folder");
            Assert.Contains("FolderAdd.aspx?nid=", v_Add.Location);
            p_Browser.Get(Local(v_Add.Location));
            Response v_Saved = p_Browser.Post(Local(v_Add.Location), "txtFolder", p_Name, "btnSubmit", "Submit");
            Assert.Contains("Successfully added folder.", p_Browser.Get(Local(v_Saved.Location)).Text);
            object v_ID = SiteHost.Scalar("master", "SELECT FolderID FROM FolderStructure WHERE FolderNm = '" + p_Name + "'");
            // The folder's ID is read back by its name. It must then appear as a default.aspx?nid=
            // node link; the match is case-sensitive.
            Match v_Link = Regex.Match(p_Browser.Get("/Home/Files/Default.aspx").Text, "default.aspx\\?nid=" + v_ID + "&(amp;)?chk=[0-9a-fA-F]+");
            Assert.True(v_Link.Success, p_Name + " not in the tree");
            return "/Home/Files/" + HttpUtility.HtmlDecode(v_Link.Value);
        }

        [Fact]
        public void AnEmptyFolderIsDeletedOnTheDeleteFolderPage()
        {
            Browser v_Browser = Browser.Admin();
            string v_Name = Unique("Old");
            string v_Folder = AddFolder(v_Browser, v_Name);
            v_Browser.Get(v_Folder);
            // The delete button redirects to the open folder's delete page, which shows the
            // folder's name in square brackets.
            string v_Delete = Local(v_Browser.Post(v_Folder, "btnDeletFolder", "Delete Folder").Location);
            Assert.Contains("[" + v_Name + "]", v_Browser.Get(v_Delete).Text);
            Assert.Contains("default.aspx", v_Browser.Post(v_Delete, "btnSubmit", "Yes").Location);
            // Nothing was uploaded into the folder. After Yes redirects to default.aspx, no row
            // with its name is left.
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM FolderStructure WHERE FolderNm = '" + v_Name + "'"));
        }

        [Fact]
        public void AnUploadedFileIsZippedIntoTheOpenFolderAndViewReturnsItsBytes()
        {
            Browser v_Browser = Browser.Admin();
            string v_Folder = AddFolder(v_Browser, Unique("Minutes"));
            // Opening the new folder first makes it the upload's target, which is why LinkTo looks
            // on that folder's page below.
            v_Browser.Get(v_Folder);
            string v_Name = Unique("notes");
            byte[] v_Bytes = Encoding.UTF8.GetBytes("The minutes of " + v_Name + "\r\n");
            int v_FileID = Upload(v_Browser, "/Home/Files/UploadFile.aspx", v_Name, v_Bytes, 1);

            string v_Stored = (string)SiteHost.Scalar("master", "SELECT StoredFileNm FROM FileInfo WHERE FileInfoID = " + v_FileID);
            // The stored copy is a zip named after StoredFileNm in App_Data/library, and the
            // uploaded file no longer exists in App_Data/upload.
            Assert.True(File.Exists(SiteHost.Dir + "App_Data/library/" + v_Stored + ".zip"));
            Assert.False(File.Exists(SiteHost.Dir + "App_Data/upload/" + v_Name + ".txt"));

            // Listed in the folder that was open when it was uploaded.
            Response v_File = v_Browser.Get(LinkTo(v_Browser, "View.aspx", v_FileID, v_Folder));
            Assert.Equal(v_Bytes, v_File.Body);
        }

        [Fact]
        public void ASecondUploadThroughTheFilesLinkBecomesVersionTwo()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get("/Home/Files/Default.aspx");
            string v_Name = Unique("budget");
            int v_First = Upload(v_Browser, "/Home/Files/UploadFile.aspx", v_Name, Encoding.UTF8.GetBytes("first"), 1);

            string v_Html = v_Browser.Get("/Home/Files/Default.aspx").Text;
            // The files grid links each file to uploadFile.aspx; uploading through that link
            // records version 2 of the same name.
            Match v_Link = Regex.Match(v_Html, "uploadFile.aspx\\?fID=" + v_First + "&(amp;)?chk=[0-9a-fA-F]+");
            Assert.True(v_Link.Success);
            int v_Second = Upload(v_Browser, "/Home/Files/" + HttpUtility.HtmlDecode(v_Link.Value), v_Name, Encoding.UTF8.GetBytes("second"), 2);

            // The new row points back to the first one through MasterFileInfoID.
            Assert.Equal(v_First, Convert.ToInt32(SiteHost.Scalar("master", "SELECT MasterFileInfoID FROM FileInfo WHERE FileInfoID = " + v_Second)));
            Assert.Equal("second", Encoding.UTF8.GetString(v_Browser.Get(LinkTo(v_Browser, "View.aspx", v_Second)).Body));
        }

        [Fact]
        public void AFileWhoseExtensionIsNotAllowedIsRefused()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get("/Home/Files/UploadFile.aspx");
            string v_Name = Unique("tool");
            Response v_Page = v_Browser.PostFile("/Home/Files/UploadFile.aspx", "RadUpload1$file0", v_Name + ".exe", "application/octet-stream",
                new byte[] { 0x4D, 0x5A }, "btnSubmit", "Submit");

            // The page answers with its error text instead of a redirect, leaving no file and no
            // row behind.
            Assert.Contains("Upload Failed. Invalid File Name:[" + v_Name + ".exe]", v_Page.Text);
            Assert.False(File.Exists(SiteHost.Dir + "App_Data/upload/" + v_Name + ".exe"));
            Assert.Equal(0L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM FileInfo WHERE FileNm = '" + v_Name + "'"));
        }

        [Fact]
        public void ALargeFileIsUnzippedToDiskWhileThePageWaitsAndViewFromDiskSendsIt()
        {
            Browser v_Browser = Browser.Admin();
            v_Browser.Get("/Home/Files/Default.aspx");
            string v_Name = Unique("video");
            byte[] v_Bytes = Encoding.UTF8.GetBytes("A large file " + v_Name);
            int v_FileID = Upload(v_Browser, "/Home/Files/UploadFile.aspx", v_Name, v_Bytes, 1);
            // With MaxFileSizeMemory lowered to 10, this file, whose content is longer than that,
            // is handled as large. The change only takes effect after the reload request, which is
            // made without signing in.
            SiteHost.Sql("master", "UPDATE ApplicationState SET MaxFileSizeMemory = 10");
            new Browser().Get("/test-session.axd?appstate=reload");
            try
            {
                Response v_Unzip = v_Browser.Get(LinkTo(v_Browser, "UnzipFile.aspx", v_FileID));
                Assert.Contains("WaitingFile.aspx?fID=" + v_FileID, v_Unzip.Location);
                string v_Waiting = Local(v_Unzip.Location);
                // The download database tracks the unzip. Once this file's row reaches status 3,
                // UnzippedFileNm holds the unzipped copy's path, written with backslashes, and
                // that copy must hold the original bytes.
                Assert.True(TestSite.WaitFor(() => Convert.ToInt32(SiteHost.Scalar("download",
                    "SELECT COUNT(*) FROM Downloads WHERE FileInfoID = " + v_FileID + " AND Status = 3")) == 1, 30));
                string v_Unzipped = (string)SiteHost.Scalar("download", "SELECT UnzippedFileNm FROM Downloads WHERE FileInfoID = " + v_FileID);
                Assert.Equal(v_Bytes, File.ReadAllBytes(v_Unzipped.Replace('\\', '/')));

                v_Browser.Get(v_Waiting);
                // Posting the timer's event on the waiting page redirects to ViewFromDisk, which
                // must send the same bytes.
                Response v_Tick = v_Browser.Post(v_Waiting, "__EVENTTARGET", "RadAjaxTimer1", "__EVENTARGUMENT", "tick");
                Assert.Contains("ViewFromDisk.aspx?fID=" + v_FileID, v_Tick.Location);
                Assert.Equal(v_Bytes, v_Browser.Get(Local(v_Tick.Location)).Body);
            }
            finally
            {
                // The limit is restored and reloaded even when an assertion fails, so later tests
                // see the usual value.
                SiteHost.Sql("master", "UPDATE ApplicationState SET MaxFileSizeMemory = 10485760");
                new Browser().Get("/test-session.axd?appstate=reload");
            }
        }
    }
}
