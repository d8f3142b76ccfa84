namespace TalkAndType
{
    /// <summary>
    /// This interface is used to capture speech and text recognition messages.
    /// </summary>
    /// <remarks>The implementor of a speech splitter could be used to capture these events in a text box.</remarks>
    public interface ISpeechListener
    {
        /// <summary>
        /// Record the speech as text, this is the text that has been speech recognized.
        /// </summary>
        /// <param name="value">The text to record.</param>
        void SetSpeechText(string value);

        /// <summary>
        /// A speech recognition command has been detected and it is to be actioned.
        /// </summary>
        /// <param name="value">The text of the speech recognition command.</param>
        void ActionSpeechCommand(string value);

        /// <summary>
        /// The speech text is to be altered as a result of editing tools.
        /// </summary>
        /// <param name="value">The text to alter in the speech recognition text.</param>
        void AlterSpeechText(string value);

        /// <summary>
        /// Called with true when listening starts and false when it stops, so the dictation
        /// animation can follow recogniser state.
        /// </summary>
        void DictationChangeAnimationState(bool listening);

        // An entry point into the Dictation model for handling punctuation commands.
        void SetPunctuation(bool removeSpace, string punctuation, bool noFollowingSpace);

        /// <summary>
        /// Lets the recognition code vary its behaviour by market without depending on the
        /// listener's concrete type.
        /// </summary>
        bool IsWorkplaceMarket();
    }
}
