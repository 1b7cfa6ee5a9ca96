/*
 * Turns appSettings entries into physical paths or absolute URLs for the current web request. The
 * path getters read a setting. When it starts with "~", they drop the first two characters, add
 * the physical application root from Server.MapPath, and turn forward slashes into backslashes.
 * GetFullURLPath and VirDir build an http or https address from the HTTPS and SERVER_NAME server
 * variables and the application path. Each method then collapses doubled slashes found after the
 * first eight characters. All of them need HttpContext.Current, and a setting key that is absent
 * gives null, so the StartsWith call throws.
 */
using System;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
    public class ConvertPaths
    {
        #region GET PATHS

        public static string GetVdbPath()
        {
            var v_UploadPath = ConfigurationManager.AppSettings["vdbPath"];
            // Substring(2) assumes the value starts with "~/". With root "C:\site\" and setting
            // "~/App_Data/Vdb/" the result is "C:\site\App_Data\Vdb\".
            if (v_UploadPath.StartsWith("~"))
            {
                // MapPath("~") may or may not end in a backslash, so a separator is added only
                // when it is missing.
                if (HttpContext.Current.Server.MapPath("~").EndsWith("\\"))
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + v_UploadPath.Substring(2).Replace("/", "\\");
                }
                else
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + "\\" + v_UploadPath.Substring(2).Replace("/", "\\");
                }
            }
            if (v_UploadPath.IndexOf("//", 8) > 0)
            {
                v_UploadPath = v_UploadPath.Replace("//", "/");
                v_UploadPath = v_UploadPath.Replace(":/", "://");
            }
            return v_UploadPath;
        }

        /// <summary>
        /// Same steps as GetVdbPath, reading the "xmlPath" setting.
        /// </summary>
        public static string GetXmlPath()
        {
            var v_UploadPath = ConfigurationManager.AppSettings["xmlPath"];
            if (v_UploadPath.StartsWith("~"))
            {
                if (HttpContext.Current.Server.MapPath("~").EndsWith("\\"))
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + v_UploadPath.Substring(2).Replace("/", "\\");
                }
                else
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + "\\" + v_UploadPath.Substring(2).Replace("/", "\\");
                }
            }
            if (v_UploadPath.IndexOf("//", 8) > 0)
            {
                v_UploadPath = v_UploadPath.Replace("//", "/");
                v_UploadPath = v_UploadPath.Replace(":/", "://");
            }
            return v_UploadPath;
        }

        /// <summary>
        /// Same steps as GetVdbPath, reading the "fileLogPath" setting.
        /// </summary>
        public static string GetFileLogPath()
        {
            var v_UploadPath = ConfigurationManager.AppSettings["fileLogPath"];
            if (v_UploadPath.StartsWith("~"))
            {
                if (HttpContext.Current.Server.MapPath("~").EndsWith("\\"))
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + v_UploadPath.Substring(2).Replace("/", "\\");
                }
                else
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + "\\" + v_UploadPath.Substring(2).Replace("/", "\\");
                }
            }
            if (v_UploadPath.IndexOf("//", 8) > 0)
            {
                v_UploadPath = v_UploadPath.Replace("//", "/");
                v_UploadPath = v_UploadPath.Replace(":/", "://");
            }
            return v_UploadPath;
        }

        /// <summary>
        /// Same steps as GetVdbPath for any key the caller passes.
        /// </summary>
        public static string GetPath(string p_ConfigKey)
        {
            var v_UploadPath = ConfigurationManager.AppSettings[p_ConfigKey];
            if (v_UploadPath.StartsWith("~"))
            {
                if (HttpContext.Current.Server.MapPath("~").EndsWith("\\"))
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + v_UploadPath.Substring(2).Replace("/", "\\");
                }
                else
                {
                    v_UploadPath = HttpContext.Current.Server.MapPath("~") + "\\" + v_UploadPath.Substring(2).Replace("/", "\\");
                }
            }
            if (v_UploadPath.IndexOf("//", 8) > 0)
            {
                v_UploadPath = v_UploadPath.Replace("//", "/");
                v_UploadPath = v_UploadPath.Replace(":/", "://");
            }
            return v_UploadPath;
        }

        public static string GetFullURLPath(string p_ConfigKey)
        {
            var v_UploadPath = ConfigurationManager.AppSettings[p_ConfigKey];
            if (v_UploadPath.StartsWith("~"))
            {
                // Only the "~" is removed, so "~/uploads" becomes "/uploads", which joins to the
                // application path below.
                v_UploadPath = v_UploadPath.Substring(1);
            }
            // IIS reports "off" for plain HTTP, and any other value leads to https.
            if (HttpContext.Current.Request.ServerVariables["HTTPS"].ToString().ToLower() == "off")
            {
                if (HttpContext.Current.Request.ApplicationPath.ToLower().Length > 0)
                {
                    v_UploadPath = "http://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + HttpContext.Current.Request.ApplicationPath.ToLower() + v_UploadPath;
                }
                else
                {
                    v_UploadPath = "http://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + v_UploadPath;
                }
            }
            else
            {
                if (HttpContext.Current.Request.ApplicationPath.ToLower().Length > 0)
                {
                    v_UploadPath = "https://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + HttpContext.Current.Request.ApplicationPath.ToLower() + v_UploadPath;
                }
                else
                {
                    v_UploadPath = "https://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + v_UploadPath;
                }
            }

            // A trailing slash lets callers append a file name directly.
            if (!v_UploadPath.EndsWith("/")) v_UploadPath += "/";
            if (v_UploadPath.IndexOf("//", 8) > 0)
            {
                v_UploadPath = v_UploadPath.Replace("//", "/");
                v_UploadPath = v_UploadPath.Replace(":/", "://");
            }
            return v_UploadPath;
        }

        /// <summary>
        /// Builds the site address with no trailing slash and reads no setting.
        /// </summary>
        public static string VirDir()
        {
            string v_UploadPath;
            if (HttpContext.Current.Request.ServerVariables["HTTPS"].ToString().ToLower() == "off")
            {
                if (HttpContext.Current.Request.ApplicationPath.ToLower().Length > 0)
                {
                    v_UploadPath = "http://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + HttpContext.Current.Request.ApplicationPath.ToLower();
                }
                else
                {
                    v_UploadPath = "http://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"];
                }
            }
            else
            {
                if (HttpContext.Current.Request.ApplicationPath.ToLower().Length > 0)
                {
                    v_UploadPath = "https://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + HttpContext.Current.Request.ApplicationPath.ToLower();
                }
                else
                {
                    v_UploadPath = "https://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"];
                }
            }
            if (v_UploadPath.EndsWith("/")) v_UploadPath = v_UploadPath.Substring(0, v_UploadPath.Length - 1);
            if (v_UploadPath.IndexOf("//", 8) > 0)
            {
                v_UploadPath = v_UploadPath.Replace("//", "/");
                v_UploadPath = v_UploadPath.Replace(":/", "://");
            }
            return v_UploadPath;
        }

        #endregion
    }
}
