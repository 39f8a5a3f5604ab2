/*
 * Runs one DesktopService pass over a profile that has a scan folder and a download folder.
 * Service1 is found by name, and its non-public UploadTaskAsync is invoked through reflection. The
 * test then checks that the scan reached inbox 1, that the local file was moved to Procesados, and
 * that the download folder got its file and a stored timestamp.
 */
using GarriNor.Clases;
using GarriNor.Entities;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace GarriNor.Tests
{
    /// <summary>
    /// One pass of DesktopService for a profile, through Service1's own methods.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public async Task ServicePass_SendsTheScanToTheInbox_DownloadsTheLink_AndStoresTheTimestamp()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await UploadDownloadTests.Conectar(perfil, "false");
                string scan = perfil.Ruta("scan");
                File.WriteAllText(Path.Combine(scan, "a.pdf"), "a");
                DirectoriesController dc = new DirectoriesController();
                dc.SetScanDirectory(new ENDirectorioScan { Origen = scan, Destino = 1, AliasDestino = "Facturas recibidas" });
                dc.SetDownloadDirectory(new ENDownload { Destino = perfil.Ruta("bajadas"), Archivador = "Contabilidad", ArchivadorID = "1", Categoria = "Facturas", CategoriaID = "2" });

                Type servicio = Type.GetType("DesktopService.Service1, DesktopService", true);
                // Passing true to CreateInstance allows a non-public constructor. The call returns
                // a Task that must finish before anything is checked.
                object pasada = servicio.GetMethod("UploadTaskAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(servicio, true), null);
                await (Task)pasada;

                Assert.Equal(new[] { "a.pdf" }, perfil.Servidor.Documents.Where(d => d.InboxId == 1).Select(d => d.Name));
                // Conectar set Delete to false, so the uploaded scan file is moved into Procesados
                // instead of being deleted.
                Assert.Equal("a", File.ReadAllText(Path.Combine(scan, "Procesados", "a.pdf")));
                Assert.True(File.Exists(Path.Combine(perfil.Carpeta, "bajadas", "factura-001.txt")));
                // After a pass that downloaded, the download folder's TimeStamp is no longer
                // empty.
                Assert.NotEmpty(((ENDownload)Assert.Single(dc.GetAllDownloadDirectories())).TimeStamp);
            }
        }
    }
}
