/*
 * Tests the forum data layer on a freshly reset site. TransactionDAM writes a thread with its
 * first post and keeps the forum's totals and last-post fields in step, rolling everything back
 * when a step fails. A thread and its first post each carry a ConcurrencyID, and an update
 * succeeds only when both match. FixLastPost recomputes the last post from rows not flagged
 * deleted. Deleting a post or thread twice lowers the totals once. Results are read back as single
 * strings joined with the || operator.
 */
using System;
using System.Data;
using JALMETO.TEAMLINK.DATA;
using Xunit;

namespace Tests.Data
{
    [Collection("Site")]
    public class ForumDataTests
    {
        [Fact]
        public void ThreadInsertWritesThreadAndFirstPostOrNothing()
        {
            int v_ForumID = NewForum();
            TransactionDAM v_Dam = new TransactionDAM();
            int v_ThreadID, v_PostID;
            Assert.True(v_Dam.ForumThreadInsert(1, v_ForumID, "Kit list", "<p>Bring boots</p>", "Bring boots", out v_ThreadID, out v_PostID).Action);

            // The ids read through @@Identity name the new rows; the forum counts the thread, and its post count holds replies only.
            Assert.Equal(v_PostID.ToString(), Master("SELECT LastPostID FROM ForumThreads WHERE ThreadID = " + v_ThreadID));
            Assert.Equal(v_ThreadID.ToString(), Master("SELECT ThreadID FROM ForumPosts WHERE PostID = " + v_PostID));
            // Expected for the new forum: one thread, zero posts, and last thread, last post and
            // poster name pointing at what was just written, the name being the signed-in admin's
            // display name.
            Assert.Equal("1 0 " + v_ThreadID + " " + v_PostID + " Site Administrator",
                Master("SELECT ThreadTot || ' ' || PostTot || ' ' || LastThreadID || ' ' || LastPostID || ' ' || LastPostWhoNm FROM Forums WHERE ForumID = " + v_ForumID));

            // On a forum that doesn't exist the last step fails and the thread and post are rolled back.
            Assert.False(v_Dam.ForumThreadInsert(1, v_ForumID + 1, "Lost", "<p>Lost</p>", "Lost", out v_ThreadID, out v_PostID).Action);
            // A failed insert hands back 0 for both IDs, and the counts of 1 show the first thread
            // and post are the only rows left.
            Assert.Equal(0, v_ThreadID);
            Assert.Equal(0, v_PostID);
            Assert.Equal("1", Master("SELECT COUNT(*) FROM ForumThreads"));
            Assert.Equal("1", Master("SELECT COUNT(*) FROM ForumPosts"));
        }

        [Fact]
        public void ThreadUpdateRefusesAStaleConcurrencyID()
        {
            int v_ForumID = NewForum();
            TransactionDAM v_Dam = new TransactionDAM();
            int v_ThreadID, v_PostID;
            v_Dam.ForumThreadInsert(1, v_ForumID, "Kit list", "<p>Bring boots</p>", "Bring boots", out v_ThreadID, out v_PostID);

            // The last two arguments are the thread's and the post's ConcurrencyIDs, both 1 on a
            // new thread, and a successful update raises each to 2.
            Assert.True(v_Dam.ForumThreadUpdate(1, v_ForumID, v_ThreadID, "Kit list 2", "<p>Boots and hat</p>", "Boots and hat", 1, 1).Action);
            Assert.Equal("Kit list 2 2", Master("SELECT ThreadDesc || ' ' || ConcurrencyID FROM ForumThreads"));
            Assert.Equal("Boots and hat 2", Master("SELECT MsgText || ' ' || ConcurrencyID FROM ForumPosts"));

            // A stale thread is refused even with a current post.
            Assert.False(v_Dam.ForumThreadUpdate(1, v_ForumID, v_ThreadID, "Kit list 3", "<p>Hat</p>", "Hat", 1, 2).Action);
            // The thread is current but the post is stale: the thread's change is rolled back.
            Assert.False(v_Dam.ForumThreadUpdate(1, v_ForumID, v_ThreadID, "Kit list 3", "<p>Hat</p>", "Hat", 2, 1).Action);
            // Neither refused update leaves a trace: both rows still hold the first update's text
            // and ConcurrencyID 2.
            Assert.Equal("Kit list 2 2", Master("SELECT ThreadDesc || ' ' || ConcurrencyID FROM ForumThreads"));
            Assert.Equal("Boots and hat 2", Master("SELECT MsgText || ' ' || ConcurrencyID FROM ForumPosts"));
        }

        [Fact]
        public void FixLastPostTakesTheNewestLivePost()
        {
            int v_ForumID = NewForum();
            int v_ThreadID, v_Post1, v_Post2, v_Post3;
            new TransactionDAM().ForumThreadInsert(1, v_ForumID, "Kit list", "<p>Bring boots</p>", "Bring boots", out v_ThreadID, out v_Post1);
            ForumPostsDAM v_Dam = new ForumPostsDAM();
            Assert.True(v_Dam.ForumPostInsert(1, v_ForumID, v_ThreadID, "<p>Hat</p>", "Hat", out v_Post2).Action);
            Assert.True(v_Dam.ForumPostInsert(1, v_ForumID, v_ThreadID, "<p>Gloves</p>", "Gloves", out v_Post3).Action);
            // Across a year's end; the newest post is marked deleted.
            TestSite.Sql("master", "UPDATE ForumPosts SET CreateWhen = '2023-12-31 23:00:00' WHERE PostID = " + v_Post1 + ";" +
                "UPDATE ForumPosts SET CreateWhen = '2024-01-01 08:00:00' WHERE PostID = " + v_Post2 + ";" +
                "UPDATE ForumPosts SET CreateWhen = '2024-01-02 09:00:00', DeleteFlag = 1 WHERE PostID = " + v_Post3 + ";" +
                "UPDATE ForumThreads SET LastPostID = 0, LastPostWhen = NULL;");

            // With LastPostID cleared, FixLastPost must skip the deleted Gloves post and choose
            // Hat. Hat's time of 2024-01-01 08:00 is later than the opening post's 2023-12-31
            // 23:00 across the year boundary.
            Assert.True(v_Dam.FixLastPost(v_ThreadID).Action);
            // LastPostWhen is read back in the same text form that the UPDATE wrote.
            Assert.Equal(v_Post2 + " 2024-01-01 08:00:00", Master("SELECT LastPostID || ' ' || LastPostWhen FROM ForumThreads"));
        }

        [Fact]
        public void APostOrThreadMarkedDeletedTwiceIsTakenOffTheTotalsOnce()
        {
            int v_ForumID = NewForum();
            int v_ThreadID, v_Post1, v_Post2, v_Post3;
            new TransactionDAM().ForumThreadInsert(1, v_ForumID, "Kit list", "<p>Bring boots</p>", "Bring boots", out v_ThreadID, out v_Post1);
            ForumPostsDAM v_Posts = new ForumPostsDAM();
            v_Posts.ForumPostInsert(1, v_ForumID, v_ThreadID, "<p>Hat</p>", "Hat", out v_Post2);
            v_Posts.ForumPostInsert(1, v_ForumID, v_ThreadID, "<p>Gloves</p>", "Gloves", out v_Post3);
            // Reads the forum's PostTot and the thread's ReplyTot together. After one delete of
            // two replies both must read 1, which shows a single decrement on each.
            string v_Totals = "SELECT f.PostTot || ' ' || t.ReplyTot FROM Forums f, ForumThreads t WHERE t.ForumID = f.ForumID AND f.ForumID = " + v_ForumID;

            Assert.True(v_Posts.MarkPostDelete(v_ForumID, v_ThreadID, v_Post2).Action);
            Assert.Equal("1 1", Master(v_Totals));
            Assert.False(v_Posts.MarkPostDelete(v_ForumID, v_ThreadID, v_Post2).Action);
            Assert.Equal("1 1", Master(v_Totals));

            // With its only thread deleted the forum has no last post left to show.
            ForumThreadsDAM v_Threads = new ForumThreadsDAM();
            Assert.True(v_Threads.MarkWholeThreadDelete(v_ForumID, v_ThreadID).Action);
            // Like the repeated post delete, a second delete of the same thread fails, so the
            // thread total cannot drop twice.
            Assert.False(v_Threads.MarkWholeThreadDelete(v_ForumID, v_ThreadID).Action);
            // ForumThreadsDAM's FixLastPost takes a forum ID, where ForumPostsDAM's takes a thread
            // ID. With no live thread left, ThreadTot and LastThreadID end at 0.
            Assert.True(v_Threads.FixLastPost(v_ForumID).Action);
            Assert.Equal("0 0", Master("SELECT ThreadTot || ' ' || LastThreadID FROM Forums WHERE ForumID = " + v_ForumID));
        }

        /// <summary>
        /// A fresh site, the admin signed in, and a forum of team 1 made as ForumBus makes it.
        /// </summary>
        private static int NewForum()
        {
            TestSite.Reset();
            TestSite.SignedIn(TestSite.AdminGuid);
            ForumsDAM v_Dam = new ForumsDAM();
            Assert.True(v_Dam.Insert(1, "Kit", "Kit talk", 0, 0, string.Empty, null, DateTime.Now, null, 0, 0, false, null, DateTime.Now).Action);
            DataTable v_Dt;
            // Insert hands back no ID, so the forum is looked up again by team and name, and its
            // ForumID is read from the first row.
            v_Dam.GetByName(1, "Kit", false, out v_Dt);
            return Db.getInt32(v_Dt, 0, "ForumID");
        }

        private static string Master(string p_Sql)
        {
            // The single value from the master database is turned into text, so numbers and joined
            // strings are all compared as strings.
            return Convert.ToString(TestSite.Scalar("master", p_Sql));
        }
    }
}
