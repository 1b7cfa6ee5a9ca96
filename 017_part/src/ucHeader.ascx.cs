/*
 * Writes the header markup during init, then sends users to the login page. It redirects whenever
 * LoginBean has no instance and the current path does not contain "default.aspx". Load shows the
 * current contact id. The check lowercases the path, so "/Home/Default.aspx" also counts as the
 * login page and is never redirected. Header markup is passed line by line to sw, with image file
 * names appended to imagePath.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS.Exceptions;

public partial class app_usercontrols_ucHeader : System.Web.UI.UserControl
{
    protected void Page_Init(object sender, EventArgs e)
    {
        try
        {
            // The header is written before the login check, so it is produced even for requests
            // that are then redirected.
            GetHeaderTest();

            //If Login bean is NULL, we want to redirect to the login screen
            //if we're not already on the login screen.
            if (LoginBean.getInstance() == null)
            {
                if (Request.Url.AbsolutePath.ToLower().Contains("default.aspx") == false)
                {
                    // The true argument ends the response here,
                    // so no later page code runs after the redirect.
                    Page.Response.Redirect("~/default.aspx", true);
                }
            }
        }
        catch
        {
            throw;
        }
    }

	protected void Page_Load(object sender, EventArgs e)
	{
        // When ContactId is null, the label shows only "User:  ".
        litUser.Text = "User:  " + Convert.ToString(LoginBean.ContactId);
	}

	#region private methodss

    private void GetHeaderTest()
    {


        sw.WriteLine("<div align=\"center\">");
        sw.WriteLine("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"background-color: white;\" width=\"760\">");
        sw.WriteLine("	<tr>");
        sw.WriteLine("		<td style=\"width: 10px;\">");
        sw.WriteLine("			<img src=\"" + imagePath + "55wlogo_left.gif\" border=\"0\" /></td>");
        sw.WriteLine("		<td style=\"width: 300px; vertical-align: top; text-align: left\">");
        sw.WriteLine("			<img src=\"" + imagePath + "media_spacer.gif\" border=\"0\" width=\"250\" height=\"25\"/>");
        sw.WriteLine("			<br />");
        sw.WriteLine("			<img src=\"" + imagePath + "logo_nutrition.png\" border=\"0\" />");
        sw.WriteLine("		</td>");
        sw.WriteLine("		<td style=\"text-align: right; vertical-align: top;\">");
        sw.WriteLine("			<img src=\"" + imagePath + "spacer.gif\"  border=\"0\" height=\"10px\" />");
        sw.WriteLine("			<br />");
        sw.WriteLine("			<span style=\"color: white; font-size: xx-small; text-align: right; vertical-align: middle;\">");
        sw.WriteLine("				<asp:Label ID=\"lbUser\" runat=\"server\" />");
        sw.WriteLine("			</span>");
        sw.WriteLine("		</td>");
        sw.WriteLine("        <td style=\"height: 10px; font-size: xx-small; text-align: right; vertical-align: text-top;\">");
        sw.WriteLine("            <a href=\"#\">Support</a>");
        sw.WriteLine("        </td>");
        sw.WriteLine("	</tr>");
        sw.WriteLine("</table>");
        sw.WriteLine("</div>");
    }

	#endregion
}
