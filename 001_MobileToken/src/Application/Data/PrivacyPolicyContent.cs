/*
 * Builds the app's privacy policy as a Xamarin.Forms FormattedString, choosing German or English
 * text from the two-letter language of the localized-resources culture. The constructor parses
 * that language into LanguageAbbreviations, dispatches to one of three builder methods, and stores
 * the result in a property that a Label can display. Each builder appends spans in reading order:
 * a large bold title, bold headings, plain body text at the default named size, and separate
 * newline spans for line and paragraph breaks. The Spanish builder delegates to the English one,
 * so only two texts exist. Nothing is shared between calls, because each builder starts from a new
 * FormattedString.
 */
using System;
using MobileToken.Language;
using Xamarin.Forms;

namespace MobileToken.Application.Data
{
    /// <summary>
    /// The only state is the finished text. The language is chosen once, in the constructor, so a
    /// later change to LocalizedResources.Culture does not reach an existing instance. A new
    /// instance is needed to pick up the new language.
    /// </summary>
    public class PrivacyPolicyContent
    {
        /// <summary>
        /// The constructor sets this once, and it is never null afterwards because every switch
        /// branch assigns a builder result. The private setter stops callers from replacing the
        /// text. The FormattedString itself and its Spans collection can still be changed by anyone
        /// holding it.
        /// </summary>
        public FormattedString PrivacyPolicyContentLabel { get; private set; }

        /// <summary>
        /// Reads the culture, maps it to an enum member and picks a builder. For example, a culture
        /// of de-AT gives "de", which parses to LanguageAbbreviations.de and selects the German
        /// text. "EN" would also match en, because the parse ignores case.
        /// </summary>
        public PrivacyPolicyContent()
        {
            FormattedString formattedString = new FormattedString();
            // No initializer is needed here, because TryParse always assigns its out parameter.
            // When parsing fails it writes default(LanguageAbbreviations), the enum's zero value.
            LanguageAbbreviations languageAbbreviations;
            // The boolean result is not checked. A language with no matching enum name leaves the
            // zero value, so the text shown then depends on which member, if any, has the value
            // zero. If that value matches none of the listed cases, the default label selects
            // English.
            Enum.TryParse<LanguageAbbreviations>(LocalizedResources.Culture.TwoLetterISOLanguageName, true, out languageAbbreviations);
            // Only three members are handled. A language added to the enum without a case here
            // shows the English text through the default label, and nothing reports it.
            switch (languageAbbreviations)
            {
                case LanguageAbbreviations.de:
                    // German is the only language with its own text besides English.
                    formattedString = GetGermanFormattedString();
                    break;
                case LanguageAbbreviations.es:
                    // Spanish has its own case, but the builder it calls returns the English text,
                    // so Spanish and English users see identical content.
                    formattedString = GetSpanishFormattedString();
                    break;
                case LanguageAbbreviations.en:
                // en shares the default label, so English is both an explicit choice and the
                // fallback for every unmatched value.
                default:
                    formattedString = GetEnglishFormattedString();
                    break;
            }
            // The property is assigned after the switch, so it receives exactly one complete
            // string. The builders never touch the property themselves.
            PrivacyPolicyContentLabel = formattedString;
        }

        /// <summary>
        /// Returns a fresh FormattedString on each call, so the Spanish and English paths never
        /// share span objects. Spans are appended strictly in display order. A Label renders them
        /// joined with no separators, which is why breaks are separate "\n" spans and why inline
        /// bold terms carry their own leading space.
        /// </summary>
        private FormattedString GetEnglishFormattedString()
        {
            FormattedString formattedString = new FormattedString();
            // Only the title uses NamedSize.Large. GetNamedSize turns it into a platform-specific
            // point size when the span is created, not when it is rendered.
            formattedString.Spans.Add(new Span { Text = "Privacy policy: ”bi-Cube Mobile Token app”", FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), FontAttributes = FontAttributes.Bold });
            // Newline spans set neither FontSize nor FontAttributes, so they take the Label's own
            // font. Two in a row end a paragraph and leave one blank line, while a single one only
            // breaks the line.
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Each body paragraph is a single span with Default size and no attributes. The Label
            // wraps the text itself rather than relying on inserted breaks.
            formattedString.Spans.Add(new Span { Text = "This privacy policy sets out how the app provider will treat users’ personal data. If you do not agree to the terms of this policy, please do not install or use the app.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Section headings are bold but stay at the Default size, so only the title stands out
            // by size.
            formattedString.Spans.Add(new Span { Text = "The app provider", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // The provider block puts single newline spans between its lines, so those lines stay
            // together without blank lines between them.
            formattedString.Spans.Add(new Span { Text = "Contoso Solutions GmbH", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Musterstraße 1", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "12345 Musterstadt", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Only a single break follows, so the link appears on the very next line. The link
            // span is plain text with no gesture or command attached, so tapping it does nothing.
            formattedString.Spans.Add(new Span { Text = "Further details about the app provider can be found in the Legal Notice on our website:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "http://www.contoso.example/impressum/", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Personal data", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "This app has been designed to collect as little personal data as possible. It collects only the data required for the app to function correctly.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // This heading introduces the bullet list. The intro sentence and each bullet are
            // separated by blank lines, so the bullets render as separate paragraphs rather than a
            // tight list.
            formattedString.Spans.Add(new Span { Text = "Data collection and storage", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "The app needs to collect the following data in order to function properly:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Each bullet is split into several spans so one term can be bold mid-sentence, with
            // the bullet character in the plain opening span. For example, "• The", then the bold
            // term, then the rest of the sentence render as one continuous line of text.
            formattedString.Spans.Add(new Span { Text = "• The", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            // The leading spaces on this span provide the word gap after the previous span.
            // Removing them would join the two words.
            formattedString.Spans.Add(new Span { Text = "  device ID", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " is collected and temporarily stored each time the app is launched. When you register the device, the device ID is passed to the specified server. Device registration is required for the proper functioning of the app.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• The", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " device name", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " is collected by the device management system and transmitted to the specified server.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Here the bold term comes after a longer plain lead-in, so the bullet character and
            // the whole lead-in share the first span.
            formattedString.Spans.Add(new Span { Text = "• In order to ensure the correct language is used, the", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " user language", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " setting is checked each time the app is launched.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // This bullet alternates plain and bold spans to bold two terms in one sentence. Keep
            // that alternation when editing the text, or the wrong words become bold.
            formattedString.Spans.Add(new Span { Text = "• The", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " username", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " and", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " server address", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            // The trailing plain span ends the sentence, and the blank line after it comes from
            // the following two newline spans.
            formattedString.Spans.Add(new Span { Text = " required for logging on to the bi-Cube Web Portal are stored locally, if entered.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // This closing paragraph of the data section sits outside the bullet list, so it has
            // no bullet character.
            formattedString.Spans.Add(new Span { Text = "No log data is written to the mobile device. Data on the mobile device is stored permanently until the app is uninstalled.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Unlike most headings, this one is followed by only one newline span, so its
            // paragraph starts directly beneath it.
            formattedString.Spans.Add(new Span { Text = "Please note:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // One plain span holds this whole paragraph, and the Label wraps its length.
            formattedString.Spans.Add(new Span { Text = "App store operators may collect data in the course of app installation; this is something over which Contoso Solutions GmbH has no control. We therefore recommend that you read your app store’s Privacy Policy carefully. Contoso Solutions GmbH does not collect any data during the installation process.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Data transfer to third parties", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Three spans emphasise a single word. The bold span starts with a space so it joins
            // the preceding plain span with a proper gap.
            formattedString.Spans.Add(new Span { Text = "We will", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " never", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " pass your data to third parties for any purpose whatsoever. In accordance with the purpose of the software, data will be transferred to the specified bi-Cube database.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Security", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "If a registered device is lost, the bi-Cube administrator can block it for server-side use. This also disables the dual authentication function. The app does not call any websites. No password is required.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Permissions enabled", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "In order to function properly the app requires the following permissions on the user’s mobile device:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Permission bullets are single plain spans, because nothing inside them is bold.
            formattedString.Spans.Add(new Span { Text = "• Device identification: access required for dual authentication", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• Internet: access required for the registration process.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• Memory: local memory access required for the storage of username and server address.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Like the note heading, this bold line is followed by one newline span, so its text
            // sits directly beneath it.
            formattedString.Spans.Add(new Span { Text = "The user’s rights to delete and correct data:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "The user has the right to delete the app at any time, together with all associated data on the device. It is not possible to delete or correct data in the associated database, as this would defeat the purpose of the app. A different approach is used for data deletion in the associated database, in line with legal and/or corporate requirements.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Contact", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // The contact paragraph carries the link and the mail address as plain text inside one
            // span, so neither can be tapped on its own.
            formattedString.Spans.Add(new Span { Text = "For more information about this app, please contact Contoso Solutions GmbH. Contact details can be found in our Legal Notice (http://www.contoso.example/impressum). Please send any data protection queries to datenschutz@contoso.example.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // The last span has no trailing break, so the Label's text ends here. The German
            // builder ends with a matching version line, and the two should be kept in step
            // whenever either text changes.
            formattedString.Spans.Add(new Span { Text = "Privacy policy version: 22.06.2018", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            // The caller owns the returned object. Apart from the property the constructor sets,
            // this class keeps no reference to it.
            return formattedString;
        }

        /// <summary>
        /// Follows the same sequence as the English builder: the same title size, heading style,
        /// newline pattern and bold-term splitting. Layout changes therefore generally need to be
        /// made in both methods.
        /// </summary>
        private FormattedString GetGermanFormattedString()
        {
            FormattedString formattedString = new FormattedString();
            // This is the German title, Large and bold like the English one. The quotation marks
            // are part of the text.
            formattedString.Spans.Add(new Span { Text = "Datenschutzerklärung zu App „bi-Cube Mobile Token”", FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Diese Datenschutzerklärung erläutert, wie der Anbieter der App mit personenbezogenen Daten der Nutzer umgeht. Wenn Sie mit dieser Datenschutzerklärung nicht einverstanden sind, sollten Sie die App nicht installieren und nicht nutzen.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Anbieter der App", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Contoso Solutions GmbH", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Musterstraße 1", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "12345 Musterstadt", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // A single break follows, so the link sits on the next line as plain, non-tappable
            // text.
            formattedString.Spans.Add(new Span { Text = "Nähere Angaben zum Anbieter finden Sie im Impressum der Homepage:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "https://www.contoso.example/impressum/", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Personenbezogene Daten", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Diese App ist so konzipiert, dass so wenig personenbezogene Daten wie möglich erhoben werden. Grundsätzlich werden nur Daten erhoben, die für die technische Funktionsfähigkeit der App erforderlich sind.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Datenerhebung und -speicherung", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Für die Nutzung der App-Funktionen ist die Erhebung folgender Daten erforderlich:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // As in English, the bullet and the article share the opening plain span. The noun
            // follows as a bold span with its own leading space.
            formattedString.Spans.Add(new Span { Text = "• Die", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " Geräte-ID", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " wird bei jedem App-Start ermittelt und zwischengespeichert. Bei der Registrierung des Gerätes wird die Geräte-ID an den angegebenen Server übermittelt. Die Registrierung des Gerätes ist Voraussetzung zur sachgemäßen Nutzung.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• Der", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " Gerätename", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " wird zur Geräteverwaltung ausgelesen und an den angegebenen Server übermittelt.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // A longer plain lead-in comes before the bold term, the same shape as the English
            // language bullet.
            formattedString.Spans.Add(new Span { Text = "• Zur korrekten Sprachausgabe wird bei jedem Starten der App die", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " Benutzersprache", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " ermittelt.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• Der", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " Benutzername", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            // The plain connector between the two bold terms has a space on its left only. The
            // following bold span supplies the next space.
            formattedString.Spans.Add(new Span { Text = " und die", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " Serveradresse", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " für die Anmeldung am bi-Cube Web Portal wird bei Angabe lokal gespeichert.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // This paragraph sits outside the bullets, as it does in English.
            formattedString.Spans.Add(new Span { Text = "Auf dem mobilen Gerät erfolgt keine Logschreibung. Die Daten auf dem mobilen Gerät werden bis zur Deinstallation der App dauerhaft gespeichert.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Only one newline follows, matching the English note heading.
            formattedString.Spans.Add(new Span { Text = "Hinweis:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Möglicherweise erheben die App-Store-Betreiber bei der Installation Daten; hierauf hat die Contoso Solutions GmbH keinen Einfluss. Wir bitten deshalb um Beachtung der Datenschutz-Hinweise des genutzten App Store. Die Contoso Solutions GmbH selbst erhebt bei der Installation der App keine Daten.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Datenübermittlung an Dritte", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // Bolds the negation mid-sentence with the same three-span split as the English
            // paragraph.
            formattedString.Spans.Add(new Span { Text = "Es erfolgt", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = " keine", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = " Datenübertragung an Dritte, z.B. zur Erstellung von Nutzungsprofilen auf der Basis von Nutzungsdaten für Zwecke der Werbung, der Marktforschung oder zur bedarfsgerechten Gestaltung von Telemedien unter Pseudonym. Entsprechend der Softwarefunktionalität werden Daten an die angegebene bi-Cube Datenbank übertragen.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Sicherheit", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Bei Verlust des Gerätes kann der jeweilige bi-Cube Administrator das registrierte Gerät für den serverseitigen Gebrauch sperren. Damit wird die duale Authentifizierung als Softwarefunktionalität blockiert. In die App ist kein Webseitenaufruf eingebunden. Ein Passwort wird nicht benötigt.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Für die App freigeschaltete Berechtigungen", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Für den ordnungsgemäßen Betrieb der App werden folgende Berechtigungen auf dem mobilen Gerät des Nutzers benötigt:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // These are single-span bullets, like the English permission list.
            formattedString.Spans.Add(new Span { Text = "• Gerätekennung: Für die duale Authentifizierung benötigt die App Zugriff auf die Gerätekennung.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• Internetzugriff: Für die Registrierung benötigt die App Zugriff auf das Internet.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "• Speicherzugriff: Für das Speichern von Benutzername und Serveradresse benötigt die App Zugriff auf den lokalen Speicher.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // A single break follows this heading, matching the English layout of this section.
            formattedString.Spans.Add(new Span { Text = "Rechte des Nutzers bezüglich Löschung, Berichtigung der Daten:", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Der Nutzer hat jederzeit das Recht, die App und damit alle Daten auf dem Gerät zu löschen. Eine Löschung und Berichtigung von Daten in der angeschlossenen Datenbank ist nicht möglich und unzulässig, da es der inhaltlichen Funktionalität der App widerspricht. Die Datenlöschung in der angeschlossenen Datenbank erfolgt nach einem separaten Löschkonzept gemäß gesetzlicher oder unternehmerischer Vorgaben.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Kontakt", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.Bold });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "Für Auskünfte zu dieser App können Sie sich stets an die Contoso Solutions GmbH wenden. Die Kontaktdaten finden Sie im Impressum (http://www.contoso.example/impressum). Datenschutzfragen senden Sie bitte an datenschutz@contoso.example.", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            formattedString.Spans.Add(new Span { Text = "\n" });
            formattedString.Spans.Add(new Span { Text = "\n" });
            // This closing version line has no trailing break. Keep it consistent with the English
            // version line.
            formattedString.Spans.Add(new Span { Text = "Stand der Datenschutzerklärung: 22.06.2018", FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)), FontAttributes = FontAttributes.None });
            return formattedString;
        }

        /// <summary>
        /// Spanish has its own enum case but no text of its own, so it returns the English content.
        /// Each call still builds a new object, because the English builder creates a fresh
        /// FormattedString every time.
        /// </summary>
        private FormattedString GetSpanishFormattedString()
        {
            // Because this delegates rather than reusing an existing instance, the Spanish result
            // has the same structure as the English one but is a separate object.
            return GetEnglishFormattedString();
        }
    }
}
