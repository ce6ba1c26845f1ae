namespace JimmyVsZombies
{
    /// <summary>
    /// Settings shared by the save devices.
    /// </summary>
    public static class EasyStorageSettings
    {
        /// <summary>
        /// Languages the game supports. The save device shows no text of its own,
        /// so the list is only kept.
        /// </summary>
        public static Language[] SupportedLanguages { get; private set; }

        public static void SetSupportedLanguages(params Language[] languages)
        {
            SupportedLanguages = languages;
        }
    }
}
