/*
 * Checks that Hashing.Hash gives the same output for the same login-plus-password text, that
 * changing the case of one letter changes the output, and that the password does not appear in it.
 */
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Common
{
    public class HashingTests
    {
        [Fact]
        public void SameInputGivesTheSameHash()
        {
            string v_Hash = new Hashing().Hash("admin" + "yourteamlink");

            Assert.Equal(v_Hash, new Hashing().Hash("admin" + "yourteamlink"));
            Assert.NotEqual(v_Hash, new Hashing().Hash("admin" + "yourteamlinK"));
            Assert.DoesNotContain("yourteamlink", v_Hash);
        }
    }
}
