using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using MobileToken.Application.Droid;
using MobileToken.Core;
using Xunit;

namespace MobileToken.Tests.Core
{
    /// <summary>
    /// Token.Generate with the phone's own hash provider.
    /// </summary>
    public class TokenTests
    {
        private readonly Token _Token = new Token("3836dacab0da8faf", new Sha512ManagedProvider());

        /// <summary>
        /// The hash input is the device id and the UTC time with the last digit of the seconds
        /// set to 0, so the token stays for a 10-second window.
        /// </summary>
        private string _ExpectedHex(DateTime IN_Time)
        {
            string tmpTime = IN_Time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture).Substring(0, 13) + "0";
            return Convert.ToHexString(SHA512.HashData(System.Text.Encoding.ASCII.GetBytes(_Token.DeviceId + tmpTime)));
        }

        [Fact]
        public void Generate_GivesTheHexOfTheWindowsHash()
        {
            DateTime tmpBefore = DateTime.UtcNow;
            string tmpToken = _Token.Generate(null, 8);
            DateTime tmpAfter = DateTime.UtcNow;

            Assert.Contains(tmpToken, new[] { _ExpectedHex(tmpBefore).Substring(0, 8), _ExpectedHex(tmpAfter).Substring(0, 8) });
        }

        [Fact]
        public void Generate_CapsTheLengthAtTheHash()
        {
            Assert.Equal(128, _Token.Generate(Token.Hexedecimal, 200).Length);
            Assert.Equal(64, _Token.Generate("0123456789", 200).Length);
        }

        [Fact]
        public void Generate_MapsEachByteIntoTheCharsetInUpperCase()
        {
            string tmpToken = _Token.Generate("abc", 40);

            Assert.Equal(40, tmpToken.Length);
            Assert.True(tmpToken.All(o => "ABC".Contains(o)), tmpToken);
        }

        [Fact]
        public void Generate_GivesErrorForLengthZero()
        {
            Assert.Equal("ERROR", _Token.Generate(null, 0));
        }
    }
}
