/*
 * Shows a QR image decoded from a Base64 string in a borderless dialog that can be dragged by its
 * background, with an accept button and two picture links that open authenticator download pages
 * in the browser. The constructor builds the controls first, then turns off minimize and maximize,
 * then decodes the image into the QR box. The three drag fields are set on MouseDown, read on
 * MouseMove and released on MouseUp. The accept button only closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarriNor.Clases;
using GarriNor.Properties;
using System.IO;
using System.Diagnostics;

namespace GarriNor.Formularios
{
    /// <summary>
    /// Borderless dialog that shows a two-step login QR code received as Base64 image bytes, with
    /// links to two authenticator apps.
    /// </summary>
    public class DobleFactorQR : Form
    {
        private OptionsController optionsController = new OptionsController();

        //Drag form
        bool dragging = false;
        /// <summary>
        /// Both points are screen coordinates taken at MouseDown; MouseMove reads them only while
        /// dragging is true.
        /// </summary>
        Point dragCursorPoint;
        Point dragFormPoint;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pb_Aceptar;
        private System.Windows.Forms.PictureBox pb_QrCode;
        /// <summary>
        /// At (150,108) and 165×165 with a 2-pixel border, it frames the 160×160 QR box at
        /// (152,110) with a small margin on every side.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShapeQrBorder;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lbl_InstruccionesQr;
        private System.Windows.Forms.PictureBox pb_MicrosoftAuth;
        private System.Windows.Forms.PictureBox pb_GoogleAuth;
        private System.Windows.Forms.Label lbl_DescargarApp;
        private System.Windows.Forms.Label lbl_titulo;

        public DobleFactorQR(string qrBase64String)
        {
            InitializeComponent();
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            // Decoding must follow InitializeComponent, because LoadQrCode writes into pb_QrCode,
            // which is null until then.
            LoadQrCode(qrBase64String);
        }

        /// <summary>
        /// Any failure is caught and shown in a message box, and the form still opens with an empty
        /// QR box. This covers null input, invalid Base64 (FormatException), and bytes that are not
        /// a supported image.
        /// </summary>
        private void LoadQrCode(string qrBase64String)
        {
            try
            {
                // Convert the Base64 string to a byte array
                byte[] imageBytes = Convert.FromBase64String(qrBase64String);

                // The stream is left open: GDI+ reads the image from it for as long as it is shown.
                MemoryStream ms = new MemoryStream(imageBytes);
                {
                    // Convert the byte array to an Image
                    System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                    // The box uses Zoom, so any image size is scaled to fit 160×160 with its
                    // aspect ratio kept.
                    pb_QrCode.Image = image; // Set the image in the PictureBox
                }
            }
            catch (Exception ex)
            {
                // This runs inside the constructor, so the message box appears before the dialog
                // itself is on screen.
                MessageBox.Show("Error al cargar la imagen desde Base64: " + ex.Message);
            }
        }

        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            // Cursor.Position is used instead of e.Location because e.Location is relative to the
            // form, and the form moves during the drag.
            dragCursorPoint = Cursor.Position;
            dragFormPoint = this.Location;
        }

        /// <summary>
        /// The new location is the start location plus the cursor's offset since MouseDown, the
        /// same rule the download window uses.
        /// </summary>
        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                this.Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }

        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>
        /// Only closes the form and sets no DialogResult, so the caller cannot tell this from any
        /// other close.
        /// </summary>
        private void Pb_Aceptar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hover and move both show the "over" image, so the highlight returns after a press once
        /// the mouse moves again.
        /// </summary>
        private void pb_Aceptar_MouseHover(object sender, EventArgs e)
        {
            this.pb_Aceptar.BackgroundImage = global::GarriNor.Properties.Resources.b_aceptar_over;
        }

        private void pb_Aceptar_MouseDown(object sender, MouseEventArgs e)
        {
            this.pb_Aceptar.BackgroundImage = global::GarriNor.Properties.Resources.b_aceptar_press;
        }

        private void pb_Aceptar_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores the resting image, so a press followed by a drag off the button
            // does not leave it looking pressed.
            this.pb_Aceptar.BackgroundImage = global::GarriNor.Properties.Resources.b_aceptar_reposo;
        }

        private void pb_Aceptar_MouseMove(object sender, MouseEventArgs e)
        {
            this.pb_Aceptar.BackgroundImage = global::GarriNor.Properties.Resources.b_aceptar_over;
        }

        /// <summary>
        /// On .NET Framework UseShellExecute defaults to true, so starting a URL opens it in the
        /// default browser. The Google link does the same.
        /// </summary>
        private void pb_MicrosoftAuth_Click(object sender, EventArgs e)
        {
            Process link = new Process();
            ProcessStartInfo linkInfo = new ProcessStartInfo("https://www.microsoft.com/es-es/security/mobile-authenticator-app");
            link.StartInfo = linkInfo;
            link.Start();
        }

        private void pb_GoogleAuth_Click(object sender, EventArgs e)
        {
            Process link = new Process();
            ProcessStartInfo linkInfo = new ProcessStartInfo("https://support.google.com/accounts/answer/1066447?hl=es&co");
            link.StartInfo = linkInfo;
            link.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose also disposes the child controls in Controls, so only the designer's
            // components container is released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout hold layout until every control is added, and BeginInit
        /// and EndInit bracket the four picture boxes. Controls added later sit lower in the
        /// z-order, so shapeContainer1, added last and covering the whole 464×458 client area,
        /// draws the QR border behind every other control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DobleFactorQR));
            this.pb_Aceptar = new System.Windows.Forms.PictureBox();
            this.pb_QrCode = new System.Windows.Forms.PictureBox();
            this.rectangleShapeQrBorder = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lbl_InstruccionesQr = new System.Windows.Forms.Label();
            this.pb_MicrosoftAuth = new System.Windows.Forms.PictureBox();
            this.pb_GoogleAuth = new System.Windows.Forms.PictureBox();
            this.lbl_DescargarApp = new System.Windows.Forms.Label();
            this.lbl_titulo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Aceptar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_QrCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MicrosoftAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_GoogleAuth)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Aceptar
            // 
            this.pb_Aceptar.BackgroundImage = global::GarriNor.Properties.Resources.b_aceptar_reposo;
            this.pb_Aceptar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pb_Aceptar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_Aceptar.Location = new System.Drawing.Point(187, 403);
            this.pb_Aceptar.Name = "pb_Aceptar";
            this.pb_Aceptar.Size = new System.Drawing.Size(90, 27);
            this.pb_Aceptar.TabIndex = 29;
            this.pb_Aceptar.TabStop = false;
            this.pb_Aceptar.Click += new System.EventHandler(this.Pb_Aceptar_Click);
            this.pb_Aceptar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_Aceptar_MouseDown);
            this.pb_Aceptar.MouseLeave += new System.EventHandler(this.pb_Aceptar_MouseLeave);
            this.pb_Aceptar.MouseHover += new System.EventHandler(this.pb_Aceptar_MouseHover);
            this.pb_Aceptar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_Aceptar_MouseMove);
            // 
            // pb_QrCode
            // 
            this.pb_QrCode.Location = new System.Drawing.Point(152, 110);
            this.pb_QrCode.Name = "pb_QrCode";
            this.pb_QrCode.Size = new System.Drawing.Size(160, 160);
            this.pb_QrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_QrCode.TabIndex = 30;
            this.pb_QrCode.TabStop = false;
            // 
            // rectangleShapeQrBorder
            // 
            this.rectangleShapeQrBorder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rectangleShapeQrBorder.BackColor = System.Drawing.Color.Transparent;
            this.rectangleShapeQrBorder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(185)))), ((int)(((byte)(232)))));
            this.rectangleShapeQrBorder.BorderWidth = 2;
            this.rectangleShapeQrBorder.Location = new System.Drawing.Point(150, 108);
            this.rectangleShapeQrBorder.Name = "rectangleShapeQrBorder";
            this.rectangleShapeQrBorder.Size = new System.Drawing.Size(165, 165);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rectangleShapeQrBorder});
            this.shapeContainer1.Size = new System.Drawing.Size(464, 458);
            this.shapeContainer1.TabIndex = 31;
            this.shapeContainer1.TabStop = false;
            // 
            // lbl_InstruccionesQr
            // 
            this.lbl_InstruccionesQr.BackColor = System.Drawing.Color.White;
            this.lbl_InstruccionesQr.Font = new System.Drawing.Font("Source Sans Pro", 13F);
            this.lbl_InstruccionesQr.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbl_InstruccionesQr.Location = new System.Drawing.Point(80, 51);
            this.lbl_InstruccionesQr.Name = "lbl_InstruccionesQr";
            this.lbl_InstruccionesQr.Size = new System.Drawing.Size(304, 47);
            this.lbl_InstruccionesQr.TabIndex = 32;
            this.lbl_InstruccionesQr.Text = "Escanea el código con tu aplicación de autenticación en 2 pasos preferida.";
            this.lbl_InstruccionesQr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_MicrosoftAuth
            // 
            this.pb_MicrosoftAuth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_MicrosoftAuth.Image = global::GarriNor.Properties.Resources.b_authenticator_microsoft;
            this.pb_MicrosoftAuth.Location = new System.Drawing.Point(170, 335);
            this.pb_MicrosoftAuth.Name = "pb_MicrosoftAuth";
            this.pb_MicrosoftAuth.Size = new System.Drawing.Size(45, 48);
            this.pb_MicrosoftAuth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_MicrosoftAuth.TabIndex = 33;
            this.pb_MicrosoftAuth.TabStop = false;
            this.pb_MicrosoftAuth.Click += new System.EventHandler(this.pb_MicrosoftAuth_Click);
            // 
            // pb_GoogleAuth
            // 
            this.pb_GoogleAuth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_GoogleAuth.Image = global::GarriNor.Properties.Resources.b_authenticator_google;
            this.pb_GoogleAuth.Location = new System.Drawing.Point(249, 335);
            this.pb_GoogleAuth.Name = "pb_GoogleAuth";
            this.pb_GoogleAuth.Size = new System.Drawing.Size(45, 48);
            this.pb_GoogleAuth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_GoogleAuth.TabIndex = 34;
            this.pb_GoogleAuth.TabStop = false;
            this.pb_GoogleAuth.Click += new System.EventHandler(this.pb_GoogleAuth_Click);
            // 
            // lbl_DescargarApp
            // 
            this.lbl_DescargarApp.BackColor = System.Drawing.Color.White;
            this.lbl_DescargarApp.Font = new System.Drawing.Font("Source Sans Pro", 11F);
            this.lbl_DescargarApp.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbl_DescargarApp.Location = new System.Drawing.Point(28, 290);
            this.lbl_DescargarApp.Name = "lbl_DescargarApp";
            this.lbl_DescargarApp.Size = new System.Drawing.Size(409, 38);
            this.lbl_DescargarApp.TabIndex = 35;
            this.lbl_DescargarApp.Text = "Si no dispones de aplicación de autenticación, puedes descargar tanto Microsoft A" +
    "uthenticator como Google Authenticator";
            this.lbl_DescargarApp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_titulo
            // 
            this.lbl_titulo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_titulo.AutoSize = true;
            this.lbl_titulo.BackColor = System.Drawing.Color.Transparent;
            this.lbl_titulo.Font = new System.Drawing.Font("Source Sans Pro", 13F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(170)))), ((int)(((byte)(202)))));
            this.lbl_titulo.Location = new System.Drawing.Point(19, 11);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(204, 23);
            this.lbl_titulo.TabIndex = 44;
            this.lbl_titulo.Text = "Autenticación en 2 Pasos";
            // 
            // DobleFactorQR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GarriNor.Properties.Resources.fondo_qr;
            this.ClientSize = new System.Drawing.Size(464, 458);
            this.Controls.Add(this.lbl_titulo);
            this.Controls.Add(this.lbl_DescargarApp);
            this.Controls.Add(this.pb_GoogleAuth);
            this.Controls.Add(this.pb_MicrosoftAuth);
            this.Controls.Add(this.lbl_InstruccionesQr);
            this.Controls.Add(this.pb_QrCode);
            this.Controls.Add(this.pb_Aceptar);
            this.Controls.Add(this.shapeContainer1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Source Sans Pro", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DobleFactorQR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QR para la autenticación en dos pasos";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Aceptar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_QrCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MicrosoftAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_GoogleAuth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
