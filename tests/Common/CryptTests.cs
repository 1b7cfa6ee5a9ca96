/*
 * Checks Crypt with the key file that CommonTestEnv writes. Text survives Encrypt then Decrypt,
 * including a guid, a one-digit number and non-ASCII letters, and the hidden text does not show
 * the plain value. Loading the key leaves it in the application state under EncKey.
 */
using System;
using System.Web;
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Common
{
    [Collection("COMMON HttpContext")]
    public class CryptTests
    {
        [Fact]
        public void HiddenFieldRoundTripsWithTheKeyFromTheKeyFile()
        {
            CommonTestEnv.NewContext("");
            Crypt v_Crypt = new Crypt();

            string v_Hidden = v_Crypt.Encrypt("{87946074-b785-4b0c-828d-527ac6bda6b2}");
            Assert.DoesNotContain("87946074", v_Hidden);
            Assert.Equal("{87946074-b785-4b0c-828d-527ac6bda6b2}", v_Crypt.Decrypt(v_Hidden));
            Assert.Equal("7", v_Crypt.Decrypt(v_Crypt.Encrypt("7")));
            Assert.Equal("Café Zürich", v_Crypt.Decrypt(v_Crypt.Encrypt("Café Zürich")));

            byte[] v_Key = (byte[])HttpContext.Current.Application["EncKey"];
            Assert.Contains(v_Key, b => b != 0);
        }

        [Fact]
        public void AlteredHiddenTextIsRejected()
        {
            CommonTestEnv.NewContext("");
            Crypt v_Crypt = new Crypt();
            string v_Hidden = v_Crypt.Encrypt("12");

            // Changing the first or the last character must make Decrypt throw. Flip swaps that
            // character between '0' and '1', so the length stays the same.
            Assert.ThrowsAny<Exception>(() => v_Crypt.Decrypt(Flip(v_Hidden, 0)));
            Assert.ThrowsAny<Exception>(() => v_Crypt.Decrypt(Flip(v_Hidden, v_Hidden.Length - 1)));
        }

        private static string Flip(string p_Text, int p_Index)
        {
            char[] v_Chars = p_Text.ToCharArray();
            v_Chars[p_Index] = v_Chars[p_Index] == '0' ? '1' : '0';
            return new string(v_Chars);
        }
    }
}
