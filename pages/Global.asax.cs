#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    ///Global_asax
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication
    {
        
        /// <summary>
        /// This is static, so it is set once for each AppDomain and not once for each
        /// HttpApplication instance.
        /// </summary>
        private static bool __initialized;
        
        #region "necessary event handler for IIS '5'. Do not modify below"
        
        /// <summary>
        ///Application_Start 
        ///</summary>
        private void Application_Start(object sender, System.EventArgs e)
        {
            // Code that runs on application startup            
            JALMETO.TEAMLINK.BUS.AppBus.Startup();
        }
        
        /// <summary>
        ///Application_End 
        ///</summary>
        private void Application_End(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        ///Application_Error 
        ///</summary>
        private void Application_Error(object sender, System.EventArgs e)
        {
            // Code that runs when an unhandled error occurs
            System.Exception exception = this.Server.GetLastError().GetBaseException();
            JALMETO.TEAMLINK.DATA.ActionReturn ret = new JALMETO.TEAMLINK.DATA.ActionReturn(
                    false,
                    "Application Error: Message[" + exception.Message + "] Source[" + exception.Source + "]",
                    exception
                );
            // The error is cleared after it is wrapped in an ActionReturn, so it does not go on to
            // the default error handling.
            Server.ClearError();
        }
        
        /// <summary>
        ///Session_Start 
        ///</summary>
        private void Session_Start(object sender, System.EventArgs e)
        {
            // Code that runs when a new session is started
            if (this.Application["appState"] == null)
            {
                // Startup also runs here when "appState" is missing from application state, so a
                // session never begins without the business layer started.
                JALMETO.TEAMLINK.BUS.AppBus.Startup();
            }
            
            this.Application.Lock();
            // Lock and UnLock bracket the read and the write, so two sessions starting at once
            // cannot both read the same count and lose an increment. A missing "totalUsers" entry
            // converts to 0, so the first session stores 1.
            this.Application["totalUsers"] = (System.Convert.ToInt32(this.Application["totalUsers"]) + 1);
            this.Application.UnLock();
        }
        
        /// <summary>
        ///Session_End 
        ///</summary>
        private void Session_End(object sender, System.EventArgs e)
        {
            // Code that runs when a session ends. 
            this.Application.Lock();
            // The decrement uses the same lock as Session_Start. The count can drop below zero if
            // a session ends that this application instance never counted.
            this.Application["totalUsers"] = (System.Convert.ToInt32(this.Application["totalUsers"]) - 1);
            this.Application.UnLock();
            
            // Session_End is not tied to a request, so HttpContext.Current may be null here. The
            // ending session is read through this.Session, and each level is checked before
            // "userState" is read.
            if (this.Session != null)
            {
                if (this.Session["userState"] != null)
                {
                    JALMETO.TEAMLINK.DATA.UserStateDTO userState =
                            (JALMETO.TEAMLINK.DATA.UserStateDTO)this.Session["userState"];
                    if ((userState != null))
                    {
                        userState.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Query string tamper check for all pages except the exempt ones
        /// </summary>
        private void Application_BeginRequest(System.Object sender, System.EventArgs E)
        {
            // Only pages whose name ends in "aspx" are checked. For that reason the "trace.axd"
            // case below is never reached.
            if (JALMETO.TEAMLINK.COMMON.WebPageUtility.GetPageName().ToLower().EndsWith("aspx"))
            {
                // The names are compared in lower case, so the exempt list has to be written in
                // lower case. Every page not in the list must pass ValidateQueryString.
                switch (JALMETO.TEAMLINK.COMMON.WebPageUtility.GetPageName().ToLower())
                {
                    case "login.aspx":
                    case "dialog.aspx":
                    case "telerik.spell.dialoghandler.aspx":
                    case "spellcheck.aspx":
                    case "spellcheckaction.aspx":
                    case "telerik.raduploadprogresshandler.aspx":
                    case "uploadfile.aspx":
                    case "inviteduserotl.aspx":
                    case "passwordresetotl.aspx":
					case "trace.axd":
						break;
                    default:
                        JALMETO.TEAMLINK.COMMON.tamperProof.ValidateQueryString();
                        break;
                }
            }
        }
        #endregion
        public global_asax()
        {
            if ((global_asax.__initialized == false))
            {
                global_asax.__initialized = true;
            }
        }
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}

#pragma warning restore 1591
