/*
 * Turns an application role into an HTML img tag whose source is an icon under the configured
 * imagePath URL and whose alt text names the role. Seven roles each have their own icon; any other
 * value leaves the string empty.
 */
using JALMETO.TEAMLINK.COMMON;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace JALMETO.TEAMLINK.BUS
{
    public class RoleIcons
    {
        /// <summary>
        /// Builds the markup by plain concatenation, so imgUrl must end with a separator for the
        /// file name to join correctly; for Member the source is imgUrl followed by
        /// icon_man_green.gif.
        /// </summary>
        public static string GetRole(AppRolesTypes p_Role)
        {
            string imgUrl = ConvertPaths.GetFullURLPath("imagePath");
            string strImage = string.Empty;

            switch (p_Role)
            {
                case AppRolesTypes.SuperAdmin:
                    strImage = "<img src=\"" + imgUrl + "icon_man_blue.gif\" border=0 alt=\"Super Admin\">";
                    break;
                case AppRolesTypes.SuperTeamAdmin:
                    strImage = "<img src=\"" + imgUrl + "icon_man_lightblue.gif\" border=0 alt=\"Super Team Admin\">";
                    break;
                case AppRolesTypes.TeamAdmin:
                    strImage = "<img src=\"" + imgUrl + "icon_man_red.gif\" border=0 alt=\"Team Admin\">";
                    break;
                case AppRolesTypes.TeamOfficer:
                    strImage = "<img src=\"" + imgUrl + "icon_man_yellow.gif\" border=0 alt=\"Team Officer\">";
                    break;
                case AppRolesTypes.TeamAssistant:
                    strImage = "<img src=\"" + imgUrl + "icon_man_orange.gif\" border=0 alt=\"Team Assistant\">";
                    break;
                case AppRolesTypes.Member:
                    strImage = "<img src=\"" + imgUrl + "icon_man_green.gif\" border=0 alt=\"Member\">";
                    break;
                case AppRolesTypes.Guest:
                    strImage = "<img src=\"" + imgUrl + "icon_man_white.gif\" border=0 alt=\"Guest\">";
                    break;
            }

            return strImage;
        }
    }
}
