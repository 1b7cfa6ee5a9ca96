/*
 * User control base that fills asset path fields when constructed; unlike the page bases, cssPath
 * here also goes through ConvertPaths.GetFullURLPath rather than being read straight from the app
 * settings.
 */
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.COMMON;
public class BaseUserCtrl : System.Web.UI.UserControl
{
    protected string imagePath, cssPath, scriptPath, xmlPath;
    
	public BaseUserCtrl()
	{
        imagePath = ConvertPaths.GetFullURLPath("imagePath");
        cssPath = ConvertPaths.GetFullURLPath("cssPath");
        scriptPath = ConvertPaths.GetFullURLPath("scriptPath");
        xmlPath = ConfigurationManager.AppSettings["xmlPath"];
    }
   

   
}
