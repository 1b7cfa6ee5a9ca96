/*
 * Base page that loads asset path settings when constructed; PageInit titles the page from the
 * current site map node plus a configured suffix.
 */
using System.Configuration;
using System.Web;

using JALMETO.TEAMLINK.COMMON;

public class BaseExtPage : System.Web.UI.Page
{
    protected string imagePath, cssPath, scriptPath,xmlPath;
    
    public BaseExtPage()
    {
        imagePath = ConvertPaths.GetFullURLPath("imagePath");
        cssPath   = ConfigurationManager.AppSettings["cssPath"];
        scriptPath = ConvertPaths.GetFullURLPath("scriptPath");
        xmlPath = ConfigurationManager.AppSettings["xmlPath"];
        
    }
    public void PageInit()
    {
        // With no current site map node, the title is left unchanged.
        if (SiteMap.CurrentNode != null)
            Header.Title = SiteMap.CurrentNode.Title + ConfigurationManager.AppSettings["suffixTitle"];
    }
}
