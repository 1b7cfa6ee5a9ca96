/*
 * Exercises the data-access classes directly against the test site's database. The tests cover
 * user details joined by guid, file versions written by the upload path and read back through the
 * file grid, optimistic concurrency on file descriptions, team membership, and the per-user state
 * object with its permission flags. Every test starts with AddMember, which resets the site, signs
 * the admin in and adds one member to team 1, so no test relies on rows another left behind.
 * MemberOnTwoTeams builds on AddMember by adding a second team on which the same member is Team
 * Admin. Results are checked through each DAM's Action flag, the returned DataTables and direct
 * SQL.
 */
using System;
using System.Data;
using System.Linq;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because AddMember resets
    /// the single shared site database.
    /// </summary>
    [Collection("Site")]
    public class MemberDataTests
    {
        [Fact]
        public void TeamMembersJoinUsersToTheirDetailsByGuid()
        {
            string v_MiaGuid;
            int v_MiaID = AddMember("mia", "Mia", "Berg", 6, out v_MiaGuid);

            DataTable v_Dt;
            Assert.True(new UserDetailsDAM().GetByTeamID(1, out v_Dt).Action);
            // Assert.Equal on sequences also compares order, so the admin (UserID 1) must come
            // before the new member, and role 6 must appear by its name from the role join.
            Assert.Equal(new[] { "1 Site Administrator Super Admin", v_MiaID + " Mia Berg Member" },
                v_Dt.Rows.Cast<DataRow>().Select(r => r["UserID"] + " " + r["FirstNm"] + " " + r["LastNm"] + " " + r["RoleNm"]));
        }

        [Fact]
        public void FileGridShowsTheLatestVersionWithItsFullNameAndUploader()
        {
            string v_OleGuid;
            AddMember("ole", "Ole", "Lund", 6, out v_OleGuid);
            // The first version uploaded by Ole, the second by the admin, as FileUploadStateMachine stores them.
            FileUploadStateMachineDAM v_Upload = new FileUploadStateMachineDAM();
            Assert.True(v_Upload.InsertUpload(0, 1, true, 1, 1, "report", 2048, ".pdf", "application/pdf", "h1", "s1", "First draft", v_OleGuid));
            DataTable v_Dt;
            FileInfoDAM v_Dam = new FileInfoDAM();
            v_Dam.GetByFolderID(1, 1, out v_Dt);
            int v_MasterID = Db.getInt32(v_Dt, 0, "MasterFileInfoID");
            DataTable v_History = v_Upload.GetByID(v_MasterID);
            // The second version reuses the master ID and takes the stored version plus one (1 + 1
            // = 2), with the admin as uploader this time.
            Assert.True(v_Upload.InsertUpload(Db.getInt32(v_History, 0, "MasterFileInfoID"), Db.getInt32(v_History, 0, "VersionNum") + 1, true,
                1, 1, "report", 4096, ".pdf", "application/pdf", "h2", "s2", "Final", ConvertNull.ToGuidString(TestSite.AdminGuid)));

            Assert.True(v_Dam.GetByFolderID(1, 1, out v_Dt).Action);
            // Single fails on zero or several rows, so the grid must fold both versions into the
            // latest one.
            DataRow v_Row = v_Dt.Rows.Cast<DataRow>().Single();
            // CreateWho comes back as the uploader's display name, and FileName joins the stored
            // name with its extension.
            Assert.Equal("report.pdf 2 Site Administrator", v_Row["FileName"] + " " + v_Row["VersionNum"] + " " + v_Row["CreateWho"]);
            Assert.Equal(v_MasterID, ConvertNull.ToInt32(v_Row["MasterFileInfoID"]));

            // The details call returns the versions below the latest one: here only version 1,
            // with the first member as uploader.
            Assert.True(v_Dam.GetDetailsByFolderID(v_MasterID, 1, 1, out v_Dt).Action);
            v_Row = v_Dt.Rows.Cast<DataRow>().Single();
            Assert.Equal("report.pdf 1 Ole Lund", v_Row["FileName"] + " " + v_Row["VersionNum"] + " " + v_Row["CreateWho"]);
        }

        [Fact]
        public void AVersionIsKeptWhenNoOlderRowIsStillTheLatestAndAStaleDescriptionEditIsRefused()
        {
            string v_OleGuid;
            AddMember("ole", "Ole", "Lund", 6, out v_OleGuid);
            FileUploadStateMachineDAM v_Upload = new FileUploadStateMachineDAM();
            Assert.True(v_Upload.InsertUpload(0, 1, true, 1, 1, "report", 2048, ".pdf", "application/pdf", "h1", "s1", "First draft", v_OleGuid));
            int v_MasterID = Convert.ToInt32(TestSite.Scalar("master", "SELECT MasterFileInfoID FROM FileInfo"));

            // Clearing LatestVersion on every row before each insert leaves no older row marked
            // latest, which is the case the test name covers; each insert must still succeed.
            TestSite.Sql("master", "UPDATE FileInfo SET LatestVersion = 0");
            Assert.True(v_Upload.InsertUpload(v_MasterID, 2, true, 1, 1, "report", 4096, ".pdf", "application/pdf", "h2", "s2", "Second", v_OleGuid));
            TestSite.Sql("master", "UPDATE FileInfo SET LatestVersion = 0");
            Assert.True(new FileInfoDAM().InsertUpload(v_MasterID, 3, true, 1, 1, "report", 512, ".pdf", "application/pdf", "h3", "s3", "Third").Action);
            Assert.Equal("3", Convert.ToString(TestSite.Scalar("master", "SELECT COUNT(*) FROM FileInfo WHERE MasterFileInfoID = " + v_MasterID)));

            int v_FileID = Convert.ToInt32(TestSite.Scalar("master", "SELECT FileInfoID FROM FileInfo WHERE VersionNum = 3"));
            int v_ConcurrencyID = Convert.ToInt32(TestSite.Scalar("master", "SELECT ConcurrencyID FROM FileInfo WHERE FileInfoID = " + v_FileID));
            // The first edit succeeds and must move ConcurrencyID on, because the identical second
            // call with the same old value is refused.
            Assert.True(new FileInfoDAM().UpdateDesc(1, v_FileID, "Checked", v_ConcurrencyID).Action);
            Assert.False(new FileInfoDAM().UpdateDesc(1, v_FileID, "Old page", v_ConcurrencyID).Action);
            Assert.Equal("Checked", TestSite.Scalar("master", "SELECT FileDesc FROM FileInfo WHERE FileInfoID = " + v_FileID));
        }

        [Fact]
        public void JoiningATeamTheMemberIsAlreadyOnSucceeds()
        {
            string v_MiaGuid;
            int v_MiaID = AddMember("mia", "Mia", "Berg", 6, out v_MiaGuid);
            // SmartUpdate with the team and role the member already holds succeeds and adds no
            // second membership row.
            Assert.True(new TeamsXUsersDAM().SmartUpdate(1, v_MiaID, 6).Action);
            Assert.Equal("1", Convert.ToString(TestSite.Scalar("master", "SELECT COUNT(*) FROM TeamsXUsers WHERE UserID = " + v_MiaID)));
        }

        [Fact]
        public void PermFlagsFollowTheRoleOnTheCurrentTeam()
        {
            int v_CrewID;
            string v_MiaGuid = MemberOnTwoTeams(out v_CrewID);

            UserStateDTO v_Admin = new UserStateDTO(TestSite.AdminGuid);
            Assert.Equal("1 1 Super Admin", v_Admin.TeamID + " " + v_Admin.RoleID + " " + v_Admin.RoleNm);
            Assert.True(v_Admin.PermEmailAppTemplateCreate);
            Assert.True(v_Admin.PermMemberDelete);

            UserStateDTO v_Mia = new UserStateDTO(v_MiaGuid);
            Assert.Equal("Mia 1 6 Member", v_Mia.FirstName + " " + v_Mia.TeamID + " " + v_Mia.RoleID + " " + v_Mia.RoleNm);
            Assert.True(v_Mia.PermNewsView);
            Assert.False(v_Mia.PermNewsCreate);
            Assert.False(v_Mia.PermMemberDelete);
            Assert.False(v_Mia.PermEmailAppTemplateCreate);

            // On the other team she is Team Admin.
            v_Mia.TeamID = v_CrewID;
            // Setting TeamID reloads the team name, role and flags for that team. Role 3 gains
            // news creation and member deletion, while application template creation stays false
            // for it.
            Assert.Equal("Crew 3 Team Admin", v_Mia.TeamName + " " + v_Mia.RoleID + " " + v_Mia.RoleNm);
            Assert.True(v_Mia.PermNewsCreate);
            Assert.True(v_Mia.PermMemberDelete);
            Assert.False(v_Mia.PermEmailAppTemplateCreate);
        }

        [Fact]
        public void SaveKeepsTheLastPageAndTeamForTheNextLogin()
        {
            int v_CrewID;
            string v_MiaGuid = MemberOnTwoTeams(out v_CrewID);

            UserStateDTO v_First = new UserStateDTO(v_MiaGuid);
            v_First.TeamID = v_CrewID;
            v_First.LastPageVisited = "/home/files/default.aspx";
            // Save writes the current team and last page, so a new state object for the same guid
            // starts from them; RoleID is then derived from that team, giving 3 on Crew.
            v_First.Save();
            UserStateDTO v_Next = new UserStateDTO(v_MiaGuid);
            Assert.Equal(v_CrewID + " 3 /home/files/default.aspx", v_Next.TeamID + " " + v_Next.RoleID + " " + v_Next.LastPageVisited);

            // The next save changes the same row; a save from the older state is then stale and kept out.
            v_Next.TeamID = 1;
            v_Next.LastPageVisited = "/home/news/default.aspx";
            v_Next.Save();
            v_First.LastPageVisited = "/home/forum/default.aspx";
            // v_First still holds the state from before v_Next saved, so its save is refused and
            // its forum page never lands.
            v_First.Save();
            UserStateDTO v_Last = new UserStateDTO(v_MiaGuid);
            Assert.Equal("1 6 /home/news/default.aspx", v_Last.TeamID + " " + v_Last.RoleID + " " + v_Last.LastPageVisited);
            Assert.Equal("1", Convert.ToString(TestSite.Scalar("master", "SELECT COUNT(*) FROM UserState")));
        }

        /// <summary>
        /// Mia: Member of team 1 and Team Admin of a second team "Crew", added on a fresh site by the admin.
        /// </summary>
        private static string MemberOnTwoTeams(out int p_CrewID)
        {
            string v_Guid;
            int v_UserID = AddMember("mia", "Mia", "Berg", 6, out v_Guid);
            TeamsDAM v_Teams = new TeamsDAM();
            // The six flags switch on every team function; the team's ID exists only after the
            // insert, hence the lookup by name.
            Assert.True(v_Teams.InsertWithPermissions("Crew", "Second team", Guid.NewGuid().ToString(), true, true, true, true, true, true).Action);
            DataTable v_Dt;
            v_Teams.GetByName("Crew", out v_Dt);
            p_CrewID = Db.getInt32(v_Dt, 0, "TeamID");
            int v_Count = 0;
            Assert.True(new TeamsXUsersDAM().Insert(v_UserID, p_CrewID, 3, ref v_Count).Action);
            return v_Guid;
        }

        /// <summary>
        /// A fresh site with the admin signed in, and a new member of team 1 with this role, written
        /// through the DAMs UserAdmin.Insert uses.
        /// </summary>
        private static int AddMember(string p_LoginID, string p_FirstNm, string p_LastNm, int p_RoleID, out string p_Guid)
        {
            // Reset clears the site, so each test that adds a member starts from the admin alone
            // on team 1; the sign-in gives later writes an acting user.
            TestSite.Reset();
            TestSite.SignedIn(TestSite.AdminGuid);
            p_Guid = ConvertNull.ToGuidString(Guid.NewGuid());
            UsersDAM v_Users = new UsersDAM();
            Assert.True(v_Users.Insert(p_LoginID, p_Guid, "hash", 0, 7, false, DateTime.UtcNow, null, null, 100).Action);
            DataTable v_Dt;
            v_Users.GetByGuid(p_Guid, out v_Dt);
            // The numeric UserID exists only after the insert, so it is read back by guid for the
            // membership row.
            int v_UserID = Db.getInt32(v_Dt, 0, "UserID");
            Assert.True(new UserDetailsDAM().Insert(p_Guid, null, p_FirstNm, null, p_LastNm, p_LoginID + "@example.com", false,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null).Action);
            int v_Count = 0;
            Assert.True(new TeamsXUsersDAM().Insert(v_UserID, 1, p_RoleID, ref v_Count).Action);
            return v_UserID;
        }
    }
}
