/*
 * Base page that loads asset path settings when constructed. PageInit titles the page from the
 * site map and sends visitors who lack a session or a userState entry to the login page with a
 * hashed sID query string. It then records the current script and query string as the last page
 * visited.
 */
using System.Configuration;
using System.Web;


using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;



public class BasePage: System.Web.UI.Page
{
    protected string imagePath, cssPath, scriptPath,xmlPath,incPath;
    
    public BasePage()
    {
        imagePath = ConvertPaths.GetFullURLPath("imagePath");
        cssPath   = ConfigurationManager.AppSettings["cssPath"];
        scriptPath = ConvertPaths.GetFullURLPath("scriptPath");
        xmlPath = ConfigurationManager.AppSettings["xmlPath"];
        incPath = ConvertPaths.GetFullURLPath("incPath");
        
    }
    public void PageInit()
    {
        if (SiteMap.CurrentNode != null)
            Header.Title = SiteMap.CurrentNode.Title + ConfigurationManager.AppSettings["suffixTitle"];
        if (HttpContext.Current.Session == null)
        {
            // sID is 1 when there is no session and 2 when the session has no userState entry.
            Response.Redirect("~/Login.aspx?" + tamperProof.HashQueryString("sID=1"));
        }
        else
        {
            if (HttpContext.Current.Session["userState"] == null)
            {
                Response.Redirect("~/Login.aspx?" + tamperProof.HashQueryString("sID=2"));
            }
        }

        baseBusPage busPage = new baseBusPage();
        busPage.SetLastPageVisited(Page.Request.ServerVariables["SCRIPT_NAME"].ToString() + "?" + Page.Request.ServerVariables["QUERY_STRING"].ToString());
        if (busPage != null)
        {
            busPage.Dispose();
            busPage = null;
        }
       
    }
  
}
