using GarriNor.Dtos.Document;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace GarriNor.Clases
{
    /// <summary>
    /// The batch download of an export task: each document (id -> name) into one folder, through
    /// the REST client. Only the main documents are fetched: the attachment, related, XML and
    /// keyword-renaming flags the callers pass have nothing to fetch here.
    /// </summary>
    public class DownloadController_OLD
    {
        private readonly Dictionary<string, string> files;
        private readonly string ruta;

        public DownloadController_OLD(Dictionary<string, string> files, string ruta)
        {
            this.files = files;
            this.ruta = ruta;
        }

        /// <summary>
        /// The names written into the folder; erroneos gets the names that could not be.
        /// </summary>
        public ArrayList downloadFilesWithRoute(ref ArrayList erroneos, bool descargarPrincipal, bool descargarAdjuntos, bool descargarRelacionados, bool descargarXML, bool historico, bool searchKeywordValue, string keywordRenombrado)
        {
            ArrayList descargados = new ArrayList();
            if (!descargarPrincipal)
                return descargados;

            DownloadController downloadController = new DownloadController();
            foreach (KeyValuePair<string, string> file in files)
            {
                string nombre = Path.GetFileName(file.Value);
                FileDto documento = int.TryParse(file.Key, out int id) ? downloadController.DownloadFileToLocalFolderAsync(id, null).Result : null;
                if (documento == null || nombre == string.Empty)
                {
                    erroneos.Add(file.Value);
                    continue;
                }
                try
                {
                    Directory.CreateDirectory(ruta);
                    File.WriteAllBytes(Path.Combine(ruta, nombre), documento.Stream);
                    descargados.Add(nombre);
                }
                catch (Exception ex)
                {
                    CLogs.writeError("No se ha podido guardar " + nombre + ": " + ex.Message);
                    erroneos.Add(file.Value);
                }
            }
            return descargados;
        }
    }
}
