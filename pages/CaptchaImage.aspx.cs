/*
 * Serves a captcha picture as the page's whole response: on load it gets an image from CaptchaBus,
 * writes it to the output as JPEG, disposes it and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;

public partial class CaptchaImage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CaptchaBus objCaptchaBus = new CaptchaBus();
        JALMETO.TEAMLINK.BUS.CaptchaImage objCaptchaImage = objCaptchaBus.Get();

        //Writes the image to the HTTP output stream.
        Response.Clear();
        Response.ContentType = "image/jpeg";
        objCaptchaImage.Image.Save(Response.OutputStream,
            System.Drawing.Imaging.ImageFormat.Jpeg);

        //Released managed resources
        objCaptchaImage.Dispose();
        // Ending here stops the page from rendering any markup after the image bytes, which would
        // corrupt the JPEG.
        Response.End();
    }
}
