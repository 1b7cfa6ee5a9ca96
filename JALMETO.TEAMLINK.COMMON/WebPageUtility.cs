using System;
using System.IO;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
    public static class WebPageUtility
    {
        /// <summary>
        /// File name of the page the current request asks for ("default.aspx"); "" without a request.
        /// </summary>
        public static string GetPageName()
        {
            HttpContext v_Context = HttpContext.Current;
            if (v_Context == null) return String.Empty;
            return Path.GetFileName(v_Context.Request.FilePath) ?? String.Empty;
        }
    }
}
