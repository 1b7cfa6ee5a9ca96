/*
 * Wraps a private static method that returns a new cell properties dialog control. The private
 * constructor stops instances of the wrapper itself.
 */
namespace __ASP {

    internal class FastObjectFactory_app_web_setcellproperties_ascx_27f5e1b8 {
        
        private FastObjectFactory_app_web_setcellproperties_ascx_27f5e1b8() {
        }
        private static object Create_ASP_radcontrols_editor_dialogs_setcellproperties_ascx() {
            return new ASP.radcontrols_editor_dialogs_setcellproperties_ascx();
        }
    }
}
