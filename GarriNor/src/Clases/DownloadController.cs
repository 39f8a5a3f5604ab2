using GarriNor.ApiClient;
using GarriNor.Dtos.Document;
using GarriNor.Entities;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace GarriNor.Clases
{
    /// <summary>
    /// Downloads the documents of an archive path. The client is taken from Program.ServiceProvider
    /// at the first call, so the controller can be built before the provider exists.
    /// </summary>
    public class DownloadController
    {
        private IClientProvider clientProvider;
        private IClientProvider Client => clientProvider ?? (clientProvider = Program.ServiceProvider.GetRequiredService<IClientProvider>());

        /// <summary>
        /// The documents of the path created after since (all of them when since is null).
        /// </summary>
        public Task<List<DocumentListDto>> GetDocumentsByPathAsync(ENDownload destiny, DateTime? since)
        {
            string consulta = "api/documents?folderId=" + destiny.ArchivadorID + "&categoryId=" + destiny.CategoriaID
                + "&typeId=" + destiny.TipoID + "&subtypeId=" + destiny.SubtipoID + "&year=" + destiny.Anyo;
            if (since.HasValue)
                consulta += "&since=" + Uri.EscapeDataString(DateTime.SpecifyKind(since.Value, DateTimeKind.Utc).ToString("o"));
            return Client.GetAsync<List<DocumentListDto>>(consulta);
        }

        /// <summary>
        /// The document's name and content; null when it cannot be had.
        /// </summary>
        public async Task<FileDto> DownloadFileToLocalFolderAsync(int documentId, ENDownload destiny)
        {
            try
            {
                HttpResponseMessage response = await Client.SendAsync(HttpMethod.Get, "api/documents/" + documentId + "/file");
                if (!response.IsSuccessStatusCode)
                {
                    CLogs.writeError("No se ha podido descargar el documento " + documentId + ": " + (int)response.StatusCode);
                    return null;
                }
                return new FileDto
                {
                    Id = documentId,
                    Name = response.Content.Headers.ContentDisposition?.FileNameStar ?? response.Content.Headers.ContentDisposition?.FileName?.Trim('"'),
                    ContentType = response.Content.Headers.ContentType?.MediaType,
                    Stream = await response.Content.ReadAsByteArrayAsync()
                };
            }
            catch (Exception ex)
            {
                CLogs.writeError("No se ha podido descargar el documento " + documentId + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes each document into destiny.Destino; false when any could not be had or written
        /// (a name that would land outside the folder is not written).
        /// </summary>
        public async Task<bool> DownloadMultipleFilesToLocalFolderAsync(List<DocumentListDto> files, ENDownload destiny)
        {
            bool correcto = true;
            string carpeta = Path.GetFullPath(destiny.Destino);
            foreach (DocumentListDto documento in files)
            {
                FileDto fichero = await DownloadFileToLocalFolderAsync(documento.Id, destiny);
                string destino = fichero == null ? null : Path.GetFullPath(Path.Combine(carpeta, fichero.Name ?? ""));
                if (destino == null || Path.GetDirectoryName(destino) != carpeta.TrimEnd(Path.DirectorySeparatorChar))
                {
                    correcto = false;
                    continue;
                }
                try
                {
                    Directory.CreateDirectory(carpeta);
                    File.WriteAllBytes(destino, fichero.Stream);
                    CLogs.write(destino + " descargado correctamente desde Zalridex.");
                }
                catch (Exception ex)
                {
                    CLogs.writeError("No se ha podido guardar " + destino + ": " + ex.Message);
                    correcto = false;
                }
            }
            return correcto;
        }
    }
}
