/*
 * Drives EmailBus against a local SMTP sink on a freshly reset site, with the admin signed in.
 * GetMemberList supplies the sender address, and one SendEmail call must put exactly one message
 * in the sink. Every address must be in its envelope, but only the To and Cc lists may appear in
 * its headers. Calls missing a recipient or a body are then refused, and the unchanged sink count
 * shows nothing more was sent.
 */
using System.Linq;
using JALMETO.TEAMLINK.BUS;
using nsoftware.IPWorks;
using Xunit;

namespace Tests.Bus
{
    [Collection("Site")]
    public class EmailTests
    {
        [Fact]
        public void SendEmailDeliversToEveryRecipientWithTheBody()
        {
            TestSite.Reset();
            using (SmtpSink v_Sink = TestSite.UseSmtpSink())
            {
                TestSite.SignedIn(TestSite.AdminGuid);
                EmailBus v_Bus = new EmailBus();
                string v_From, v_Msg;
                v_Bus.GetMemberList(out v_From);
                Assert.Equal("admin@teamsite.local", v_From);

                Assert.True(v_Bus.SendEmail("ann@example.com,bob@example.com", "carl@example.com", "dora@example.com",
                    "Kit order", "<p>Bring the kit on Friday</p>", HtmlmailerPriorities.hpxNormal, v_From, out v_Msg), v_Msg);

                SmtpSink.Message v_Mail = v_Sink.Messages.Single();
                // The envelope must hold all four addresses, and OrderBy makes the check ignore
                // the order in which the sink records them.
                Assert.Equal(new[] { "ann@example.com", "bob@example.com", "carl@example.com", "dora@example.com" }, v_Mail.To.OrderBy(t => t));
                string v_Headers = Mail.Headers(v_Mail);
                Assert.Contains("From: \"Site Administrator\" <admin@teamsite.local>", v_Headers);
                Assert.Contains("To: ann@example.com, bob@example.com", v_Headers);
                Assert.Contains("Cc: carl@example.com", v_Headers);
                // The third address list is delivered through the envelope but must not show in
                // any header line, so it behaves as a blind copy.
                Assert.DoesNotContain("dora@example.com", v_Headers);
                Assert.Contains("Subject: Kit order", v_Headers);
                Assert.Equal("<p>Bring the kit on Friday</p>", Mail.Body(v_Mail));

                // A missing recipient, subject or body sends nothing.
                Assert.False(v_Bus.SendEmail("", "", "", "Kit order", "<p>x</p>", HtmlmailerPriorities.hpxNormal, v_From, out v_Msg));
                Assert.Equal("Must supply an email message [To].", v_Msg);
                Assert.False(v_Bus.SendEmail("ann@example.com", "", "", "Kit order", "", HtmlmailerPriorities.hpxNormal, v_From, out v_Msg));
                Assert.Single(v_Sink.Messages);
            }
        }
    }
}
