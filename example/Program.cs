using System;
using System.Diagnostics;
using System.Threading;
using TalkAndType;

namespace Example
{
    /// <summary>
    /// Does the host's part: the language setting is the first argument, each listener call is
    /// printed, and the session runs until the speech-engine stand-in reaches the end of input.
    /// </summary>
    class Program : ISpeechListener, RW8.ILanguageSettings
    {
        private readonly ManualResetEventSlim _sessionEnded = new ManualResetEventSlim();

        private Program(string language)
        {
            Language = language;
        }

        public string Language { get; }

        [STAThread]
        static void Main(string[] args)
        {
            // GetCurrentLanguage writes its trace line through the WPF application's dispatcher.
            new System.Windows.Application();
            Trace.Listeners.Add(new ConsoleTraceListener());

            var host = new Program(args.Length > 0 ? args[0] : "en-GB");
            ApplicationSettings.Instance.AppBar = host;
            var viewModel = SpeechFactory.CreateContinuousSpeechRecognitionViewModelInstance(host);
            Console.WriteLine("InitialiseSTT: " + viewModel.InitialiseSTT().Result);
            Console.WriteLine("Start: " + viewModel.Start().Result);
            host._sessionEnded.Wait();
            viewModel.Stop().Wait();
        }

        public void SetSpeechText(string value) => Console.WriteLine($"SetSpeechText({value})");

        public void ActionSpeechCommand(string value) => Console.WriteLine($"ActionSpeechCommand({value})");

        public void AlterSpeechText(string value) => Console.WriteLine($"AlterSpeechText({value})");

        public void DictationChangeAnimationState(bool listening)
        {
            Console.WriteLine($"DictationChangeAnimationState({listening})");
            if (!listening)
                _sessionEnded.Set();
        }

        public void SetPunctuation(bool removeSpace, string punctuation, bool noFollowingSpace) =>
            Console.WriteLine($"SetPunctuation({removeSpace}, {punctuation}, {noFollowingSpace})");

        public bool IsWorkplaceMarket() => false;
    }
}
