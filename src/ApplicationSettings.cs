namespace TalkAndType
{
    /// <summary>
    /// The settings shared with the host, which sets AppBar before it calls SpeechFactory.
    /// </summary>
    public class ApplicationSettings
    {
        public static ApplicationSettings Instance { get; } = new ApplicationSettings();

        public RW8.ILanguageSettings AppBar { get; set; }
    }
}
