/*
 * Searches the archive for every value listed in a text file and offers to download the matches.
 * The constructor reads the file and runs one SOAP search per value against the chosen path and
 * keyword. It collects the hits in encontrados, keyed by document id, and the label reports the
 * count. The download button hands encontrados and the stored options to DescargaMasivaArchivos,
 * and this dialog closes once that one is done.
 */
using GarriNor.Clases;
using GarriNor.Entities;
using GarriNor.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// Finds, through the SOAP service's search, the documents of the chosen path whose keyword holds
    /// each value listed in the file origen (one a line), shows how many there are and hands them to
    /// DescargaMasivaArchivos, which downloads them into carpetaDestino.
    /// </summary>
    public class BusquedaDocumentos : Form
    {
        private readonly Label lbl_resultado;
        private readonly Button bt_descargar;
        /// <summary>
        /// Maps document id to name. Keying by id merges a document matched by several values into
        /// one entry, and the last name read wins.
        /// </summary>
        private readonly Dictionary<string, string> encontrados = new Dictionary<string, string>();
        private readonly string carpetaDestino;
        /// <summary>
        /// Download options are only stored here and passed unchanged to DescargaMasivaArchivos.
        /// </summary>
        private readonly bool descargarPrincipal, descargarAdjuntos, descargarRelacionados, descargarXML, historico, renombrado;
        private readonly string tConocimiento;

        public BusquedaDocumentos(string origen, string keywordText, string archivadorId, string categoriaId, string tipoId, string subtipoId, string fechaCrea, string anyo, string keywordId, string keywordTable, string carpetaDestino, bool descargarPrincipal, bool descargarAdjuntos, bool descargarRelacionados, bool descargarXML, bool historico, bool renombrado, string tConocimiento, string extra)
        {
            this.carpetaDestino = carpetaDestino;
            this.descargarPrincipal = descargarPrincipal;
            this.descargarAdjuntos = descargarAdjuntos;
            this.descargarRelacionados = descargarRelacionados;
            this.descargarXML = descargarXML;
            this.historico = historico;
            this.renombrado = renombrado;
            this.tConocimiento = tConocimiento;

            Text = "Búsqueda de documentos";
            ClientSize = new Size(420, 130);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Resources.DigitalLogin_desktop;
            lbl_resultado = new Label { Location = new Point(12, 15), Size = new Size(396, 60) };
            bt_descargar = new Button { Text = "Descargar", Location = new Point(232, 90), Width = 85 };
            Button bt_cancelar = new Button { Text = "Cancelar", Location = new Point(323, 90), Width = 85, DialogResult = DialogResult.Cancel };
            bt_descargar.Click += bt_descargar_Click;
            Controls.AddRange(new Control[] { lbl_resultado, bt_descargar, bt_cancelar });
            CancelButton = bt_cancelar;

            // The whole search runs inside the constructor, so building the form waits for every
            // service call. A failure while reading the file, calling the service or parsing JSON
            // keeps the hits found before it and shows the error in the label.
            try
            {
                // Each line is trimmed and blank lines are dropped: the lines "A1", "  " and " B2
                // " give two searches, for "A1" and "B2".
                Buscar(File.ReadAllLines(origen).Select(v => v.Trim()).Where(v => v != string.Empty), keywordText, archivadorId, categoriaId, tipoId, subtipoId, fechaCrea, anyo, keywordId, keywordTable);
                lbl_resultado.Text = "Se han encontrado " + encontrados.Count + " documentos con " + keywordText + ".";
            }
            catch (Exception ex)
            {
                CLogs.writeError("Error en la búsqueda de documentos: " + ex.Message);
                lbl_resultado.Text = "No se ha podido realizar la búsqueda: " + ex.Message;
            }
            // With no hits, the dialog offers only Cancel.
            bt_descargar.Enabled = encontrados.Count > 0;
        }

        /// <summary>
        /// One search a value; the answer is a JSON list of documents (Id, Name).
        /// </summary>
        private void Buscar(IEnumerable<string> valores, string keywordText, string archivadorId, string categoriaId, string tipoId, string subtipoId, string fechaCrea, string anyo, string keywordId, string keywordTable)
        {
            // Credentials come from the stored client config and go into AuthValue, which this one
            // service instance uses for every search.
            ENCliente cliente = new ClientController().GetClientConfig();
            using (Zalridex.ZalriDex ws = new Zalridex.ZalriDex())
            {
                ws.AuthValue = new Zalridex.Auth { clientname = "", username = cliente.Email, password = cliente.Password, product = "ZalriDex" };
                foreach (string valor in valores)
                {
                    // Each value gets its own query. Empty path ids add no criterion, so with only
                    // archivadorId set the search is limited by folder alone.
                    StringBuilder xml = new StringBuilder("<Search>");
                    Criterio(xml, "Entity", archivadorId);
                    Criterio(xml, "Category", categoriaId);
                    Criterio(xml, "Type", tipoId);
                    Criterio(xml, "Subtype", subtipoId);
                    Criterio(xml, "Year", anyo);
                    // fechaCrea is appended unescaped as given, so it has to be a ready Criteria
                    // fragment or empty.
                    xml.Append(fechaCrea);
                    // extra joins keywordId and keywordTable with a hyphen: "7" and "T" give
                    // extra='7-T'. Escape turns quotes, ampersands and angle brackets in it and in
                    // the value into entities.
                    xml.Append("<Criteria field='Keyword' type='keyword' operator='equal' extra='" + SecurityElement.Escape(keywordId + "-" + keywordTable) + "'>" + SecurityElement.Escape(valor) + "</Criteria>");
                    xml.Append("</Search>");
                    // A null JSON answer counts as no documents.
                    foreach (CJson documento in JsonConvert.DeserializeObject<List<CJson>>(ws.search(xml.ToString())) ?? new List<CJson>())
                        encontrados[documento.Id] = documento.Name;
                }
            }
        }

        /// <summary>
        /// Adds an id criterion only for a non-null, non-empty value, escaped the same way.
        /// </summary>
        private static void Criterio(StringBuilder xml, string campo, string valor)
        {
            if (!string.IsNullOrEmpty(valor))
                xml.Append("<Criteria field='" + campo + "' type='id' operator='equal' extra=''>" + SecurityElement.Escape(valor) + "</Criteria>");
        }

        private void bt_descargar_Click(object sender, EventArgs e)
        {
            // The form is hidden while the download dialog runs modally, then closed when it
            // returns.
            Hide();
            using (DescargaMasivaArchivos descarga = new DescargaMasivaArchivos(carpetaDestino, encontrados, encontrados.Count, descargarPrincipal, descargarAdjuntos, descargarRelacionados, descargarXML, historico, renombrado, tConocimiento))
                descarga.ShowDialog();
            Close();
        }
    }
}
