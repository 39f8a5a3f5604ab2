/*
 * Exercises UploadController, FolderController and DownloadController on a profile with the server
 * running. Conectar signs in and writes the options each test needs. Delete decides whether
 * uploaded local files are deleted or moved to a Procesados subfolder. Rename gives the suffix
 * used when a name already exists on the server; when Rename is empty, that upload becomes a
 * version instead. Uploads go either to an inbox by id or to the archive path Facturas builds. The
 * server's Documents list is read back to see what arrived.
 */
using GarriNor.Clases;
using GarriNor.Dtos.Folder;
using GarriNor.Entities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace GarriNor.Tests
{
    /// <summary>
    /// Uploads, path checks and downloads through the controllers, against the stand-in server.
    /// </summary>
    public class UploadDownloadTests
    {
        /// <summary>
        /// Builds the path for archive 1 and category 2, with Origen set to the local folder whose
        /// files are sent.
        /// </summary>
        private static ENZalridex Facturas(string origen) =>
            new ENZalridex { Origen = origen, Archivador = "Contabilidad", ArchivadorID = "1", Categoria = "Facturas", CategoriaID = "2" };

        /// <summary>
        /// The assertion stops a test before any upload if sign-in fails. The options are
        /// overwritten whole, so every call sets Delete and Rename again.
        /// </summary>
        internal static async Task Conectar(Perfil perfil, string delete, string rename = "")
        {
            ClientController cc = Program.ServiceProvider.GetService<ClientController>();
            cc.SetClientConfig(new ENCliente { Email = "ana@example.com", Password = "secreto" });
            Assert.True(await cc.IsClientValidAsync(cc.GetClientConfig()));
            new OptionsController().SetOptions(new ENOpciones { Intervalo = "", Delete = delete, Rename = rename, Subdirectorios = "true", NumeroDiasEnProcesados = "30" });
        }

        [Fact]
        public async Task InboxUpload_StoresTheFiles_AndMovesThemToProcesadosUnderAFreeName()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await Conectar(perfil, "false");
                string scan = perfil.Ruta("scan");
                File.WriteAllText(Path.Combine(scan, "a.pdf"), "a");
                // A file of the same name already sits in Procesados, so the move must pick a free
                // name: a.pdf becomes a_1.pdf, and the earlier file is left as it was.
                File.WriteAllText(Path.Combine(perfil.Ruta("scan", "Procesados"), "a.pdf"), "procesado antes");

                // AllDirectories also lists the file in Procesados, yet only one a.pdf must reach
                // the inbox, so files under Procesados are not uploaded.
                FileInfo[] ficheros = new DirectoryInfo(scan).GetFiles("*.*", SearchOption.AllDirectories);
                IActionResult resultado = await new UploadController().UploadMultipleFilesToInboxAsync(ficheros, 1, scan);

                Assert.IsType<OkObjectResult>(resultado);
                Assert.Equal(new[] { "a.pdf" }, perfil.Servidor.Documents.Where(d => d.InboxId == 1).Select(d => d.Name));
                Assert.False(File.Exists(Path.Combine(scan, "a.pdf")));
                Assert.Equal("a", File.ReadAllText(Path.Combine(scan, "Procesados", "a_1.pdf")));
                Assert.Equal("procesado antes", File.ReadAllText(Path.Combine(scan, "Procesados", "a.pdf")));
            }
        }

        [Fact]
        public async Task InboxUpload_ToAnUnknownInbox_KeepsTheFileAndFails()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await Conectar(perfil, "true");
                string scan = perfil.Ruta("scan");
                File.WriteAllText(Path.Combine(scan, "a.pdf"), "a");

                // Inbox 99 is not on the server. The call returns BadRequest, and even with Delete
                // true the local file stays.
                IActionResult resultado = await new UploadController().UploadMultipleFilesToInboxAsync(new DirectoryInfo(scan).GetFiles(), 99, scan);

                Assert.IsType<BadRequestObjectResult>(resultado);
                Assert.True(File.Exists(Path.Combine(scan, "a.pdf")));
            }
        }

        [Fact]
        public async Task FolderUpload_NameThatExists_BecomesAVersion_OrIsRenamed_AndDeleteRemovesTheFile()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await Conectar(perfil, "true");
                string arch = perfil.Ruta("arch");
                // bienvenida.txt already exists on the server and Rename is empty, so it is stored
                // as a version, with MasterVersion 1.
                File.WriteAllText(Path.Combine(arch, "bienvenida.txt"), "v2");
                File.WriteAllText(Path.Combine(arch, "nuevo.txt"), "n");

                IActionResult resultado = await new UploadController().UploadMultipleFilesToFolderAsync(new DirectoryInfo(arch).GetFiles(), Facturas(arch));

                Assert.IsType<OkObjectResult>(resultado);
                Assert.Contains(perfil.Servidor.Documents, d => d.Name == "bienvenida.txt" && d.MasterVersion == 1);
                Assert.Contains(perfil.Servidor.Documents, d => d.Name == "nuevo.txt" && d.CategoryId == 2);
                // With Delete true, the uploaded local files are deleted rather than moved.
                Assert.Empty(Directory.GetFiles(arch));

                // With a rename suffix set, an existing name is now uploaded under a new name
                // instead of as a version. Delete false moves the local file into Procesados.
                await Conectar(perfil, "false", "_copia");
                File.WriteAllText(Path.Combine(arch, "nuevo.txt"), "n2");
                Assert.IsType<OkObjectResult>(await new UploadController().UploadMultipleFilesToFolderAsync(new DirectoryInfo(arch).GetFiles(), Facturas(arch)));
                // The new name has the suffix, an underscore and more text before the extension,
                // so only its start and end are matched.
                Assert.Contains(perfil.Servidor.Documents, d => d.Name.StartsWith("nuevo_copia_") && d.Name.EndsWith(".txt"));
                Assert.True(File.Exists(Path.Combine(arch, "Procesados", "nuevo.txt")));
            }
        }

        [Fact]
        public async Task FolderUpload_SomeFailing_Answers207WithBothLists()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await Conectar(perfil, "false");
                string arch = perfil.Ruta("arch");
                File.WriteAllText(Path.Combine(arch, "bueno.txt"), "b");
                // A FileInfo for a file that does not exist is appended, so one upload fails while
                // the other succeeds.
                FileInfo[] ficheros = new DirectoryInfo(arch).GetFiles().Concat(new[] { new FileInfo(Path.Combine(arch, "desaparecido.txt")) }).ToArray();

                // A partial result comes as a plain ObjectResult with status 207 whose value lists
                // both the uploaded and the failed names.
                ObjectResult resultado = Assert.IsType<ObjectResult>(await new UploadController().UploadMultipleFilesToFolderAsync(ficheros, Facturas(arch)));

                Assert.Equal(207, resultado.StatusCode);
                MultipleUploadResultDto listas = (MultipleUploadResultDto)resultado.Value;
                Assert.Equal(new[] { "bueno.txt" }, listas.UploadedFiles);
                Assert.Equal(new[] { "desaparecido.txt" }, listas.FailedFiles);
            }
        }

        [Fact]
        public async Task PathChecks_RefuseAMissingNodeAndSeeRequiredKeywords()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await Conectar(perfil, "false");
                FolderController fc = Program.ServiceProvider.GetService<FolderController>();

                // The Facturas path exists on the server. Category 77 under archive 1 does not, so
                // that check is false.
                Assert.True(await fc.IsPathValidAsync(Facturas("/x")));
                Assert.False(await fc.IsPathValidAsync(new ENDownload { ArchivadorID = "1", CategoriaID = "77" }));
                Assert.False(await fc.HasPathRequiredKeywordsAsync(Facturas("/x")));
                // Archive 6 has required keywords; here the check goes through UploadController
                // rather than FolderController.
                Assert.True(await new UploadController().HasPathRequiredKeywordsAsync(new ENZalridex { ArchivadorID = "6" }));
                // Varios must be the only type not tied to category 1 on the server.
                Assert.Equal(new[] { "Varios" }, (await fc.GetTypeListNotAssociatedToCategory(1)).Select(t => t.Name));
            }
        }

        [Fact]
        public async Task Download_WritesThePathsDocuments_AndSinceLeavesOnlyNewerOnes()
        {
            using (Perfil perfil = new Perfil(true))
            {
                await Conectar(perfil, "false");
                ENDownload destino = new ENDownload { Destino = perfil.Ruta("bajadas"), ArchivadorID = "1", CategoriaID = "2" };
                DownloadController dc = new DownloadController();

                // A null date lists every document on the path. A date keeps only those newer than
                // it, which leaves just factura-001.txt in the check below.
                var documentos = await dc.GetDocumentsByPathAsync(destino, null);
                Assert.True(await dc.DownloadMultipleFilesToLocalFolderAsync(documentos, destino));
                Assert.Equal("Hola desde Zalridex\n", File.ReadAllText(Path.Combine(destino.Destino, "bienvenida.txt")));
                Assert.True(File.Exists(Path.Combine(destino.Destino, "factura-001.txt")));

                Assert.Equal(new[] { "factura-001.txt" }, (await dc.GetDocumentsByPathAsync(destino, new DateTime(2026, 1, 1, 12, 0, 0))).Select(d => d.Name));
            }
        }
    }
}
