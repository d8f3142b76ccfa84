namespace TalkAndType
{
    using System;
    using System.Diagnostics;
    using System.Windows;

    public class ContinuousSpeechRecognitionModel
    {
        private readonly ISpeechListener _speechListener;
        private readonly RW8.ILanguageSettings _languageSettings;
        
        // language constants
        const string _ar = "ar";
        const string _enUK = "en-UK";
        const string _enUS = "en-US";
        const string _es = "es";
        const string _fr = "fr";

        // regional locale constants
        const string _enAU = "en-AU";
        const string _enCA = "en-CA";
        const string _enGB = "en-GB";
        const string _frCA = "fr-CA";
        const string _esMX = "es-MX";
        
        public ContinuousSpeechRecognitionModel(ISpeechListener speechListener, RW8.ILanguageSettings languageSettings)
        {
            _speechListener = speechListener;
            _languageSettings = languageSettings;
        }

        public Windows.Globalization.Language GetCurrentLanguage(string systemLanguageTag)
        {
            var language = new Windows.Globalization.Language(GetLanguageTag(systemLanguageTag));

            // Invoke blocks the calling thread until the UI dispatcher has written the trace line.
            Application.Current.Dispatcher.Invoke(() =>
            {
                Trace.WriteLine("Selected speech language: " + language.DisplayName);
            });

            return language;
        }

        private string GetLanguageTag(string systemLanguageTag)
        {
            var languageTag = string.Empty;

            // Matching is ordinal and case-sensitive, so a setting with different casing or one
            // not listed, such as "EN-US" or "de", falls to the en-GB default.
            switch (_languageSettings.Language)
            {
                case _enUK: // We need to use the system locale for UK accents as en-UK is not supported
                case _enGB:
                    languageTag = GetSystemLocale(systemLanguageTag);
                    break;
                case _enUS:
                    languageTag = _enUS;
                    break;
                case _es:
                    languageTag = _esMX;
                    break;
                case _fr:
                    languageTag = _frCA;
                    break;
                case _ar: //We don't currently support Arabic, so use English default
                default:
                    languageTag = _enGB;
                    break;
            }

            return languageTag;
        }

        /// <summary>
        /// en-CA, en-GB and en-AU keep their regional variant.
        /// </summary>
        private string GetSystemLocale(string systemLanguageTag)
        {
            string locale;

            switch (systemLanguageTag)
            {
                case _enCA:
                    locale = _enCA;
                    break;
                case _enGB:
                    locale = _enGB;
                    break;
                case _enAU:
                    locale = _enAU;
                    break;
                // Any other English system tag passes through unchanged; a non-English one gives
                // en-GB, so the recognizer still listens in the English the user chose.
                default: //Return an English system language tag unchanged
                    locale = systemLanguageTag.StartsWith("en-", StringComparison.Ordinal) ? systemLanguageTag : _enGB;
                    break;
            }

            return locale;
        }
    }
}
