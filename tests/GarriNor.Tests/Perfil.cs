using GarriNor;
using GarriNor.Clases;
using System;
using System.IO;
using ZalridexServer;

namespace GarriNor.Tests
{
    /// <summary>
    /// A fresh profile folder with the default ConfSubida.xml as GarriNor's start makes it, and a
    /// stand-in server on a free loopback port with the client pointed at it.
    /// </summary>
    public sealed class Perfil : IDisposable
    {
        public string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "garrinor-" + Guid.NewGuid().ToString("N"));
        public Server Servidor { get; private set; }

        public Perfil(bool conServidor = false)
        {
            GlobalConfig.dataPath = Carpeta;
            Program.PrepararCarpeta(Carpeta);
            Program.ServiceProvider = Program.CrearServiceProvider();
            if (!conServidor)
                return;
            Servidor = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            Servidor.Start(0);
            Properties.Settings.Default["ZalridexAPI"] = "http://127.0.0.1:" + Servidor.Port + "/";
            Properties.Settings.Default["GarriNor_Zalridex_ZalriDex1"] = "http://127.0.0.1:" + Servidor.Port + "/v5/index.php/ws/Zalridex";
        }

        public string Ruta(params string[] partes)
        {
            string ruta = Path.Combine(Carpeta, Path.Combine(partes));
            Directory.CreateDirectory(ruta);
            return ruta;
        }

        public void Dispose()
        {
            Servidor?.Dispose();
            try { Directory.Delete(Carpeta, true); } catch (IOException) { }
        }
    }
}
