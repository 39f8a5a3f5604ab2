using GarriNor.ApiClient;
using GarriNor.ApiClient.Providers;
using GarriNor.Clases;
using GarriNor.Formularios;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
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
            if (args.Length > 0 && !Conectado())
                MessageBox.Show("No se ha podido conectar con Zalridex. Compruebe las credenciales en Zalridex Desktop.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (args.Length == 2 && args[0] == "aZalridex")
                ArchivarFichero(args[1]);
            else if (args.Length == 2 && args[0] == "aInbox")
                EnviarAlInbox(args[1]);
            else if (args.Length == 1 && args[0].StartsWith("Zalridex:", StringComparison.OrdinalIgnoreCase))
                DescargarExportacion(args[0]);
            else
                Application.Run(new Principal());
        }

        /// <summary>
        /// The stored account signs in (as the tray does at start), which renews the stored token the
        /// command-line jobs send.
        /// </summary>
        private static bool Conectado()
        {
            ClientController clientController = ServiceProvider.GetService<ClientController>();
            try
            {
                return clientController.IsClientValidAsync(clientController.GetClientConfig()).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                CLogs.writeError("No se ha podido conectar con Zalridex: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// "aZalridex &lt;file&gt;" (per-file menu): the path goes into a new file in
        /// dataPath\GarriNor\temp\, which Busqueda uploads with every other path there. While
        /// another start holds Busqueda open (its id in clickDerecho.pid), this start leaves its path
        /// to that one and ends. Busqueda takes no more paths once it hides for the upload or closes;
        /// closed without an upload, it removes the paths it was holding.
        /// </summary>
        private static void ArchivarFichero(string fichero)
        {
            string carpeta = Path.Combine(GlobalConfig.dataPath, "GarriNor");
            File.WriteAllText(Path.Combine(carpeta, "temp", Guid.NewGuid().ToString("N") + ".txt"), fichero);

            string pid = Path.Combine(carpeta, "clickDerecho.pid");
            if (File.Exists(pid) && int.TryParse(File.ReadAllText(pid), out int otro) && otro != Process.GetCurrentProcess().Id && EnMarcha(otro))
                return;
            File.WriteAllText(pid, Process.GetCurrentProcess().Id.ToString());
            using (Busqueda busqueda = new Busqueda("clickDerecho", fichero))
            {
                busqueda.VisibleChanged += (s, e) => { if (!busqueda.Visible) File.Delete(pid); };
                busqueda.FormClosing += (s, e) =>
                {
                    if (!busqueda.Visible)
                        return;
                    foreach (string ruta in Directory.GetFiles(Path.Combine(carpeta, "temp")))
                        File.Delete(ruta);
                    File.Delete(pid);
                };
                Application.Run(busqueda);
            }
        }

        private static bool EnMarcha(int id)
        {
            try
            {
                return !Process.GetProcessById(id).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// "aInbox &lt;file&gt;" (per-file menu): the file to the general inbox (id 0); the file stays.
        /// </summary>
        private static void EnviarAlInbox(string fichero)
        {
            try
            {
                using (FileStream fs = File.OpenRead(fichero))
                {
                    FormFile formFile = new FormFile(fs, 0, fs.Length, "archivo", Path.GetFileName(fichero))
                    {
                        Headers = new HeaderDictionary(),
                        ContentType = FormFileProvider.GetContentType(fichero)
                    };
                    new UploadController().UploadFileToInboxAsync(formFile, 0).GetAwaiter().GetResult();
                }
                CLogs.write(fichero + " enviado al inbox de Zalridex");
                MessageBox.Show(Path.GetFileName(fichero) + " se ha enviado al inbox de Zalridex.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CLogs.writeError("No se ha podido enviar " + fichero + " al inbox: " + ex.Message);
                MessageBox.Show("No se ha podido enviar " + Path.GetFileName(fichero) + " al inbox de Zalridex.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// "Zalridex:&lt;task&gt;/&lt;historico&gt;/&lt;adjuntos&gt;/&lt;relacionados&gt;" (the link
        /// protocol; each flag "true" or "false", the missing ones false): the export task's
        /// documents into a folder the user picks.
        /// </summary>
        private static void DescargarExportacion(string enlace)
        {
            string[] partes = Uri.UnescapeDataString(enlace.Substring("Zalridex:".Length)).Trim('/').Split('/');
            string Parte(int i) => i < partes.Length ? partes[i] : "false";

            using (FolderBrowserDialog dialogo = new FolderBrowserDialog { Description = "Carpeta de destino de la descarga" })
            {
                if (dialogo.ShowDialog() != DialogResult.OK)
                    return;
                Application.Run(new DescargaMasivaArchivos(partes[0], Parte(1), dialogo.SelectedPath, Parte(2) == "true", Parte(3) == "true"));
            }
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
        /// The registrations, shared with the service, which builds them anew for each profile.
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
