using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using JALMETO.TEAMLINK.DATA;

namespace Tests
{
    /// <summary>
    /// The site (a copy of web/ under /tmp/teamlink-tests/site-<process id>/ with fresh databases from db/*.sql)
    /// hosted in this process through ApplicationHost, and a browser for it that keeps cookies and
    /// posts forms back with their hidden fields. The copy's web.config adds one test-only handler,
    /// /test-session.axd: ?guid= begins behind the licence check, putting new UserStateDTO(guid) into the
    /// session exactly as Login.ValidateUser does after the check; ?captcha= sets the captcha word a
    /// page drew, which a person reads from the image; ?appstate= reloads the application settings
    /// after a test changed them in the database; ?teams= reloads the teams' settings after a test added a team.
    /// </summary>
    internal static class SiteHost
    {
        // One folder per test process, so that two runs at the same time keep apart.
        public static readonly string Dir = TestSite.Root + "site-" + System.Diagnostics.Process.GetCurrentProcess().Id + "/";
        private static HostProxy m_Proxy;

        public static HostProxy Proxy
        {
            get
            {
                if (m_Proxy == null) m_Proxy = Start();
                return m_Proxy;
            }
        }

        private static HostProxy Start()
        {
            string v_Web = Path.Combine(TestSite.Repo, "web");
            // Folders of earlier test processes that have ended go first.
            Directory.CreateDirectory(TestSite.Root);
            foreach (string v_Old in Directory.GetDirectories(TestSite.Root, "site-*"))
                if (!Directory.Exists("/proc/" + Path.GetFileName(v_Old).Substring(5))) Directory.Delete(v_Old, true);
            Copy(v_Web, Dir);
            foreach (string v_File in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(v_File, Dir + "bin/" + Path.GetFileName(v_File), true);
            foreach (string v_Sub in new[] { "log", "upload", "library", "unzipped", "memberImages" })
                Directory.CreateDirectory(Dir + "App_Data/" + v_Sub);
            foreach (string v_Script in Directory.GetFiles(Path.Combine(TestSite.Repo, "db"), "*.sql"))
                TestSite.Sql(Dir + "App_Data/" + Path.GetFileNameWithoutExtension(v_Script) + ".db", File.ReadAllText(v_Script));
            string v_Config = File.ReadAllText(Dir + "web.config").Replace("<system.web>",
                "<system.web>\n    <httpHandlers><add verb=\"*\" path=\"test-session.axd\" type=\"Tests.SessionHandler, Tests\" /></httpHandlers>");
            File.WriteAllText(Dir + "web.config", v_Config);
            return (HostProxy)ApplicationHost.CreateApplicationHost(typeof(HostProxy), "/", Dir);
        }

        private static void Copy(string p_From, string p_To)
        {
            Directory.CreateDirectory(p_To);
            foreach (string v_File in Directory.GetFiles(p_From))
                File.Copy(v_File, Path.Combine(p_To, Path.GetFileName(v_File)));
            foreach (string v_Dir in Directory.GetDirectories(p_From))
                if (Path.GetFileName(v_Dir) != "App_Data") Copy(v_Dir, Path.Combine(p_To, Path.GetFileName(v_Dir)));
        }

        /// <summary>
        /// Runs SQL on one of the hosted site's database files (e.g. "master").
        /// </summary>
        public static void Sql(string p_Db, string p_Sql)
        {
            Proxy.ToString();
            TestSite.Sql(Dir + "App_Data/" + p_Db + ".db", p_Sql);
        }

        public static object Scalar(string p_Db, string p_Sql)
        {
            Proxy.ToString();
            return TestSite.Scalar(Dir + "App_Data/" + p_Db + ".db", p_Sql);
        }

        /// <summary>
        /// A name no earlier test used: the prefix with eight random hex digits.
        /// </summary>
        public static string Unique(string p_Prefix)
        {
            return p_Prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }

    /// <summary>
    /// Lives in the site's application domain and runs one request there.
    /// </summary>
    public class HostProxy : MarshalByRefObject
    {
        public Response Process(string p_Verb, string p_Path, string p_Query, string p_Cookie, string p_ContentType, byte[] p_Body)
        {
            Request v_Wr = new Request(p_Verb, p_Path.TrimStart('/'), p_Query, p_Cookie, p_ContentType, p_Body);
            HttpRuntime.ProcessRequest(v_Wr);
            v_Wr.Done.WaitOne(120000);
            return v_Wr.Result;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    [Serializable]
    public class Response
    {
        public int Status;
        public List<string> Cookies = new List<string>();
        public string Location;
        public string ContentType;
        public byte[] Body = new byte[0];

        public string Text { get { return Encoding.UTF8.GetString(Body); } }
    }

    internal class Request : SimpleWorkerRequest
    {
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public readonly Response Result = new Response();
        private readonly MemoryStream m_Out = new MemoryStream();
        private readonly string m_Verb, m_Page, m_Cookie, m_ContentType;
        private readonly byte[] m_Body;

        public Request(string p_Verb, string p_Page, string p_Query, string p_Cookie, string p_ContentType, byte[] p_Body)
            : base(p_Page, p_Query, TextWriter.Null)
        {
            m_Verb = p_Verb;
            m_Page = p_Page;
            m_Cookie = p_Cookie;
            m_ContentType = p_ContentType;
            m_Body = p_Body ?? new byte[0];
        }

        public override string GetHttpVerbName() { return m_Verb; }
        public override string GetUriPath() { return "/" + m_Page; }
        public override string GetFilePath() { return "/" + m_Page; }
        public override string GetPathInfo() { return ""; }
        public override string GetFilePathTranslated() { return SiteHost.Dir + m_Page; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override string GetServerName() { return "localhost"; }
        public override byte[] GetPreloadedEntityBody() { return m_Body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override string GetKnownRequestHeader(int p_Index)
        {
            switch (p_Index)
            {
                case HeaderCookie: return m_Cookie;
                case HeaderContentType: return m_ContentType;
                case HeaderContentLength: return m_Body.Length.ToString();
                case HeaderUserAgent: return "Mozilla/5.0 (tests)";
                default: return base.GetKnownRequestHeader(p_Index);
            }
        }

        public override void SendStatus(int p_Code, string p_Description) { Result.Status = p_Code; }

        public override void SendKnownResponseHeader(int p_Index, string p_Value)
        {
            if (p_Index == HeaderLocation) Result.Location = p_Value;
            if (p_Index == HeaderContentType) Result.ContentType = p_Value;
            if (p_Index == HeaderSetCookie) Result.Cookies.Add(p_Value);
        }

        public override void SendUnknownResponseHeader(string p_Name, string p_Value)
        {
            if (String.Equals(p_Name, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) Result.Cookies.Add(p_Value);
            if (String.Equals(p_Name, "Location", StringComparison.OrdinalIgnoreCase)) Result.Location = p_Value;
            if (String.Equals(p_Name, "Content-Type", StringComparison.OrdinalIgnoreCase)) Result.ContentType = p_Value;
        }

        public override void SendResponseFromMemory(byte[] p_Data, int p_Length) { m_Out.Write(p_Data, 0, p_Length); }
        public override void SendResponseFromMemory(IntPtr p_Data, int p_Length)
        {
            byte[] v_Bytes = new byte[p_Length];
            System.Runtime.InteropServices.Marshal.Copy(p_Data, v_Bytes, 0, p_Length);
            m_Out.Write(v_Bytes, 0, p_Length);
        }

        // Response.TransmitFile/WriteFile hand the file over here.
        public override void SendResponseFromFile(string p_File, long p_Offset, long p_Length)
        {
            using (FileStream v_In = File.OpenRead(p_File))
            {
                v_In.Seek(p_Offset, SeekOrigin.Begin);
                byte[] v_Bytes = new byte[p_Length < 0 ? v_In.Length - p_Offset : p_Length];
                int v_Read = v_In.Read(v_Bytes, 0, v_Bytes.Length);
                m_Out.Write(v_Bytes, 0, v_Read);
            }
        }

        public override void EndOfRequest()
        {
            Result.Body = m_Out.ToArray();
            Done.Set();
        }
    }

    /// <summary>
    /// Test-only (see SiteHost): signs in behind the licence check, sets the captcha word, reloads settings and teams.
    /// </summary>
    public class SessionHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext p_Context)
        {
            string v_Guid = p_Context.Request.QueryString["guid"];
            string v_Captcha = p_Context.Request.QueryString["captcha"];
            if (v_Guid != null) p_Context.Session.Add("userState", new UserStateDTO(v_Guid));
            if (v_Captcha != null) p_Context.Session["CaptchaImageText"] = v_Captcha;
            if (p_Context.Request.QueryString["appstate"] != null) p_Context.Application["appState"] = new AppStateDTO();
            if (p_Context.Request.QueryString["teams"] != null) new JALMETO.TEAMLINK.BUS.Teams().LoadAllTeams();
        }
    }

    /// <summary>
    /// A browser for the hosted site: keeps cookies, remembers the last page's form and posts it back.
    /// </summary>
    internal class Browser
    {
        private readonly Dictionary<string, string> m_Cookies = new Dictionary<string, string>();
        public Response Last;

        public Response Get(string p_Url)
        {
            return Send("GET", p_Url, null);
        }

        /// <summary>
        /// Begins behind the licence check as this user (see SessionHandler).
        /// </summary>
        public Browser SignIn(string p_UserGuid)
        {
            Send("GET", "/test-session.axd?guid=" + HttpUtility.UrlEncode(p_UserGuid), null);
            return this;
        }

        /// <summary>
        /// Signs in on Login.aspx as a person does, reading the captcha word from the image.
        /// </summary>
        public Response LogIn(string p_LoginID, string p_Password)
        {
            Get("/Login.aspx");
            ReadCaptcha("ridge");
            return Post("/Login.aspx", "txtLoginID", p_LoginID, "txtPWD", p_Password, "txtCaptcha", "ridge", "BtnLogin", "Login");
        }

        /// <summary>
        /// The admin behind the licence check; the admin's first login attempt makes its Users row.
        /// </summary>
        public static Browser Admin()
        {
            new Browser().LogIn("admin", "yourteamlink");
            return new Browser().SignIn(TestSite.AdminGuid);
        }

        /// <summary>
        /// Sets the captcha word the last page drew, as a person reads it from the image.
        /// </summary>
        public void ReadCaptcha(string p_Word)
        {
            Response v_Page = Last;
            Send("GET", "/test-session.axd?captcha=" + HttpUtility.UrlEncode(p_Word), null);
            Last = v_Page;
        }

        /// <summary>
        /// Posts the last page's form back to its action with every field it holds (hidden fields,
        /// text boxes, checked boxes, selected options), the given values over them.
        /// </summary>
        public Response Post(string p_Url, params string[] p_NamesAndValues)
        {
            Dictionary<string, string> v_Fields = FormFields(Last == null ? "" : Last.Text);
            for (int i = 0; i < p_NamesAndValues.Length; i += 2) v_Fields[p_NamesAndValues[i]] = p_NamesAndValues[i + 1];
            StringBuilder v_Body = new StringBuilder();
            foreach (KeyValuePair<string, string> v_Field in v_Fields)
            {
                if (v_Field.Value == null) continue;
                if (v_Body.Length > 0) v_Body.Append('&');
                v_Body.Append(HttpUtility.UrlEncode(v_Field.Key)).Append('=').Append(HttpUtility.UrlEncode(v_Field.Value));
            }
            return Send("POST", p_Url, Encoding.UTF8.GetBytes(v_Body.ToString()));
        }

        /// <summary>
        /// Posts the last page's form back as multipart/form-data with one file in the named file input.
        /// </summary>
        public Response PostFile(string p_Url, string p_FileInput, string p_FileName, string p_ContentType, byte[] p_File, params string[] p_NamesAndValues)
        {
            Dictionary<string, string> v_Fields = FormFields(Last == null ? "" : Last.Text);
            for (int i = 0; i < p_NamesAndValues.Length; i += 2) v_Fields[p_NamesAndValues[i]] = p_NamesAndValues[i + 1];
            string v_Boundary = "----teamsite" + Guid.NewGuid().ToString("N");
            MemoryStream v_Body = new MemoryStream();
            foreach (KeyValuePair<string, string> v_Field in v_Fields)
            {
                if (v_Field.Value == null) continue;
                byte[] v_Part = Encoding.UTF8.GetBytes("--" + v_Boundary + "\r\nContent-Disposition: form-data; name=\"" + v_Field.Key + "\"\r\n\r\n" + v_Field.Value + "\r\n");
                v_Body.Write(v_Part, 0, v_Part.Length);
            }
            byte[] v_Head = Encoding.UTF8.GetBytes("--" + v_Boundary + "\r\nContent-Disposition: form-data; name=\"" + p_FileInput + "\"; filename=\"" + p_FileName
                + "\"\r\nContent-Type: " + p_ContentType + "\r\n\r\n");
            v_Body.Write(v_Head, 0, v_Head.Length);
            v_Body.Write(p_File, 0, p_File.Length);
            byte[] v_End = Encoding.UTF8.GetBytes("\r\n--" + v_Boundary + "--\r\n");
            v_Body.Write(v_End, 0, v_End.Length);
            return Send("POST", p_Url, v_Body.ToArray(), "multipart/form-data; boundary=" + v_Boundary);
        }

        private Response Send(string p_Verb, string p_Url, byte[] p_Body, string p_ContentType = "application/x-www-form-urlencoded")
        {
            string[] v_Parts = p_Url.Split(new[] { '?' }, 2);
            List<string> v_Pairs = new List<string>();
            foreach (KeyValuePair<string, string> v_Cookie in m_Cookies) v_Pairs.Add(v_Cookie.Key + "=" + v_Cookie.Value);
            Last = SiteHost.Proxy.Process(p_Verb, v_Parts[0], v_Parts.Length > 1 ? v_Parts[1] : "", String.Join("; ", v_Pairs.ToArray()),
                p_Body == null ? null : p_ContentType, p_Body);
            foreach (string v_Set in Last.Cookies)
            {
                string v_Pair = v_Set.Split(';')[0];
                int v_Eq = v_Pair.IndexOf('=');
                if (v_Eq > 0) m_Cookies[v_Pair.Substring(0, v_Eq).Trim()] = v_Pair.Substring(v_Eq + 1);
            }
            return Last;
        }

        private static Dictionary<string, string> FormFields(string p_Html)
        {
            Dictionary<string, string> v_Fields = new Dictionary<string, string>();
            foreach (Match v_Input in Regex.Matches(p_Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string v_Name = Attr(v_Input.Value, "name");
                string v_Type = (Attr(v_Input.Value, "type") ?? "text").ToLowerInvariant();
                if (v_Name == null || v_Type == "submit" || v_Type == "image" || v_Type == "button" || v_Type == "file") continue;
                if ((v_Type == "checkbox" || v_Type == "radio") && !Regex.IsMatch(v_Input.Value, "\\schecked", RegexOptions.IgnoreCase)) continue;
                v_Fields[v_Name] = HttpUtility.HtmlDecode(Attr(v_Input.Value, "value") ?? (v_Type == "checkbox" ? "on" : ""));
            }
            foreach (Match v_Area in Regex.Matches(p_Html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string v_Name = Attr(v_Area.Value, "name");
                if (v_Name != null) v_Fields[v_Name] = HttpUtility.HtmlDecode(v_Area.Groups[1].Value);
            }
            foreach (Match v_Select in Regex.Matches(p_Html, "<select[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string v_Name = Attr(v_Select.Value, "name");
                Match v_Option = Regex.Match(v_Select.Groups[1].Value, "<option[^>]*selected[^>]*>", RegexOptions.IgnoreCase);
                if (!v_Option.Success) v_Option = Regex.Match(v_Select.Groups[1].Value, "<option[^>]*>", RegexOptions.IgnoreCase);
                if (v_Name != null && v_Option.Success) v_Fields[v_Name] = HttpUtility.HtmlDecode(Attr(v_Option.Value, "value") ?? "");
            }
            return v_Fields;
        }

        private static string Attr(string p_Tag, string p_Name)
        {
            Match v_Match = Regex.Match(p_Tag, "\\s" + p_Name + "\\s*=\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return v_Match.Success ? v_Match.Groups[1].Value : null;
        }
    }
}
