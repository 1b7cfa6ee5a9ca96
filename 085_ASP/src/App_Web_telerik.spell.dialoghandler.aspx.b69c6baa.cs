/*
 * A page handler for the spell-check dialog path that inherits its behaviour from DialogHandler.
 * The first instance builds its own .aspx path into a dependency list held in static fields, and
 * every instance re-attaches that list in FrameworkInitialize. Instances are created by the
 * private static factory method in the second namespace.
 */
namespace ASP {
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class radcontrols_spell_telerik_spell_dialoghandler_aspx : global::Telerik.WebControls.Spell.DialogHandler, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        private static bool @__initialized;

        private static object @__fileDependencies;

        public radcontrols_spell_telerik_spell_dialoghandler_aspx() {
            this.AppRelativeVirtualPath = "~/RadControls/Spell/Telerik.Spell.DialogHandler.aspx";
            // Only the first instance fills the static dependency field, and later instances reuse
            // the stored value.
            if ((global::ASP.radcontrols_spell_telerik_spell_dialoghandler_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string [1];
                dependencies[0] = "~/RadControls/Spell/Telerik.Spell.DialogHandler.aspx";
                global::ASP.radcontrols_spell_telerik_spell_dialoghandler_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.radcontrols_spell_telerik_spell_dialoghandler_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400)
            // before the request times out.
            this.Server.ScriptTimeout = 30000000;
        }

        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected override bool SupportAutoEvents {
            get {
                // Returning false means page events are not bound to handler methods by their
                // names.
                return false;
            }
        }

        protected global::global_asax ApplicationInstance {
            get {
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }

        private void @__BuildControlTree(global::ASP.radcontrols_spell_telerik_spell_dialoghandler_aspx @__ctrl) {
            @__ctrl.Theme = "ThemeDefault";
            // Runs inside FrameworkInitialize, so the theme and culture are set before the rest of
            // the page lifecycle.
            this.InitializeCulture();
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.radcontrols_spell_telerik_spell_dialoghandler_aspx.@__fileDependencies);
            // Marks the request collections to be checked for potentially dangerous input when
            // they are read.
            this.Request.ValidateInput();
        }

        public override int GetTypeHashCode() {
            return 5381;
        }

        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    internal class FastObjectFactory_app_web_telerik_spell_dialoghandler_aspx_b69c6baa {
        
        private FastObjectFactory_app_web_telerik_spell_dialoghandler_aspx_b69c6baa() {
        }
        
        /// <summary>
        /// Each call returns a new handler, and the private constructor above keeps the factory
        /// class itself from being instantiated.
        /// </summary>
        private static object Create_ASP_radcontrols_spell_telerik_spell_dialoghandler_aspx() {
            return new global::ASP.radcontrols_spell_telerik_spell_dialoghandler_aspx();
        }
    }
}
