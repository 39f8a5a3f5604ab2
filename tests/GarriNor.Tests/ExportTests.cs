/*
 * Fetches an export task's file list through the CZalridexService SOAP proxy, then downloads those
 * files into a profile folder with DownloadController_OLD. Sign-in must succeed first, so the
 * client config is saved and validated before the proxy is used. Each list entry is an id and a
 * file name joined by a semicolon. The test splits those entries into the id-to-name map the
 * downloader takes.
 */
using GarriNor.Clases;
using GarriNor.Entities;
using Microsoft.Extensions.DependencyInjection;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace GarriNor.Tests
{
    /// <summary>
    /// The "Zalridex:" link's download: the export task's list through the SOAP proxy, then the
    /// batch download, against the stand-in server.
    /// </summary>
    public class ExportTests
    {
        [Fact]
        public void ExportTask_ListsItsDocuments_WhichDownloadIntoTheFolder()
        {
            using (Perfil perfil = new Perfil(true))
            {
                ClientController cc = Program.ServiceProvider.GetService<ClientController>();
                cc.SetClientConfig(new ENCliente { Email = "ana@example.com", Password = "secreto" });
                Assert.True(cc.IsClientValidAsync(cc.GetClientConfig()).Result);
                CZalridexService servicio = Program.ServiceProvider.GetRequiredService<CZalridexService>();

                string[] entradas = servicio.GetFilesToExport("T100", false);
                Assert.Equal(new[] { "1;bienvenida.txt", "2;factura-001.txt" }, entradas);
                // An unknown task gives an empty array, not null or an error.
                Assert.Empty(servicio.GetFilesToExport("T999", false));

                Dictionary<string, string> files = entradas.Select(e => e.Split(';')).ToDictionary(p => p[0], p => p[1]);
                // An id the server lacks is added, so exactly one name lands in the failed list
                // while the others still download.
                files.Add("77", "perdido.pdf");
                string destino = perfil.Ruta("export");
                ArrayList erroneos = new ArrayList();
                ArrayList descargados = new DownloadController_OLD(files, destino).downloadFilesWithRoute(ref erroneos, true, false, false, true, false, false, "");

                Assert.Equal(new[] { "bienvenida.txt", "factura-001.txt" }, descargados.Cast<string>());
                Assert.Equal(new[] { "perdido.pdf" }, erroneos.Cast<string>());
                Assert.Equal("Factura 001\n", File.ReadAllText(Path.Combine(destino, "factura-001.txt")));
            }
        }
    }
}
