namespace GarriNor.ApiClient.Providers
{
    /// <summary>
    /// ClientController holds one; the addresses themselves are read from Settings where they are
    /// used.
    /// </summary>
    public class AppSettingsProvider
    {
    }
}
