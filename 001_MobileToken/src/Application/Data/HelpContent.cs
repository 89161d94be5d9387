/*
 * Builds one localized, styled help text for a Xamarin.Forms label and exposes it through
 * HelpContentLabel. The constructor reads the two-letter language code of
 * LocalizedResources.Culture, maps it onto LanguageAbbreviations and calls exactly one of three
 * private builders. Each builder returns a new FormattedString made of Span objects added in
 * reading order. The three builders share a layout: a large bold title, bold section headings and
 * bold button or menu names inside plain sentences, and pairs of newline spans that separate
 * paragraphs. The property is set only in the constructor, so the text follows the culture that
 * was active when the instance was created.
 */
using System;
using Xamarin.Forms;
using MobileToken.Language;

namespace MobileToken.Application.Data
{
    /// <summary>
    /// Holds no state besides HelpContentLabel. Each new instance reads the culture again and
    /// rebuilds every span, so a screen that needs text for a changed language must create a new
    /// HelpContent rather than reuse an old one.
    /// </summary>
    public class HelpContent
    {
        /// <summary>
        /// The complete help text as a single FormattedString. Every span's font size is resolved
        /// for the Label type, so the value is sized for a Label's formatted text. The private
        /// setter means only the constructor can replace it; callers can still change the spans
        /// inside the returned object because the collection itself is not read-only.
        /// </summary>
        public FormattedString HelpContentLabel { get; private set; }

        /// <summary>
        /// All work happens eagerly here: the language is resolved once and the whole span list is
        /// built before the constructor returns. Nothing is cached across instances, so each
        /// construction costs one full builder run of several dozen span allocations.
        /// </summary>
        public HelpContent()
        {
            // Every branch of the switch below, including default, replaces this instance, so the
            // value stored in HelpContentLabel always comes from one of the three builders.
            var formattedString = new FormattedString();
            // Receives the parsed language. If parsing fails, TryParse still assigns it the enum's
            // default, which is the member whose underlying value is zero.
            LanguageAbbreviations languageModel;
            // The return value of TryParse is ignored and ignoreCase is true, so "DE" and "de"
            // both match the member de. Example: a culture of de-CH gives TwoLetterISOLanguageName
            // "de", which parses to de and selects German. A language with no matching member,
            // such as "fr", fails to parse and leaves the zero-valued member, so the branch taken
            // then depends on which member LanguageAbbreviations defines with value zero.
            Enum.TryParse(LocalizedResources.Culture.TwoLetterISOLanguageName, true, out languageModel);
            // Only de and es have dedicated builders. The en label shares its body with default,
            // so any other parsed member, and any zero value that is neither de nor es, ends up
            // with the English text.
            switch (languageModel)
            {
                case LanguageAbbreviations.de:
                    formattedString = GetGermanFormattedString();
                    break;
                case LanguageAbbreviations.es:
                    formattedString = GetSpanishFormattedString();
                    break;
                case LanguageAbbreviations.en:
                default:
                    formattedString = GetEnglishFormattedString();
                    break;
            }
            // Assigned once, after the branch is chosen. Nothing later in the class writes this
            // property again.
            HelpContentLabel = formattedString;
        }

        /// <summary>
        /// Produces the English help text. Each call allocates new spans and calls
        /// Device.GetNamedSize again for every span, so the sizes reflect the platform the app is
        /// running on. The German and Spanish builders follow the same section order, which keeps
        /// the three languages visually aligned.
        /// </summary>
        private FormattedString GetEnglishFormattedString()
        {
            var formattedString = new FormattedString();

            // The title is the only span that uses NamedSize.Large. Every heading below uses the
            // default size and is set apart only by its bold weight.
            formattedString.Spans.Add(new Span()
            {
                Text = "How to operate and use your bi-Cube Mobile Token App",
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Spans are joined with no separator, so line breaks must be spans of their own. The
            // first newline ends the current line and the second leaves one empty line, which
            // gives the gap between paragraphs used throughout all three builders.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });


            // Newline-only spans set neither size nor attributes, while every text span sets both.
            // A text span inserted later should set both as well to match the surrounding style.
            formattedString.Spans.Add(new Span()
            {
                Text = "To use the Mobile Token App for the dual authentication, make sure that your mobile device is registered in the bi-Cube Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // First section heading. It uses bold at the default size, the same as the inline
            // button names, so headings are told apart from those names only by standing on a line
            // of their own.
            formattedString.Spans.Add(new Span()
            {
                Text = "Register your mobile device",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // The same two-newline pattern follows each heading, so a heading sits one empty line
            // above its body text rather than directly on top of it.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A plain paragraph that introduces the numbered steps below. It is one span, so a
            // screen reader or a copy action gets it as one run of text.
            formattedString.Spans.Add(new Span()
            {
                Text = "If you use the Mobile Token App for the first time, you must register the device that you are using via the Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // The paragraph gap comes before the numbered list, so step 1 starts on its own line
            // after an empty line.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            // Each step is split into runs by style: plain text for the instruction and a separate
            // bold span for the interface name it refers to.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Open the",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The bold run starts with a space because spans are concatenated directly. Without it
            // the text would render as "the" and "Web" joined into one word.
            formattedString.Spans.Add(new Span()
            {
                Text = " Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Numbered steps are separated like paragraphs, with an empty line between them rather
            // than a single line break.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            // The step numbers are literal text inside the spans, not generated. Inserting or
            // removing a step means renumbering the following spans by hand in every language.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Go to the",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The menu path is one bold run ending in a comma, so both path entries share a single
            // bold style and the comma stays attached to them.
            formattedString.Spans.Add(new Span()
            {
                Text = " Service Center, Resources,",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // A plain run between two bold runs. Both its own leading space and the next bold
            // span's leading space are needed so that the words on either side stay separated.
            formattedString.Spans.Add(new Span()
            {
                Text = " open the menu item",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The menu item name is bold and ends in a period, so the sentence is closed before
            // the plain permission note that follows.
            formattedString.Spans.Add(new Span()
            {
                Text = " Register Mobile Token.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The permission note continues the same paragraph without a newline. Its leading
            // space separates it from the period of the bold run before it.
            formattedString.Spans.Add(new Span()
            {
                Text = " If this menu item is not displayed then perhaps you do not have the required authorization. In this case, please contact your supervisor, or system administrator.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Closes step 2. The next step is a single plain span, so no inline bold runs are
            // needed there.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 3 is one plain span with three sentences. It holds no bold interface names,
            // unlike steps 1, 2 and 4.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Please select an option for the registration data. This information will be sent to you, either via SMS, or by e-mail. The registration link must be received and opened with the device that is to be registered.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // The paragraph gap before step 4 keeps the alternative path visually separate from
            // the SMS or e-mail option.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 4 follows the same plain, bold, plain pattern as step 2, with the button name
            // in the middle run.
            formattedString.Spans.Add(new Span()
            {
                Text = "4. Alternatively, you may also use the button",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The button label is bold and carries a leading space, with no punctuation, because
            // the sentence continues in the next span.
            formattedString.Spans.Add(new Span()
            {
                Text = " Manual registration",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The trailing plain run opens with a space and finishes the sentence started two
            // spans earlier, so the three spans read as one sentence.
            formattedString.Spans.Add(new Span()
            {
                Text = " to display the registration data. Details to this option are in the Web Portal Online help.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Ends the registration section. The next span starts a new bold heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Second section heading, styled like the first: default size and bold, on its own
            // line.
            formattedString.Spans.Add(new Span()
            {
                Text = "Confirm your registration",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Empty line between the heading and its body, matching the other sections.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // This paragraph ends with a colon and leads into the numbered steps for manual entry.
            // The German builder splits the same content into two paragraphs instead of one.
            formattedString.Spans.Add(new Span()
            {
                Text = "After you have received the registration message, confirm the receipt of the registration link for your registered mobile device. You may also manually enter the registration data to the Mobile Token App:",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // The gap after the colon places step 1 one empty line below the introduction.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The numbering starts again at 1, because the numbers are plain text and each section
            // counts its own steps.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Tap on the button",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The button name carries the sentence's closing period inside the bold run, so the
            // period is rendered bold too.
            formattedString.Spans.Add(new Span()
            {
                Text = " Register.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Separates step 1 from step 2 of the manual entry steps.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single plain span. The two values it names are not highlighted, unlike the button
            // names in the steps around it.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Enter the server address and the security code.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 3 is split into a plain verb phrase and a bold button name, like step 1 of this
            // section.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Tap on",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The bold button name includes the final period, so no plain run follows it before
            // the line break.
            formattedString.Spans.Add(new Span()
            {
                Text = " Register now.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Ends the manual entry list before the next section heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Third section heading. It uses the default size like the others; only the title is
            // larger.
            formattedString.Spans.Add(new Span()
            {
                Text = "Open the Web Portal via the App (using a Tablet-PC)",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Empty line between the heading and its introductory sentence.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The introductory sentence is split into three runs so that the button name in the
            // middle can be bold.
            formattedString.Spans.Add(new Span()
            {
                Text = "If you use the Mobile Token App with your Tablet-PC then the button",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation, because the sentence goes
            // on in the following plain span.
            formattedString.Spans.Add(new Span()
            {
                Text = " Open Web Portal",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing run ends with a colon and introduces the numbered settings steps that
            // follow.
            formattedString.Spans.Add(new Span()
            {
                Text = " is shown in the Token view. To use this function, the following data must be provided:",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Two newlines put the settings list one empty line below its introduction.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });


            // The list restarts at 1 as literal text, the same as the other numbered lists.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Tap on the button",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name that ends the step, with the period inside the bold run.
            formattedString.Spans.Add(new Span()
            {
                Text = " Settings.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Separates step 1 from step 2 of the settings list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // One plain span. The optional user name it describes is not highlighted.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Enter your user name (optional). If you have entered your user name, it will be pre-entered when launching the Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The format example is part of the plain text and is not shown as a link; a Span here
            // carries no gesture or link behavior.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Indicate the server address. (format: http://server.de/webportal)",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The settings list ends here and the next section heading follows after an empty
            // line.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Fourth section heading, bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Log on to the bi-Cube Web Portal",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Empty line between the heading and the first logon step.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The logon steps are all single plain spans. None of them names a button, so none
            // needs a bold run.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. The token for the dual authentication is displayed at the Start page of the App.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 2 describes the three values asked for at logon and is one plain span.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. When logging on to the Web Portal, you user name, password and the Token is queried.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single plain span for entering the current token.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Enter the currently valid token.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 3 from step 4.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The last logon step, followed by the gap before the final section.
            formattedString.Spans.Add(new Span()
            {
                Text = "4. If all entries are correct, you will be logged on to the Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Closes the logon list before the heading of the last section.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Last section heading, styled the same as every other heading.
            formattedString.Spans.Add(new Span()
            {
                Text = "Copy the Token",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Empty line between the final heading and its single paragraph.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The final paragraph is one sentence split into plain, bold and plain runs around the
            // button name.
            formattedString.Spans.Add(new Span()
            {
                Text = "If you log on to the Web Portal via your mobile device, you can cache the token by using the button",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation, since the sentence
            // continues in the next span.
            formattedString.Spans.Add(new Span()
            {
                Text = " Copy token",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing run ends the whole text. No newline spans follow it, so the label has no
            // trailing empty lines.
            formattedString.Spans.Add(new Span()
            {
                Text = " and then paste it in your mobile device browser when queried.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });


            // Returns the freshly built instance. Each call yields a separate object, so changes
            // made by one caller are not seen by another.
            return formattedString;
        }

        /// <summary>
        /// Produces the German help text with the same sections, styles and paragraph spacing as
        /// the English builder. It differs in two places: the menu-path step has an extra plain run
        /// closing the sentence after the bold item name, and the confirmation section has two
        /// paragraphs where English has one.
        /// </summary>
        private FormattedString GetGermanFormattedString()
        {
            var formattedString = new FormattedString();
            // The title is the only Large span, matching the English title's size and weight.
            formattedString.Spans.Add(new Span()
            {
                Text = "bi-Cube Mobile Token App Inbetriebnahme und Nutzung",
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // The same two-newline paragraph gap as in the English builder.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single plain introductory paragraph, placed before the first heading as in the
            // other languages.
            formattedString.Spans.Add(new Span()
            {
                Text = "Bitte beachten Sie, dass das von Ihnen verwendete Mobilgerät im bi-Cube Web Portal registriert sein muss, bevor Sie die Mobile Token App für die duale Authentifizierung nutzen können.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // First section heading: bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Mobilgerät registrieren",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain paragraph that introduces the numbered registration steps; its closing brace
            // sits on the same line, which has no effect on the output.
            formattedString.Spans.Add(new Span()
            {
                Text = "Wenn Sie die App zum ersten Mal nutzen, ist es erforderlich, das verwendete Mobilgerät im Web Portal zu registrieren.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None });

            // Empty line before the first numbered step.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            // Step 1 uses the plain-then-bold split, with the bold run starting with a space.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Öffnen Sie das",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold interface name that ends step 1, with the period inside the bold run.
            formattedString.Spans.Add(new Span()
            {
                Text = " Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Separates step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 2 opens a five-run sentence: plain, bold path, plain, bold menu item, plain.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Wählen Sie im",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The bold menu path ends in a comma, the same as in the English version.
            formattedString.Spans.Add(new Span()
            {
                Text = " Service Center, Ressourcen,",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The plain run between the two bold runs keeps its leading space so the words do not
            // run together.
            formattedString.Spans.Add(new Span()
            {
                Text = " den Menüpunkt",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Unlike in English, this bold run has no period, because the German sentence ends in
            // the next plain span.
            formattedString.Spans.Add(new Span()
            {
                Text = " Mobile Token registrieren",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The two string literals are joined at compile time into one span text. The space at
            // the end of the first literal keeps the two sentences apart; without it the period
            // would touch the next word.
            formattedString.Spans.Add(new Span()
            {
                Text = " aus. Falls Sie den Menüpunkt nicht sehen, verfügen Sie unter Umständen nicht über die erforderlichen Berechtigungen. "+
                       "Wenden Sie sich in diesem Fall an Ihren Leiter oder die Administration.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Closes step 2 before the single-span step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 3 is one plain span and has no bold run, matching the English step 3.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Wählen Sie aus, ob Sie die Registrierungsdaten per SMS oder E-Mail empfangen wollen. Achten Sie darauf, dass der Registrierungslink auf dem zu registrierenden Gerät empfangen und geöffnet werden muss.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 3 from step 4.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 4 uses the plain, bold, plain pattern around the button name, as in English.
            formattedString.Spans.Add(new Span()
            {
                Text = "4. Alternativ können Sie sich über die Schaltfläche",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation, since the sentence
            // continues.
            formattedString.Spans.Add(new Span()
            {
                Text = " Zur manuellen Registrierung",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing plain run finishes the step 4 sentence and begins with a space.
            formattedString.Spans.Add(new Span()
            {
                Text = " die Registrierungsdaten anzeigen lassen. Weitere Informationen zu diesem Vorgang finden Sie auch in der Web Portal Online - Hilfe.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Ends the registration section before the confirmation heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Confirmation heading: bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Registrierung bestätigen",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Empty line between the heading and the first confirmation paragraph.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The first of two plain paragraphs that together carry the content of the single
            // English confirmation paragraph.
            formattedString.Spans.Add(new Span()
            {
                Text = "Wenn Sie die Registrierungsbenachrichtigung erhalten haben, betätigen Sie den erhaltenen Registrierungslink auf dem zu registrierenden Mobilgerät.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // This extra paragraph gap has no counterpart in the English or Spanish builders; it
            // comes from splitting the confirmation text.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The second paragraph ends with a colon and introduces the manual entry steps.
            formattedString.Spans.Add(new Span()
            {
                Text = "Alternativ können Sie die Registrierungsdaten manuell in die Mobile Token App eingeben:",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Empty line before the manual entry list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The manual entry list restarts at 1 as literal text.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Tippen Sie auf die Schaltfläche",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with the period inside the run, ending step 1.
            formattedString.Spans.Add(new Span()
            {
                Text = " Registrierung.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Separates step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // One plain span naming the two values to enter.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Geben Sie die Serveradresse und den Sicherheitscode ein.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain verb phrase followed by the bold button name in the next span.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Tippen Sie auf",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name that ends the step, including its period.
            formattedString.Spans.Add(new Span()
            {
                Text = " Jetzt registrieren.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Closes the manual entry list before the next heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Heading for the section on opening the portal from the app, bold at the default
            // size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Web Portal über die App öffnen (bei Nutzung eines Tablet-PC)",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Empty line between the heading and its introductory sentence.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The sentence is split into three runs so the button name in the middle can be bold.
            formattedString.Spans.Add(new Span()
            {
                Text = "Wenn Sie die Mobile Token App über einen Tablet-PC bedienen, wird in der Token-Ansicht die Schaltfläche",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation.
            formattedString.Spans.Add(new Span()
            {
                Text = " Web Portal öffnen",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing run ends with a colon that introduces the settings list.
            formattedString.Spans.Add(new Span()
            {
                Text = " angezeigt. Voraussetzung für diese Funktion ist das Hinterlegen der Daten:",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Empty line before the settings list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The settings list restarts at 1.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Tippen Sie auf die Schaltfläche",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name ending step 1.
            formattedString.Spans.Add(new Span()
            {
                Text = " Einstellungen.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Separates step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 2 is one plain span made of three sentences about the optional user name.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Geben Sie Ihren Nutzernamen an. Die Angabe des Nutzernamens ist optional. Wenn der Nutzername hinterlegt wurde, wird er bei Aufruf des Web Portal vorausgefüllt.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The server address format example is plain text inside the span.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Geben Sie die Serveradresse an. (Format: http://server.de/webportal)",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Closes the settings list before the logon heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Logon heading, bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Anmeldung am bi-Cube Web Portal",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Empty line between the heading and the first logon step.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Each logon step is a single plain span, as in English.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Der Token zur Authentifizierung wird in der Token-Ansicht der App angezeigt.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain span describing the values asked for at logon.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Bei der Anmeldung am Web Portal werden Ihr Benutzername, Ihr Kennwort und nachfolgend der Token abgefragt.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single plain span for entering the current token.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Geben Sie den aktuell gültigen Token ein.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 3 from step 4.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The last logon step.
            formattedString.Spans.Add(new Span()
            {
                Text = "4. Ist die Eingabe korrekt, werden Sie am Web Portal angemeldet.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Gap before the final heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Final heading, bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Token kopieren",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Empty line between the final heading and its paragraph.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The final sentence is split into plain, bold and plain runs around the button name.
            formattedString.Spans.Add(new Span()
            {
                Text = "Wenn Sie sich auf Ihrem Mobilgerät am Web Portal anmelden, können Sie den Token über die Schaltfläche",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation.
            formattedString.Spans.Add(new Span()
            {
                Text = " Token kopieren",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing run ends the German text, with no trailing newline spans.
            formattedString.Spans.Add(new Span()
            {
                Text = " in der Zwischenablage speichern und bei der Abfrage im Browser Ihres Mobilgerätes einfügen.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });


            // Returns a new instance on every call, the same as the other builders.
            return formattedString;

        }

        /// <summary>
        /// Produces the Spanish help text. It matches the English builder span for span, including
        /// the single confirmation paragraph, so the two can be compared side by side when a
        /// section is changed.
        /// </summary>
        private FormattedString GetSpanishFormattedString()
        {
            var formattedString = new FormattedString();
            // The title is the only Large span, as in the other two languages.
            formattedString.Spans.Add(new Span()
            {
                Text = "La forma de operar y utilizar su bi-Cube Mobile Token App",
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // The standard two-newline paragraph gap.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single plain introductory paragraph.
            formattedString.Spans.Add(new Span()
            {
                Text = "Tenga en cuenta que el dispositivo móvil debe estar registrado en el bi-Cube Web Portal para poder utilizar la aplicación ‘Mobile Token App’ con la doble autentificación.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // First section heading: bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Registrar la unidad móvil",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain paragraph introducing the numbered registration steps.
            formattedString.Spans.Add(new Span()
            {
                Text = "Si utiliza la Mobile Token App por primera vez, debe registrar el móvil que está utilizando a través del Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Empty line before step 1.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            // Step 1 uses the plain-then-bold split.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Abra el",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold interface name with the period inside the run.
            formattedString.Spans.Add(new Span()
            {
                Text = " Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Separates step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 2 opens the same five-run sentence as in English.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Ir al",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The bold menu path ends in a comma.
            formattedString.Spans.Add(new Span()
            {
                Text = " Service Centro de Servicios, Recursos,",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The plain middle run keeps its leading space to separate it from the comma before
            // it.
            formattedString.Spans.Add(new Span()
            {
                Text = " abra la opción de menú",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // The bold menu item name ends with a period, matching the English run structure.
            formattedString.Spans.Add(new Span()
            {
                Text = " Register Mobile Token.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The permission note continues the paragraph as a plain run that begins with a space.
            formattedString.Spans.Add(new Span()
            {
                Text = " Si no se muestra este elemento de menú entonces no tiene la autorización necesaria. En este caso, por favor, póngase en contacto con su supervisor o administrador del sistema.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Closes step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 3 is one plain span with no bold run.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Elegir si desea recibir sus datos para registrarse por SMS o correo electrónico. Asegúrese de que el enlace para registrarse sera recibido y abierto con el dispositivo que se va a registrar.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 3 from step 4.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Step 4 uses the plain, bold, plain pattern.
            formattedString.Spans.Add(new Span()
            {
                Text = "4. Como alternativa, también puede utilizar el botón",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation.
            formattedString.Spans.Add(new Span()
            {
                Text = " Registrar Manual",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing plain run finishes the step 4 sentence.
            formattedString.Spans.Add(new Span()
            {
                Text = " para visualizar los datos de registro. Detalles a esta opción se encuentran en la ayuda en línea de Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Ends the registration section.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Confirmation heading: bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Confirmar su registro",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Empty line below the heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single confirmation paragraph ending in a colon, like the English version.
            formattedString.Spans.Add(new Span()
            {
                Text = "Después de haber recibido el mensaje de registro, confirme la recepción pulsando en el enlace de registro para su dispositivo móvil registrado. También puede introducir manualmente los datos de registro en la Mobile Token App:",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Empty line before the manual entry list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The manual entry list restarts at 1.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Pulse el botón de",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with the period inside the run.
            formattedString.Spans.Add(new Span()
            {
                Text = " Registrar.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Separates step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // One plain span naming the two values to enter.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Introduzca la dirección del servidor y el código de seguridad.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain verb phrase before the bold button name.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Pulse en",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name that ends the step.
            formattedString.Spans.Add(new Span()
            {
                Text = " Registrar ahora.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Closes the manual entry list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Heading for the tablet section, bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Abrir el portal Web a través de la App (usando un Tablet-PC)",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Empty line below the heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Three-run introductory sentence around a bold button name.
            formattedString.Spans.Add(new Span()
            {
                Text = "Si utiliza la Mobile Token App con una Tablet-PC entonces el botón",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation.
            formattedString.Spans.Add(new Span()
            {
                Text = " Abrir Web Portal",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing run ends with a colon that introduces the settings list.
            formattedString.Spans.Add(new Span()
            {
                Text = " se muestra en la vista del Token. Para utilizar esta función, se deben proporcionar los siguientes datos:",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Empty line before the settings list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The settings list restarts at 1.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. Pulse sobre el botón",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name ending step 1.
            formattedString.Spans.Add(new Span()
            {
                Text = " Configuración.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });

            // Separates step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain span about the optional user name.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Introduzca su nombre de usuario (opcional). Si ha introducido su nombre de usuario, se rellena previamente a conectarse al Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });

            // Separates step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain span holding the server address format example.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Indicar la dirección del servidor. (format: http://server.de/webportal)",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Closes the settings list.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Logon heading, bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Iniciar sesión en bi-Cube Web Portal",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Empty line below the heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Each logon step is a single plain span.
            formattedString.Spans.Add(new Span()
            {
                Text = "1. El Token de autentificación se muestra en la página principal de la aplicación.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 1 from step 2.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Plain span describing the values checked at logon.
            formattedString.Spans.Add(new Span()
            {
                Text = "2. Al Iniciar la sesión en el Web Portal, su nombre de usuario, la contraseña, y luego el Token serán comprobados.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 2 from step 3.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // A single plain span for entering the current token.
            formattedString.Spans.Add(new Span()
            {
                Text = "3. Introduzca el Token actual en el Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Separates logon step 3 from step 4.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // The last logon step.
            formattedString.Spans.Add(new Span()
            {
                Text = "4. Si la entrada es correcta, se inicia la sesión en el Web Portal.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Gap before the final heading.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Final heading, bold at the default size.
            formattedString.Spans.Add(new Span()
            {
                Text = "Copia el Token",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // Empty line between the final heading and its paragraph.
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });
            formattedString.Spans.Add(new Span() { Text = Environment.NewLine });

            // Final sentence split into plain, bold and plain runs around the button name.
            formattedString.Spans.Add(new Span()
            {
                Text = "Al iniciar la sesión en el Web Portal con su dispositivo móvil, puede copiar el Token a través del botón",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });
            // Bold button name with a leading space and no punctuation.
            formattedString.Spans.Add(new Span()
            {
                Text = " Copiar Token",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            });
            // The closing run ends the Spanish text, with no trailing newline spans.
            formattedString.Spans.Add(new Span()
            {
                Text = " en el portapapeles y pegar cuando se le solicite.",
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                FontAttributes = FontAttributes.None
            });


            // Returns a new instance on every call, the same as the other two builders.
            return formattedString;

        }
    }
}
