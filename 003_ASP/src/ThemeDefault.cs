/*
 * Gives ASP.NET pages a theme: default property values for RadEditor and RadTreeView controls that
 * have an empty SkinID, plus two linked stylesheets. The constructor stores one builder method per
 * control type in a dictionary keyed by type and empty SkinID. The framework reads that dictionary
 * through ControlSkins and, for each matching control, calls the builder, which casts the control
 * and sets its properties. The stylesheet list and the template directory are fixed values.
 */
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using System.Runtime.CompilerServices;

namespace ASP
{
    [CompilerGlobalScopeAttribute()]
    public class ThemeDefault : System.Web.UI.PageTheme
    {
        
        private static bool __initialized;
        
        /// <summary>
        /// Sized for the two skins registered in the constructor. Lookups use keys from
        /// CreateSkinKey, so only controls whose SkinID is empty match.
        /// </summary>
        private System.Collections.Specialized.HybridDictionary __controlSkins = new System.Collections.Specialized.HybridDictionary(2);
        
        private string[] __linkedStyleSheets = new string[] {
                "~/App_Themes/ThemeDefault/Stylesheets/Projects.css",
                "~/App_Themes/ThemeDefault/Stylesheets/TeamLink.css"};
        
        public ThemeDefault()
        {
            // The static skin keys are set before the first instance is built, so they are never
            // null here.
            this.__controlSkins[__BuildControl__control2_skinKey] = new System.Web.UI.ControlSkin(typeof(Telerik.WebControls.RadEditor), new System.Web.UI.ControlSkinDelegate(this.__BuildControl__control2));
            this.__controlSkins[__BuildControl__control3_skinKey] = new System.Web.UI.ControlSkin(typeof(Telerik.WebControls.RadTreeView), new System.Web.UI.ControlSkinDelegate(this.__BuildControl__control3));
            if ((global::ASP.ThemeDefault.__initialized == false))
            {
                global::ASP.ThemeDefault.__initialized = true;
            }
        }
        
        protected override string AppRelativeTemplateSourceDirectory
        {
            get
            {
                // Theme-relative URLs resolve against this fixed path, which ties the theme to an
                // application rooted at /TEAMLINK.
                return "/TEAMLINK/App_Themes/ThemeDefault/";
            }
        }
        
        protected override System.Collections.IDictionary ControlSkins
        {
            get
            {
                return this.__controlSkins;
            }
        }
        
        protected override string[] LinkedStyleSheets
        {
            get
            {
                return this.__linkedStyleSheets;
            }
        }
        
        private System.Web.UI.Control __BuildControl__control2(System.Web.UI.Control ctrl)
        {
            Telerik.WebControls.RadEditor __ctrl;
            // This builder is registered only with the RadEditor key, so the cast matches. Any
            // other control would throw InvalidCastException.
            __ctrl = ((Telerik.WebControls.RadEditor)(ctrl));
            __ctrl.ToolsFile = "~/RadControls/Editor/ToolsFileThemeDefault.xml";
            __ctrl.ConfigFile = "~/RadControls/Editor/ConfigFile.xml";
            __ctrl.EnableDocking = false;
            __ctrl.ShowSubmitCancelButtons = false;
            __ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(200);
            __ctrl.RenderAsTextArea = false;
            return ((Telerik.WebControls.RadEditor)(__ctrl));
        }
        
        private System.Web.UI.Control __BuildControl__control3(System.Web.UI.Control ctrl)
        {
            Telerik.WebControls.RadTreeView __ctrl;
            __ctrl = ((Telerik.WebControls.RadTreeView)(ctrl));
            // A "~" path resolves against the application root, not the theme folder.
            __ctrl.ImagesBaseDir = "~/RadControls/Treeview/Skins/ThemeDefault/";
            return ((Telerik.WebControls.RadTreeView)(__ctrl));
        }
        
        /// <summary>
        /// Passing an empty SkinID makes this the default skin for every RadEditor that sets no
        /// SkinID.
        /// </summary>
        private static object __BuildControl__control2_skinKey = System.Web.UI.PageTheme.CreateSkinKey(typeof(Telerik.WebControls.RadEditor), "");
        
        private static object __BuildControl__control3_skinKey = System.Web.UI.PageTheme.CreateSkinKey(typeof(Telerik.WebControls.RadTreeView), "");
    }
}
