/*
 * Registers the URL protocol and the two file context-menu commands under HKEY_CLASSES_ROOT for an
 * executable path, checks their command strings, then removes them. Cleanup sits in finally so a
 * failed assertion leaves no keys behind. The checks after it confirm that Unregister removed the
 * command keys.
 */
using GarriNor.Clases;
using Microsoft.Win32;
using Xunit;

namespace GarriNor.Tests
{
    /// <summary>
    /// What UpdateNotifier registers for GarriNor.exe: the keys the shell starts it from.
    /// </summary>
    public class RegistroTests
    {
        /// <summary>
        /// Returns the key's default value, or null when the key is missing, so removed keys can be
        /// asserted with Assert.Null.
        /// </summary>
        private static string Comando(string clave)
        {
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(clave))
                return (string)k?.GetValue("");
        }

        [Fact]
        public void Registration_WritesTheProtocolAndBothMenuEntries_AndUnregisterRemovesThem()
        {
            const string exe = "/opt/garrinor/GarriNor.exe";
            new CWinRegistry("ZalridexPrueba", exe).set_RegistryProtocol();
            CContextMenu.setContextMenu(exe);
            CContextMenu.setZalridexContextMenu(exe);
            try
            {
                // The executable and %1 are each quoted, so paths with spaces stay single
                // arguments.
                Assert.Equal("\"" + exe + "\" \"%1\"", Comando(@"ZalridexPrueba\shell\open\command"));
                using (RegistryKey protocolo = Registry.ClassesRoot.OpenSubKey("ZalridexPrueba"))
                    Assert.Contains("URL Protocol", protocolo.GetValueNames());
                Assert.Equal("\"" + exe + "\" aInbox \"%1\"", Comando(@"*\shell\aInbox\command"));
                Assert.Equal("\"" + exe + "\" aZalridex \"%1\"", Comando(@"*\shell\aZalridex\command"));
            }
            finally
            {
                CContextMenu.Unregister("*", "aInbox", true);
                CContextMenu.Unregister("*", "aZalridex", true);
                Registry.ClassesRoot.DeleteSubKeyTree("ZalridexPrueba", false);
            }
            Assert.Null(Comando(@"*\shell\aInbox\command"));
            Assert.Null(Comando(@"*\shell\aZalridex\command"));
        }
    }
}
