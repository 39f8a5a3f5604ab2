using GarriNor.Properties;
using System;

namespace GarriNor.Clases
{
    public static class GlobalConfig
    {
        /// <summary>
        /// The profile folder that holds GarriNor\ConfSubida.xml; the service sets it per profile.
        /// </summary>
        public static string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// Base URL of the older PHP endpoints.
        /// </summary>
        public static string servidor = Settings.Default.servidor;
    }
}
