using GarriNor.ApiClient;
using GarriNor.ApiClient.Providers;
using GarriNor.Clases;
using GarriNor.Formularios;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Windows.Forms;

namespace GarriNor
{
    public static class Program
    {
        public static IServiceProvider ServiceProvider { get; set; }

        [STAThread]
        public static void Main(string[] args)
        {
            GlobalConfig.dataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            PrepararCarpeta(GlobalConfig.dataPath);
            ServiceProvider = CrearServiceProvider();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Principal());
        }

        /// <summary>
        /// dataPath\GarriNor\ConfSubida.xml from the default shipped beside the program when it is
        /// missing, and dataPath\GarriNor\temp\.
        /// </summary>
        public static void PrepararCarpeta(string dataPath)
        {
            string carpeta = Path.Combine(dataPath, "GarriNor");
            Directory.CreateDirectory(Path.Combine(carpeta, "temp"));
            string conf = Path.Combine(carpeta, "ConfSubida.xml");
            if (!File.Exists(conf))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfSubida.default.xml"), conf);
        }

        /// <summary>
        /// The registrations the service makes too.
        /// </summary>
        public static IServiceProvider CrearServiceProvider()
        {
            return new ServiceCollection()
                .AddHttpClient()
                .AddLogging(builder => builder.AddConsole())
                .AddTransient<IClientProvider, ClientProvider>()
                .AddTransient<CZalridexService>()
                .AddTransient<ClientController>()
                .AddTransient<InboxController>()
                .AddTransient<FolderController>()
                .AddSingleton<IConfiguration>(new ConfigurationBuilder().Build())
                .AddTransient<ILogger, Logger<ClientController>>()
                .BuildServiceProvider();
        }
    }
}
