/*
 * Uploads files to a Zalridex destination folder from a borderless dialog. Each entry in ficheros
 * is a temporary file whose whole text is the path of one file to upload. When Save is clicked,
 * Proceso_principalAsync reads and deletes every temporary file, then uploads each path through
 * one UploadController. If the server answers 400 with an "already exists" reason, it instead
 * renames or adds a version of the same-named document. Per file it may then open the keywords
 * dialog and share the document, using the static UploadController fields that are reset for each
 * file. At the end it reports failures, shows the shared links and closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using GarriNor.Clases;
using GarriNor.Properties;
using GarriNor.Entities;
using System.Collections;
using System.Drawing;
using GarriNor.Dtos.Document;
using GarriNor.Dtos.Folder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.Extensions.DependencyInjection;
using GarriNor.ApiClient.Providers;

namespace GarriNor.Formularios
{
    public partial class SubidaZalridex : Form
    {
        /// <summary>
        /// Destination for every upload, rename and version call; its CategoriaID, TipoID and Anyo
        /// also fill the lookup used to find an existing document with the same name.
        /// </summary>
        private ENZalridex destino = new ENZalridex();
        /// <summary>
        /// Temporary files, each holding one path to upload; they are deleted on cancel, when read,
        /// after the run and again on closing.
        /// </summary>
        private string[] ficheros;
        /// <summary>
        /// Failed uploads, each stored as "path\n Motivo: reason\n" and listed in one warning after
        /// the loop.
        /// </summary>
        private ArrayList informe = new ArrayList();
        /// <summary>
        /// Each DocumentDto returned by a successful upload, rename or new version.
        /// </summary>
        private List<DocumentDto> subidos = new List<DocumentDto>();
        /// <summary>
        /// Files whose sharing threw, in the same text form as informe.
        /// </summary>
        private ArrayList informeCompartir = new ArrayList();
        /// <summary>
        /// Shared documents as "name|link" strings, handed to MostrarCompartidos.
        /// </summary>
        private ArrayList compartidos = new ArrayList();
        /// <summary>
        /// A single instance serves every file, and its static fields carry each file's result
        /// between steps.
        /// </summary>
        UploadController uploadController = new UploadController();

        /// <summary>
        /// Drag state for moving the borderless form: the cursor and form positions captured at
        /// mouse down.
        /// </summary>
        private bool dragging = false;
        private Point dragCursorPoint;
        private Point dragFormPoint;

        /// <summary>
        /// Hands the file name from ProcesoKeywords to EjecutarFormKeywordsEnHiloPrincipal, whose
        /// Invoke delegate takes no arguments.
        /// </summary>
        string fileName;

        /// <summary>
        /// Stores the file list and destination; nothing is read or uploaded until Save is clicked.
        /// </summary>
        public SubidaZalridex(string[] _ficheros, ENZalridex _destino, bool hasKw = false)
        {
            InitializeComponent();
            MaximizeBox = false;
            ficheros = _ficheros;
            destino = _destino;

            // With hasKw true the keywords box keeps its designer state; with false it is forced
            // unchecked and hidden.
            if (!hasKw)
            {
                bt_keywords.Checked = false;
                bt_keywords.Visible = false;
            }
        }        

        /// <summary>
        /// The four image handlers give the cancel button its over, rest and press looks; the click
        /// handler resets it to rest.
        /// </summary>
        private void pbCancelar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.bt_cancelar_over;
        }

        private void pbCancelar_MouseLeave(object sender, System.EventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.bt_cancelar_reposo;
        }

        private void pbCancelar_MouseHover(object sender, System.EventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.bt_cancelar_over;
        }

        private void pbCancelar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.bt_cancelar_press;
        }

        /// <summary>
        /// Cancel deletes every temporary file without reading it, so none of the paths they held
        /// are uploaded.
        /// </summary>
        private void pbCancelar_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.bt_cancelar_reposo;

            for (int a = 0; a < ficheros.Length; a++)
            {
                File.Delete(ficheros[a]);
            }

            Close();
        }

        //Los tres se usan para mover por pantalla
        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;                   // Set dragging to true 
            dragCursorPoint = Cursor.Position; // Update cursor’s X/Y 
            dragFormPoint = this.Location;     // Update form’s X/Y
        }

        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Example: pressed with the cursor at (100,100) and the form at (50,40); moving to
                // (130,90) gives dif (30,-10) and puts the form at (80,30).
                Point dif = Point.Subtract(Cursor.Position,
                  new Size(dragCursorPoint));
                Location = Point.Add(dragFormPoint,
                                   new Size(dif));
            }
        }

        /// <summary>
        /// Same hover, leave and press image swaps as the cancel button, for the close box.
        /// </summary>
        private void pbClose_MouseMove(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_over;
        }

        private void pbClose_MouseLeave(object sender, System.EventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_reposo;
        }

        private void pbClose_MouseHover(object sender, System.EventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_over;
        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_press;
        }

        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_reposo;
            // Close raises FormClosing, which deletes the temporary files.
            this.Close();
        }

        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false; // Stop dragging upon left click release 
        }

        /// <summary>
        /// Runs the whole upload on the calling thread's context, one file at a time. Each file's
        /// upload, fallback, keywords and sharing finish before the next starts.
        /// </summary>
        private async Task Proceso_principalAsync(bool compartir, bool keywords)
        {
            try
            {

                // Every temporary file is read and deleted before the first upload, so from here
                // on the paths exist only in rutas.
                ArrayList rutas = new ArrayList();

                for (int a = 0; a < ficheros.Length; a++)
                {
                    StreamReader st = new StreamReader(ficheros[a]);
                    string cadena = st.ReadToEnd();
                    rutas.Add(cadena);
                    st.Close();
                    File.Delete(ficheros[a]);
                }

                int i = 0;
                while (i < rutas.Count)
                {
                    // Cleared for each file so a previous file's ID cannot make this one look
                    // uploaded; the report, keywords and sharing steps all test
                    // lastFileUploadedID.
                    UploadController.lastFileUploadedID = string.Empty;
                    UploadController.jsonResponse = string.Empty;
                    UploadFileToFolderResponseDto uploadResponse = null;
                    // Options are read again for each file; their Rename value chooses between
                    // renaming and adding a version when the name already exists.
                    ENOpciones opciones = new OptionsController().getOptions();
                    string ruta;
                    string ruta_fixed = "";
                    string nombreArchivo = "";
                    string mensaje = "Subiendo " + nombreArchivo;
                    string error = "";

                    try
                    {
                        ruta = rutas[i].ToString();
                        // Strips line breaks and trailing spaces left in the temporary file's
                        // text, e.g. "C:\docs\a.pdf\r\n  " becomes "C:\docs\a.pdf".
                        ruta_fixed = ruta.Replace(Environment.NewLine, "");
                        ruta_fixed = ruta_fixed.TrimEnd(' ');
                      
                        nombreArchivo = Path.GetFileName(ruta_fixed);
                        mensaje = "Subiendo " + nombreArchivo;

                        // "Subiendo " takes 9 characters, so a name longer than 29 is cut: the
                        // label shows 38 characters plus "...", and shorter messages also get
                        // "...".
                        if (mensaje.Length > 38)
                        {
                            mensaje = mensaje.Substring(0, 38);
                            mensaje += "...";
                            info.Text = mensaje;
                        }
                        else
                        {
                            info.Text = mensaje + "...";
                        }

                        FileInfo fileInfo = new FileInfo(ruta_fixed);
                        using (FileStream fs = fileInfo.OpenRead())
                        {
                            // Wraps the whole open stream, from offset 0 for its full length, as
                            // form field "archivo" named after the file; the content type comes
                            // from FormFileProvider using the full path.
                            var formFile = new FormFile(fs, 0, fs.Length, "archivo", nombreArchivo)
                            {
                                Headers = new HeaderDictionary(),
                                ContentType = FormFileProvider.GetContentType(fileInfo.FullName)
                            };

                            uploadResponse = await uploadController.UploadFileToFolderWithResponseAsync(formFile, destino);
                            // On success the returned document's ID becomes the marker the later
                            // steps test.
                            if (uploadResponse.apiResponse.Success)
                            {
                                subidos.Add(uploadResponse.doc);
                                UploadController.lastFileUploadedID = uploadResponse.doc.Id.ToString();
                            }
                            else
                            {
                                // The first server reason is kept so the report shows it even when
                                // the fallback below also fails.
                                error = uploadResponse.apiResponse.ErrorResult.Value.ToString();

                                //Subir versión si ya existe el documento
                                if (uploadResponse.apiResponse.StatusCode == 400)
                                {
                                    string motivo = uploadResponse.apiResponse.ErrorResult.Value.ToString();
                                    // Matching is case-insensitive through ToUpper and accepts the
                                    // Spanish or English wording of the reason.
                                    if (motivo.ToUpper().Contains("YA EXISTE") || motivo.ToUpper().Contains("ALREADY EXISTS"))
                                    {
                                        // A non-empty Rename option sends the path to
                                        // RenameVersionAsync; otherwise the existing document is
                                        // looked up and a new version uploaded.
                                        if (opciones.Rename != string.Empty)
                                        {
                                            uploadResponse = await uploadController.RenameVersionAsync(ruta_fixed, destino);
                                            if (uploadResponse.apiResponse.Success)
                                            {
                                                subidos.Add(uploadResponse.doc);
                                                UploadController.lastFileUploadedID = uploadResponse.doc.Id.ToString();
                                            }
                                        }
                                        else
                                        {
                                            using (FileStream fs2 = fileInfo.OpenRead())
                                            {
                                                // Lookup built from Id 0 and the file name, plus
                                                // category, type and year only where destino holds a
                                                // value that parses as an int; empty or non-numeric
                                                // values stay unset.
                                                DocumentDto changesDoc = new DocumentDto
                                                {
                                                    Id = 0,
                                                    Name = formFile.FileName,
                                                };

                                                int categoriaId;
                                                if (!String.IsNullOrEmpty(destino.CategoriaID) && int.TryParse(destino.CategoriaID, out categoriaId))
                                                {
                                                    changesDoc.CategoryId = categoriaId;
                                                }

                                                int tipoId;
                                                if (!String.IsNullOrEmpty(destino.TipoID) && int.TryParse(destino.TipoID, out tipoId))
                                                {
                                                    changesDoc.TypeId = tipoId;
                                                }

                                                int anyo;
                                                if (!String.IsNullOrEmpty(destino.Anyo) && int.TryParse(destino.Anyo, out anyo))
                                                {
                                                    changesDoc.Year = anyo;
                                                }

                                                //Cojo el id del documento
                                                int documentID = Convert.ToInt32(await uploadController.GetDocumentIdSameName(changesDoc));
                                              
                                                // Note attached to the version created for a name
                                                // that already exists.
                                                string subidaAutomatica = "Versión creada automáticamente desde Zalridex Desktop";
                                                DocumentDto docResp = await uploadController.UploadVersionNoInbox(documentID, formFile, destino, subidaAutomatica);

                                                // A null result leaves lastFileUploadedID empty, so
                                                // the file is reported with the original 400 reason.
                                                if (docResp != null)
                                                {
                                                    subidos.Add(docResp);
                                                    UploadController.lastFileUploadedID = docResp.Id.ToString();
                                                    // Replaced so the sharing step reads the name of the
                                                    // versioned document.
                                                    uploadResponse.doc = docResp;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //no tiene que ver con el motivo de ser una versión
                                        CLogs.writeError("El archivo " + ruta_fixed + " no se ha podido subir a Zalridex");
                                        // A 400 without an "already exists" reason is only logged;
                                        // the file is still reported below because no ID was set.
                                        CLogs.writeError("Motivo: " + motivo);
                                    }
                                }
                            }
                        }

                        // A file that neither went up nor got a version is reported, and gets no
                        // keywords.
                        if (UploadController.lastFileUploadedID == string.Empty)
                            informe.Add(ruta_fixed + "\n Motivo: " + error + "\n");
                        
                        #region keywords
                        //KEYWORDS
                        if (keywords && UploadController.lastFileUploadedID != string.Empty)
                        {
                            // Opens the keywords dialog for this file; the entry lines run before
                            // sharing because the dialog is modal.
                            ProcesoKeywords(UploadController.jsonResponse, Path.GetFileName(ruta_fixed));
                            UploadController.newname = "";
                        }
                        #endregion

                        #region Compartir
                        // Sharing runs only for files that got an ID; a failure is recorded in
                        // informeCompartir and the loop goes on to the next file.
                        if (compartir)
                        {
                            try
                            {
                                if (UploadController.lastFileUploadedID != string.Empty)
                                {
                                    var docShared = await uploadController.ShareDocumentAsync(Convert.ToInt32(UploadController.lastFileUploadedID));
                                    // Stored as "name|link", the form MostrarCompartidos receives.
                                    compartidos.Add(uploadResponse.doc.Name + "|" + docShared.Link);
                                }
                            }
                            catch (Exception ex)
                            {
                                informeCompartir.Add(ruta_fixed + "\n Motivo: " + ex.Message + "\n");
                            }
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                        // Any exception for this file, such as a path that cannot be opened,
                        // reports it and the loop continues; error is empty when the throw came
                        // before a server answer.
                        informe.Add(ruta_fixed + "\n Motivo: " + error + "\n");
                    }

                    // With several files the bar's Maximum equals the file count and each
                    // PerformStep adds 1, e.g. 3 files give steps to 1, 2 and 3; a single file
                    // runs a marquee instead and is filled at once.
                    if (ficheros.Length != 1)
                    {
                        progressBar.PerformStep(); //Actualiza la barra
                    }
                    else
                    {
                        progressBar.Value = progressBar.Maximum; //Actualiza la barra
                    }

                    uploadResponse = null;
                    i++;
                }

                #region Informe
                // Stops the marquee started for a single file.
                progressBar.MarqueeAnimationSpeed = 0;
                info.Text = "Proceso finalizado";

                // Joins every failed entry into one warning, so the user sees a single box however
                // many files failed.
                if (informe.Count > 0)
                {
                    string c = "";

                    for (int a = 0; a < informe.Count; a++)
                    {
                        c = c + informe[a].ToString() + "\n";
                    }

                    MessageBox.Show(this, "Los siguientes archivos no se han podido subir a Zalridex: \n\n" + c, "Zalridex Desktop",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }

                if (informeCompartir.Count > 0)
                {
                    string c = "";

                    for (int a = 0; a < informeCompartir.Count; a++)
                    {
                        c = c + informeCompartir[a].ToString() + "\n";
                    }

                    MessageBox.Show(this, "Los siguientes archivos no se han podido compartir: \n\n" + c, "Zalridex Desktop",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }

                // Opens the shared links modally, owned by this form, before the form closes.
                if(compartidos.Count > 0)
                {
                    MostrarCompartidos mostrarCompartidos = new MostrarCompartidos(compartidos);
                    mostrarCompartidos.ShowDialog(this);
                }

                #endregion

                for (int a = 0; a < ficheros.Length; a++)
                {
                    File.Delete(ficheros[a]);
                }
                
                // The dialog closes on the UI thread, which owns it; its caller then ends the whole
                // application.
                this.Invoke(new System.Action(Close));
            }
            catch (Exception)
            {
                
            }
            
          
        }

        /// <summary>
        /// Same as Cancel: deletes every temporary file, then closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            for (int a = 0; a < ficheros.Length; a++)
            {
                File.Delete(ficheros[a]);
            }

            Close();
        }

        /// <summary>
        /// Loads the options and the client configuration, stores name in fileName and opens the
        /// keywords dialog.
        /// </summary>
        private void ProcesoKeywords(string datos, string name)
        {
            ENCliente cfg;
            OptionsController op = new OptionsController();
            op.getOptions();

            ClientController cc = Program.ServiceProvider.GetService<ClientController>();
            cfg = cc.GetClientConfig();

            fileName = name;

            EjecutarFormKeywordsEnHiloPrincipal();
        }

        /// <summary>
        /// On the UI thread the dialog is shown directly; from another thread the call is
        /// marshalled back first.
        /// </summary>
        private void EjecutarFormKeywordsEnHiloPrincipal()
        {
            if (this.InvokeRequired)
            {
                // Called off the UI thread, Invoke blocks the caller until the keywords dialog
                // closes. So each file's keywords are entered before it is shared and before the
                // next upload starts.
                this.Invoke(new System.Action(EjecutarFormKeywordsEnHiloPrincipal));
            }
            else
            {
                //Iniciarlo y mostrarlo en el hilo principal, en caso contrario la app se cerrará
                Keywords key = new Keywords(fileName, "http://localhost:8080/#/home", "", false);
                // Modal, so the calling upload loop waits here until the user closes it.
                key.ShowDialog();
            }
        }

        //función para eliminar el archivo temporal de KW
        public void delete_temp(string fname, string a, string c, string t, string s)
        {
            // Posts the configured email and password, the entity, category, type and subtype
            // passed as a, c, t and s, the file name and a product field to the deltemp endpoint;
            // failures are logged and not thrown.
            CLogs.write("Nombre temporal: " + fname);
            NameValueCollection nvp = new NameValueCollection();
            try
            {
                ClientController cc = Program.ServiceProvider.GetService<ClientController>();
                ENCliente cfg = cc.GetClientConfig();

                nvp.Add("username", cfg.Email);
                nvp.Add("password", cfg.Password);

                string url = GlobalConfig.servidor + "/index.php/ZalriDexExternal/deltemp";
                nvp.Add("entity", a);
                nvp.Add("category", c);
                nvp.Add("type", t);
                nvp.Add("subtype", s);
                nvp.Add("fname", fname);
                nvp.Add("product", "ZalriDex");

                CPost p = new CPost(url, nvp);
                p.DoPost();
            }
            catch (Exception ex)
            {
                CLogs.writeError("Error al tratar de borrar el archivo temporal");
                CLogs.writeError("Motivo: " + ex.Message);
            }

            // Clears the collection after the post, whether or not it succeeded.
            nvp.Clear();
        }
        /// <summary>
        /// Runs on every way the form closes, so the temporary files are deleted even when the user
        /// quits before uploading.
        /// </summary>
        private void SubidaDigitalodocu_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int a = 0; a < ficheros.Length; a++)
            {
                File.Delete(ficheros[a]);
            }
        }


        /// <summary>
        /// The hover and press handlers check Enabled so the disabled image set on click is not
        /// replaced.
        /// </summary>
        private void pbSave_MouseMove(object sender, MouseEventArgs e)
        {
            if (pbSave.Enabled == true)
            {
                pbSave.BackgroundImage = Resources.bt_save_over;
            }
        }

        private void pbSave_MouseLeave(object sender, EventArgs e)
        {
            if (pbSave.Enabled == true)
            {
                pbSave.BackgroundImage = Resources.bt_save_reposo;
            }
        }

        private void pbSave_MouseHover(object sender, EventArgs e)
        {
            if (pbSave.Enabled == true)
            {
                pbSave.BackgroundImage = Resources.bt_save_over;
            }
        }

        private void pbSave_MouseDown(object sender, MouseEventArgs e)
        {
            if (pbSave.Enabled == true)
            {
                pbSave.BackgroundImage = Resources.bt_save_press;
            }
        }

        /// <summary>
        /// Disables Save and both checkboxes first, so Save cannot start a second run and the
        /// options cannot change during this one.
        /// </summary>
        private async void pbSave_MouseClick(object sender, MouseEventArgs e)
        {
            pbSave.Enabled = false;
            pbSave.BackgroundImage = Resources.bt_save_disabled;
            bt_compartir.Enabled = false;
            bt_keywords.Enabled = false;

            // One file uses an animated marquee because there is nothing to count; several files
            // set Maximum to the count for step-by-step progress.
            if (ficheros.Length == 1)
            {
                progressBar.Style = ProgressBarStyle.Marquee;
                progressBar.MarqueeAnimationSpeed = 30;
            }
            else
            {
                progressBar.Maximum = ficheros.Length;
            }

            // The run is awaited on the UI thread: the requests wait without blocking it, and the
            // label, the bar, the message boxes and MostrarCompartidos are all handled on it.
            await Proceso_principalAsync(bt_compartir.Checked, bt_keywords.Checked);
        }

        private void pbMinimize_MouseMove(object sender, MouseEventArgs e)
        {
            pbMinimize.BackgroundImage = Resources.b_minimize_over;
        }

        private void pbMinimize_MouseLeave(object sender, EventArgs e)
        {
            pbMinimize.BackgroundImage = Resources.b_minimize_reposo;
        }

        private void pbMinimize_MouseHover(object sender, EventArgs e)
        {
            pbMinimize.BackgroundImage = Resources.b_minimize_over;
        }

        private void pbMinimize_MouseDown(object sender, MouseEventArgs e)
        {
            pbMinimize.BackgroundImage = Resources.b_minimize_press;
        }

        /// <summary>
        /// Minimizes the borderless form, since it has no system title bar.
        /// </summary>
        private void pbMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            pbMinimize.BackgroundImage = Resources.b_minimize_press;
            this.WindowState = FormWindowState.Minimized;

        }

    }
}
