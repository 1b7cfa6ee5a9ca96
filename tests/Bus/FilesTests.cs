/*
 * Checks the upload path of FilesBus with the admin signed in and the root folder selected. A file
 * already written to the upload folder is handed to FileUploadStateMachine. That must leave one
 * zip in the library, delete the upload copy and mail a notice to the admin. GetFile, given the
 * FileInfo row's ID, must then return the original bytes, name, extension and MIME type.
 */
using System;
using System.IO;
using System.Linq;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using Xunit;

namespace Tests.Bus
{
    [Collection("Site")]
    public class FilesTests
    {
        [Fact]
        public void UploadIsStoredAsZipThatGetFileReturnsByteForByte()
        {
            TestSite.Reset();
            using (SmtpSink v_Sink = TestSite.UseSmtpSink())
            {
                TestSite.SignedIn(TestSite.AdminGuid);
                FilesBus v_Bus = new FilesBus();
                // FolderChanged sets the target folder before the upload, and the root's FolderID
                // is read from the first row that GetRoot returns.
                v_Bus.FolderChanged(Db.getInt32(v_Bus.GetRoot(), 0, "FolderID"));
                // The upload control has saved the file in uploadPath before the page calls the bus.
                byte[] v_Data = new byte[70000];
                // A fixed seed gives the same 70000 bytes on every run, so a byte-for-byte
                // comparison stays repeatable.
                new Random(7).NextBytes(v_Data);
                File.WriteAllBytes(TestSite.Root + "upload/minutes.pdf", v_Data);

                string v_Msg;
                Assert.True(v_Bus.FileUploadStateMachine(0, "minutes", v_Data.Length, ".pdf", "application/pdf", "4711", "Minutes of May", out v_Msg), v_Msg);
                // The notice is polled for with WaitFor rather than checked at once, because it
                // may arrive only after the upload call has returned.
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));

                Assert.Single(Directory.GetFiles(TestSite.Root + "library", "*.zip"));
                Assert.False(File.Exists(TestSite.Root + "upload/minutes.pdf"));
                Assert.Equal(new[] { "admin@teamsite.local" }, v_Sink.Messages[0].To);
                Assert.Contains("The file <b>minutes.pdf</b> (70000) was stored in the folder Root Folder", Mail.Body(v_Sink.Messages[0]));

                byte[] v_Back;
                string v_Name, v_Ext, v_Mime;
                int v_FileInfoID = Convert.ToInt32(TestSite.Scalar("master", "SELECT FileInfoID FROM FileInfo"));
                Assert.True(v_Bus.GetFile(v_FileInfoID, out v_Back, out v_Name, out v_Ext, out v_Mime));
                Assert.Equal(v_Data, v_Back);
                Assert.Equal(new[] { "minutes", ".pdf", "application/pdf" }, new[] { v_Name, v_Ext, v_Mime });
            }
        }
    }
}
