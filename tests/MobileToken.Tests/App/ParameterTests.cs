/*
 * Checks ParameterManager's crypted parameter strings and the string and byte extensions used with
 * them, mostly one call per expected value. Only the encryption round trip runs inside a started
 * TestPhone. The empty-input, hex, ASCII and capitalisation cases call the helpers directly.
 */
using System.Collections.Generic;
using MobileToken.Application.Utils;
using Xunit;

namespace MobileToken.Tests.App
{
    /// <summary>
    /// The parameter string rules that the portal link and the web service calls rest on.
    /// </summary>
    public class ParameterTests
    {
        [Fact]
        public void ParameterString_KeepsEqualSignsInValuesThroughEncryption()
        {
            using (new TestPhone())
            {
                // The logon value holds several equal signs and the password is empty. Both must
                // read back unchanged, so neither a later equal sign nor an empty value may be
                // lost.
                string tmpCrypted = ParameterManager.GetCryptedParameterString(new Dictionary<string, string> { { "logon", "a=b==c" }, { "password", "" } });

                Assert.Matches("^[0-9a-f]+$", tmpCrypted);
                Dictionary<string, string> tmpRead = ParameterManager.GetParametersFromCryptedString(tmpCrypted);
                Assert.Equal("a=b==c", tmpRead["logon"]);
                Assert.Equal(string.Empty, tmpRead["password"]);
            }
        }

        [Fact]
        public void ParameterString_IsEmptyForNoParameters()
        {
            Assert.Equal(string.Empty, ParameterManager.GetCryptedParameterString(new Dictionary<string, string>()));
            // A null dictionary gives the same empty string as an empty one, and a blank crypted
            // string reads as no parameters.
            Assert.Equal(string.Empty, ParameterManager.GetCryptedParameterString(null));
            Assert.Empty(ParameterManager.GetParametersFromCryptedString(" "));
        }

        /// <summary>
        /// Rows: each pair of hex digits gives one byte, whatever its case. An odd trailing digit
        /// is dropped, so 12a gives only 0x12. A blank string gives no bytes.
        /// </summary>
        [Theory]
        [InlineData("4F0aFF", new byte[] { 0x4F, 0x0A, 0xFF })]
        [InlineData("12a", new byte[] { 0x12 })]
        [InlineData(" ", new byte[0])]
        public void GetByteArrayFromHexString_ReadsTwoDigitsABytesInEitherCase(string IN_Hex, byte[] IN_Bytes)
        {
            Assert.Equal(IN_Bytes, IN_Hex.GetByteArrayFromHexString());
        }

        [Fact]
        public void ToUrlEncodedHexString_WritesLowerCaseDigitPairs()
        {
            Assert.Equal("000aff", new byte[] { 0x00, 0x0A, 0xFF }.ToUrlEncodedHexString());
        }

        [Fact]
        public void ToAsciiArray_TurnsEveryCharAbove127IntoAQuestionMark()
        {
            // ä is above 127 and becomes 63, the code of a question mark; A and z keep their codes
            // 65 and 122.
            Assert.Equal(new byte[] { 65, 63, 122 }, "Aäz".ToAsciiArray());
        }

        [Theory]
        [InlineData("samsung", "Samsung")]
        [InlineData("x", "X")]
        [InlineData("", "")]
        public void ToUpperFirstChar_RaisesOnlyTheFirstLetter(string IN_Text, string IN_Expected)
        {
            // An empty string comes back empty rather than failing on its missing first char.
            Assert.Equal(IN_Expected, IN_Text.ToUpperFirstChar());
        }
    }
}
