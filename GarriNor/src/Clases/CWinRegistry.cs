using Microsoft.Win32;

namespace GarriNor.Clases
{
    /// <summary>
    /// Registers a URL protocol ("Zalridex:...") whose links start the program with the link as its
    /// only argument.
    /// </summary>
    public class CWinRegistry
    {
        private readonly string protocol;
        private readonly string exePath;

        public CWinRegistry(string protocol, string exePath)
        {
            this.protocol = protocol;
            this.exePath = exePath;
        }

        public void set_RegistryProtocol()
        {
            using (RegistryKey clave = Registry.ClassesRoot.CreateSubKey(protocol))
            {
                clave.SetValue("", "URL:" + protocol + " Protocol");
                clave.SetValue("URL Protocol", "");
                using (RegistryKey comando = clave.CreateSubKey(@"shell\open\command"))
                    comando.SetValue("", "\"" + exePath + "\" \"%1\"");
            }
        }
    }

    /// <summary>
    /// The per-file menu entries: "aInbox" sends the file to the general inbox and "aZalridex"
    /// archives it; each starts the program with the verb and the file as arguments.
    /// </summary>
    public static class CContextMenu
    {
        public static void Unregister(string fileType, string shellKeyName, bool eliminarArbol)
        {
            string ruta = fileType + @"\shell\" + shellKeyName;
            if (eliminarArbol)
                Registry.ClassesRoot.DeleteSubKeyTree(ruta, false);
            else
                Registry.ClassesRoot.DeleteSubKey(ruta, false);
        }

        public static void setContextMenu(string exePath)
        {
            Register("*", "aInbox", "Enviar al inbox de Zalridex", exePath);
        }

        public static void setZalridexContextMenu(string exePath)
        {
            Register("*", "aZalridex", "Archivar en Zalridex", exePath);
        }

        private static void Register(string fileType, string shellKeyName, string menuText, string exePath)
        {
            using (RegistryKey clave = Registry.ClassesRoot.CreateSubKey(fileType + @"\shell\" + shellKeyName))
            {
                clave.SetValue("", menuText);
                using (RegistryKey comando = clave.CreateSubKey("command"))
                    comando.SetValue("", "\"" + exePath + "\" " + shellKeyName + " \"%1\"");
            }
        }
    }
}
