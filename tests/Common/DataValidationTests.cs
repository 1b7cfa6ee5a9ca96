/*
 * Pins the rules of DataValidation. It covers how Validate applies minimum and maximum lengths,
 * which characters each pattern getter lets through, and how the getters behave when wrapped as
 * whole-value validator expressions. It also covers how guid text is checked.
 */
using System.Text.RegularExpressions;
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Common
{
    public class DataValidationTests
    {
        [Fact]
        public void LengthLimits()
        {
            string v_Pattern = DataValidation.ValidationString();

            // Trace of the limits: a minimum of -1 or 0 accepts an empty string and null, while a
            // minimum of 1 rejects the empty string. Three characters fail a minimum of 4, and 11
            // fail a maximum of 10 while exactly 10 pass. A maximum of 0 accepts 5000 characters,
            // so here 0 acts as no upper limit.
            Assert.True(DataValidation.Validate("", v_Pattern, -1, 10));
            Assert.True(DataValidation.Validate(null, v_Pattern, 0, 10));
            Assert.False(DataValidation.Validate("", v_Pattern, 1, 10));
            Assert.False(DataValidation.Validate("abc", v_Pattern, 4, 10));
            Assert.False(DataValidation.Validate("abcdefghijk", v_Pattern, 1, 10));
            Assert.True(DataValidation.Validate("abcdefghij", v_Pattern, 1, 10));
            Assert.True(DataValidation.Validate(new string('a', 5000), v_Pattern, 0, 0));
        }

        [Fact]
        public void Patterns()
        {
            Assert.True(DataValidation.Validate("Team A (2024), notes: #1\r\nnext line", DataValidation.ValidationString(), 1, 100));
            // The plain getter rejects an apostrophe that the Ticks getter accepts, yet the Ticks
            // getter still rejects angle brackets.
            Assert.False(DataValidation.Validate("O'Brien", DataValidation.ValidationString(), 1, 50));
            Assert.True(DataValidation.Validate("O'Brien", DataValidation.ValidationStringTicks(), 1, 50));
            Assert.False(DataValidation.Validate("<script>", DataValidation.ValidationStringTicks(), 1, 50));
            Assert.True(DataValidation.Validate("(555) 555-1234", DataValidation.ValidationPhone(), -1, 25));
            Assert.False(DataValidation.Validate("555-CALL", DataValidation.ValidationPhone(), -1, 25));
            Assert.True(DataValidation.Validate("12345-6789", DataValidation.ValidationZip(), -1, 20));
            Assert.False(DataValidation.Validate("12a", DataValidation.ValidationNumeric(), 1, 5));

            // Character classes that callers write themselves, with and without the anchor.
            Assert.True(DataValidation.Validate("admin_1", "^[a-zA-Z0-9*?$/\\-_ ~#%\\\\]", -1, 50));
            // Without the anchor the class must still reject the semicolon in "me;drop", so the
            // whole value is checked, not just a part of it.
            Assert.True(DataValidation.Validate("me@example.com", "[a-zA-Z0-9*?@.()$/\\-_ ~#%\\\\]", -1, 100));
            Assert.False(DataValidation.Validate("me;drop", "[a-zA-Z0-9*?@.()$/\\-_ ~#%\\\\]", -1, 100));
        }

        [Fact]
        public void ValidatorExpressionsAndGuids()
        {
            // ASP.NET validators complete a getter with a length and match the whole value.
            Assert.Matches("^(?:" + DataValidation.ValidationZip() + "{1,20})$", "12345");
            Assert.DoesNotMatch("^(?:" + DataValidation.ValidationZip() + "{1,3})$", "12345");
            Assert.Matches(DataValidation.EmailValidationString(), "first.last@example.co.uk");
            Assert.DoesNotMatch(DataValidation.EmailValidationString(), "first.last@");

            Assert.True(DataValidation.VerifyValidGuid("87946074-b785-4b0c-828d-527ac6bda6b2"));
            Assert.False(DataValidation.VerifyValidGuid("87946074"));
            Assert.False(DataValidation.VerifyValidGuid(null));
        }
    }
}
