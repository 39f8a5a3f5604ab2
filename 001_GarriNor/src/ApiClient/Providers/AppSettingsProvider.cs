using GarriNor.Properties;

namespace GarriNor.ApiClient.Providers
{
    /// <summary>
    /// The addresses the program reaches, from its settings.
    /// </summary>
    public class AppSettingsProvider
    {
        public string ZalridexAPI => Settings.Default.ZalridexAPI;
        public string ZalridexURL => Settings.Default.ZalridexURL;
    }
}
