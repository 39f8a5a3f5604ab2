/*
 * Checks how the settings controllers write, read and remove their entries in the profile's
 * ConfSubida.xml. Each test runs on a fresh folder that Perfil creates and deletes on dispose.
 * Every controller must be built after Perfil, because Perfil points the static
 * GlobalConfig.dataPath and Program.ServiceProvider at the new folder. The assembly attribute
 * below turns off parallel runs for that reason, so one test's profile can't replace another's
 * mid-run. Scan and archive folders are removed by Origen and download folders by Destino. The
 * client password is checked in the raw XML as well as through the controller.
 */
using GarriNor.ApiClient.Providers;
using GarriNor.Clases;
using GarriNor.Entities;
using GarriNor.Formularios;
using System.Collections;
using System.IO;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarriNor.Tests
{
    /// <summary>
    /// The ConfSubida.xml rules the DALs rest on, on the file GarriNor's start creates.
    /// </summary>
    public class ConfSubidaTests
    {
        [Fact]
        public void ScanFolders_AreAddedReadAndDeletedByOrigin()
        {
            using (new Perfil())
            {
                DirectoriesController dc = new DirectoriesController();
                // Both entries are written before any read, and the list below must return them in
                // the order written, with /scan/a first.
                dc.SetScanDirectory(new ENDirectorioScan { Origen = "/scan/a", Destino = 1, AliasDestino = "Facturas" });
                dc.SetScanDirectory(new ENDirectorioScan { Origen = "/scan/b", Destino = 0, AliasDestino = "General" });
                // CheckDirectoryExist matches on Origen, the same path DeleteNode takes later.
                Assert.True(dc.CheckDirectoryExist("/scan/b"));

                ArrayList lista = dc.GetAllScanDirectories();
                Assert.Equal(2, lista.Count);
                ENDirectorioScan primero = (ENDirectorioScan)lista[0];
                Assert.Equal(("/scan/a", 1, "Facturas"), (primero.Origen, primero.Destino, primero.AliasDestino));

                // Only the entry with this Origen goes. Assert.Single then fails if none or both
                // remain.
                dc.DeleteNode("/scan/a");
                Assert.Equal("/scan/b", ((ENDirectorioScan)Assert.Single(dc.GetAllScanDirectories())).Origen);
            }
        }

        [Fact]
        public void ArchiveFolders_KeepTheWholePathAndAreDeletedByOrigin()
        {
            using (new Perfil())
            {
                DirectoriesController dc = new DirectoriesController();
                // Tipo and TipoID are not set, so the read below shows that an unset level comes
                // back as an empty string rather than null.
                dc.SetZalridexDirectory(new ENZalridex { Origen = "/arch", Archivador = "Contabilidad", ArchivadorID = "1", Categoria = "Facturas", CategoriaID = "2", Anyo = "2024" });

                // Assert.Single checks there is exactly one entry and returns it for the field
                // checks.
                ENZalridex leido = (ENZalridex)Assert.Single(dc.GetAllZalridexDirectories());
                Assert.Equal(("/arch", "Contabilidad", "1", "Facturas", "2", "", "2024"), (leido.Origen, leido.Archivador, leido.ArchivadorID, leido.Categoria, leido.CategoriaID, leido.TipoID, leido.Anyo));

                // Archive folders have their own delete, DeleteDDNode, keyed by Origen like
                // DeleteNode for scan folders.
                dc.DeleteDDNode("/arch");
                Assert.Empty(dc.GetAllZalridexDirectories());
            }
        }

        [Fact]
        public void Favourites_DeleteOnlyTheOneWhoseEveryLevelMatches()
        {
            using (new Perfil(true))
            using (Busqueda busqueda = new Busqueda())
            {
                // The two favourites share archive and category and differ only in the type level,
                // so a delete that matched on a prefix would remove both.
                busqueda.SaveToHistory(new ENZalridex { Archivador = "Contabilidad", ArchivadorID = "1", Categoria = "Facturas", CategoriaID = "2", Tipo = "Emitidas", TipoID = "3" });
                busqueda.SaveToHistory(new ENZalridex { Archivador = "Contabilidad", ArchivadorID = "1", Categoria = "Facturas", CategoriaID = "2" });

                // The key is the level names joined by slashes and ended with one. With no type
                // level it names only the second favourite, so the three-level one must survive.
                busqueda.DeleteHistoryNode("Contabilidad/Facturas/");
                Assert.Equal("Emitidas", ((ENZalridex)Assert.Single(busqueda.GetAllHistory())).Tipo);
            }
        }

        [Fact]
        public void DownloadFolders_StartWithoutTimestampWhichIsUpdatedAndDeletedByDestiny()
        {
            using (new Perfil())
            {
                DirectoriesController dc = new DirectoriesController();
                // A new download folder has no TimeStamp yet and reads back as an empty string.
                dc.SetDownloadDirectory(new ENDownload { Destino = "/bajadas", Archivador = "Contabilidad", ArchivadorID = "1" });
                ENDownload leido = (ENDownload)Assert.Single(dc.GetAllDownloadDirectories());
                Assert.Equal(("/bajadas", "1", ""), (leido.Destino, leido.ArchivadorID, leido.TimeStamp));

                // The timestamp is kept as text exactly as given, so the check below compares
                // strings, not dates.
                leido.TimeStamp = "01/02/2026 10:00:00";
                dc.UpdateDownloadDirectoryTimeStamp(leido);
                Assert.Equal("01/02/2026 10:00:00", ((ENDownload)dc.GetAllDownloadDirectories()[0]).TimeStamp);

                // Download folders are removed by Destino, their local path.
                dc.DeleteDownloadNode("/bajadas");
                Assert.Empty(dc.GetAllDownloadDirectories());
            }
        }

        [Fact]
        public void Options_RoundTripAndDefaultsParse()
        {
            using (new Perfil())
            {
                OptionsController oc = new OptionsController();
                // Before any SetOptions, the default file must give NumeroDiasEnProcesados as text
                // that parses to 30.
                Assert.Equal(30, int.Parse(oc.getOptions().NumeroDiasEnProcesados));

                // Intervalo holds two times split by a bar, and Delete and Subdirectorios are
                // booleans kept as text. Each field must come back unchanged.
                oc.SetOptions(new ENOpciones { Intervalo = "08:00|18:30", Delete = "true", Rename = "_copia", Subdirectorios = "false", NumeroDiasEnProcesados = "7" });
                ENOpciones leidas = oc.getOptions();
                Assert.Equal(("08:00|18:30", "true", "_copia", "false", "7"), (leidas.Intervalo, leidas.Delete, leidas.Rename, leidas.Subdirectorios, leidas.NumeroDiasEnProcesados));
            }
        }

        [Fact]
        public void ClientConfig_StoresThePasswordEncryptedAndReadsItBack()
        {
            using (Perfil perfil = new Perfil())
            {
                ClientController cc = new ClientController();
                // The password holds plus, slash and equals signs, so the round trip also covers
                // characters that Base64 text uses.
                cc.SetClientConfig(new ENCliente { Email = "ana@example.com", Password = "secreto+/=", AuthToken = "t", RefreshToken = "r" });

                XmlDocument doc = new XmlDocument();
                // The file is read directly to show that the stored pass element is not the plain
                // password, yet decrypts to it with CryptoProvider.
                doc.Load(Path.Combine(perfil.Carpeta, "GarriNor", "ConfSubida.xml"));
                string guardada = doc.GetElementsByTagName("pass")[0].InnerText;
                Assert.NotEqual("secreto+/=", guardada);
                Assert.Equal("secreto+/=", new CryptoProvider().Decrypt(guardada));

                ENCliente leido = cc.GetClientConfig();
                Assert.Equal(("ana@example.com", "secreto+/=", "t", "r"), (leido.Email, leido.Password, leido.AuthToken, leido.RefreshToken));
            }
        }
    }
}
