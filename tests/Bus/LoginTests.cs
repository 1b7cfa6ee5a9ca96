/*
 * Exercises Login.ValidateUser for the built-in admin and for a member with a limit on failed
 * attempts. A correct password ends in LicenseException rather than success, and no outcome here
 * stores a userState in the session. The admin case shows that nine wrong passwords don't lock
 * that account and that the login ID matches regardless of case. The member case counts failures
 * up to the limit and then locks the account.
 */
using System;
using System.Web;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using Xunit;

namespace Tests.Bus
{
    [Collection("Site")]
    public class LoginTests
    {
        [Fact]
        public void RightAdminPasswordStopsAtTheLicenceCheckAndWrongOnesFail()
        {
            TestSite.Reset();
            HttpContext v_Context = TestSite.Request("");

            Assert.Equal(LoginReturnTypes.LicenseException, Validate("admin", "yourteamlink"));
            Assert.Null(v_Context.Session["userState"]);
            // The admin account is never locked, however many wrong passwords it is given.
            for (int i = 0; i < 9; i++)
            {
                Assert.Equal(LoginReturnTypes.LoginFailed, Validate("admin", "wrongpass"));
            }
            Assert.Equal(LoginReturnTypes.LicenseException, Validate("admin", "yourteamlink"));
            Assert.Equal(LoginReturnTypes.LicenseException, Validate("Admin", "yourteamlink"));
            Assert.Equal(LoginReturnTypes.LoginFailed, Validate("nobody", "yourteamlink"));
            // The right password with one added quote fails like any other wrong password.
            Assert.Equal(LoginReturnTypes.LoginFailed, Validate("admin", "your'teamlink"));
            Assert.Null(v_Context.Session["userState"]);
        }

        [Fact]
        public void AccountLocksOnceTheAllowedAttemptsAreUsed()
        {
            TestSite.Reset();
            TestSite.Request("");
            // A member allowed 2 wrong passwords.
            new UsersDAM().Insert("ann", "6f1c2d3e-4a5b-4c6d-8e9f-0a1b2c3d4e5f", new Hashing().Hash("ann" + "secret1"),
                1, 2, false, DateTime.Now.AddDays(90), "Favorite color", "Red", 1000000);

            Assert.Equal(LoginReturnTypes.LoginFailed, Validate("ann", "secret2"));
            // The right password starts the count again (the licence check then stops the login).
            Assert.Equal(LoginReturnTypes.LicenseException, Validate("ann", "secret1"));
            Assert.Equal(LoginReturnTypes.LoginFailed, Validate("ann", "secret2"));
            Assert.Equal(LoginReturnTypes.LoginFailed, Validate("ann", "secret3"));
            // Trace with a limit of 2: the correct login reset the count, so secret2 makes 1,
            // secret3 makes 2 and secret4 is the third failure, which locks. After that, even
            // secret1 is refused.
            Assert.Equal(LoginReturnTypes.AccountLocked, Validate("ann", "secret4"));
            Assert.Equal(LoginReturnTypes.AccountLocked, Validate("ann", "secret1"));
            Assert.True(Convert.ToBoolean(TestSite.Scalar("master", "SELECT Locked FROM Users WHERE LoginID = 'ann'")));
        }

        /// <summary>
        /// Each call uses a new Login and throws away the redirect URL, so only the returned type
        /// is compared.
        /// </summary>
        private static LoginReturnTypes Validate(string p_LoginID, string p_Password)
        {
            string v_Url;
            return new Login().ValidateUser(p_LoginID, p_Password, out v_Url);
        }
    }
}
