/*
 * A form that runs one synchronisation pass and shows its progress in a read-only rich text box.
 * StartProcess awaits SyncTaskNowAsync, which runs three phases in a fixed order. First it uploads
 * files from scan folders to inboxes, then it uploads files from archive folders to remote
 * folders, then it downloads documents changed since a stored timestamp into local folders. Every
 * phase adds to the shared syncErrors list, which is printed in red after the last phase. The
 * static cancelar flag is checked at the top of every loop, and the Cancel click sets it to stop
 * the remaining work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarriNor.ApiClient.Providers;
using GarriNor.Clases;
using GarriNor.Dtos.Document;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using static System.DateTime;
using Color = System.Drawing.Color;

namespace GarriNor.Formularios;

public class Sincronizar : Form
{
    /// <summary>
    /// Shared by every instance because it is static. Each new form resets it in the constructor,
    /// and only the Cancel click sets it. Loops check it before each item, so a cancel takes effect
    /// only after the current await returns.
    /// </summary>
    private static bool cancelar;
    private IContainer components;
    private Label label1;
    private ProgressBar progressBar1;
    private PictureBox pbCancelar;
    private Label label3;
    private PictureBox pictureBox1;
    private RichTextBox richTextBox1;
    private OptionsController optionsController = new();
    private DirectoriesController directoriesController = new();
    private ClientController clientController = Program.ServiceProvider.GetService<ClientController>();
    private UploadController UploadController = new();
    private FolderController folderController = Program.ServiceProvider.GetService<FolderController>();
    private DownloadController downloadController = new();
    /// <summary>
    /// Detailed messages gathered across all three phases. This class only appends to it, and
    /// SyncTaskNowAsync prints it in red at the end.
    /// </summary>
    private List<string> syncErrors = new();
    /// <summary>
    /// Created on first use by the rich text helpers through ??=, then reused. The title and error
    /// styles share the bold font, and the plain and general styles share the regular font.
    /// </summary>
    private Font fuenteNegrita;
    private Font fuenteNormal;

    /// <summary>
    /// Resets the static cancel flag so that a cancel from an earlier pass does not stop this one.
    /// The label text set in the designer is replaced here.
    /// </summary>
    public Sincronizar()
    {
        InitializeComponent();
        cancelar = false;
        CLogs.write("Proceso de subida a Zalridex iniciado");
        label1.Text = "Subiendo archivos a Zalridex...";
    }

    /// <summary>
    /// This method is async void, so the caller gets control back at the first await and cannot
    /// observe when the pass ends. Any exception ends the pass and skips the finishing steps at the
    /// end of SyncTaskNowAsync.
    /// </summary>
    public async void StartProcess()
    {
        // A fault in the pass is shown in the red list; Cancelar then restores the panel.
        try
        {
            await SyncTaskNowAsync();
        }
        catch (Exception ex)
        {
            CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            SetRichTextError("Ha ocurrido un error inesperado durante la sincronización: " + ex.Message + "\n");
        }
    }

    private async Task RenameVersionAsync(string filePath, ENZalridex destiny)
    {
        await UploadController.RenameVersionAsync(filePath, destiny);
    }

    /// <summary>
    /// Returns false if any file failed to open, upload or move, or if the outer handler caught an
    /// error. A failed delete after a successful upload shows the general notice but leaves the
    /// result true. The caller ignores the returned value.
    /// </summary>
    public async Task<bool> UploadMultipleFilesToInboxAsync(FileInfo[] files, int inboxId, string source)
    {
        var ok = true;

        try
        {
            for (var i = 0; i < files.Length && !cancelar; i++)
            {
                // Skips files moved into Procesados on earlier runs, which the recursive listing
                // would otherwise pick up. The check is a plain case-sensitive substring test. For
                // source C:\Scan, both C:\Scan\Procesados\a.pdf and C:\Scan\ProcesadosViejos\b.pdf
                // are skipped.
                if (!files[i].FullName.Contains(source + "\\Procesados"))
                {
                    var error = false;

                    try
                    {
                        // The using block closes the stream before the delete or move below, which
                        // could not act on a file that is still open.
                        using (var fileStream = files[i].OpenRead())
                        {
                            var formFile = new FormFile(fileStream, 0, fileStream.Length, "archivo", files[i].Name)
                            {
                                Headers = new Microsoft.AspNetCore.Http.HeaderDictionary(),
                                ContentType = FormFileProvider.GetContentType(files[i].FullName)
                            };

                            await UploadController.UploadFileToInboxAsync(formFile, inboxId);
                        }

                        optionsController.getOptions();

                        if (files[i].Length < 1000) Thread.Sleep(500);
                        CLogs.writeAzureLog(Path.GetFileName(files[i].FullName + " subido correctamente a Zalridex"));

                        // Options are read again for each file, so a changed Delete setting
                        // applies from the next file on.
                        var opciones = optionsController.getOptions();

                        SetRichText(files[i].FullName + " subido correctamente a Zalridex\n");
                        // Only the exact string "true" deletes the file here. Any other value,
                        // including empty, moves it into Procesados. The folder upload treats
                        // empty as delete.
                        if (opciones.Delete == "true")
                            try
                            {
                                File.Delete(files[i].FullName);
                            }
                            catch (Exception ex)
                            {
                                syncErrors.Add(" Ocurrió un error al borrar el archivo " + files[i].FullName + " despues de la subida.\n");
                                CLogs.writeAzureLog("Ocurrió un error al borrar el archivo despues de la subida");
                                CLogs.writeAzureLog("Motivo: " + ex.Message);
                                error = true;
                            }
                        else
                        {
                            Directory.CreateDirectory(source + "\\Procesados");

                            var nextVersion = CUtils.getNextVersion(files[i].Name, source + "\\Procesados");

                            // If the move fails, the exception reaches the catch below, and the
                            // file is reported as not uploaded even though the upload already
                            // finished.
                            File.Move(files[i].FullName, source + "\\Procesados\\" + nextVersion);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached by a failure to open, upload or move. It marks the whole batch
                        // as failed, and the loop goes on to the next file.
                        syncErrors.Add("El archivo " + files[i].FullName + " no se ha podido subir a Zalridex.\n");
                        CLogs.writeAzureLog(Path.GetFileName(files[i].FullName + " no se ha podido subir a Zalridex"));
                        CLogs.writeAzureLog("Motivo: " + ex.Message + ex.StackTrace);

                        ok = false;
                        error = true;
                    }

                    // One black notice is shown per failing file. The specific reason appears only
                    // in the red list at the end.
                    if (error) SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                }
            }
        }
        catch (Exception ex)
        {
            // Catches what escapes the per-file handler, and ends the loop over the remaining
            // files.
            syncErrors.Add("Ha ocurrido un error durante el proceso de conexión con Azure\n");
            CLogs.writeAzureLog("Ha ocurrido un error durante el proceso de conexión con Azure");
            CLogs.writeAzureLog("Motivo: " + ex.Message);
            ok = false;
        }

        return ok;
    }


    /// <summary>
    /// The result type decides the outcome. OkObjectResult means success. A BadRequestObjectResult
    /// whose text says the file already exists leads to a rename or a new version. Any other
    /// BadRequestObjectResult is an error. Any other result type leaves the file where it is and
    /// shows no message.
    /// </summary>
    public async Task UploadMultipleFilesToFolderAsync(FileInfo[] files, ENZalridex destiny)
    {
        clientController.GetClientConfig();

        // Options are read once for the whole batch here, unlike the inbox upload, which reads
        // them per file.
        var opciones = optionsController.getOptions();
        for (var i = 0; i < files.Length && !cancelar; i++)
            if (!files[i].FullName.Contains(destiny.Origen + "\\Procesados"))
            {
                var error = false;

                try
                {
                    IActionResult response;
                    using (var fileStream = files[i].OpenRead())
                    {
                        var file = new FormFile(fileStream, 0, fileStream.Length, "archivo", files[i].Name)
                        {
                            Headers = new Microsoft.AspNetCore.Http.HeaderDictionary(),
                            ContentType = FormFileProvider.GetContentType(files[i].FullName)
                        };

                        response = await UploadController.UploadFileToFolderAsync(file, destiny);
                    }

                    if (response is OkObjectResult)
                    {
                        SetRichText(files[i].FullName + " subido correctamente a Zalridex\n");
                        CLogs.writeAzureLog(files[i].FullName + " subido correctamente a Zalridex");

                        // In this method "true" or an empty Delete option deletes the file;
                        // anything else moves it to Procesados.
                        if (opciones.Delete == "true" || opciones.Delete == string.Empty)
                        {
                            try
                            {
                                File.Delete(files[i].FullName);
                            }
                            catch (Exception ex)
                            {
                                error = true;
                                syncErrors.Add(" Ocurrió un error al borrar el archivo " + files[i].FullName + " despues de la subida.\n");
                                CLogs.writeError("Ha ocurrido un error al borrar el archivo: " + ex.Message);
                                CLogs.writeError("Motivo: " + ex.Message);
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(destiny.Origen + "\\Procesados");

                            var nextVersion =
                                CUtils.getNextVersion(files[i].Name, destiny.Origen + "\\Procesados");

                            File.Move(files[i].FullName, destiny.Origen + "\\Procesados\\" + nextVersion);
                        }
                    }
                    else if (response is BadRequestObjectResult objResult)
                    {
                        // A null Value throws here, and the catch below reports it as an upload
                        // failure.
                        var responseData = objResult.Value.ToString();

                        // The ToUpper comparison makes the match case-insensitive, and both the
                        // Spanish and the English wording are accepted.
                        if (responseData.ToUpper().Contains("YA EXISTE") || responseData.ToUpper().Contains("ALREADY EXISTS"))
                        {
                            // A non-empty Rename option makes the code call RenameVersionAsync and
                            // then treat the file as uploaded, so it is deleted or moved. The
                            // continue skips the general notice.
                            if (opciones.Rename != string.Empty)
                            {
                                await RenameVersionAsync(files[i].FullName, destiny);
                                ImprimirResultadoSubida(true, files[i], destiny, opciones);
                                continue;
                            }

                            // Otherwise the file goes up as a new version of the document that has
                            // the same name, which is found through a DocumentDto carrying the
                            // name and any numeric ids.
                            DocumentDto newFile;
                            using (var fileStream2 = files[i].OpenRead())
                            {
                                // This upload uses the form field name "uploadDocument", while the
                                // first attempt used "archivo".
                                var formFile = new FormFile(fileStream2, 0, fileStream2.Length, "uploadDocument", files[i].Name)
                                {
                                    Headers = new Microsoft.AspNetCore.Http.HeaderDictionary(),
                                    ContentType = FormFileProvider.GetContentType(files[i].FullName)
                                };

                                var docDto = new DocumentDto
                                {
                                    Id = 0,
                                    Name = formFile.FileName
                                };

                                // TryParse leaves the field unset for text that is not numeric.
                                // For example, CategoriaID "12" sets CategoryId to 12, while "abc"
                                // or an empty value leaves it as it was.
                                if (!string.IsNullOrEmpty(destiny.CategoriaID) && Int32.TryParse(destiny.CategoriaID, out var outputCat))
                                    docDto.CategoryId = Convert.ToInt32(outputCat);

                                if (!string.IsNullOrEmpty(destiny.TipoID) && Int32.TryParse(destiny.TipoID, out var outputNType))
                                    docDto.TypeId = Convert.ToInt32(outputNType);

                                if (!string.IsNullOrEmpty(destiny.Anyo) && Int32.TryParse(destiny.Anyo, out var outputNYear))
                                    docDto.Year = Convert.ToInt32(outputNYear);

                                var documentId = Convert.ToInt32(await UploadController.GetDocumentIdSameName(docDto));

                                var versionDescription = "Versión creada automáticamente desde Zalridex Desktop";

                                newFile = await UploadController.UploadVersionNoInbox(documentId, formFile, destiny,
                                    versionDescription);
                            }

                            // A null result is recorded as a failure in the red list. The continue
                            // still skips the black notice, so a failed version upload appears
                            // only at the end.
                            ImprimirResultadoSubida(newFile != null, files[i], destiny, opciones);
                            continue;
                        }

                        // Reached for any rejection that is not an already-exists error. The
                        // server's text is logged as the reason.
                        error = true;

                        syncErrors.Add("El archivo " + files[i].FullName + " no se ha podido subir a Zalridex.\n");
                        CLogs.writeError("El archivo " + files[i].FullName + " no se ha podido subir a Zalridex");
                        CLogs.writeError("Motivo: " + responseData);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures to open, upload, rename, delete or move. This includes a
                    // move that fails inside ImprimirResultadoSubida.
                    syncErrors.Add("El archivo " + files[i].FullName + " no se ha podido subir a Zalridex.\n");
                    CLogs.writeError(ex.TargetSite + ":" + ex.Message);
                    error = true;
                }

                if (error)
                    SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
            }
    }

    /// <summary>
    /// Returns true only if every listed document was fetched, passed the folder check and was
    /// written. The caller uses the result to decide whether to advance the stored timestamp.
    /// </summary>
    public async Task<bool> DownloadMultipleFilesToLocalFolderAsync(List<DocumentListDto> files, ENDownload destiny)
    {
        var error = false;
        for (var i = 0; i < files.Count && !cancelar; i++)
            try
            {
                var documentFile = await downloadController.DownloadFileToLocalFolderAsync(files[i].Id, destiny);
                // A null document, or a name that resolves outside the target folder, counts as a
                // failed download and nothing is written.
                if (documentFile != null && IsInsideFolder(destiny.Destino, documentFile.Name))
                {
                    // The local folder is created only when there is a file to write.
                    if (!Directory.Exists(destiny.Destino))
                        Directory.CreateDirectory(destiny.Destino);
                    // WriteAllBytes replaces any existing local file with the same name.
                    File.WriteAllBytes(Path.Combine(destiny.Destino, documentFile.Name), documentFile.Stream);

                    SetRichText(destiny.Destino + "/" + documentFile.Name + " descargado correctamente desde Zalridex.\n");
                    CLogs.writeAzureLog(destiny.Destino + "/" + documentFile.Name + " descargado correctamente desde Zalridex.");
                }
                else
                {
                    error = true;
                    syncErrors.Add("No se ha podido descargar el fichero " + files[i].Name + ".\n");
                }
            }
            catch (Exception)
            {
                // The exception itself is discarded. Only the document name goes into the red
                // list.
                error = true;

                syncErrors.Add("No se ha podido descargar el fichero " + files[i].Name + ".\n");
            }

        if (error)
            SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");

        return !error;
    }

    /// <summary>
    /// Appending a separator to the root stops C:\Docs2\a.pdf from matching C:\Docs. For example,
    /// with folder C:\Docs, "a.pdf" resolves to C:\Docs\a.pdf and returns true. "..\x.pdf" resolves
    /// to C:\x.pdf and returns false. An absolute fileName replaces the folder in Path.Combine, so
    /// it is rejected unless it lies inside the folder. A null or empty folder is checked against
    /// the current directory.
    /// </summary>
    private static bool IsInsideFolder(string folder, string fileName)
    {
        var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        var target = Path.GetFullPath(Path.Combine(folder ?? string.Empty, fileName));
        return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Handles the local file after the rename and new-version paths, using the same delete rule as
    /// the direct upload. A failed delete is recorded without setting an error notice. A failed
    /// move is not caught here and propagates to the caller's catch.
    /// </summary>
    private void ImprimirResultadoSubida(bool resultado, FileInfo file, ENZalridex destiny, ENOpciones opciones)
    {
        if (resultado)
        {
            SetRichText(file.FullName + " subido correctamente a Zalridex\n");
            CLogs.writeAzureLog(file.FullName + " subido correctamente a Zalridex");
            if (opciones.Delete == "true" || opciones.Delete == string.Empty)
                try
                {
                    File.Delete(file.FullName);
                }
                catch (Exception ex)
                {
                    syncErrors.Add("Ha ocurrido un error al borrar el archivo " + file.FullName + ".");
                    CLogs.writeError("Ha ocurrido un error al borrar el archivo: " + ex.Message);
                    CLogs.writeError("Motivo: " + ex.Message);
                }
            else
            {
                Directory.CreateDirectory(destiny.Origen + "\\Procesados");

                var nextVersion =
                    CUtils.getNextVersion(file.Name, destiny.Origen + "\\Procesados");

                File.Move(file.FullName, destiny.Origen + "\\Procesados\\" + nextVersion);
            }
        }
        else
        {
            syncErrors.Add("El archivo " + file.FullName + " no se ha podido subir a Zalridex.\n");
            CLogs.writeError("El archivo " + file.FullName + " no se ha podido subir a Zalridex");
        }
    }

    private async Task SyncTaskNowAsync()
    {
        new UploadController();

        // This property is static on Control, so the cross-thread access check is turned off for
        // every control in the process. It is not restored afterwards.
        CheckForIllegalCrossThreadCalls = false;

        var opciones = new ENOpciones();
        opciones = optionsController.getOptions();

        var conf = directoriesController.GetAllZalridexDirectories();

        conf = directoriesController.GetAllScanDirectories();
        // The phases run in this order, and each one stops early once cancelar is set. The
        // returned booleans are not used to skip later phases.
        await ProcessInboxDirectoriesAsync(conf, opciones);

        conf = directoriesController.GetAllZalridexDirectories();
        await ProcessZalridexDirectoriesAsync(conf, opciones);

        conf = directoriesController.GetAllDownloadDirectories();
        await ProcessDownloadDirectoriesAsync(conf);

        // The red list is printed after all three phases, under a single heading, with one line
        // per collected message.
        if (syncErrors.Count > 0)
        {
            SetRichTextError("\n----- ERRORES OCURRIDOS DURANTE LA SINCRONIZACIÓN -----\n");
            foreach (var error in syncErrors) SetRichTextError(error);
        }

        // A cancel has already restored the panel and closed the form, so these finishing steps
        // run only when the pass was not cancelled.
        if (!cancelar)
        {
            pbCancelar.Visible = false;
            progressBar1.Style = ProgressBarStyle.Continuous;
            label1.Text = "Proceso finalizado";

            // The grandparent control is expected to be a PanelControl. If it is not, the cast
            // throws, and StartProcess shows the exception. The calls differ from the Cancel path
            // only in the second argument of HabilitarRestoVisualizacion.
            var pertinfo = Parent;
            ((PanelControl)pertinfo.Parent).setSincronizar(false);
            ((PanelControl)pertinfo.Parent).HabilitarVisualizacion(true, true, true);
            ((PanelControl)pertinfo.Parent).HabilitarRestoVisualizacion(true, false);
        }

        CLogs.write("Proceso principal finalizado");
    }

    /// <summary>
    /// Each entry is cast to ENDirectorioScan, so an entry of another type throws and ends the
    /// pass. A missing source folder is reported, and the loop moves on to the next one.
    /// </summary>
    private async Task ProcessInboxDirectoriesAsync(ArrayList conf, ENOpciones opciones)
    {
        for (var i = 0; i < conf.Count && !cancelar; i++)
        {
            var obj = (ENDirectorioScan)conf[i];
            SetRichTextTitle("\n----- Procesando directorio de inbox: " + obj.Origen + " -----\n");

            if (Directory.Exists(obj.Origen))
            {
                var dir = new DirectoryInfo(obj.Origen);
                FileInfo[] ficheros = null;

                // Recursion into subfolders happens only for the exact value "true". Hidden files
                // are left out in both branches. Files go up oldest first, ordered by last write
                // time.
                if (opciones.Subdirectorios == "true")
                    ficheros = dir.GetFiles("*.*", SearchOption.AllDirectories)
                        .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                        .OrderBy(p => p.LastWriteTime)
                        .ToArray();
                else
                    ficheros = dir.GetFiles()
                        .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                        .OrderBy(p => p.LastWriteTime)
                        .ToArray();

                if (ficheros.Length > 0)
                {
                    // Destino serves as the inbox id. The success flag returned by the upload is
                    // ignored.
                    await UploadMultipleFilesToInboxAsync(ficheros, obj.Destino, obj.Origen);
                }
                else
                {
                    CLogs.write("No hay ficheros a tratar.");
                    SetRichText("No hay ficheros a tratar.\n");
                }
            }
            else
            {
                SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                CLogs.writeError("El directorio " + obj.Origen + " no existe.");
                syncErrors.Add("El directorio " + obj.Origen + " no existe.\n");
            }
        }
    }

    /// <summary>
    /// For each archive folder, the files are listed first. The remote path is then checked for
    /// validity and for required keywords, and only after both checks pass does the upload begin.
    /// </summary>
    private async Task ProcessZalridexDirectoriesAsync(ArrayList conf, ENOpciones opciones)
    {
        for (var i = 0; i < conf.Count && !cancelar; i++)
        {
            var obj = (ENZalridex)conf[i];
            SetRichTextTitle("\n----- Procesando directorio de archivación: " + obj.Origen + " -----\n");

            // Builds a readable remote path that is used only in messages, and empty parts are
            // dropped. For example, Archivador "A", Categoria "" and Tipo "T" give "A/T/".
            var zalridexFolderPath = (!string.IsNullOrEmpty(obj.Archivador) ? obj.Archivador + "/" : "") +
                                        (!string.IsNullOrEmpty(obj.Categoria) ? obj.Categoria + "/" : "") +
                                        (!string.IsNullOrEmpty(obj.Tipo) ? obj.Tipo + "/" : "") +
                                        (!string.IsNullOrEmpty(obj.Subtipo) ? obj.Subtipo + "/" : "");

            if (Directory.Exists(obj.Origen))
            {
                var dir = new DirectoryInfo(obj.Origen);

                FileInfo[] ficheros;
                if (opciones.Subdirectorios == "true")
                    ficheros = dir.GetFiles("*.*", SearchOption.AllDirectories)
                        .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                        .OrderBy(p => p.LastWriteTime)
                        .ToArray();
                else
                    ficheros = dir.GetFiles()
                        .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                        .OrderBy(p => p.LastWriteTime)
                        .ToArray();

                var pathIsValid = await folderController.IsPathValidAsync(obj);
                if (pathIsValid)
                {
                    // The upload goes ahead only when this returns false. A template with required
                    // keywords skips the whole folder.
                    var hasKeywordsRequired = await folderController.HasPathRequiredKeywordsAsync(obj);
                    if (!hasKeywordsRequired)
                    {
                        if (ficheros.Length > 0)
                        {
                            await UploadMultipleFilesToFolderAsync(ficheros, obj);
                        }
                        else
                        {
                            CLogs.write("No hay ficheros a tratar.");
                            SetRichText("No hay ficheros a tratar.\n");
                        }
                    }
                    else
                    {
                        SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                        syncErrors.Add("La subida de ficheros se ha omitido porque la plantilla de keywords asociada a la ruta de destino " + zalridexFolderPath +
                                       " contiene keywords requeridas.\n");
                        CLogs.write("La subida de ficheros se ha omitido porque la plantilla de keywords asociada a ruta de destino " + zalridexFolderPath +
                                    " contiene keywords requeridas.\n");
                    }
                }
                else
                {
                    SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                    syncErrors.Add("La subida de ficheros se ha omitido porque la ruta de destino " + zalridexFolderPath + " ha dejado de ser válida.\n");
                    CLogs.write("La subida de ficheros se ha omitido porque la ruta de destino " + zalridexFolderPath + " ha dejado de ser válida. " +
                                "Algunos elementos han dejado de existir o han sido movidos.");
                }
            }
            else
            {
                SetRichTextGeneralError("Ha ocurrido un error en la subida. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                CLogs.writeError("El directorio " + obj.Origen + " no existe.");
                syncErrors.Add("El directorio " + obj.Origen + " no existe.\n");
            }
        }
    }

    /// <summary>
    /// Unlike the two upload phases, each directory here has its own try/catch, so one failure does
    /// not stop the directories after it.
    /// </summary>
    private async Task ProcessDownloadDirectoriesAsync(ArrayList conf)
    {
        for (var i = 0; i < conf.Count && !cancelar; i++)
        {
            var downloadDirectory = (ENDownload)conf[i];
            SetRichTextTitle("\n----- Procesando directorio de descarga: " + downloadDirectory.Destino + " -----\n");

            try
            {
                var dir = new DirectoryInfo(downloadDirectory.Destino);

                var pathIsValid = await folderController.IsPathValidAsync(downloadDirectory);

                if (pathIsValid)
                {
                    var dtconfig = downloadDirectory.TimeStamp;
                    // An empty stored timestamp passes null as the last-update value. The stored
                    // text is written by UtcNow.ToString and read back by DateTime.Parse, both
                    // using the current culture.
                    DateTime? dtLastUpdate = string.IsNullOrEmpty(dtconfig) ? null : Parse(dtconfig);

                    // The new timestamp is the time of this query, so documents added while it
                    // downloads are asked for again next run.
                    var consulta = UtcNow.ToString();
                    var documents = await downloadController.GetDocumentsByPathAsync(downloadDirectory, dtLastUpdate);

                    if (documents.Count > 0)
                    {
                        // If any download failed, the timestamp stays unchanged. The next run then
                        // asks again for every document since the old timestamp, including ones
                        // already written, and overwrites them.
                        if (!await DownloadMultipleFilesToLocalFolderAsync(documents, downloadDirectory))
                            continue;

                        // The new timestamp is saved through directoriesController, so the next
                        // run asks only for documents changed after this query.
                        downloadDirectory.TimeStamp = consulta;
                        directoriesController.UpdateDownloadDirectoryTimeStamp(downloadDirectory);
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");
                        SetRichText("No hay ficheros a tratar.\n");
                    }
                }
                else
                {
                    // The path is built only for the error messages, in the same way as in the
                    // archive phase.
                    var zalridexFolderPath = (!string.IsNullOrEmpty(downloadDirectory.Archivador) ? downloadDirectory.Archivador + "/" : "") +
                                                (!string.IsNullOrEmpty(downloadDirectory.Categoria) ? downloadDirectory.Categoria + "/" : "") +
                                                (!string.IsNullOrEmpty(downloadDirectory.Tipo) ? downloadDirectory.Tipo + "/" : "") +
                                                (!string.IsNullOrEmpty(downloadDirectory.Subtipo) ? downloadDirectory.Subtipo + "/" : "");

                    SetRichTextGeneralError("Ha ocurrido un error en la descarga. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                    syncErrors.Add("La descarga de ficheros se ha omitido porque la ruta de origen " + zalridexFolderPath + " ha dejado de ser válida.\n");
                    CLogs.write("La descarga de ficheros se ha omitido porque la ruta de origen " + zalridexFolderPath + " ha dejado de ser válida. " +
                                "Algunos elementos han dejado de existir o han sido movidos.");
                }
            }
            catch (Exception e)
            {
                // The exception message goes only to the log. The red list points the user to the
                // log.
                CLogs.write("Ha ocurrido un error inesperado durante la descarga. Exception:" + e.Message);
                SetRichTextGeneralError("Ha ocurrido un error inesperado durante la descarga. Por favor, consulta la sección de errores en color rojo al final de la lista.\n");
                syncErrors.Add("Ha ocurrido un error inesperado durante la descarga. Consultar el log para más información.\n");
            }
        }
    }

    /// <summary>
    /// Section headings appear in blue and bold. The selection style is set before each append,
    /// which is how the appended text takes this style.
    /// </summary>
    private void SetRichTextTitle(string text)
    {
        richTextBox1.SelectionFont = fuenteNegrita ??= new Font(richTextBox1.Font, FontStyle.Bold);
        richTextBox1.SelectionColor = Color.FromArgb(89, 185, 232);
        richTextBox1.AppendText(text);
    }

    private void SetRichText(string text)
    {
        richTextBox1.SelectionFont = fuenteNormal ??= new Font(richTextBox1.Font, FontStyle.Regular);
        richTextBox1.SelectionColor = Color.Black;
        richTextBox1.AppendText(text);
    }

    /// <summary>
    /// Entries in the red error list, written in bold red-orange.
    /// </summary>
    private void SetRichTextError(string text)
    {
        richTextBox1.SelectionFont = fuenteNegrita ??= new Font(richTextBox1.Font, FontStyle.Bold);
        richTextBox1.SelectionColor = Color.FromArgb(255, 87, 51);
        richTextBox1.AppendText(text);
    }

    /// <summary>
    /// The general error notice uses the same black regular style as ordinary progress lines.
    /// </summary>
    private void SetRichTextGeneralError(string text)
    {
        richTextBox1.SelectionFont = fuenteNormal ??= new Font(richTextBox1.Font, FontStyle.Regular);
        richTextBox1.SelectionColor = Color.Black;
        richTextBox1.AppendText(text);
    }

    /// <summary>
    /// These four handlers only swap the button image for the hover, leave, press and idle states.
    /// </summary>
    private void PbCancelar_MouseMove(object sender, MouseEventArgs e)
    {
        pbCancelar.BackgroundImage = Resources.b_cancelar_over;
    }

    private void PbCancelar_MouseLeave(object sender, EventArgs e)
    {
        pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
    }

    private void PbCancelar_MouseHover(object sender, EventArgs e)
    {
        pbCancelar.BackgroundImage = Resources.b_cancelar_over;
    }

    private void PbCancelar_MouseDown(object sender, MouseEventArgs e)
    {
        pbCancelar.BackgroundImage = Resources.b_cancelar_press;
    }

    /// <summary>
    /// Sets the cancel flag, restores the panel, loads Conexion into the content panel and closes
    /// the form. The running pass is not awaited here. It continues until its loops next check the
    /// flag, and then it skips the finishing steps.
    /// </summary>
    private void PbCancelar_MouseClick(object sender, MouseEventArgs e)
    {
        pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
        cancelar = true;
        var pertinfo = Parent;
        ((PanelControl)pertinfo.Parent).setSincronizar(false);
        ((PanelControl)pertinfo.Parent).HabilitarVisualizacion(true, true, true);
        ((PanelControl)pertinfo.Parent).HabilitarRestoVisualizacion(true, true);

        var inicio = new Conexion();
        ((PanelControl)pertinfo.Parent).LoadFormInContentPanel(inicio);
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer components when the form is disposed explicitly.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the form. The constructor replaces the label1 text. The progress bar runs as a
    /// marquee until SyncTaskNowAsync switches it to Continuous when the pass finishes without a
    /// cancel.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.pbCancelar = new System.Windows.Forms.PictureBox();
        this.label3 = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.richTextBox1 = new System.Windows.Forms.RichTextBox();
        ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Source Sans Pro", 14F);
        this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
        this.label1.Location = new System.Drawing.Point(129, 46);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(342, 24);
        this.label1.TabIndex = 17;
        this.label1.Text = "Sincronizando archivos con Zalridex...";
        // 
        // progressBar1
        // 
        this.progressBar1.Location = new System.Drawing.Point(55, 328);
        this.progressBar1.MarqueeAnimationSpeed = 30;
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(548, 25);
        this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        this.progressBar1.TabIndex = 21;
        // 
        // pbCancelar
        // 
        this.pbCancelar.BackColor = System.Drawing.Color.Transparent;
        this.pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_reposo;
        this.pbCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.pbCancelar.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pbCancelar.Location = new System.Drawing.Point(511, 359);
        this.pbCancelar.Name = "pbCancelar";
        this.pbCancelar.Size = new System.Drawing.Size(92, 29);
        this.pbCancelar.TabIndex = 22;
        this.pbCancelar.TabStop = false;
        this.pbCancelar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PbCancelar_MouseClick);
        this.pbCancelar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbCancelar_MouseDown);
        this.pbCancelar.MouseLeave += new System.EventHandler(this.PbCancelar_MouseLeave);
        this.pbCancelar.MouseHover += new System.EventHandler(this.PbCancelar_MouseHover);
        this.pbCancelar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbCancelar_MouseMove);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font("Source Sans Pro", 16F, System.Drawing.FontStyle.Bold);
        this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(170)))), ((int)(((byte)(202)))));
        this.label3.Location = new System.Drawing.Point(128, 19);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(124, 28);
        this.label3.TabIndex = 23;
        this.label3.Text = "Sincronizar";
        // 
        // pictureBox1
        // 
        this.pictureBox1.BackgroundImage = global::GarriNor.Properties.Resources.icon_sync;
        this.pictureBox1.Location = new System.Drawing.Point(55, 22);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(64, 65);
        this.pictureBox1.TabIndex = 24;
        this.pictureBox1.TabStop = false;
        // 
        // richTextBox1
        // 
        this.richTextBox1.BackColor = System.Drawing.Color.White;
        this.richTextBox1.Font = new System.Drawing.Font("Source Sans Pro", 10F);
        this.richTextBox1.Location = new System.Drawing.Point(55, 93);
        this.richTextBox1.Name = "richTextBox1";
        this.richTextBox1.ReadOnly = true;
        this.richTextBox1.Size = new System.Drawing.Size(548, 229);
        this.richTextBox1.TabIndex = 25;
        this.richTextBox1.Text = "";
        this.richTextBox1.WordWrap = false;
        // 
        // Sincronizar
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(691, 403);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.pbCancelar);
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.richTextBox1);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Source Sans Pro", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "Sincronizar";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "SubirAhora";
        ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
