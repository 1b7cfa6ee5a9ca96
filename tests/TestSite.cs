using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Mono.Data.Sqlite;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.DATA;
using Tests.Common;

namespace Tests
{
    /// <summary>
    /// The application's surroundings for tests of DATA and BUS: fresh databases made from db/*.sql,
    /// the xml files of web/xml and the writable folders under /tmp/teamlink-tests/ (App.config
    /// names them), and a request on the test's thread with Application and Session as a page has
    /// them. Tests that use it sit in the one collection "Site", so they never run side by side.
    /// </summary>
    internal static class TestSite
    {
        public const string Root = "/tmp/teamlink-tests/";
        public const string AdminGuid = "{87946074-b785-4b0c-828d-527ac6bda6b2}";
        public static readonly string Repo = FindRepo();

        /// <summary>
        /// New databases and empty folders, then a request and the application's own start-up.
        /// </summary>
        public static void Reset()
        {
            foreach (string v_Dir in new[] { "App_Data", "upload", "library", "unzipped", "memberImages", "xml" })
            {
                if (Directory.Exists(Root + v_Dir)) Directory.Delete(Root + v_Dir, true);
                Directory.CreateDirectory(Root + v_Dir);
            }
            foreach (string v_Script in Directory.GetFiles(Path.Combine(Repo, "db"), "*.sql"))
                Sql(Root + "App_Data/" + Path.GetFileNameWithoutExtension(v_Script) + ".db", File.ReadAllText(v_Script));
            foreach (string v_File in Directory.GetFiles(Path.Combine(Repo, "web/xml")))
                File.Copy(v_File, Root + "xml/" + Path.GetFileName(v_File));
            Request("");
            HttpContext.Current.Application.Clear();
            AppBus.Startup();
            // The first login of "admin" creates the admin's Users row (Login.InitUsers); the
            // licence check then stops it, as it stops every login.
            string v_Url;
            new Login().ValidateUser("admin", "yourteamlink", out v_Url);
        }

        /// <summary>
        /// A new request for a page with this query string, with a session of its own.
        /// </summary>
        public static HttpContext Request(string p_QueryString)
        {
            CommonTestEnv.NewContext(p_QueryString);
            HttpContext v_Context = HttpContext.Current;
            SessionStateUtility.AddHttpSessionStateToContext(v_Context, new HttpSessionStateContainer("test",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            return v_Context;
        }

        /// <summary>
        /// A request of a signed-in user, begun behind the licence check exactly as Login.ValidateUser
        /// does after it: the user's state in the session.
        /// </summary>
        public static HttpContext SignedIn(string p_UserGuid, string p_QueryString = "")
        {
            HttpContext v_Context = Request(p_QueryString);
            v_Context.Session.Add("userState", new UserStateDTO(p_UserGuid));
            return v_Context;
        }

        /// <summary>
        /// Runs SQL straight on a database file of the site (e.g. "master"), outside the code under test.
        /// </summary>
        public static void Sql(string p_Db, string p_Sql)
        {
            string v_File = p_Db.Contains("/") ? p_Db : Root + "App_Data/" + p_Db + ".db";
            using (SqliteConnection v_Conn = new SqliteConnection("Data Source=" + v_File))
            {
                v_Conn.Open();
                using (SqliteCommand v_Cmd = new SqliteCommand(p_Sql, v_Conn)) v_Cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string p_Db, string p_Sql)
        {
            string v_File = p_Db.Contains("/") ? p_Db : Root + "App_Data/" + p_Db + ".db";
            using (SqliteConnection v_Conn = new SqliteConnection("Data Source=" + v_File))
            {
                v_Conn.Open();
                using (SqliteCommand v_Cmd = new SqliteCommand(p_Sql, v_Conn)) return v_Cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Starts an SMTP sink on 127.0.0.1 and points the application's mail settings at it.
        /// </summary>
        public static SmtpSink UseSmtpSink()
        {
            SmtpSink v_Sink = new SmtpSink();
            Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
            HttpContext.Current.Application["appState"] = new AppStateDTO();
            return v_Sink;
        }

        /// <summary>
        /// Waits up to the given seconds for a condition that background work makes true.
        /// </summary>
        public static bool WaitFor(Func<bool> p_Condition, int p_Seconds)
        {
            DateTime v_Until = DateTime.UtcNow.AddSeconds(p_Seconds);
            while (!p_Condition())
            {
                if (DateTime.UtcNow > v_Until) return false;
                Thread.Sleep(100);
            }
            return true;
        }

        private static string FindRepo()
        {
            DirectoryInfo v_Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(v_Dir.FullName, "Site.sln"))) v_Dir = v_Dir.Parent;
            return v_Dir.FullName;
        }
    }

    /// <summary>
    /// A small SMTP server on 127.0.0.1 that keeps every message it is given (envelope and data).
    /// </summary>
    internal sealed class SmtpSink : IDisposable
    {
        public sealed class Message
        {
            public List<string> To = new List<string>();
            public string Data;
        }

        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<Message> Messages = new List<Message>();
        public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        public SmtpSink()
        {
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient v_Client = m_Listener.AcceptTcpClient())
                    using (NetworkStream v_Stream = v_Client.GetStream())
                    using (StreamReader v_In = new StreamReader(v_Stream, Encoding.ASCII))
                    using (StreamWriter v_Out = new StreamWriter(v_Stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        v_Out.WriteLine("220 sink");
                        Message v_Msg = new Message();
                        string v_Line;
                        while ((v_Line = v_In.ReadLine()) != null)
                        {
                            string v_Cmd = v_Line.ToUpperInvariant();
                            if (v_Cmd.StartsWith("EHLO")) v_Out.WriteLine("250 sink");
                            else if (v_Cmd.StartsWith("RCPT TO:")) { v_Msg.To.Add(v_Line.Substring(8).Trim(' ', '<', '>')); v_Out.WriteLine("250 ok"); }
                            else if (v_Cmd == "DATA")
                            {
                                v_Out.WriteLine("354 go on");
                                StringBuilder v_Data = new StringBuilder();
                                while ((v_Line = v_In.ReadLine()) != null && v_Line != ".") v_Data.AppendLine(v_Line);
                                v_Msg.Data = v_Data.ToString();
                                lock (Messages) Messages.Add(v_Msg);
                                v_Msg = new Message();
                                v_Out.WriteLine("250 kept");
                            }
                            else if (v_Cmd == "QUIT") { v_Out.WriteLine("221 bye"); break; }
                            else v_Out.WriteLine("250 ok");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        public void Dispose()
        {
            m_Listener.Stop();
        }
    }
}
