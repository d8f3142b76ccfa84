// Stand-in for the Windows speech engine (Windows.Foundation, Windows.Globalization and
// Windows.Media.SpeechRecognition), which cannot be had off Windows. It holds only the members
// that TalkAndType calls. There is no microphone and no recognition: once a continuous session is
// started, each line of standard input is heard as one recognised phrase, and the end of input or
// StopAsync completes the session. Async members return Task, so that await reads as it does
// with the real API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Globalization
{
    public sealed class Language
    {
        public Language(string languageTag)
        {
            var culture = CultureInfo.GetCultureInfo(languageTag);
            LanguageTag = culture.Name;
            DisplayName = culture.DisplayName;
        }

        public string LanguageTag { get; }

        public string DisplayName { get; }
    }
}

namespace Windows.Media.SpeechRecognition
{
    public enum SpeechRecognitionScenario
    {
        WebSearch,
        Dictation,
        FormFilling
    }

    public enum SpeechRecognitionResultStatus
    {
        Success,
        TopicLanguageNotSupported
    }

    public sealed class SpeechRecognitionTopicConstraint
    {
        public SpeechRecognitionTopicConstraint(SpeechRecognitionScenario scenario, string topicHint)
        {
            Scenario = scenario;
        }

        public SpeechRecognitionScenario Scenario { get; }
    }

    public sealed class SpeechRecognitionCompilationResult
    {
        internal SpeechRecognitionCompilationResult(SpeechRecognitionResultStatus status)
        {
            Status = status;
        }

        public SpeechRecognitionResultStatus Status { get; }
    }

    public sealed class SpeechRecognitionResult
    {
        internal SpeechRecognitionResult(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public sealed class SpeechContinuousRecognitionResultGeneratedEventArgs
    {
        internal SpeechContinuousRecognitionResultGeneratedEventArgs(SpeechRecognitionResult result)
        {
            Result = result;
        }

        public SpeechRecognitionResult Result { get; }
    }

    public sealed class SpeechContinuousRecognitionCompletedEventArgs
    {
    }

    public sealed class SpeechRecognizer
    {
        // Typed lines are heard in whatever language they are written in, so the language is not kept.
        public SpeechRecognizer(Globalization.Language language)
        {
        }

        public IList<SpeechRecognitionTopicConstraint> Constraints { get; } = new List<SpeechRecognitionTopicConstraint>();

        public SpeechContinuousRecognitionSession ContinuousRecognitionSession { get; } = new SpeechContinuousRecognitionSession();

        /// <summary>
        /// Typed lines can stand in for dictation only, so any other topic fails to compile.
        /// </summary>
        public Task<SpeechRecognitionCompilationResult> CompileConstraintsAsync()
        {
            var status = Constraints.All(c => c.Scenario == SpeechRecognitionScenario.Dictation)
                ? SpeechRecognitionResultStatus.Success
                : SpeechRecognitionResultStatus.TopicLanguageNotSupported;
            return Task.FromResult(new SpeechRecognitionCompilationResult(status));
        }
    }

    public sealed class SpeechContinuousRecognitionSession
    {
        private readonly object _gate = new object();
        private bool _running;
        private Task _reader;

        public event TypedEventHandler<SpeechContinuousRecognitionSession, SpeechContinuousRecognitionResultGeneratedEventArgs> ResultGenerated;

        public event TypedEventHandler<SpeechContinuousRecognitionSession, SpeechContinuousRecognitionCompletedEventArgs> Completed;

        /// <summary>
        /// Standard input is read by one reader for the life of the session object; a line that
        /// arrives while no session runs is not heard, as speech is not heard before listening.
        /// </summary>
        public Task StartAsync()
        {
            lock (_gate)
            {
                if (_running)
                    throw new InvalidOperationException("The continuous recognition session is already running.");
                _running = true;
                if (_reader == null)
                    _reader = Task.Run(() => ReadInput());
            }
            return Task.CompletedTask;
        }

        public Task StopAsync()
        {
            End();
            return Task.CompletedTask;
        }

        private void ReadInput()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                bool running;
                lock (_gate)
                    running = _running;
                if (running)
                    ResultGenerated?.Invoke(this, new SpeechContinuousRecognitionResultGeneratedEventArgs(new SpeechRecognitionResult(line)));
            }
            End();
        }

        private void End()
        {
            lock (_gate)
            {
                if (!_running)
                    return;
                _running = false;
            }
            Completed?.Invoke(this, new SpeechContinuousRecognitionCompletedEventArgs());
        }
    }
}
