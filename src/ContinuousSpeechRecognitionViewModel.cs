/*
 * Builds a dictation recogniser for the host's language, runs its continuous session and turns
 * each recognised phrase into listener calls. InitialiseSTT must succeed before the session can
 * start, and Start calls it when needed. Start, Stop and the session's Completed event all change
 * Listening through SetListening. A phrase is tried first as a toolbar or highlight command, then
 * as a text command, and only otherwise split into words where punctuation marks and plain text
 * alternate. The capitalise flag outlives a phrase, so a mark at the end of one phrase capitalises
 * the first text of the next.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Windows.Media.SpeechRecognition;

namespace TalkAndType
{
    /// <summary>
    /// Runs a continuous dictation session and reports each recognised phrase to the speech
    /// listener as a toolbar or highlight command, a text-editing command, or text and punctuation.
    /// </summary>
    public class ContinuousSpeechRecognitionViewModel : IContinuousSpeechRecognitionViewModel
    {
        // The longest spoken punctuation, such as "ouvrir les guillemets doubles", has four words.
        const int _maxPunctuationWords = 4;

        private readonly ContinuousSpeechRecognitionModel _model;
        private readonly ISpeechListener _speechListener;
        private SpeechRecognizer _speechRecognizer;
        private string _languageTag;
        /// <summary>
        /// Set by any punctuation mark that asks for it, and cleared only when the next non-empty
        /// text is sent.
        /// </summary>
        private bool _capitaliseNextWord;

        public ContinuousSpeechRecognitionViewModel(ContinuousSpeechRecognitionModel model, ISpeechListener speechListener)
        {
            _model = model;
            _speechListener = speechListener;
        }

        public bool Listening { get; private set; }

        public bool IsInitialised { get; private set; }

        public async Task<bool> InitialiseSTT()
        {
            var language = _model.GetCurrentLanguage(CultureInfo.CurrentCulture.Name);
            var speechRecognizer = new SpeechRecognizer(language);
            speechRecognizer.Constraints.Add(new SpeechRecognitionTopicConstraint(SpeechRecognitionScenario.Dictation, "dictation"));

            // The fields are set only after compilation succeeds, so a failed call leaves the view
            // model uninitialised and the next Start tries again.
            var compilationResult = await speechRecognizer.CompileConstraintsAsync();
            if (compilationResult.Status != SpeechRecognitionResultStatus.Success)
                return false;

            speechRecognizer.ContinuousRecognitionSession.ResultGenerated += ContinuousRecognitionSession_ResultGenerated;
            speechRecognizer.ContinuousRecognitionSession.Completed += ContinuousRecognitionSession_Completed;
            _speechRecognizer = speechRecognizer;
            _languageTag = language.LanguageTag;
            IsInitialised = true;
            return true;
        }

        public async Task<bool> Start()
        {
            // A failed initialisation returns false before any session is started.
            if (!IsInitialised && !await InitialiseSTT())
                return false;

            if (!Listening)
            {
                // SetListening runs after StartAsync, so the listener hears true only once the
                // session has started; Start while already listening does nothing.
                await _speechRecognizer.ContinuousRecognitionSession.StartAsync();
                SetListening(true);
            }
            return true;
        }

        public async Task Stop()
        {
            if (Listening)
            {
                await _speechRecognizer.ContinuousRecognitionSession.StopAsync();
                SetListening(false);
            }
        }

        private void ContinuousRecognitionSession_Completed(SpeechContinuousRecognitionSession sender, SpeechContinuousRecognitionCompletedEventArgs args)
        {
            // Reports a session that ends by itself, such as at end of input; if Stop already
            // cleared Listening, SetListening ignores the repeat.
            SetListening(false);
        }

        /// <summary>
        /// The animation follows the recogniser's state, so it hears each change once.
        /// </summary>
        private void SetListening(bool listening)
        {
            if (Listening == listening)
                return;
            Listening = listening;
            _speechListener.DictationChangeAnimationState(listening);
        }

        private void ContinuousRecognitionSession_ResultGenerated(SpeechContinuousRecognitionSession sender, SpeechContinuousRecognitionResultGeneratedEventArgs args)
        {
            var phrase = args.Result.Text;
            if (string.IsNullOrEmpty(phrase))
                return;

            string buttonTag;
            // The order of checks decides a phrase that could match more than one kind: the
            // toolbar or highlight command wins.
            if (SpeechCommands.IsCommandOrHighlight(phrase, out buttonTag))
                _speechListener.ActionSpeechCommand(buttonTag);
            else if (phrase.IsTextCommand())
                _speechListener.AlterSpeechText(phrase);
            else
                SetTextAndPunctuation(phrase.Split(' '));
        }

        /// <summary>
        /// At each word, the longest run of words that is a punctuation command is one mark; the
        /// words between marks are sent as text.
        /// </summary>
        private void SetTextAndPunctuation(string[] words)
        {
            var textStart = 0;
            var index = 0;
            while (index < words.Length)
            {
                var markLength = 0;
                // Tries the longest run first and stops at the first match; with six words at
                // index 4, count starts at Math.Min(4, 2) = 2, so the two-word run is tried before
                // the single word.
                for (var count = Math.Min(_maxPunctuationWords, words.Length - index); count > 0 && markLength == 0; count--)
                {
                    bool removeSpace, capitaliseNextWord, noFollowingSpace;
                    string punctuation;
                    if (SpeechCommands.IsPunctuationCommand(string.Join(" ", words, index, count), _languageTag, out removeSpace, out punctuation, out capitaliseNextWord, out noFollowingSpace))
                    {
                        // Text before the mark is sent first so listener calls keep the spoken
                        // order; an empty span is dropped by SetText.
                        SetText(string.Join(" ", words, textStart, index - textStart));
                        _speechListener.SetPunctuation(removeSpace, punctuation, noFollowingSpace);
                        _capitaliseNextWord |= capitaliseNextWord;
                        markLength = count;
                    }
                }

                // A mark skips all its words and moves textStart past them; a plain word advances
                // by one and stays in the pending text, and an empty word from a double space
                // joins back unchanged.
                index += Math.Max(markLength, 1);
                if (markLength > 0)
                    textStart = index;
            }
            // Sends the text after the last mark, or the whole phrase when no mark was found.
            SetText(string.Join(" ", words, textStart, words.Length - textStart));
        }

        private void SetText(string text)
        {
            if (text == "")
                return;
            if (_capitaliseNextWord)
            {
                text = text.FirstCharToUpper();
                _capitaliseNextWord = false;
            }
            _speechListener.SetSpeechText(text);
        }
    }
}
