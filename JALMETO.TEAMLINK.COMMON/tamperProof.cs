using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Query-string integrity. HashQueryString appends a parameter "chk" holding an HMAC-SHA256
    /// of the other parameters; ValidateQueryString ends a request whose parameters don't match
    /// it. The key is the application's own AES key, loaded by Crypt from the crypto config
    /// file and kept in application state ("EncKey").
    /// </summary>
    public static class tamperProof
    {
        private const string HashParam = "chk";

        /// <summary>
        /// "a=1&amp;b=2" becomes "a=1&amp;b=2&amp;chk=&lt;hash&gt;"; the original parameters stay as they are.
        /// </summary>
        public static string HashQueryString(string p_QueryString)
        {
            string v_Qs = p_QueryString ?? String.Empty;
            return v_Qs + "&" + HashParam + "=" + ComputeHash(HttpUtility.ParseQueryString(v_Qs));
        }

        /// <summary>
        /// Passes a request without parameters or with a matching hash. Otherwise the request is
        /// logged and ended with status 403, so the page never runs.
        /// </summary>
        public static void ValidateQueryString()
        {
            HttpContext v_Context = HttpContext.Current;
            NameValueCollection v_Params = v_Context.Request.QueryString;
            if (v_Params.Count == 0) return;

            string v_Hash = v_Params[HashParam];
            if (v_Hash != null && String.Equals(v_Hash, ComputeHash(v_Params), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            EventLogging.Write("Query string rejected (possible tampering): " + v_Context.Request.RawUrl, EventLoggingType.Warning);
            v_Context.Response.StatusCode = 403;
            if (v_Context.ApplicationInstance != null)
            {
                v_Context.ApplicationInstance.CompleteRequest();
            }
        }

        /// <summary>
        /// Hash of the decoded parameters in their order, "chk" left out, so the text hashed when
        /// the link is made is the same as the one received after the browser's URL encoding.
        /// </summary>
        private static string ComputeHash(NameValueCollection p_Params)
        {
            StringBuilder v_Sb = new StringBuilder();
            foreach (string v_Key in p_Params.AllKeys)
            {
                if (v_Key == HashParam) continue;
                string[] v_Values = p_Params.GetValues(v_Key);
                if (v_Values == null) continue;
                foreach (string v_Value in v_Values)
                {
                    v_Sb.Append(v_Key).Append('=').Append(v_Value).Append('&');
                }
            }

            using (HMACSHA256 v_Hmac = new HMACSHA256(GetKey()))
            {
                return new ConvHex().ToHex(v_Hmac.ComputeHash(Encoding.UTF8.GetBytes(v_Sb.ToString())));
            }
        }

        private static byte[] GetKey()
        {
            HttpApplicationState v_App = HttpContext.Current.Application;
            byte[] v_Key = v_App.Get("EncKey") as byte[];
            if (v_Key == null)
            {
                // Crypt loads the key file and keeps the key in application state.
                Crypt v_Crypt = new Crypt();
                v_Crypt.Dispose();
                v_Key = v_App.Get("EncKey") as byte[];
            }
            if (v_Key == null)
            {
                throw new Exception("tamperProof: the crypto key could not be loaded.");
            }
            return v_Key;
        }
    }
}
