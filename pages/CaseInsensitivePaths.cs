using System;
using System.IO;
using System.Web;

/// <summary>
/// Finds the page or file of a request whatever the case of its path, as the Windows server the
/// site was written for does: the menus, the pages and the BUS link to pages in lower case
/// ("home/teams/default.aspx" for ~/Home/Teams/Default.aspx), and Mono 6 no longer honours
/// MONO_IOMAP. A path that names nothing, in any case, is left as it is.
/// </summary>
public class CaseInsensitivePaths : IHttpModule
{
    public void Init(HttpApplication p_Application)
    {
        p_Application.BeginRequest += new EventHandler(OnBeginRequest);
    }

    public void Dispose()
    {
    }

    private static void OnBeginRequest(object sender, EventArgs e)
    {
        HttpRequest v_Request = ((HttpApplication)sender).Context.Request;
        if (File.Exists(v_Request.PhysicalPath) || Directory.Exists(v_Request.PhysicalPath))
        {
            return;
        }
        string v_Dir = v_Request.PhysicalApplicationPath;
        string v_Path = "~";
        foreach (string v_Part in v_Request.AppRelativeCurrentExecutionFilePath.Substring(2).Split('/'))
        {
            string v_Found = null;
            if (Directory.Exists(v_Dir))
            {
                foreach (string v_Entry in Directory.GetFileSystemEntries(v_Dir))
                {
                    if (String.Equals(Path.GetFileName(v_Entry), v_Part, StringComparison.OrdinalIgnoreCase))
                    {
                        v_Found = Path.GetFileName(v_Entry);
                        break;
                    }
                }
            }
            if (v_Found == null)
            {
                return;
            }
            v_Dir = Path.Combine(v_Dir, v_Found);
            v_Path += "/" + v_Found;
        }
        ((HttpApplication)sender).Context.RewritePath(v_Path, v_Request.PathInfo, v_Request.Url.Query.TrimStart('?'));
    }
}
