/*
 * Holds one private static method that builds and returns a new instance of the header control on
 * each call. The private constructor stops the holder class from being instantiated, so the class
 * is only reached through that static method, which takes no arguments and does no setup beyond
 * the control's own constructor.
 */
#pragma warning disable 1591

namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    
    /// <summary>
    ///FastObjectFactory_app_web_ucheaderinclude_ascx_96700084 class </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_ucheaderinclude_ascx_96700084 {
        
        private FastObjectFactory_app_web_ucheaderinclude_ascx_96700084() {
        }
        
        /// <summary>
        /// <para>Gets an instance of the <see cref="ASP.app_usercontrols_ucheaderinclude_ascx"/> class.</para>
        /// </summary>
        private static object Create_ASP_app_usercontrols_ucheaderinclude_ascx() {
            return new ASP.app_usercontrols_ucheaderinclude_ascx();
        }
    }
}


#pragma warning restore 1591
