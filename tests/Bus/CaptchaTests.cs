using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using JALMETO.TEAMLINK.BUS;
using Xunit;

namespace Tests.Bus
{
    [Collection("Site")]
    public class CaptchaTests
    {
        [Fact]
        public void GetGivesAJpegImageForTheSessionsWord()
        {
            TestSite.Reset();
            HttpContext v_Context = TestSite.Request("");
            CaptchaBus v_Bus = new CaptchaBus();
            // The login page puts a dictionary word in the session; CaptchaImage.aspx draws it.
            string v_Word = v_Bus.SelectWord();
            Assert.Matches("^[A-Za-z]+$", v_Word);
            v_Context.Session["CaptchaImageText"] = v_Word;

            using (CaptchaImage v_Image = v_Bus.Get())
            using (MemoryStream v_Jpeg = new MemoryStream())
            {
                v_Image.Image.Save(v_Jpeg, ImageFormat.Jpeg);
                v_Jpeg.Position = 0;
                using (Bitmap v_Back = new Bitmap(v_Jpeg))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, v_Back.RawFormat.Guid);
                    Assert.Equal(new Size(200, 50), v_Back.Size);
                }
            }
            Assert.Equal(v_Word, v_Context.Session["CaptchaImageText"]);

            // With no word yet, the one drawn is stored, so the later check compares with it.
            v_Context.Session.Remove("CaptchaImageText");
            v_Bus.Get().Dispose();
            Assert.Equal("Ridge", v_Context.Session["CaptchaImageText"]);
        }
    }
}
