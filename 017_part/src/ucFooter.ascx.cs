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

public partial class app_usercontrols_ucFooter : System.Web.UI.UserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// Rethrowing leaves any error from building the footer to the page's normal error
		// handling.
		try
		{
			WriteFooterText();
		}
		catch
		{
			throw;
		}
	}

	private void WriteFooterText()
	{
		string strFooterDate = DateTime.Now.Year.ToString();
		
		sw.WriteLine("<div align=\"center\">");
		sw.WriteLine("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" bgcolor=\"#356635\" width=\"760\">");
		sw.WriteLine("<tr>");
		sw.WriteLine("<td style=\"height: 10px; font-size: xx-small; text-align: left; vertical-align: text-top;\">");
		sw.WriteLine("<a href=\"#\" target=\"blank\">Sales Results</a> &nbsp;&nbsp;|&nbsp;&nbsp;");
		sw.WriteLine("<a href=\"#\" target=\"blank\">Distributor Info</a> &nbsp;&nbsp;|&nbsp;&nbsp;");
		sw.WriteLine("<a href=\"#\">Sales Sites</a> &nbsp;&nbsp;|&nbsp;&nbsp;");
		sw.WriteLine("<a href=\"#\">Sales Opportunities</a> &nbsp;&nbsp;|&nbsp;&nbsp;");
		sw.WriteLine("<a href=\"#\">Calendar of Events</a> &nbsp;&nbsp;|&nbsp;&nbsp;");
		sw.WriteLine("<a href=\"#\">Reports</a> &nbsp;&nbsp;|&nbsp;&nbsp;");
        sw.WriteLine("<a href=\"https://203.0.113.10/home/contact.aspx\">Contact Us</a></td>");
		sw.WriteLine("<td style=\"height: 10px; font-size: xx-small; text-align: right; vertical-align: text-top;\">Copyright &copy; ");
		sw.WriteLine(strFooterDate);
		sw.WriteLine("</td>");
		sw.WriteLine("</tr>");
		sw.WriteLine("</table>");
		sw.WriteLine("</tr>");
		sw.WriteLine("</table>");
		sw.WriteLine("</div>");
	}
}
