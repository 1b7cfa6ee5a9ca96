/*
 * Pins the conversion rules of ConvertNull. Null, DBNull and unparseable text all fall back to
 * each type's default: 0, 0.0, false, DateTime.MinValue and an empty string. Values that parse
 * convert, with spaces around numbers trimmed and a long narrowed to an int. Guid text in any
 * accepted spelling comes back in a single braced, lowercase form.
 */
using System;
using JALMETO.TEAMLINK.COMMON;
using Xunit;

namespace Tests.Common
{
    public class ConvertNullTests
    {
        [Fact]
        public void NullDbNullAndGarbageGiveTheDefault()
        {
            foreach (object v_Bad in new object[] { null, DBNull.Value, "garbage" })
            {
                Assert.Equal(0, ConvertNull.ToInt32(v_Bad));
                Assert.Equal(0.0, ConvertNull.ToDouble(v_Bad));
                Assert.False(ConvertNull.ToBoolean(v_Bad));
                Assert.Equal(DateTime.MinValue, ConvertNull.ToDateTime(v_Bad));
                Assert.Equal("", ConvertNull.ToGuidString(v_Bad));
            }
            Assert.Equal("", ConvertNull.ToString(null));
            Assert.Equal("", ConvertNull.ToString(DBNull.Value));
        }

        [Fact]
        public void GoodValuesConvert()
        {
            // " 42 " converts to 42, so the surrounding spaces must not count as garbage.
            Assert.Equal(42, ConvertNull.ToInt32(" 42 "));
            Assert.Equal(7, ConvertNull.ToInt32(7L));
            // The text is built with the current culture's decimal separator, so the conversion is
            // checked against that same culture.
            Assert.Equal(2.5, ConvertNull.ToDouble(2.5.ToString()));
            Assert.True(ConvertNull.ToBoolean("True"));
            Assert.True(ConvertNull.ToBoolean(1));
            Assert.Equal(new DateTime(2024, 3, 5), ConvertNull.ToDateTime(new DateTime(2024, 3, 5)));
            Assert.Equal("abc", ConvertNull.ToString("abc"));
        }

        [Fact]
        public void GuidTextTakesOneForm()
        {
            const string Expected = "{87946074-b785-4b0c-828d-527ac6bda6b2}";
            Assert.Equal(Expected, ConvertNull.ToGuidString("87946074-b785-4b0c-828d-527ac6bda6b2"));
            Assert.Equal(Expected, ConvertNull.ToGuidString("{87946074-B785-4B0C-828D-527AC6BDA6B2}"));
            Assert.Equal(Expected, ConvertNull.ToGuidString(new Guid(Expected)));
        }
    }
}
