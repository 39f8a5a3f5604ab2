/*
 * Shows a borderless progress window while a background thread downloads a batch of files through
 * DownloadController_OLD, then reports how many succeeded and lists any that failed. One
 * constructor asks CZalridexService for the file list by task id and splits each entry on ';' into
 * a dictionary; the other receives the dictionary and every download option directly. Both start
 * an STA background thread that runs the download, shows the result dialogs from that thread and
 * then closes the form through Invoke. Mouse handlers let the user drag the window and minimize
 * it, and the minimize picture box changes its image with the mouse state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarriNor.Clases;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace GarriNor.Formularios
{
    public class DescargaMasivaArchivos : Form
    {
        //Drag Form
        Boolean dragging = false;
        /// <summary>
        /// Screen position of the cursor when the drag started; each MouseMove measures the offset
        /// from it.
        /// </summary>
        Point dragCursorPoint;
        /// <summary>
        /// Form location when the drag started; the offset is added to this, not to the current
        /// location, so moves do not accumulate.
        /// </summary>
        Point dragFormPoint;
        private int nArchivos;
        /// <summary>
        /// Passed to the service and the download controller as the historical flag.
        /// </summary>
        private bool hist;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label info;
        private System.Windows.Forms.PictureBox pbMinimize;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Replaced by the list the download controller returns; its Count is the success total
        /// shown to the user.
        /// </summary>
        ArrayList downloadedFiles = new ArrayList();
        private string task_Id = "";
        /// <summary>
        /// Resolved from the application's service provider when the form is built;
        /// GetRequiredService throws if no CZalridexService is registered.
        /// </summary>
        private CZalridexService zalridexService = Program.ServiceProvider.GetRequiredService<CZalridexService>();

        public DescargaMasivaArchivos(string taskId, string historico, string ruta, bool descargarAdjuntos, bool descargarRelacionados)
        {
            InitializeComponent();
            task_Id = taskId;
            // Only the exact lowercase string "true" sets the flag; any other value leaves hist
            // false.
            if (historico.Equals("true"))
            {
                this.hist = true;
            }
            Thread thread = new Thread(() => task(ruta, descargarAdjuntos, descargarRelacionados )) { IsBackground = true };
            // STA is set because this thread shows MessageBox and a modal MostrarArchivos dialog
            // itself, and WinForms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public DescargaMasivaArchivos(string ruta, Dictionary<string, string> files, int archivos, bool descargarPrincipal, bool descargarAdjuntos, bool descargarRelacionados, bool descargarXML, bool historico, bool searchKeywordValue, string keywordRenombrado)
        {
            InitializeComponent();
            this.hist = historico;
            this.nArchivos = archivos;
            Thread thread = new Thread(() => taskGarlavik(ruta, files, descargarPrincipal, descargarAdjuntos, descargarRelacionados, descargarXML, searchKeywordValue, keywordRenombrado)) { IsBackground = true};
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void taskGarlavik(string ruta, Dictionary<string, string> files, bool descargarPrincipal, bool descargarAdjuntos, bool descargarRelacionados, bool descargarXML, bool searchKeywordValue, string keywordRenombrado)
        {
            DownloadController_OLD downloadController = new DownloadController_OLD(files, ruta );
            ArrayList erroneos = new ArrayList();
            // The controller fills erroneos by reference with the entries it could not download,
            // alongside the returned successes.
            downloadedFiles = downloadController.downloadFilesWithRoute(ref erroneos, descargarPrincipal, descargarAdjuntos, descargarRelacionados, descargarXML, hist, searchKeywordValue, keywordRenombrado);
            // With zero successes only the error message appears and the failure list is not
            // shown, even if erroneos has entries.
            if (downloadedFiles.Count == 0)
            {
                MessageBox.Show("No se ha podido descargar ningún documento. Compruebe las credenciales actuales en Zalridex Desktop.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else 
            {
                MessageBox.Show("Se han descargado correctamente " + downloadedFiles.Count + " archivos.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (erroneos.Count > 0)
                {
                    String files_erroneos = "";
                    foreach (String item in erroneos)
                    {
                        // Builds one newline-separated text, e.g. failures "a" and "b" give
                        // "a\nb\n", for the MostrarArchivos dialog.
                        files_erroneos = files_erroneos + item + "\n";
                    }
                    using (MostrarArchivos erroneosMostrar = new MostrarArchivos(files_erroneos, "Archivos erróneos"))
                        erroneosMostrar.ShowDialog();
                }
            }
            // This code runs on the worker thread, so the form is closed once on the UI thread,
            // which owns it.
            Invoke(new Action(Close));

        }

        /// <summary>
        /// Task-based path: fetches the export list for task_Id, downloads with main files and XML
        /// forced on and keyword renaming off, then reports like taskGarlavik.
        /// </summary>
        private void task(string ruta, bool descargarAdjuntos, bool descargarRelacionados)
        {
            string[] objects = zalridexService.GetFilesToExport(task_Id, hist);
            
            Dictionary<string, string> files = new Dictionary<string, string>();


            for (int i = 0; i < objects.Length; i++)
            {
                string[] parts = objects[i].Split(';');
                // Each entry must be "key;value", e.g. "a;b" adds key "a" with value "b"; an entry
                // without ';' throws on parts[1], and a repeated key makes Dictionary.Add throw.
                files.Add(parts[0], parts[1]);
            }
            nArchivos = files.Count;
            DownloadController_OLD downloadController = new DownloadController_OLD(files, ruta);
            ArrayList erroneos = new ArrayList();
            // The fixed arguments are main file true, XML true, keyword search false and an empty
            // rename keyword.
            downloadedFiles = downloadController.downloadFilesWithRoute(ref erroneos, true, descargarAdjuntos, descargarRelacionados, true, hist, false, "");
            if (downloadedFiles.Count == 0)
            {
                MessageBox.Show("No se ha podido descargar ningún documento. Compruebe las credenciales actuales en Zalridex Desktop.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else 
            {
                MessageBox.Show("Se han descargado correctamente " + downloadedFiles.Count + " archivos.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                if (erroneos.Count > 0)
                {
                    String files_erroneos = "";
                    foreach (String item in erroneos)
                    {
                        files_erroneos = files_erroneos + item + "\n";
                    }
                    using (MostrarArchivos erroneosMostrar = new MostrarArchivos(files_erroneos, "Archivos erróneos"))
                        erroneosMostrar.ShowDialog();
                }
            }
            Invoke(new Action(Close));
        }

        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            dragCursorPoint = Cursor.Position;
            dragFormPoint = this.Location;
        }

        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Example: drag started with the cursor at (100,100) and the form at (10,10); the
                // cursor at (130,120) gives dif (30,20) and the form moves to (40,30).
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                this.Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }

        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void pbMinimize_MouseMove(object sender, MouseEventArgs e)
        {
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_over;
        }

        private void pbMinimize_MouseLeave(object sender, EventArgs e)
        {
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_reposo;
        }

        private void pbMinimize_MouseHover(object sender, EventArgs e)
        {
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_over;
        }

        private void pbMinimize_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_press;
        }

        private void pbMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_press;
            // The window has no border, so this picture box stands in for the usual minimize
            // button.
            this.WindowState = FormWindowState.Minimized;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label, the marquee progress bar and the minimize box, and hooks the drag
        /// handlers to the form itself because a borderless form has no title bar to drag.
        /// </summary>
        private void InitializeComponent()
        {
            this.info = new System.Windows.Forms.Label();
            this.pbMinimize = new System.Windows.Forms.PictureBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // info
            // 
            this.info.AutoSize = true;
            this.info.BackColor = System.Drawing.Color.Transparent;
            this.info.Font = new System.Drawing.Font("Source Sans Pro", 10F);
            this.info.ForeColor = System.Drawing.Color.Black;
            this.info.Location = new System.Drawing.Point(30, 69);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(148, 18);
            this.info.TabIndex = 4;
            this.info.Text = "Descargando archivos...";
            // 
            // pbMinimize
            // 
            this.pbMinimize.BackColor = System.Drawing.Color.Transparent;
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_reposo;
            this.pbMinimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbMinimize.Location = new System.Drawing.Point(506, -1);
            this.pbMinimize.Name = "pbMinimize";
            this.pbMinimize.Size = new System.Drawing.Size(36, 25);
            this.pbMinimize.TabIndex = 46;
            this.pbMinimize.TabStop = false;
            this.pbMinimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_MouseClick);
            this.pbMinimize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_MouseDown);
            this.pbMinimize.MouseLeave += new System.EventHandler(this.pbMinimize_MouseLeave);
            this.pbMinimize.MouseHover += new System.EventHandler(this.pbMinimize_MouseHover);
            this.pbMinimize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_MouseMove);
            
            progressBar.Location = new System.Drawing.Point(34, 90);
            progressBar.MarqueeAnimationSpeed = 50;
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(471, 23);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 47;

            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GarriNor.Properties.Resources.fondo_transfer;
            this.ClientSize = new System.Drawing.Size(541, 186);
            this.Controls.Add(progressBar);
            this.Controls.Add(this.pbMinimize);
            this.Controls.Add(this.info);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DescargaMasivaArchivos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfiriendo archivos";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
