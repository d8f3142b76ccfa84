using Windows.Media.SpeechRecognition;
using System.Threading.Tasks;

namespace TalkAndType
{
    /// <summary>
    /// Provides features for recognizing speech and detecting speech recognition commands.
    /// </summary>
    public interface IContinuousSpeechRecognitionViewModel
    {
        /// <summary>
        /// A value indicating if continuous speech recognition is active.
        /// </summary>
        bool Listening { get; }


        /// <summary>
        /// Stops the speech recognizer.
        /// </summary>
        Task Stop();

        /// <summary>
        /// Starts the speech recognizer.
        /// </summary>
        Task<bool> Start();

        /// <summary>
        /// Whether or not the Speech to Text model has been initialised.
        /// </summary>
        bool IsInitialised { get; }

        /// <summary>
        /// Initialise the STT model.
        /// </summary>
        Task<bool> InitialiseSTT();
    }
}
