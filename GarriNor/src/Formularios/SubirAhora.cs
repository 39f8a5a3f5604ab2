/*
 * Uploads files from local folders through a borderless form. The constructor starts a background
 * STA thread that runs uploadTaskNow. That method lists the scan directories and sends their files
 * to Azure blob storage through uploadMultipleFiles, then lists the other configured directories
 * and posts their files to a web endpoint through uploadZalridex, which hands name clashes to
 * checkVersions. Each result is added to listBox1 and written to CLogs, and each uploaded file is
 * then deleted or moved into a Procesados subfolder according to the Delete option. The static
 * cancelar flag is set by the Cancel picture box and read by the worker loops only between files
 * and between directories.
 */
using System;
using System.Windows.Forms;
using GarriNor.Clases;
using System.Net; 
using System.IO;
using GarriNor.Zalridex;
using System.Xml;
using Microsoft.WindowsAzure.Storage.Blob;
using GarriNor.Entities;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;

namespace GarriNor.Formularios
{
    /// <summary>
    /// Runs as an MDI child whose MdiParent must be a PanelControl, because both the finish path
    /// and the Cancel click cast it to that type.
    /// </summary>
    public class SubirAhora:Form
    {
        private Label label1;
        private ListBox listBox1;
        /// <summary>
        /// uploadMultipleFiles calls getOptions twice per file, while uploadZalridex, checkVersions
        /// and uploadTaskNow call it once per call.
        /// </summary>
        private OptionsController optionsController = new OptionsController();
        private ProgressBar progressBar1;
        private PictureBox pbCancelar;
        private Label label3;
        /// <summary>
        /// Static, so every instance of the form shares it; the constructor resets it so an earlier
        /// cancellation does not stop a new run. The worker loops read it without locking, and the
        /// click handler writes it on the UI thread.
        /// </summary>
        private static bool cancelar = false;
        DirectoriesController directoriesController = new DirectoriesController();
        ClientController clientController = new ClientController();
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;

        public SubirAhora()
        {
            InitializeComponent();
            cancelar = false;
            
            CLogs.write("Proceso de subida a Zalridex iniciado");
           
            label1.Text = "Subiendo archivos a Zalridex...";
            // Running uploadTaskNow on its own thread lets the form paint and take the Cancel
            // click while uploads block.
            Thread demoThread = new Thread(() => uploadTaskNow());
            demoThread.SetApartmentState(ApartmentState.STA);//Set the thread to STA
            // A background thread does not keep the process alive if the application exits
            // mid-upload.
            demoThread.IsBackground = true;
           
            CLogs.write("Se lanza el proceso principal");
            demoThread.Start();
        }

        /// <summary>
        /// Returns false if the connection setup fails or if any single file fails, but a file
        /// error does not stop the loop. source is the scanned root and is used both to skip its
        /// Procesados subfolder and to fill it.
        /// </summary>
        public bool uploadMultipleFiles(FileInfo[] files, string destiny, string source)
        {
            
            bool retorno = true;
            

            try
            {
                // The service proxy authenticates with the stored client e-mail and password, and
                // clientname stays empty.
                Zalridex.ZalriDex svc = new Zalridex.ZalriDex();
                Zalridex.Auth auth = new Zalridex.Auth();

                Entities.ENCliente cliente = clientController.GetClientConfig();

                auth.clientname = "";
                auth.username = cliente.Email;
                auth.password = cliente.Password;
                auth.product = "ZalriDex";
                svc.AuthValue = auth;
                //Obtenemos la información del contenedor y los datos de acceso
                string token = svc.getContainerCloudAccess();

                XmlDocument xml = new XmlDocument();
                // The reply is XML holding the container name, the shared access signature and the
                // base address. LoadXml throws on malformed text, which lands in the outer catch,
                // so no file is tried.
                xml.LoadXml(token);

                XmlNode xml_node;

                xml_node = xml.SelectSingleNode("//Container");
                // A missing node yields an empty string instead of an exception.
                string container = xml_node != null ? xml_node.InnerText : "";

                xml_node = xml.SelectSingleNode("//SharedAccessSignature");
                string signature = xml_node != null ? xml_node.InnerText : "";

                xml_node = xml.SelectSingleNode("//BaseAddress");
                string baseAddress = xml_node != null ? xml_node.InnerText : "";


                // SecurityProtocol is a static setting, so forcing TLS 1.2 here applies to every
                // later connection the process makes, not only to blob uploads.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


                // cancelar is checked before each file, so a cancel request stops the batch only
                // after the current upload finishes.
                for (int i = 0; i < files.Length && cancelar == false; i++)
                {
                    // Hidden files are skipped without any listBox1 line or log entry.
                    if ((files[i].Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        // A recursive search also lists the Procesados subfolder under source;
                        // this case-sensitive substring test keeps already processed files from
                        // being sent again.
                        if (!(files[i].FullName.Contains(source + "\\Procesados")))
                        {
                            // Errors from here on affect only this file: they are listed and
                            // logged, they make the method return false, and the loop moves on to
                            // the next file.
                            try
                            {
                                //Subimos el fichero al archivador
                                string uploadUri = baseAddress + "/" + container + "/";
                                string tree = "";
                                string filename = Path.GetFileName(files[i].FullName);
                                if (destiny.ToLower() == "scan/0" || destiny.ToLower() == "scan")
                                {
                                    switch (destiny.ToLower())
                                    {
                                        case "scan/0":
                                            tree = destiny + "/";
                                            uploadUri += tree + filename;
                                            break;
                                        case "scan":
                                            tree = destiny + "/0/";
                                            uploadUri += tree + filename;
                                            break;
                                    }
                                }
                                else
                                {
                                    tree = "scan/" + destiny + "/";
                                    uploadUri += tree + filename;
                                }

                                //Obtenemos las opciones:
                                Entities.ENOpciones opcion = optionsController.getOptions();

                                // Length is in bytes. For files under 1000 bytes the thread waits
                                // 500 ms here and again after the upload, which adds one second
                                // per small file.
                                if (files[i].Length < 1000)
                                {
                                    Thread.Sleep(500);
                                }

                                // The shared access signature goes on as the query string and
                                // authorizes the blob request, giving
                                // baseAddress/container/tree/filename?signature.
                                uploadUri += "?" + signature;
                                CloudBlockBlob blob = new CloudBlockBlob(new Uri(uploadUri));
                            
                                // Exists makes a request of its own. If the name is taken, an
                                // empty Rename overwrites that blob; otherwise the file goes up
                                // under a new name.
                                if (blob.Exists())
                                {
                                    if (opcion.Rename == string.Empty)
                                    {
                                        blob.UploadFromFile(files[i].FullName);
                                    }
                                    else
                                    {
                                        string nombre = Path.GetFileName(files[i].FullName);
                                        string fecha = "_" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff");
                                        // Example: report.pdf with Rename "_copia" becomes
                                        // report_copia_ followed by 17 UTC digits (year through
                                        // milliseconds) and then .pdf. The rebuilt URI reuses
                                        // tree, so the file lands in the same folder.
                                        string newname = Path.GetFileNameWithoutExtension(nombre) + opcion.Rename + fecha + Path.GetExtension(nombre);
                                        uploadUri = baseAddress + "/" + container + "/" + tree + newname + "?" + signature;
                                        blob = new CloudBlockBlob(new Uri(uploadUri));

                                        blob.UploadFromFile(files[i].FullName);
                                    }
                                }
                                else {
                                    // A name that is not yet taken uploads under the file's own
                                    // name.
                                    blob.UploadFromFile(files[i].FullName);
                                }

                                if (files[i].Length < 1000)
                                {
                                    Thread.Sleep(500);
                                }


                                // GetFileName wraps the path and the message together, so the log
                                // holds the file name followed by the message text.
                                CLogs.writeAzureLog(Path.GetFileName(files[i].FullName.ToString() + " subido correctamente a Zalridex"));
                                Entities.ENOpciones optionsEntity = optionsController.getOptions();

                                listBox1.Items.Add(files[i].FullName + " subido correctamente a Zalridex");

                                // Only the exact string "true" deletes. Any other value, including
                                // empty, moves the file into source\Procesados.
                                if (optionsEntity.Delete == "true")
                                {
                                    try
                                    {
                                        // A failed delete is only logged; the file still counts as
                                        // uploaded.
                                        File.Delete(files[i].FullName);
                                    }
                                    catch (Exception ex)
                                    {
                                        CLogs.writeAzureLog("Ocurrió un error al borrar el fichero despues de la subida");
                                        CLogs.writeAzureLog("Motivo: " + ex.Message);
                                    }
                                }
                                else
                                {
                                    Directory.CreateDirectory(source + "\\Procesados");
                                    string nombre = CUtils.getNextVersion(files[i].Name, source + "\\Procesados");
                                    // The target name comes from CUtils.getNextVersion for that
                                    // folder. If CreateDirectory or Move throws, the catch below
                                    // lists the file as not uploaded and the method returns false,
                                    // even though the blob was written.
                                    File.Move(files[i].FullName, source + "\\Procesados\\" + nombre);
                                }
                                
                            }
							
                            catch (Exception e)
                            {
                                listBox1.Items.Add(files[i].FullName + " no se ha podido subir a Zalridex");
                                CLogs.writeAzureLog(Path.GetFileName(files[i].FullName + " no se ha podido subir a Zalridex"));
                                CLogs.writeAzureLog("Motivo: " + e.Message+e.StackTrace);
                                retorno = false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the per-file try, such as the access request or XML
                // parsing, and these end the whole batch.
                listBox1.Items.Add("Ha ocurrido un error durante el proceso de conexión con Azure");
                CLogs.writeAzureLog("Ha ocurrido un error durante el proceso de conexión con Azure");
                CLogs.writeAzureLog("Motivo: " + e.Message);
                
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Posts one file again under a new name built from Rename and a UTC stamp.
        /// uploadZalridex calls it when the server reports the name already exists.
        /// </summary>
        private void checkVersions(string fichero, ENZalridex ddConfig)
        {
            Entities.ENCliente cliente = clientController.GetClientConfig();
            Entities.ENOpciones optionsEntity = optionsController.getOptions();

            string curLocalURL=CZalridexService.getLocalURL();
            // This is the same uploadandsave endpoint that uploadZalridex posts to, under the
            // local URL from CZalridexService.
            Uri uri = new Uri(curLocalURL + "/index.php/ZalriDexExternal/uploadandsave");
            try
            {
                //Preparamos los parametros que queramos enviar al POST
                NameValueCollection parameters = new NameValueCollection();
                parameters.Add("product", "ZalriDex");
                //nuevo nombre del fichero (si procede)
                string fecha = "_" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff");
                // Example: scan.tif with Rename "_v" is sent as scan_v_<17 UTC digits>.tif, while
                // the local file keeps its name.
                parameters.Add("newname", Path.GetFileNameWithoutExtension(fichero) + optionsEntity.Rename + fecha + Path.GetExtension(fichero));
                parameters.Add("username", cliente.Email);
                parameters.Add("password", cliente.Password);
                // Each metadata field is added only when it is non-empty, so the server gets no
                // key at all rather than a blank value.
                if (ddConfig.ArchivadorID != "")    parameters.Add("entity", ddConfig.ArchivadorID);
                if (ddConfig.CategoriaID != "")     parameters.Add("category", ddConfig.CategoriaID);
                if (ddConfig.TipoID != "")          parameters.Add("type", ddConfig.TipoID);
                if (ddConfig.SubtipoID != "")       parameters.Add("subtype", ddConfig.SubtipoID);
                if (ddConfig.Anyo != "")            parameters.Add("year", ddConfig.Anyo);

                // A fresh cookie container per call means no cookies carry over between posts, and
                // the header marks the post as an XMLHttpRequest.
                CookieContainer cookies = new CookieContainer();


                NameValueCollection header = new NameValueCollection();
                header.Add("X-Requested-With", "XMLHttpRequest");

                
                // Upload.PostFile sends the file in the form field "files" together with the
                // parameters, cookies and header.
                WebResponse response = Upload.PostFile(uri, parameters, fichero, null, "files", cookies, header);

                //leemos el resultado que nos devuelve el POST
                Stream respuesta = response.GetResponseStream();
                StreamReader sr = new StreamReader(respuesta);
                string result = sr.ReadToEnd();
                // The body is read to the end before Close, and success is judged only by whether
                // the text contains "correctamente".
                response.Close();
                //pintamos el resultado en pantalla
                if (!result.Contains("correctamente"))
                {
                    // No retry follows, and the file stays in its folder.
                    listBox1.Items.Add(fichero + " no se ha podido subir a Zalridex");
                    CLogs.writeError("El archivo " + fichero + " no se ha podido subir a Zalridex");
                    CLogs.writeError("Motivo: " + result);
                }
                else
                {
                    listBox1.Items.Add(fichero + " subido correctamente a Zalridex");
                    CLogs.writeAzureLog(Path.GetFileNameWithoutExtension(fichero) + optionsEntity.Rename + fecha + Path.GetExtension(fichero));
					
                    // Here both "true" and an empty Delete remove the file, whereas
                    // uploadMultipleFiles moves it when Delete is empty.
                    if (optionsEntity.Delete == "true" || optionsEntity.Delete == string.Empty)
                    {
                        try
                        {
                            //borramos el fichero
                            File.Delete(fichero);
                        }
                        catch (Exception ex)
                        {
                            CLogs.writeError("Ha ocurrido un error al borrar el archivo: " + ex.Message);
                            CLogs.writeError("Motivo: " + ex.Message);
                        }
                    }
                    else
                    {
                        // ddConfig.Origen is the configured root, so the file goes to the root's
                        // Procesados folder even when it came from a subfolder.
                        Directory.CreateDirectory(ddConfig.Origen + "\\Procesados");
                        //movemos el fichero a carpeta procesados.
                        string nombre = CUtils.getNextVersion(Path.GetFileName(fichero), ddConfig.Origen + "\\Procesados");
                        File.Move(fichero, ddConfig.Origen + "\\Procesados\\" + nombre);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from PostFile, from reading the reply or from the move,
                // is reported as a failed upload for this one file.
                listBox1.Items.Add(fichero + " no se ha podido subir a Zalridex");
                CLogs.writeError(e.Message + ":" + e.Message);
            }
        }


        /// <summary>
        /// Posts each file with its own name and the ENZalridex metadata, then deletes or moves it
        /// on success. Nothing is returned; outcomes are only listed and logged.
        /// </summary>
        public void uploadZalridex(FileInfo[] ficheros, ENZalridex ddConfig)
        {
            Entities.ENCliente cliente = clientController.GetClientConfig();
            Entities.ENOpciones optionsEntity = optionsController.getOptions();

            string curLocalURL = CZalridexService.getLocalURL();
            Uri uri = new Uri(curLocalURL + "/index.php/ZalriDexExternal/uploadandsave");
            for (int i = 0; i < ficheros.Length && cancelar == false; i++)
            {
                // Skips files already inside Origen\Procesados, which a recursive search would
                // otherwise send again.
                if (!ficheros[i].FullName.Contains(ddConfig.Origen + "\\Procesados"))
                {
                    //Preparamos los parametros que queramos enviar al POST
                    NameValueCollection parameters = new NameValueCollection();
                    parameters.Add("product", "ZalriDex");
                    // The first attempt keeps the file's own name; only checkVersions adds the
                    // Rename suffix.
                    parameters.Add("newname",Path.GetFileName(ficheros[i].FullName));
                    parameters.Add("username", cliente.Email);
                    parameters.Add("password", cliente.Password);
                    if (ddConfig.ArchivadorID != "") parameters.Add("entity", ddConfig.ArchivadorID);
                    if (ddConfig.CategoriaID != "") parameters.Add("category", ddConfig.CategoriaID);
                    if (ddConfig.TipoID != "") parameters.Add("type", ddConfig.TipoID);
                    if (ddConfig.SubtipoID != "") parameters.Add("subtype", ddConfig.SubtipoID);
                    if (ddConfig.Anyo != "") parameters.Add("year", ddConfig.Anyo);

					// With no Rename configured, the post asks to overwrite a same-named document;
					// with a Rename, a "ya existe" reply leads to the renamed retry below.
					if (optionsEntity.Rename == string.Empty) parameters.Add("overwrite", "1");
                    CookieContainer cookies = new CookieContainer();

                    
                    NameValueCollection header = new NameValueCollection();
                    header.Add("X-Requested-With", "XMLHttpRequest");

                    try
                    {
                        
                        WebResponse response = Upload.PostFile(uri, parameters, ficheros[i].FullName, null, "files", cookies, header);

                        //leemos el resultado que nos devuelve el POST
                        Stream respuesta = response.GetResponseStream();
                        StreamReader sr = new StreamReader(respuesta);
                        string result = sr.ReadToEnd();
                        response.Close();
                        //pintamos el resultado en pantalla
                        if (!result.Contains("correctamente"))
                        {
                            if (result.Contains("ya existe"))
                            {
                                // A clash with an empty Rename gets no listBox1 line or log entry,
                                // and the file stays in place.
                                if (optionsEntity.Rename != string.Empty)
                                {
                                    // checkVersions does its own listing, logging and delete or
                                    // move for this file.
                                    checkVersions(ficheros[i].FullName, ddConfig);
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(ficheros[i].FullName + " no se ha podido subir a Zalridex");
                                CLogs.writeError("El archivo " + ficheros[i].FullName + " no se ha podido subir a Zalridex");
                                CLogs.writeError("Motivo: " + result);
                            }
                        }
                        else
                        {
                            listBox1.Items.Add(ficheros[i].FullName + " subido correctamente a Zalridex");
                            CLogs.writeAzureLog(ficheros[i].FullName + " subido correctamente a Zalridex");
                            if (optionsEntity.Delete == "true" || optionsEntity.Delete == string.Empty)
                            {
                                try
                                {
                                    //borramos el fichero
                                    File.Delete(ficheros[i].FullName);
                                }
                                catch (Exception ex)
                                {
                                    CLogs.writeError("Ha ocurrido un error al borrar el archivo: " + ex.Message);
                                    CLogs.writeError("Motivo: " + ex.Message);
                                }
                            }
                            else
                            {
                                Directory.CreateDirectory(ddConfig.Origen + "\\Procesados");
                                //movemos el fichero a carpeta procesados.
                                string nombre = CUtils.getNextVersion(ficheros[i].Name, ddConfig.Origen + "\\Procesados");
                                // The target is the configured root's Procesados folder, with the
                                // name chosen by CUtils.getNextVersion.
                                File.Move(ficheros[i].FullName, ddConfig.Origen + "\\Procesados\\" + nombre);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are handled per file, and the loop continues with the next one.
                        listBox1.Items.Add(ficheros[i].FullName + " no se ha podido subir a Zalridex");
                        CLogs.writeError(e.TargetSite + ":" + e.Message);
                    }
                }
                
            }
        }

		/// <summary>
		/// Runs on the worker thread. It handles all scan directories through blob storage first,
		/// then all Zalridex directories through the web endpoint, and stops between directories
		/// once cancelar is set.
		/// </summary>
		private void uploadTaskNow()
        {
           
            UploadController upController = new UploadController();
            //Permetimos el acceso cruzado a los controles
            Control.CheckForIllegalCrossThreadCalls = false;
            Entities.ENOpciones options = new Entities.ENOpciones();
            // Read once, so Subdirectorios applies to every directory in both passes.
            options = optionsController.getOptions();
            //Siempre se hará la subida a azure con los directorios de escaneo
            ArrayList directorios = directoriesController.GetAllZalridexDirectories();
            directorios = directoriesController.GetAllScanDirectories();

            // Scan pass: cancelar is checked here between directories and inside
            // uploadMultipleFiles between files.
            for (int i = 0; i < directorios.Count && cancelar == false; i++)
            {
                ENDirectorioScan dir = (ENDirectorioScan)directorios[i];
                listBox1.Items.Add("----- Procesando directorio: " + dir.Origen + " -----");
                // A missing directory is only logged to CLogs, after listBox1 has already shown
                // its header line.
                if (Directory.Exists(dir.Origen))
                {
                    DirectoryInfo directory = new DirectoryInfo(dir.Origen);

                    FileInfo[] files = null;
                    if (options.Subdirectorios == "true")
                    {
                        // Subdirectorios "true" lists files recursively, including the Procesados
                        // subfolder that the upload methods filter out. Sorting by LastWriteTime
                        // uploads the oldest file first.
                        files = directory.GetFiles("*.*", SearchOption.AllDirectories).OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    else
                    {
                        files = directory.GetFiles().OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    if (files.Length != 0)
                    {
                        uploadMultipleFiles(files, dir.Destino.ToString(), dir.Origen);
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");

                    }
                }
                
                else
                {
                    CLogs.writeError("El directorio " + dir.Origen + " no existe.");
                }
            }
            directorios.Clear();
            // Second pass over the configured directories, which are sent through the web endpoint
            // instead of blob storage.
            directorios = directoriesController.GetAllZalridexDirectories();

            for (int i = 0; i < directorios.Count && cancelar == false; i++)
            {
                // Entries of this list are cast to ENZalridex, while the scan pass casts to
                // ENDirectorioScan.
                ENZalridex dir = (ENZalridex)directorios[i];
                listBox1.Items.Add("----- Procesando directorio: " + dir.Origen + " -----");
                if (Directory.Exists(dir.Origen))
                {
                    DirectoryInfo directory = new DirectoryInfo(dir.Origen);

                    FileInfo[] files = null;
                    if (options.Subdirectorios == "true")
                    {
                        files = directory.GetFiles("*.*", SearchOption.AllDirectories).OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    else
                    {
                        files = directory.GetFiles().OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    if (files.Length != 0)
                    {
                        uploadZalridex(files, dir);
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");

                    }
                }
                else
                {
                    CLogs.writeError("El directorio " + dir.Origen + " no existe.");
                }
            }
            
            // After a cancel, the click handler has already restored the parent and closed this
            // form, so these steps run only when the run was not cancelled.
            if (cancelar == false)
            {
                pbCancelar.Visible = false;
                // Switching from Marquee to Continuous stops the moving bar to show that the run
                // is finished.
                progressBar1.Style = ProgressBarStyle.Continuous;
                label1.Text = "Proceso finalizado";
                ((PanelControl)MdiParent).setSincronizar(false);
                         
				((PanelControl)MdiParent).HabilitarVisualizacion(true, true, true);
                ((PanelControl)MdiParent).HabilitarRestoVisualizacion(true, false);
            }
        }

        /// <summary>
        /// Together with the next three handlers, this swaps the picture box's background among its
        /// rest, over and pressed images so it behaves like a button.
        /// </summary>
        private void pbCancelar_MouseMove(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_over;
        }

        private void pbCancelar_MouseLeave(object sender, EventArgs e)
        {
            pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_reposo;
        }

        private void pbCancelar_MouseHover(object sender, EventArgs e)
        {
            pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_over;
        }

        private void pbCancelar_MouseDown(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_press;
        }

        private void pbCancelar_MouseClick(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_reposo;
            // Setting the flag does not interrupt the worker, which stops at its next loop check
            // after the current file.
            cancelar = true;
            ((PanelControl)MdiParent).setSincronizar(false);
            ((PanelControl)MdiParent).HabilitarVisualizacion(true, true, true);
            ((PanelControl)MdiParent).HabilitarRestoVisualizacion(true, true);
            // A Conexion form takes this form's place inside the same MDI parent and fills it
            // before this form closes.
            Conexion frmConexion = new Conexion();

            frmConexion.MdiParent = MdiParent;
            frmConexion.Dock = DockStyle.Fill;            
            frmConexion.Show();
            Close();
        }


    

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pbCancelar = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(302, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(223, 16);
            this.label1.TabIndex = 17;
            this.label1.Text = "Subiendo archivos a Zalridex...";
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Arial", 8F);
            this.listBox1.ForeColor = System.Drawing.Color.Orange;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 14;
            this.listBox1.Location = new System.Drawing.Point(231, 150);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.Size = new System.Drawing.Size(548, 228);
            this.listBox1.TabIndex = 18;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(231, 389);
            this.progressBar1.MarqueeAnimationSpeed = 30;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(548, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 21;
            // 
            // pbCancelar
            // 
            this.pbCancelar.BackColor = System.Drawing.Color.Transparent;
            this.pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_reposo;
            this.pbCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbCancelar.Location = new System.Drawing.Point(687, 420);
            this.pbCancelar.Name = "pbCancelar";
            this.pbCancelar.Size = new System.Drawing.Size(92, 27);
            this.pbCancelar.TabIndex = 22;
            this.pbCancelar.TabStop = false;
            this.pbCancelar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbCancelar_MouseClick);
            this.pbCancelar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbCancelar_MouseDown);
            this.pbCancelar.MouseLeave += new System.EventHandler(this.pbCancelar_MouseLeave);
            this.pbCancelar.MouseHover += new System.EventHandler(this.pbCancelar_MouseHover);
            this.pbCancelar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbCancelar_MouseMove);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkOrange;
            this.label3.Location = new System.Drawing.Point(301, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 19);
            this.label3.TabIndex = 23;
            this.label3.Text = "Subir ahora";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::GarriNor.Properties.Resources.icon_transfer;
            this.pictureBox1.Location = new System.Drawing.Point(231, 77);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 67);
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // SubirAhora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(860, 484);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pbCancelar);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubirAhora";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SubirAhora";
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
