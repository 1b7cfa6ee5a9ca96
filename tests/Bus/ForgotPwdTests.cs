/*
 * Follows the password-reset flow through ForgotPwdBus and Login, as two page requests would. A
 * wrong security answer sends no mail, and the right one mails a link carrying a LinkID. That
 * LinkID validates to the admin's user guid and allows the password change, then stops validating
 * once FinalizeLink has closed it. Login afterwards accepts the new password as far as the licence
 * check and refuses the old one.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Bus
{
    [Collection("Site")]
    public class ForgotPwdTests
    {
        [Fact]
        public void RequestLinkMailsALinkThatResetsThePasswordOnce()
        {
            TestSite.Reset();
            using (SmtpSink v_Sink = TestSite.UseSmtpSink())
            {
                // ForgotPassword.aspx
                TestSite.Request("");
                Assert.False(new ForgotPwdBus().RequestLink("admin@teamsite.local", "Favorite color", "Green"));
                Assert.Empty(v_Sink.Messages);
                Assert.True(new ForgotPwdBus().RequestLink("admin@teamsite.local", "Favorite color", "Blue"));

                SmtpSink.Message v_Mail = v_Sink.Messages.Single();
                Assert.Equal(new[] { "admin@teamsite.local" }, v_Mail.To);
                string v_Body = Mail.Body(v_Mail);
                Assert.StartsWith("<p>Hello Site Administrator,</p>", v_Body);
                // The LinkID is cut from the href in the mail body: 36 characters of lowercase hex
                // and hyphens, directly followed by the closing quote.
                string v_LinkID = Regex.Match(v_Body, "/PasswordResetOTL.aspx\\?LinkID=([0-9a-f-]{36})\"").Groups[1].Value;

                // PasswordResetOTL.aspx: the link is checked, then the new password set and the link closed.
                TestSite.Request("LinkID=" + v_LinkID);
                ForgotPwdBus v_Bus = new ForgotPwdBus();
                string v_UserGuid, v_Msg;
                Assert.True(v_Bus.ValidateLinkID(new Guid(v_LinkID).ToString(), out v_UserGuid));
                Assert.Equal(TestSite.AdminGuid, ConvertNull.ToGuidString(v_UserGuid));
                Assert.True(v_Bus.ChgPwd("admin", ConvertNull.ToGuidString(v_UserGuid), "newsecret7", out v_Msg), v_Msg);
                v_Bus.FinalizeLink(ConvertNull.ToGuidString(v_LinkID));
                Assert.False(v_Bus.ValidateLinkID(new Guid(v_LinkID).ToString(), out v_UserGuid));
                // A closed link yields an empty user guid rather than a stale one.
                Assert.Equal("", v_UserGuid);

                string v_Url;
                Assert.Equal(LoginReturnTypes.LicenseException, new Login().ValidateUser("admin", "newsecret7", out v_Url));
                Assert.Equal(LoginReturnTypes.LoginFailed, new Login().ValidateUser("admin", "yourteamlink", out v_Url));
            }
        }
    }
}
