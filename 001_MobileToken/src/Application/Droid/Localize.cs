/*
 * Supplies the current culture on Android: the default Java locale text, such as "es_ES", passes
 * through Programm.GetCultureFromString, so only German, Spanish or English comes back.
 */
[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.Localize))]

namespace MobileToken.Application.Droid
{
    using MobileToken.Application.Data.Settings;
    using MobileToken.Language;
    using System.Globalization;

    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return Programm.GetCultureFromString(Java.Util.Locale.Default.ToString());
        }
    }
}
