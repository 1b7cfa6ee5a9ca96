/*
 * Prepares web application state at startup. Startup fills HttpContext Application entries with a
 * user counter, folder paths taken from configuration or from ConvertPaths, a time zone source and
 * a validation flag. Each path entry is added only when absent, so existing values survive a
 * repeat call. When GlobalSystem.VerifyDatabase succeeds, it also stores a fresh AppStateDTO and
 * has Teams load all teams; otherwise those steps are skipped. AppBus holds no resources, so its
 * dispose pattern only tracks a flag.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using TimeZoneSourceCode;

namespace JALMETO.TEAMLINK.BUS
{
    #region  AppBus("Application Business Object")
    public class AppBus
    {
        #region Public Variables --------------------------------------------------------------------
        /// <summary>
        /// Set once disposal has run, so later Dispose calls do nothing further.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Constructor(s), Destructor(s), Dispose(s) -------------------------------------------
        public AppBus()
        { }
        ~AppBus() 
        {
            Dispose
                (false);
        }
        public void Dispose() 
        {
            Dispose
                (true);
            // Explicit disposal has already run, so the finalizer is not needed.
            GC.SuppressFinalize
                (this);
        }
        /// <summary>
        /// Shared by Dispose and the finalizer; disposing is true only on the explicit path.
        /// Nothing is released here, and only the flag is set.
        /// </summary>
        private void Dispose(bool disposing) 
        {
            try 
            {
                if (!disposed) 
                {
                    // Indicates if called from Dispose or Finalize.
                    if (disposing) 
                    {
                        // Dispose managed resources.
                    }
                }
                disposed = true;
            } 
            finally 
            {
            }
        }
        #endregion

        #region Application Method(s) ---------------------------------------------------------------
        public static void Startup()
        {
            // Set up Application scope vars to hold application counters and paths.
            HttpContext.Current.Application.Add("totalUsers", 0);

            // Get the Root Physical Path (Web-based application).
            if (HttpContext.Current.Application["appPath"] == null)
                HttpContext.Current.Application.Add("appPath", ConfigurationManager.AppSettings["appPath"]);

            if (HttpContext.Current.Application["vdbPath"] == null)
                HttpContext.Current.Application.Add("vdbPath", ConvertPaths.GetVdbPath());

            if (HttpContext.Current.Application["xmlPath"] == null)
                HttpContext.Current.Application.Add("xmlPath", ConvertPaths.GetXmlPath());

            if (HttpContext.Current.Application["cssPath"] == null)
                HttpContext.Current.Application.Add("cssPath", ConfigurationManager.AppSettings["cssPath"]);

            if (HttpContext.Current.Application["scriptPath"] == null)
                HttpContext.Current.Application.Add("scriptPath", ConfigurationManager.AppSettings["scriptPath"]);

            if (HttpContext.Current.Application["tzs"] == null)
            {
                // The file name from the TimeZoneSource setting is appended directly to the XML
                // folder path, so that path needs its own trailing separator for the result to
                // name a file inside it.
                HttpContext.Current.Application.Add("tzs", new TimeZoneSource(ConvertPaths.GetXmlPath() + ConfigurationManager.AppSettings["TimeZoneSource"]));
            }

            if (HttpContext.Current.Application["IsValidated"] == null)
                HttpContext.Current.Application.Add("IsValidated", "False");

            if (GlobalSystem.VerifyDatabase())
            {
                AppStateDTO AppState = new AppStateDTO();
                // Unlike the path entries, appState is replaced with a new object on every run in
                // which the database check passes.
                if (HttpContext.Current.Application["appState"] == null)
                    HttpContext.Current.Application.Add("appState", AppState);
                else
                    HttpContext.Current.Application.Set("appState", AppState);

                // Load all teams.
                Teams teams = new Teams();
                teams.LoadAllTeams();

                // Clean up Them
                AppState = null;
                teams = null;
            }

            // Thread pool size for async actions
            Desaware.StateCoder.StateManager.MaxThreadPoolSize = 20;
        }

        #endregion
    }
    #endregion
}
