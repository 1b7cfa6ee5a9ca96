/*
 * Checks tamperProof's signing of query strings. HashQueryString appends a chk value.
 * ValidateQueryString runs in a fresh context for each query string: it leaves status 200 for a
 * signed or empty string and sets 403 when a value changes, a parameter is added, chk is missing
 * or its last character differs. Braces sent percent-encoded still pass.
 */
using System.Web;
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Common
{
    [Collection("COMMON HttpContext")]
    public class TamperProofTests
    {
        [Fact]
        public void IntactQueryStringPassesAndChangedOnesAreRejected()
        {
            CommonTestEnv.NewContext("");
            string v_Signed = tamperProof.HashQueryString("tID=3&fID=12&gID={0a1b}");
            Assert.StartsWith("tID=3&fID=12&gID={0a1b}&chk=", v_Signed);

            Assert.Equal(200, StatusAfterValidate(v_Signed));
            Assert.Equal(200, StatusAfterValidate(v_Signed.Replace("{", "%7B").Replace("}", "%7D")));
            Assert.Equal(200, StatusAfterValidate(""));

            Assert.Equal(403, StatusAfterValidate(v_Signed.Replace("fID=12", "fID=13")));
            Assert.Equal(403, StatusAfterValidate(v_Signed + "&uID=1"));
            Assert.Equal(403, StatusAfterValidate("tID=3&fID=12&gID={0a1b}"));
            string v_LastChar = v_Signed.Substring(v_Signed.Length - 1);
            Assert.Equal(403, StatusAfterValidate(v_Signed.Substring(0, v_Signed.Length - 1) + (v_LastChar == "0" ? "1" : "0")));
        }

        private static int StatusAfterValidate(string p_QueryString)
        {
            // Each check needs its own context, because ValidateQueryString reads the current
            // request and writes its response status.
            CommonTestEnv.NewContext(p_QueryString);
            tamperProof.ValidateQueryString();
            return HttpContext.Current.Response.StatusCode;
        }
    }
}
