/*
 * Provides a static method that returns a new thread-modify page; the private constructor keeps
 * the class itself from being instantiated elsewhere.
 */
namespace __ASP {
    /// <summary>
    ///Class 'FastObjectFactory_app_web_threadmodify_aspx_e9fa968b'
    ///</summary>
    internal class FastObjectFactory_app_web_threadmodify_aspx_e9fa968b {
        
        private FastObjectFactory_app_web_threadmodify_aspx_e9fa968b() {
        }
        
        private static object Create_ASP_home_forum_threadmodify_aspx() {
            return new ASP.home_forum_threadmodify_aspx();
        }
    }
}
