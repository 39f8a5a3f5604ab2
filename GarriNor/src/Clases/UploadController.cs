/*
 * Uploads local files to the REST API, either to an inbox or to an archive path given by an
 * ENZalridex. A name clash is handled by uploading a renamed copy or a new version. Single-file
 * calls build a multipart body through Formulario and send it with the lazily resolved client. The
 * batch calls loop over the files, skip those already in the source's Procesados folder, and then
 * delete or move each uploaded file according to the stored options. A batch's outcome is folded
 * into one IActionResult with status 200, 400 or 207. The last reply text and the last generated
 * name are kept in static fields shared by every instance.
 */
using GarriNor.ApiClient;
using GarriNor.ApiClient.Providers;
using GarriNor.Dtos.Document;
using GarriNor.Dtos.Folder;
using GarriNor.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace GarriNor.Clases
{
    /// <summary>
    /// Uploads to an inbox or to an archive path. The client is taken from Program.ServiceProvider
    /// at the first call, so the controller can be built before the provider exists.
    /// </summary>
    public class UploadController
    {
        /// <summary>
        /// These fields are static, so every instance and thread writes the same ones. Each upload
        /// call overwrites jsonResponse with its reply text, and RenameVersionAsync overwrites
        /// newname.
        /// </summary>
        public static string lastFileUploadedID = string.Empty;
        public static string jsonResponse = string.Empty;
        public static string newname = string.Empty;

        private IClientProvider clientProvider;
        /// <summary>
        /// The client is resolved on first use and then kept, so the same client serves the
        /// instance's later calls.
        /// </summary>
        private IClientProvider Client => clientProvider ?? (clientProvider = Program.ServiceProvider.GetRequiredService<IClientProvider>());

        /// <summary>
        /// Throws when the file does not reach the inbox.
        /// </summary>
        public async Task<DocumentDto> UploadFileToInboxAsync(IFormFile file, int inboxId)
        {
            // No path fields are sent here, only the file part.
            HttpResponseMessage response = await Client.SendAsync(HttpMethod.Post, "api/inboxes/" + inboxId + "/documents", Formulario(file));
            jsonResponse = await response.Content.ReadAsStringAsync();
            // The reply text is stored in jsonResponse before the check, so it is available after
            // a failure too.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException((int)response.StatusCode + ": " + jsonResponse);
            return JsonConvert.DeserializeObject<DocumentDto>(jsonResponse);
        }

        /// <summary>
        /// OkObjectResult with the document; BadRequestObjectResult with the server's text (which
        /// says "ya existe" on a name clash); any other answer as an ObjectResult with its code.
        /// </summary>
        public async Task<IActionResult> UploadFileToFolderAsync(IFormFile file, ENZalridex destiny)
        {
            HttpResponseMessage response = await Client.SendAsync(HttpMethod.Post, "api/documents", Formulario(file, destiny));
            jsonResponse = await response.Content.ReadAsStringAsync();
            // A 400 is kept apart because its text is what the batch upload inspects for a name
            // clash.
            if (response.IsSuccessStatusCode)
                return new OkObjectResult(JsonConvert.DeserializeObject<DocumentDto>(jsonResponse));
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                return new BadRequestObjectResult(jsonResponse);
            return new ObjectResult(jsonResponse) { StatusCode = (int)response.StatusCode };
        }

        public async Task<UploadFileToFolderResponseDto> UploadFileToFolderWithResponseAsync(IFormFile file, ENZalridex destiny)
        {
            IActionResult result = await UploadFileToFolderAsync(file, destiny);
            if (result is OkObjectResult ok)
                return new UploadFileToFolderResponseDto { apiResponse = new ApiResponseDto { Success = true, StatusCode = 200 }, doc = (DocumentDto)ok.Value };
            // The cast holds because both error results derive from ObjectResult. A missing status
            // code falls back to 400.
            ObjectResult error = (ObjectResult)result;
            return new UploadFileToFolderResponseDto { apiResponse = new ApiResponseDto { Success = false, StatusCode = error.StatusCode ?? 400, ErrorResult = error } };
        }

        /// <summary>
        /// Uploads the file under a new name: the rename suffix of the options and a time stamp before
        /// the extension. Throws when that upload fails too.
        /// </summary>
        public async Task<UploadFileToFolderResponseDto> RenameVersionAsync(string filePath, ENZalridex destiny)
        {
            string sufijo = new OptionsController().getOptions().Rename;
            // For example, informe.pdf with the suffix _v becomes informe_v_ followed by a
            // 17-digit stamp of date, time and milliseconds, and then .pdf.
            newname = Path.GetFileNameWithoutExtension(filePath) + sufijo + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(filePath);
            UploadFileToFolderResponseDto respuesta;
            // The stream stays open until the awaited upload completes, because the multipart
            // content reads from it while sending.
            using (FileStream fs = File.OpenRead(filePath))
            {
                FormFile formFile = new FormFile(fs, 0, fs.Length, "archivo", newname)
                {
                    Headers = new HeaderDictionary(),
                    ContentType = FormFileProvider.GetContentType(filePath)
                };
                respuesta = await UploadFileToFolderWithResponseAsync(formFile, destiny);
            }
            // ErrorResult.Value holds the server's reply text, which becomes the exception
            // message.
            if (!respuesta.apiResponse.Success)
                throw new HttpRequestException(respuesta.apiResponse.ErrorResult.Value.ToString());
            return respuesta;
        }

        /// <summary>
        /// The id of the stored document with the same name (and category, type and year where
        /// given); 0 when there is none.
        /// </summary>
        public Task<int> GetDocumentIdSameName(DocumentDto document)
        {
            // Only the name is escaped; the ids are appended as they are. GetAsync throws on a
            // failed status.
            return Client.GetAsync<int>("api/documents/same-name?name=" + Uri.EscapeDataString(document.Name)
                + "&categoryId=" + document.CategoryId + "&typeId=" + document.TypeId + "&year=" + document.Year);
        }

        /// <summary>
        /// A new version of documentId; null when the server refuses it.
        /// </summary>
        public async Task<DocumentDto> UploadVersionNoInbox(int documentId, IFormFile file, ENZalridex destiny, string versionDescription)
        {
            MultipartFormDataContent contenido = Formulario(file, destiny);
            // The description is sent as one more text field after the path fields; a null
            // description becomes empty.
            contenido.Add(new StringContent(versionDescription ?? ""), "description");
            HttpResponseMessage response = await Client.SendAsync(HttpMethod.Post, "api/documents/" + documentId + "/versions", contenido);
            jsonResponse = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                CLogs.writeError("No se ha podido crear la versión del documento " + documentId + ": " + jsonResponse);
                return null;
            }
            return JsonConvert.DeserializeObject<DocumentDto>(jsonResponse);
        }

        /// <summary>
        /// The document with its share Link filled.
        /// </summary>
        public async Task<DocumentDto> ShareDocumentAsync(int documentId)
        {
            HttpResponseMessage response = await Client.SendAsync(HttpMethod.Post, "api/documents/" + documentId + "/share");
            string cuerpo = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException((int)response.StatusCode + ": " + cuerpo);
            return JsonConvert.DeserializeObject<DocumentDto>(cuerpo);
        }

        /// <summary>
        /// Each file to the inbox; after an upload the file is deleted when the delete option is
        /// "true", else moved to source\Procesados. Files already under Procesados are left.
        /// </summary>
        public async Task<IActionResult> UploadMultipleFilesToInboxAsync(FileInfo[] files, int inboxId, string source)
        {
            MultipleUploadResultDto resultado = new MultipleUploadResultDto();
            // The options are read once per batch, so a change made during the loop does not apply
            // to it.
            ENOpciones opciones = new OptionsController().getOptions();
            foreach (FileInfo file in files)
            {
                // Skipping files under Procesados means files moved there by an earlier run are
                // not uploaded again when the list includes that subfolder.
                if (EnProcesados(file, source))
                    continue;
                try
                {
                    // The stream is closed once the upload has been awaited, before the file is
                    // moved or deleted, which an open handle would block.
                    using (FileStream fs = file.OpenRead())
                        await UploadFileToInboxAsync(FormularioDe(fs, file), inboxId);
                    CLogs.write(file.FullName + " subido correctamente a Zalridex");
                    resultado.UploadedFiles.Add(file.Name);
                    // Only the exact text "true" deletes the file. Any other value, empty
                    // included, moves it to Procesados.
                    Procesar(file, source, opciones.Delete == "true");
                }
                catch (Exception ex)
                {
                    CLogs.writeError("El archivo " + file.FullName + " no se ha podido subir a Zalridex: " + ex.Message);
                    resultado.FailedFiles.Add(file.Name);
                }
            }
            return Resultado(resultado);
        }

        /// <summary>
        /// Each file to the archive path. A name that exists there is uploaded renamed when the
        /// rename option is set, else as a new version of the stored document. After an upload the
        /// file is deleted when the delete option is "true" or empty, else moved to Procesados.
        /// </summary>
        public async Task<IActionResult> UploadMultipleFilesToFolderAsync(FileInfo[] files, ENZalridex destiny)
        {
            MultipleUploadResultDto resultado = new MultipleUploadResultDto();
            ENOpciones opciones = new OptionsController().getOptions();
            foreach (FileInfo file in files)
            {
                // Same Procesados check as in the inbox batch, made against the path's source
                // folder.
                if (EnProcesados(file, destiny.Origen))
                    continue;
                try
                {
                    IActionResult respuesta;
                    using (FileStream fs = file.OpenRead())
                        respuesta = await UploadFileToFolderAsync(FormularioDe(fs, file), destiny);

                    bool subido = respuesta is OkObjectResult;
                    // A 400 whose text reports an existing name is retried as a rename or as a new
                    // version. Any other failure is logged with the reply text and counted as
                    // failed.
                    if (respuesta is BadRequestObjectResult bad && YaExiste(bad.Value.ToString()))
                        subido = await SubirComoVersion(file, destiny, opciones);
                    else if (!subido)
                        CLogs.writeError("El archivo " + file.FullName + " no se ha podido subir a Zalridex: " + ((ObjectResult)respuesta).Value);

                    if (subido)
                    {
                        CLogs.write(file.FullName + " subido correctamente a Zalridex");
                        resultado.UploadedFiles.Add(file.Name);
                        // Unlike in the inbox batch, an empty delete option also deletes the file
                        // here.
                        Procesar(file, destiny.Origen, opciones.Delete == "true" || opciones.Delete == string.Empty);
                    }
                    else
                        resultado.FailedFiles.Add(file.Name);
                }
                catch (Exception ex)
                {
                    CLogs.writeError("El archivo " + file.FullName + " no se ha podido subir a Zalridex: " + ex.Message);
                    resultado.FailedFiles.Add(file.Name);
                }
            }
            return Resultado(resultado);
        }

        public Task<bool> IsPathValid(ENZalridex destiny)
        {
            return new FolderController(Client).IsPathValidAsync(destiny);
        }

        public Task<bool> IsPathValid(ENDownload destiny)
        {
            return new FolderController(Client).IsPathValidAsync(destiny);
        }

        public Task<bool> HasPathRequiredKeywordsAsync(ENZalridex destiny)
        {
            return new FolderController(Client).HasPathRequiredKeywordsAsync(destiny);
        }

        private async Task<bool> SubirComoVersion(FileInfo file, ENZalridex destiny, ENOpciones opciones)
        {
            // A non-empty rename suffix chooses a renamed upload. RenameVersionAsync throws on
            // failure, and the caller's catch then counts the file as failed.
            if (opciones.Rename != string.Empty)
            {
                await RenameVersionAsync(file.FullName, destiny);
                return true;
            }
            // Ids that do not parse as numbers are left unset in the lookup key, so only the ids
            // that parse narrow the search.
            DocumentDto clave = new DocumentDto { Id = 0, Name = file.Name };
            if (int.TryParse(destiny.CategoriaID, out int categoria)) clave.CategoryId = categoria;
            if (int.TryParse(destiny.TipoID, out int tipo)) clave.TypeId = tipo;
            if (int.TryParse(destiny.Anyo, out int anyo)) clave.Year = anyo;
            int documentId = await GetDocumentIdSameName(clave);
            using (FileStream fs = file.OpenRead())
            {
                // The form field here is named "uploadDocument" instead of "archivo".
                FormFile formFile = FormularioDe(fs, file, "uploadDocument");
                // A null reply, meaning the server refused the version, counts as not uploaded.
                return await UploadVersionNoInbox(documentId, formFile, destiny, "Versión creada automáticamente desde Zalridex Desktop") != null;
            }
        }

        private static bool YaExiste(string texto)
        {
            // Upper-casing the text makes the check ignore case, for replies in Spanish or in
            // English.
            return texto.ToUpper().Contains("YA EXISTE") || texto.ToUpper().Contains("ALREADY EXISTS");
        }

        /// <summary>
        /// For example, 3 files with 1 failure give 207 with both lists. No failures give 200, even
        /// when every file was skipped, with the text "0 archivos subidos correctamente."
        /// </summary>
        private static IActionResult Resultado(MultipleUploadResultDto resultado)
        {
            if (resultado.FailedFiles.Count == 0)
                return new OkObjectResult(resultado.UploadedFiles.Count + " archivos subidos correctamente.");
            if (resultado.UploadedFiles.Count == 0)
                return new BadRequestObjectResult("No se pudo subir ninguno de los archivos: " + string.Join(", ", resultado.FailedFiles));
            return new ObjectResult(resultado) { StatusCode = 207 };
        }

        private static bool EnProcesados(FileInfo file, string source)
        {
            // Separators are unified and the source's trailing slash is dropped, so the source
            // C:\In\ and the file C:\In\Procesados\a.pdf match on C:/In/Procesados/. The match is
            // case-sensitive.
            return file.FullName.Replace('\\', '/').Contains(source.Replace('\\', '/').TrimEnd('/') + "/Procesados/");
        }

        private static void Procesar(FileInfo file, string source, bool borrar)
        {
            if (borrar)
            {
                File.Delete(file.FullName);
                return;
            }
            string procesados = Path.Combine(source, "Procesados");
            Directory.CreateDirectory(procesados);
            // getNextVersion keeps an earlier file from being overwritten: a second a.pdf lands as
            // a_1.pdf.
            File.Move(file.FullName, Path.Combine(procesados, CUtils.getNextVersion(file.Name, procesados)));
        }

        private static FormFile FormularioDe(FileStream fs, FileInfo file, string campo = "archivo")
        {
            // The form file wraps the caller's open stream without copying it, so that stream must
            // stay open until the upload finishes.
            return new FormFile(fs, 0, fs.Length, campo, file.Name)
            {
                Headers = new HeaderDictionary(),
                ContentType = FormFileProvider.GetContentType(file.FullName)
            };
        }

        private static MultipartFormDataContent Formulario(IFormFile file, ENRuta ruta = null)
        {
            MultipartFormDataContent contenido = new MultipartFormDataContent();
            StreamContent fichero = new StreamContent(file.OpenReadStream());
            // Parse throws on a malformed content type. An empty content type falls back to
            // application/octet-stream.
            fichero.Headers.ContentType = MediaTypeHeaderValue.Parse(string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType);
            // file.Name is the form field name and file.FileName is the file name sent with the
            // part.
            contenido.Add(fichero, file.Name, file.FileName);
            if (ruta != null)
            {
                // Null ids are sent as empty strings, so every path field is present in the form.
                contenido.Add(new StringContent(ruta.ArchivadorID ?? ""), "folderId");
                contenido.Add(new StringContent(ruta.CategoriaID ?? ""), "categoryId");
                contenido.Add(new StringContent(ruta.TipoID ?? ""), "typeId");
                contenido.Add(new StringContent(ruta.SubtipoID ?? ""), "subtypeId");
                contenido.Add(new StringContent(ruta.Anyo ?? ""), "year");
            }
            return contenido;
        }
    }
}
