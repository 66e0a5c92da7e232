// A plain stand-in for EasyStorage's settings: the languages were only for the Xbox prompts,
// which the disk device never shows.
namespace EasyStorage
{
    /// <summary>
    /// A language for EasyStorage's prompts.
    /// </summary>
    public enum Language
    {
        English
    }

    public static class EasyStorageSettings
    {
        /// <summary>
        /// Does nothing: there are no prompts to translate.
        /// </summary>
        public static void SetSupportedLanguages(params Language[] languages)
        {
        }
    }
}
