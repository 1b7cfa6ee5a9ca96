/*
 * Builds and caches connection strings for five database files that share one folder, each kept in
 * ASP.NET application state under its own key. Every property has the same shape: on first read it
 * assembles the string from the folder path, a file name and an optional minimum pool size taken
 * from app settings, stores it, and then returns the stored value on every later read. Because the
 * cache lives in HttpContext.Current.Application, each property must be read while a web request
 * is in progress, and a changed app setting is only picked up once that application-state entry is
 * gone.
 */
using System.Text;
using System.Configuration;
using System.Web;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Members are internal, so only this assembly reads these strings.
    /// </summary>
    static class DbConn
    {
        /// <summary>
        /// Connection string for the master database file; it is the only one of the five that
        /// carries a Password clause.
        /// </summary>
        internal static string MasterDbConnectionString
        {
            get
            {
                // A null entry means the string has not been built yet, so it is built once and
                // reused for the rest of the application's life.
                if (HttpContext.Current.Application["vdbMasterDBCS"] == null)
                {
                    StringBuilder sb = new StringBuilder(2048);

                    sb.Append("Data Source = ");
                    // The folder path and the file name are joined with no separator added here,
                    // so any trailing separator has to come from GetVdbPath or from the setting.
                    sb.Append(COMMON.ConvertPaths.GetVdbPath());
                    sb.Append(ConfigurationManager.AppSettings["vdbMasterDb"]);
                    sb.Append(";");
                    sb.Append("Password = YOUR_DB_PASSWORD;");
                    // Min Pool Size is added only when the setting exists and converts to a number
                    // above zero. For example, "5" gives " Min Pool Size=5;", while a missing
                    // setting or "0" leaves the clause out.
                    if (ConfigurationManager.AppSettings["vdbMasterDbMinPoolSz"] != null)
                    {
                        if (COMMON.ConvertNull.ToInt32(ConfigurationManager.AppSettings["vdbMasterDbMinPoolSz"]) > 0)
                        {
                            sb.Append(" Min Pool Size=");
                            // The raw setting text is appended, not the converted number.
                            sb.Append(ConfigurationManager.AppSettings["vdbMasterDbMinPoolSz"]);
                            sb.Append(";");
                        }
                    }
                    sb.Append(" Open Mode = NonexclusiveReadWrite;");

                    // The key is the one tested above, so later reads skip the build.
                    HttpContext.Current.Application.Add("vdbMasterDBCS", sb.ToString());

                    // ToString has already produced a separate string, so clearing the builder
                    // does not change the cached value.
                    if (sb.Length > 0)
                        sb.Remove(0, sb.Length);
                    sb = null;
                }

                // Reads the value back from application state rather than returning the local
                // string.
                return COMMON.ConvertNull.ToString(HttpContext.Current.Application["vdbMasterDBCS"]);
            }
        }

        /// <summary>
        /// Event log database string, with no Password clause. Its settings keys are vdbEventLogDb
        /// for the file and vdbEventDbMinPoolSz for the pool size.
        /// </summary>
        internal static string EventDbConnectionString
        {
            get
            {
                if (HttpContext.Current.Application["vdbEventDBCS"] == null)
                {
                    StringBuilder sb = new StringBuilder(2048);

                    sb.Append("Data Source = ");
                    sb.Append(COMMON.ConvertPaths.GetVdbPath());
                    sb.Append(ConfigurationManager.AppSettings["vdbEventLogDb"]);
                    sb.Append(";");
                    if (ConfigurationManager.AppSettings["vdbEventDbMinPoolSz"] != null)
                    {
                        if (COMMON.ConvertNull.ToInt32(ConfigurationManager.AppSettings["vdbEventDbMinPoolSz"]) > 0)
                        {
                            sb.Append(" Min Pool Size=");
                            sb.Append(ConfigurationManager.AppSettings["vdbEventDbMinPoolSz"]);
                            sb.Append(";");
                        }
                    }
                    sb.Append(" Open Mode = NonexclusiveReadWrite;");

                    HttpContext.Current.Application.Add("vdbEventDBCS", sb.ToString());

                    if (sb.Length > 0)
                        sb.Remove(0, sb.Length);
                    sb = null;
                }

                return COMMON.ConvertNull.ToString(HttpContext.Current.Application["vdbEventDBCS"]);
            }
        }

        /// <summary>
        /// Links database string, built the same way from vdbLinksDb and vdbLinksDbMinPoolSz.
        /// </summary>
        internal static string LinksDbConnectionString
        {
            get
            {
                if (HttpContext.Current.Application["vdbLinksDBCS"] == null)
                {
                    StringBuilder sb = new StringBuilder(2048);

                    sb.Append("Data Source = ");
                    sb.Append(COMMON.ConvertPaths.GetVdbPath());
                    sb.Append(ConfigurationManager.AppSettings["vdbLinksDb"]);
                    sb.Append(";");
                    if (ConfigurationManager.AppSettings["vdbLinksDbMinPoolSz"] != null)
                    {
                        if (COMMON.ConvertNull.ToInt32(ConfigurationManager.AppSettings["vdbLinksDbMinPoolSz"]) > 0)
                        {
                            sb.Append(" Min Pool Size=");
                            sb.Append(ConfigurationManager.AppSettings["vdbLinksDbMinPoolSz"]);
                            sb.Append(";");
                        }
                    }
                    sb.Append(" Open Mode = NonexclusiveReadWrite;");

                    HttpContext.Current.Application.Add("vdbLinksDBCS", sb.ToString());

                    if (sb.Length > 0)
                        sb.Remove(0, sb.Length);
                    sb = null;
                }

                return COMMON.ConvertNull.ToString(HttpContext.Current.Application["vdbLinksDBCS"]);
            }
        }

        /// <summary>
        /// Download database string, built the same way from vdbDownloadDb and
        /// vdbDownloadDbMinPoolSz.
        /// </summary>
        internal static string DownloadDbConnectionString
        {
            get
            {
                if (HttpContext.Current.Application["vdbDownloadDBCS"] == null)
                {
                    StringBuilder sb = new StringBuilder(2048);

                    sb.Append("Data Source = ");
                    sb.Append(COMMON.ConvertPaths.GetVdbPath());
                    sb.Append(ConfigurationManager.AppSettings["vdbDownloadDb"]);
                    sb.Append(";");
                    if (ConfigurationManager.AppSettings["vdbDownloadDbMinPoolSz"] != null)
                    {
                        if (COMMON.ConvertNull.ToInt32(ConfigurationManager.AppSettings["vdbDownloadDbMinPoolSz"]) > 0)
                        {
                            sb.Append(" Min Pool Size=");
                            sb.Append(ConfigurationManager.AppSettings["vdbDownloadDbMinPoolSz"]);
                            sb.Append(";");
                        }
                    }
                    sb.Append(" Open Mode = NonexclusiveReadWrite;");

                    HttpContext.Current.Application.Add("vdbDownloadDBCS", sb.ToString());

                    if (sb.Length > 0)
                        sb.Remove(0, sb.Length);
                    sb = null;
                }

                return COMMON.ConvertNull.ToString(HttpContext.Current.Application["vdbDownloadDBCS"]);
            }
        }

        /// <summary>
        /// Dictionary database string; it differs from the others only in its open mode.
        /// </summary>
        internal static string DictionaryDbConnectionString
        {
            get
            {
                if (HttpContext.Current.Application["vdbDictionaryDBCS"] == null)
                {
                    StringBuilder sb = new StringBuilder(2048);

                    sb.Append("Data Source = ");
                    sb.Append(COMMON.ConvertPaths.GetVdbPath());
                    sb.Append(ConfigurationManager.AppSettings["vdbDictionaryDb"]);
                    sb.Append(";");
                    if (ConfigurationManager.AppSettings["vdbDictionaryDbMinPoolSz"] != null)
                    {
                        if (COMMON.ConvertNull.ToInt32(ConfigurationManager.AppSettings["vdbDictionaryDbMinPoolSz"]) > 0)
                        {
                            sb.Append(" Min Pool Size=");
                            sb.Append(ConfigurationManager.AppSettings["vdbDictionaryDbMinPoolSz"]);
                            sb.Append(";");
                        }
                    }
                    // The dictionary file is the only one opened NonexclusiveReadOnly, so
                    // connections made from this string cannot write to it.
                    sb.Append(" Open Mode = NonexclusiveReadOnly;");

                    HttpContext.Current.Application.Add("vdbDictionaryDBCS", sb.ToString());

                    if (sb.Length > 0)
                        sb.Remove(0, sb.Length);
                    sb = null;
                }

                return COMMON.ConvertNull.ToString(HttpContext.Current.Application["vdbDictionaryDBCS"]);
            }
        }
    }
}
