using GarriNor.Clases;
using System;
using System.IO;

namespace GarriNor
{
    /// <summary>
    /// Plain-text logs under dataPath\GarriNor\: log.txt, errores.txt and azure.txt; the service
    /// writes its own files (prefixed "servicio_") when accessFromService is set.
    /// </summary>
    public static class CLogs
    {
        public static bool accessFromService;
        private static readonly object bloqueo = new object();

        public static void write(string message)
        {
            escribir("log.txt", message);
        }

        public static void writeError(string message)
        {
            escribir("errores.txt", "ERROR: " + message);
        }

        public static void writeAzureLog(string message)
        {
            escribir("azure.txt", message);
        }

        private static void escribir(string fichero, string message)
        {
            try
            {
                string carpeta = (GlobalConfig.dataPath ?? "") + @"\GarriNor";
                if (accessFromService)
                    fichero = "servicio_" + fichero;
                lock (bloqueo)
                {
                    Directory.CreateDirectory(carpeta);
                    File.AppendAllText(carpeta + @"\" + fichero, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written never stops the caller.
            }
        }
    }
}
