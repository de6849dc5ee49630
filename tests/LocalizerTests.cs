/*
 * Checks Localizer's lookups: an exception text is filled with the caller's arguments, and an
 * unknown key raises a UserException whose message names that key.
 */
using SytaNor.Sms;
using SytaNor.Sms.Tools.UI.Exceptions;
using Xunit;

namespace SytaNor.Sms.Tests
{
    public class LocalizerTests
    {
        [Fact]
        public void ExceptionText_IsFormattedWithTheCallersArguments()
        {
            string text = Localizer.Exception("XML_NULL_ATRIBUT", "Sms/NewSms", "IdUser");

            Assert.Contains("Sms/NewSms", text);
            Assert.Contains("IdUser", text);
            // No brace left in the text means every placeholder was filled.
            Assert.DoesNotContain("{", text);
        }

        [Fact]
        public void MissingKey_ThrowsUserExceptionNamingTheKey()
        {
            UserException ex = Assert.Throws<UserException>(() => Localizer.Message("NO_SUCH_KEY"));

            Assert.Contains("NO_SUCH_KEY", ex.Message);
        }
    }
}
