using System;
using MobileToken.Language;
using Xamarin.Forms;

namespace MobileToken.Application.Data
{
    /// <summary>
    /// Builds the legal notice once, as a single FormattedString for one Label, in the language of
    /// LocalizedResources.Culture. The provider's name, address and website are the same in every
    /// language; only the headings are translated.
    /// </summary>
    public class ImprintContent
    {
        /// <summary>
        /// Set only in the constructor; a language change needs a new ImprintContent.
        /// </summary>
        public FormattedString ImprintContentLabel { get; private set; }

        /// <summary>
        /// Picks the headings from the current culture. Any language other than German or Spanish
        /// falls through to English, as in HelpContent and PrivacyPolicyContent.
        /// </summary>
        public ImprintContent()
        {
            LanguageAbbreviations languageAbbreviations;
            Enum.TryParse(LocalizedResources.Culture.TwoLetterISOLanguageName, true, out languageAbbreviations);
            switch (languageAbbreviations)
            {
                case LanguageAbbreviations.de:
                    ImprintContentLabel = _GetFormattedString("Impressum", "Anbieter der App", "Internet");
                    break;
                case LanguageAbbreviations.es:
                    ImprintContentLabel = _GetFormattedString("Aviso legal", "Proveedor de la aplicación", "Sitio web");
                    break;
                case LanguageAbbreviations.en:
                default:
                    ImprintContentLabel = _GetFormattedString("Legal notice", "Provider of the app", "Website");
                    break;
            }
        }

        /// <summary>
        /// The title uses the Large named size; headings are bold; a pair of "\n" spans parts the
        /// blocks and a single one ends an address line.
        /// </summary>
        private FormattedString _GetFormattedString(string IN_Title, string IN_ProviderHeading, string IN_WebsiteHeading)
        {
            FormattedString formattedString = new FormattedString();
            formattedString.Spans.Add(new Span { Text = IN_Title, FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = IN_ProviderHeading, FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Contoso Solutions GmbH", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Musterstraße 1", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "12345 Musterstadt", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = IN_WebsiteHeading, FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "http://www.contoso.example/", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            return formattedString;
        }
    }
}
