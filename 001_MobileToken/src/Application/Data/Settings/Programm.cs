/*
 * Maps a locale string to one of three supported cultures, German, Spanish or English, and holds a
 * flag for desktop or tablet devices.
 */
using System;
using System.Globalization;

namespace MobileToken.Application.Data.Settings
{
    public static class Programm
    {
        private const string _EnglishContraction = "en";
        private const string _GermanContraction = "de";
        private const string _SpanishContraction = "es";

        public static bool IsDesktopOrTablet { get; set; }

        public static CultureInfo GetCultureFromString(string IN_Culture)
        {
            CultureInfo retVal = null;
            // Null, whitespace-only or one-character input skips the switch and ends in the
            // English fallback.
            if (!string.IsNullOrWhiteSpace(IN_Culture) && IN_Culture.Length > 1)
            {
                // Only the first two letters count, lowercased, so "de_DE" and "DE-at" both select
                // German.
                string culture = IN_Culture.Trim().Substring(0, 2).ToLowerInvariant();
                switch (culture)
                {
                    case _GermanContraction:
                        retVal = new CultureInfo(_GermanContraction);
                        break;
                    case _SpanishContraction:
                        retVal = new CultureInfo(_SpanishContraction);
                        break;
                }
            }
            // Any other language, such as "fr_FR", also lands here, so the method never returns
            // null.
            if (retVal == null)
            {
                retVal = new CultureInfo(_EnglishContraction);
            }
            return retVal;
        }
    }
}
