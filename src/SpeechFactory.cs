namespace TalkAndType
{
    /// <summary>
    /// Factory used to create instances of various speech and text to speech routines.
    /// </summary>
    public static class SpeechFactory
    {
        /// <summary>
        /// Create an instance of a continuous speech recognition view model.
        /// </summary>
        /// <param name="speechListener">A reference to a class implementing the ISpeechListener interface.</param>
        /// <returns>An instance of the continuous speech recognition view model.</returns>
        public static IContinuousSpeechRecognitionViewModel CreateContinuousSpeechRecognitionViewModelInstance(ISpeechListener speechListener)
        {
            // The model and the view model share the same listener, so both report to one target.
            // The model also receives the app bar from the shared settings instance, which must
            // already be set when this is called.
            return new ContinuousSpeechRecognitionViewModel(new ContinuousSpeechRecognitionModel(speechListener, TalkAndType.ApplicationSettings.Instance.AppBar), speechListener);
        }
    }
}
