/*
 * Checks that AESParser.Encrypt gives the same text for the same password and key, so a stored
 * password can be compared with an encrypted typed one. Also checks that an empty password still
 * gives non-empty text.
 */
using ValneRia.SmartMCT.Client.Common;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class PasswordTests
    {
        private const string Key = "0123456789ABCDEF0123456789ABCDEF";

        [Fact]
        public void StoredPasswordMatchesOnlyTheSameTypedPassword()
        {
            // ChangePasswordWindow stores Encrypt(new); PasswordValidationWindow compares Encrypt(typed).
            var stored = AESParser.Encrypt("1234", Key);

            Assert.Equal(stored, AESParser.Encrypt("1234", Key));
            Assert.NotEqual(stored, AESParser.Encrypt("1235", Key));
            Assert.NotEqual("", AESParser.Encrypt("", Key));
        }
    }
}
