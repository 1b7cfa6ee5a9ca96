/*
 * Renders a fixed block of HTML for a user control: a two-row table holding two checkboxes, each
 * labelled by a client-side localization.showText call, followed by a script that assigns a new
 * ThumbLinkOptionSetter object to a global JavaScript variable named after the control's ID.
 * FrameworkInitialize registers the render delegate, so output comes from that delegate rather
 * than from child controls. A separate factory class can build instances through a static method.
 */
#pragma warning disable 1591

namespace ASP
{
    using System.ComponentModel;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class radcontrols_editor_controls_thumblinkoptionsetter_ascx : Telerik.WebControls.EditorControls.ThumbLinkOptionSetter {
        public radcontrols_editor_controls_thumblinkoptionsetter_ascx() {
            base.AppRelativeVirtualPath = "~/RadControls/Editor/Controls/ThumbLinkOptionSetter.ascx";
            // The static flag flips to true on the first construction and stays true for the
            // process.
            if ((global::ASP.radcontrols_editor_controls_thumblinkoptionsetter_ascx.@__initialized == false)) {
                global::ASP.radcontrols_editor_controls_thumblinkoptionsetter_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the configured profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from binding Page_Load-style handlers by method name.
        /// </summary>
        protected override global::System.Boolean SupportAutoEvents {
            get {
				return false;
			}
        }
        
        protected global_asax ApplicationInstance {
            get {
				return ((global_asax)(this.Context.ApplicationInstance));
			}
        }
        
        private static bool @__initialized;
        
        private void @__BuildControlTree(global::ASP.radcontrols_editor_controls_thumblinkoptionsetter_ascx @__ctrl) {
            // The render delegate replaces normal child rendering with the method below.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<table id=\"MainTable_");
            // Suffixing ids with ClientID keeps them unique per instance; a ClientID of "ctl00_a"
            // yields "MainTable_ctl00_a".
            @__w.Write(this.ClientID);
            @__w.Write("\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" width=\"100%\">\r\n\t<tr>\r\n\t\t<td>" +
                    "\r\n\t\t\t<input type=\"checkbox\" id=\"cbLink_");
            @__w.Write(this.ClientID);
            @__w.Write("\"/>\r\n\t\t</td>" +
                    "\r\n\t\t<td class=\"label\" width=\"100%\">\r\n\t\t\t<script language=\"javascript\">loc" +
                    "alization.showText(\"LinkToOriginal\");</script>\r\n\t\t</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>" +
                    "\r\n\t\t\t<input type=\"checkbox\" id=\"cbTarget_");
            @__w.Write(this.ClientID);
            @__w.Write("\"/>\r\n\t\t</td>" +
                    "\r\n\t\t<td class=\"label\">\r\n\t\t\t<script language=\"javascript\">localization.showT" +
                    "ext(\"OpenOriginalInBlank\");</script>\r\n\t\t</td>\r\n\t</tr>\r\n</table>\r\n\r\n<script>\r\n\tv" +
                    "ar ");
            // ID is written unescaped as the script variable name, while the constructor receives
            // the ClientID matching the id suffixes above.
            @__w.Write(this.ID);
            @__w.Write(" = new ThumbLinkOptionSetter(\'");
            @__w.Write(this.ClientID);
            @__w.Write("\');\r\n</script>");
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The base initialization runs first, so the render delegate is registered afterwards.
            this.@__BuildControlTree(this);
        }
    }
}
namespace __ASP {
    internal class @FastObjectFactory_app_web_thumblinkoptionsetter_ascx_e8949a97 {
        
        private @FastObjectFactory_app_web_thumblinkoptionsetter_ascx_e8949a97() {
        }
        
        /// <summary>
        /// Each call returns a new instance; nothing is cached.
        /// </summary>
        private static object @Create_ASP_radcontrols_editor_controls_thumblinkoptionsetter_ascx() {
            return new global::ASP.radcontrols_editor_controls_thumblinkoptionsetter_ascx();
        }
    }
}

#pragma warning restore 1591
