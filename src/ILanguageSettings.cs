namespace RW8
{
    /// <summary>
    /// The host's language setting, such as "en-GB", "en-US", "es" or "fr".
    /// </summary>
    public interface ILanguageSettings
    {
        string Language { get; }
    }
}
