using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Appends one line per event to a daily text file in the folder of the "fileLogPath"
    /// setting. It is called from request threads and from state-machine threads that have no
    /// HttpContext, so the folder is resolved once and cached. Logging never throws.
    /// </summary>
    public static class EventLogging
    {
        private static readonly object m_Lock = new object();
        private static string m_LogFolder;

        public static void Write(string p_Message, EventLoggingType p_Type)
        {
            try
            {
                string v_Folder = GetLogFolder();
                if (v_Folder == null) return;

                string v_Line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + p_Type.ToString() + "\t"
                    + (p_Message ?? String.Empty).Replace("\r", " ").Replace("\n", " ") + Environment.NewLine;

                lock (m_Lock)
                {
                    Directory.CreateDirectory(v_Folder);
                    File.AppendAllText(v_Folder + "EventLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", v_Line);
                }
            }
            catch
            {
                // A failed log write must not break the caller.
            }
        }

        private static string GetLogFolder()
        {
            if (m_LogFolder != null) return m_LogFolder;

            string v_Setting = ConfigurationManager.AppSettings["fileLogPath"];
            if (String.IsNullOrEmpty(v_Setting)) return null;

            string v_Folder;
            if (!v_Setting.StartsWith("~") || HttpContext.Current != null)
            {
                v_Folder = ConvertPaths.GetFileLogPath();
            }
            else if (HostingEnvironment.IsHosted)
            {
                // No request on this thread: map the virtual path against the application root.
                v_Folder = HostingEnvironment.MapPath(v_Setting);
            }
            else
            {
                return null;
            }

            if (String.IsNullOrEmpty(v_Folder)) return null;
            if (!v_Folder.EndsWith("\\") && !v_Folder.EndsWith("/"))
            {
                v_Folder += Path.DirectorySeparatorChar;
            }
            m_LogFolder = v_Folder;
            return m_LogFolder;
        }
    }
}
