/*
 * Reads forum data from the master VistaDB database: a forum's subscribers within a team, a forum,
 * a thread, a post, an email template by type, and an active user's details. Each method follows
 * one pattern. It builds a SELECT with the integer argument written into the query text, fills a
 * new DataSet through a VistaDBDataAdapter, and returns the named table from it. Any exception is
 * logged through EventLogging and becomes a null result, so callers must check for null as well as
 * for a table with zero rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VistaDB;
using VistaDB.Provider;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class ForumStateMachineDAM
    {
        /// <summary>
        /// Set once by the constructor from DbConn and passed to every adapter, so each query opens
        /// its own connection rather than sharing one.
        /// </summary>
        private string _MasterDbConnectionString = string.Empty;

        public ForumStateMachineDAM()
        {
            _MasterDbConnectionString = DbConn.MasterDbConnectionString;
        }

        /// <summary>
        /// Returns only the UserID column of ForumsXUsers rows matching both keys. For example,
        /// ForumID 3 and TeamID 7 give "SELECT UserID FROM ForumsXUsers WHERE ForumID=3 AND
        /// TeamID=7". No matching rows gives an empty table, not null.
        /// </summary>
        public DataTable GetSubscribers(int p_ForumID, int p_TeamID)
        {
            DataTable oTable = new DataTable();
            DataSet oDataset = new DataSet();

            try
            {
                VistaDBDataAdapter oAdapter = new VistaDBDataAdapter("SELECT UserID" +
                        " FROM ForumsXUsers" +
                        " WHERE ForumID=" + p_ForumID +
                        " AND TeamID=" + p_TeamID,
                    _MasterDbConnectionString);

                // Fill opens and closes the connection itself and adds a table under the name
                // "ForumsXUsers", which is then read back by that same name.
                oAdapter.Fill(oDataset, "ForumsXUsers");
                oAdapter.Dispose();
                oAdapter = null;

                // The empty DataTable created at the top is never returned: success returns this
                // filled table and failure returns null.
                oTable = oDataset.Tables["ForumsXUsers"];
            }
            catch (Exception oError)
            {
                // Only the exception message is logged, and the caller receives just null with no
                // detail.
                EventLogging.Write("Error in ForumStateMachineDAM.GetSubscribers. Error Msg[" + oError.Message + "].", EventLoggingType.Error);
                return null;
            }
            return oTable;
        }

        /// <summary>
        /// Returns every column of the Forums rows with this ForumID; the row count is not limited
        /// here, so callers read whatever rows come back.
        /// </summary>
        public DataTable GetForum(int p_ForumID)
        {
            DataTable oTable = new DataTable();
            DataSet oDataset = new DataSet();

            try
            {
                VistaDBDataAdapter oAdapter = new VistaDBDataAdapter("SELECT * FROM Forums" +
                        " WHERE ForumID=" + p_ForumID,
                    _MasterDbConnectionString);

                oAdapter.Fill(oDataset, "Forums");
                oAdapter.Dispose();
                oAdapter = null;

                oTable = oDataset.Tables["Forums"];
            }
            catch (Exception oError)
            {
                EventLogging.Write("Error in ForumStateMachineDAM.GetForum. Error Msg[" + oError.Message + "].", EventLoggingType.Error);
                return null;
            }
            return oTable;
        }

        /// <summary>
        /// Same pattern as GetForum, applied to ForumThreads and keyed by ThreadID.
        /// </summary>
        public DataTable GetForumThread(int p_ThreadID)
        {
            DataTable oTable = new DataTable();
            DataSet oDataset = new DataSet();

            try
            {
                VistaDBDataAdapter oAdapter = new VistaDBDataAdapter("SELECT * FROM ForumThreads" +
                        " WHERE ThreadID=" + p_ThreadID,
                    _MasterDbConnectionString);

                oAdapter.Fill(oDataset, "ForumThreads");
                oAdapter.Dispose();
                oAdapter = null;

                oTable = oDataset.Tables["ForumThreads"];
            }
            catch (Exception oError)
            {
                EventLogging.Write("Error in ForumStateMachineDAM.GetForumThread. Error Msg[" + oError.Message + "].", EventLoggingType.Error);
                return null;
            }
            return oTable;
        }

        /// <summary>
        /// Same pattern, applied to ForumPosts and keyed by PostID.
        /// </summary>
        public DataTable GetForumPost(int p_PostID)
        {
            DataTable oTable = new DataTable();
            DataSet oDataset = new DataSet();

            try
            {
                VistaDBDataAdapter oAdapter = new VistaDBDataAdapter("SELECT * FROM ForumPosts" +
                        " WHERE PostID=" + p_PostID,
                    _MasterDbConnectionString);

                oAdapter.Fill(oDataset, "ForumPosts");
                oAdapter.Dispose();
                oAdapter = null;

                oTable = oDataset.Tables["ForumPosts"];
            }
            catch (Exception oError)
            {
                EventLogging.Write("Error in ForumStateMachineDAM.GetForumPost. Error Msg[" + oError.Message + "].", EventLoggingType.Error);
                return null;
            }
            return oTable;
        }

        /// <summary>
        /// TemplateType is matched as a plain number, and this code gives no meaning to its values,
        /// so the caller chooses the template by its code.
        /// </summary>
        public DataTable GetEmailTemplate(int p_TemplateType)
        {
            DataTable oTable = new DataTable();
            DataSet oDataset = new DataSet();

            try
            {
                VistaDBDataAdapter oAdapter = new VistaDBDataAdapter("SELECT * FROM EmailTemplates" +
                        " WHERE TemplateType=" + p_TemplateType,
                    _MasterDbConnectionString);

                oAdapter.Fill(oDataset, "EmailTemplates");
                oAdapter.Dispose();
                oAdapter = null;

                oTable = oDataset.Tables["EmailTemplates"];
            }
            catch (Exception oError)
            {
                EventLogging.Write("Error in ForumStateMachineDAM.GetEmailTemplate. Error Msg[" + oError.Message + "].", EventLoggingType.Error);
                return null;
            }
            return oTable;
        }

        public DataTable GetUserDetails(int p_UserID)
        {
            DataTable oTable = new DataTable();
            DataSet oDataset = new DataSet();

            try
            {
                // Joins Users to UserDetails through UserGuid and keeps only active users, so an
                // inactive or unknown UserID yields an empty table. Only UserDetails columns are
                // returned.
                VistaDBDataAdapter oAdapter = new VistaDBDataAdapter("SELECT UserDetails.* FROM Users" +
                        " INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid" +
                        " WHERE Users.ActiveFlag = True" +
                        " AND Users.UserID = " + p_UserID + ";",
                    _MasterDbConnectionString);

                oAdapter.Fill(oDataset, "UserDetails");
                oAdapter.Dispose();
                oAdapter = null;

                oTable = oDataset.Tables["UserDetails"];
            }
            catch (Exception oError)
            {
                EventLogging.Write("Error in ForumStateMachineDAM.GetUserDetails. Error Msg[" + oError.Message + "].", EventLoggingType.Error);
                return null;
            }
            return oTable;
        }
    }
}
