using System;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Reads and writes the current request's cookies (the login page remembers the login ID).
    /// </summary>
    public class CookieUtil
    {
        private const int KeepDays = 30;

        /// <summary>
        /// The cookie's value, or "" when the browser sent none.
        /// </summary>
        public string GetCookie(string p_Name)
        {
            HttpCookie v_Cookie = HttpContext.Current.Request.Cookies[p_Name];
            if (v_Cookie == null || v_Cookie.Value == null) return String.Empty;
            return HttpUtility.UrlDecode(v_Cookie.Value);
        }

        /// <summary>
        /// Sends the cookie, kept by the browser for 30 days and hidden from scripts.
        /// </summary>
        public void SetCookie(string p_Name, string p_Value)
        {
            HttpCookie v_Cookie = new HttpCookie(p_Name, HttpUtility.UrlEncode(p_Value ?? String.Empty));
            v_Cookie.Expires = DateTime.Now.AddDays(KeepDays);
            v_Cookie.HttpOnly = true;
            HttpContext.Current.Response.Cookies.Set(v_Cookie);
        }
    }
}
