/*
 * Checks the pages reachable before sign-in. These are the login form with its licence check,
 * captcha and input errors; the captcha image; the forgotten-password flow through a one-time link
 * mailed to a local SMTP sink; the usage agreement and logoff; and the refusal of a query string
 * the site did not produce. Captcha words are set through the test session handler. The test that
 * changes the admin's password puts it back at the end, because the database is shared.
 */
using System.Text.RegularExpressions;
using System.Web;
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Site
{
    /// <summary>
    /// The pages a visitor reaches before signing in, requested through the hosted site.
    /// </summary>
    [Collection("Site")]
    public class VisitorPageTests
    {
        [Fact]
        public void LoginStopsAtTheLicenceCheckAndRefusesWrongOrMissingInput()
        {
            Browser v_Browser = new Browser();
            // Correct credentials and captcha get past the password check and stop at the licence
            // exception page.
            Assert.Contains("License Exception", v_Browser.LogIn("admin", "yourteamlink").Text);
            Assert.Contains("Login ID and/or Password is incorrect.", v_Browser.LogIn("admin", "wrong1").Text);
            Assert.Contains("Must enter a Login ID before pressing Submit.", v_Browser.LogIn("", "yourteamlink").Text);

            // The page is fetched first so that the captcha word is set for the image it drew and
            // the post carries its form; a different word is then typed.
            v_Browser.Get("/Login.aspx");
            v_Browser.ReadCaptcha("ridge");
            Response v_Page = v_Browser.Post("/Login.aspx", "txtLoginID", "admin", "txtPWD", "yourteamlink", "txtCaptcha", "wrong", "BtnLogin", "Login");
            Assert.Contains("Security Validation Text incorrect.", v_Page.Text);
        }

        [Fact]
        public void CaptchaImageIsAJpeg()
        {
            Browser v_Browser = new Browser();
            v_Browser.Get("/Login.aspx");
            Response v_Image = v_Browser.Get("/CaptchaImage.aspx");
            Assert.Equal("image/jpeg", v_Image.ContentType);
            // Every JPEG begins with the start-of-image marker FF D8.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { v_Image.Body[0], v_Image.Body[1] });
        }

        [Fact]
        public void ForgottenPasswordIsResetOnceThroughTheMailedLink()
        {
            using (SmtpSink v_Sink = new SmtpSink())
            {
                SiteHost.Sql("master", "UPDATE ApplicationState SET EmailSMTPServer = '127.0.0.1', EmailSMTPServerPort = " + v_Sink.Port);
                new Browser().Get("/test-session.axd?appstate=reload");
                Browser v_Browser = new Browser();
                // The admin's first login attempt makes its Users row, so the attempt comes before
                // the reset.
                v_Browser.LogIn("admin", "yourteamlink");
                v_Browser.Get("/ForgotPassword.aspx");
                v_Browser.ReadCaptcha("ridge");
                Response v_Page = v_Browser.Post("/ForgotPassword.aspx", "txtEmail", "admin@teamsite.local", "cboPasswordHint", "Favorite color",
                    "txtPasswordHintAnswer", "Blue", "txtCaptcha", "ridge", "BtnSubmit", "Submit");
                Assert.Contains("An email was sent to your email address", v_Page.Text);
                Assert.True(TestSite.WaitFor(() => v_Sink.Messages.Count == 1, 10));

                // The reset link is cut from the mail body up to a quote, angle bracket or
                // whitespace, and is HTML-decoded before use.
                string v_Link = Regex.Match(Mail.Body(v_Sink.Messages[0]), "PasswordResetOTL.aspx\\?[^\"'<\\s]+").Value;
                // The form page is kept so the same form can be posted a second time.
                Response v_Form = v_Browser.Get("/" + HttpUtility.HtmlDecode(v_Link));
                v_Browser.Post("/PasswordResetOTL.aspx", "txtLoginID", "admin", "txtPwd", "newpass1", "txtPwd2", "newpass1", "BtnSubmit", "Submit");
                // The same form posted again after the link was used changes nothing.
                v_Browser.Last = v_Form;
                Assert.Contains("this link is no longer valid", v_Browser.Post("/PasswordResetOTL.aspx", "txtLoginID", "admin", "txtPwd", "newpass2", "txtPwd2", "newpass2", "BtnSubmit", "Submit").Text);
                // The new password passes the check, and the old one is refused.
                Assert.Contains("License Exception", v_Browser.LogIn("admin", "newpass1").Text);
                Assert.Contains("Login ID and/or Password is incorrect.", v_Browser.LogIn("admin", "yourteamlink").Text);

                // Opening the used link again redirects to the error page.
                Assert.Contains("ErrDefault.aspx", v_Browser.Get("/" + HttpUtility.HtmlDecode(v_Link)).Location);

                // The admin's password is put back as the hash of the login ID followed by the
                // original password, because later tests log in with it.
                SiteHost.Sql("master", "UPDATE Users SET Pwd = '" + new Hashing().Hash("adminyourteamlink") + "' WHERE LoginID = 'admin'");
            }
        }

        [Fact]
        public void AgreementIsRecordedThenLogoffEndsTheSession()
        {
            // As in Browser.Admin, the login attempt is made for its effect before signing in by
            // guid.
            new Browser().LogIn("admin", "yourteamlink");
            Browser v_Browser = new Browser().SignIn(TestSite.AdminGuid);
            v_Browser.Get("/Home/USA.aspx");
            // Ticking the box posts back as the page's own postback would, before Continue is
            // pressed.
            v_Browser.Post("/Home/USA.aspx", "chkAgree", "on", "__EVENTTARGET", "chkAgree");
            Response v_Page = v_Browser.Post("/Home/USA.aspx", "btnAgree", "Continue");
            Assert.Contains("Home/Default.aspx", v_Page.Location);
            // Agreeing leaves exactly one Usa row for this user guid.
            Assert.Equal(1L, SiteHost.Scalar("master", "SELECT COUNT(*) FROM Usa WHERE UserGuid = '87946074-b785-4b0c-828d-527ac6bda6b2'"));

            Assert.Contains("Login.aspx", v_Browser.Get("/Home/Logoff/Default.aspx").Location);
            // After logoff the agreement page is no longer reachable and sends the browser to the
            // login page.
            Assert.Contains("Login.aspx?sID=2", v_Browser.Get("/Home/USA.aspx").Location);
        }

        [Fact]
        public void TamperedQueryStringIsRefused()
        {
            Browser v_Browser = new Browser();
            // A query string the site did not issue gets status 403 instead of the page.
            Assert.Equal(403, v_Browser.Get("/ForgotPassword.aspx?sID=1").Status);
        }
    }
}
