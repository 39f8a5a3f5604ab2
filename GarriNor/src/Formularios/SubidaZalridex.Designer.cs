namespace GarriNor.Formularios
{
    partial class SubidaZalridex
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubidaZalridex));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.info = new System.Windows.Forms.Label();
            this.bt_compartir = new System.Windows.Forms.CheckBox();
            this.bt_keywords = new System.Windows.Forms.CheckBox();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.pbCancelar = new System.Windows.Forms.PictureBox();
            this.pbSave = new System.Windows.Forms.PictureBox();
            this.pbMinimize = new System.Windows.Forms.PictureBox();
            this.lbl_titulo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(34, 87);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(470, 25);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 2;
            // 
            // info
            // 
            this.info.AutoSize = true;
            this.info.BackColor = System.Drawing.Color.Transparent;
            this.info.Font = new System.Drawing.Font("Source Sans Pro", 10F);
            this.info.ForeColor = System.Drawing.Color.Black;
            this.info.Location = new System.Drawing.Point(31, 64);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(380, 18);
            this.info.TabIndex = 3;
            this.info.Text = "Haga click en Guardar para guardar los archivos en Zalridex";
            // 
            // bt_compartir
            // 
            this.bt_compartir.AutoSize = true;
            this.bt_compartir.BackColor = System.Drawing.Color.Transparent;
            this.bt_compartir.Font = new System.Drawing.Font("Source Sans Pro", 10F);
            this.bt_compartir.Location = new System.Drawing.Point(34, 141);
            this.bt_compartir.Name = "bt_compartir";
            this.bt_compartir.Size = new System.Drawing.Size(261, 22);
            this.bt_compartir.TabIndex = 4;
            this.bt_compartir.Text = "Compartir documento/s en Zalridex";
            this.bt_compartir.UseVisualStyleBackColor = false;
            // 
            // bt_keywords
            // 
            this.bt_keywords.AutoSize = true;
            this.bt_keywords.BackColor = System.Drawing.Color.Transparent;
            this.bt_keywords.Enabled = false;
            this.bt_keywords.Font = new System.Drawing.Font("Source Sans Pro", 10F);
            this.bt_keywords.Location = new System.Drawing.Point(34, 117);
            this.bt_keywords.Name = "bt_keywords";
            this.bt_keywords.Size = new System.Drawing.Size(152, 22);
            this.bt_keywords.TabIndex = 5;
            this.bt_keywords.Text = "Introducir Keywords ";
            this.bt_keywords.UseVisualStyleBackColor = false;
            this.bt_keywords.Visible = false;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.BackgroundImage = global::GarriNor.Properties.Resources.b_cclose_reposo;
            this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbClose.Location = new System.Drawing.Point(504, 1);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(36, 27);
            this.pbClose.TabIndex = 41;
            this.pbClose.TabStop = false;
            this.pbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseClick);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            this.pbClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseMove);
            // 
            // pbCancelar
            // 
            this.pbCancelar.BackColor = System.Drawing.Color.Transparent;
            this.pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.bt_cancelar_reposo;
            this.pbCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbCancelar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCancelar.Location = new System.Drawing.Point(336, 135);
            this.pbCancelar.Name = "pbCancelar";
            this.pbCancelar.Size = new System.Drawing.Size(92, 29);
            this.pbCancelar.TabIndex = 42;
            this.pbCancelar.TabStop = false;
            this.pbCancelar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbCancelar_MouseClick);
            this.pbCancelar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbCancelar_MouseDown);
            this.pbCancelar.MouseLeave += new System.EventHandler(this.pbCancelar_MouseLeave);
            this.pbCancelar.MouseHover += new System.EventHandler(this.pbCancelar_MouseHover);
            this.pbCancelar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbCancelar_MouseMove);
            // 
            // pbSave
            // 
            this.pbSave.BackColor = System.Drawing.Color.Transparent;
            this.pbSave.BackgroundImage = global::GarriNor.Properties.Resources.bt_save_reposo;
            this.pbSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSave.Location = new System.Drawing.Point(429, 135);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(92, 29);
            this.pbSave.TabIndex = 43;
            this.pbSave.TabStop = false;
            this.pbSave.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbSave_MouseClick);
            this.pbSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSave_MouseDown);
            this.pbSave.MouseLeave += new System.EventHandler(this.pbSave_MouseLeave);
            this.pbSave.MouseHover += new System.EventHandler(this.pbSave_MouseHover);
            this.pbSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSave_MouseMove);
            // 
            // pbMinimize
            // 
            this.pbMinimize.BackColor = System.Drawing.Color.Transparent;
            this.pbMinimize.BackgroundImage = global::GarriNor.Properties.Resources.b_minimize_reposo;
            this.pbMinimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbMinimize.Location = new System.Drawing.Point(468, 1);
            this.pbMinimize.Name = "pbMinimize";
            this.pbMinimize.Size = new System.Drawing.Size(36, 27);
            this.pbMinimize.TabIndex = 44;
            this.pbMinimize.TabStop = false;
            this.pbMinimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_MouseClick);
            this.pbMinimize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_MouseDown);
            this.pbMinimize.MouseLeave += new System.EventHandler(this.pbMinimize_MouseLeave);
            this.pbMinimize.MouseHover += new System.EventHandler(this.pbMinimize_MouseHover);
            this.pbMinimize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_MouseMove);
            // 
            // lbl_titulo
            // 
            this.lbl_titulo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_titulo.AutoSize = true;
            this.lbl_titulo.BackColor = System.Drawing.Color.Transparent;
            this.lbl_titulo.Font = new System.Drawing.Font("Source Sans Pro", 13F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.FromArgb(108, 170, 202);
            this.lbl_titulo.Location = new System.Drawing.Point(19, 11);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(185, 23);
            this.lbl_titulo.TabIndex = 47;
            this.lbl_titulo.Text = "Transfiriendo Archivos";
            // 
            // SubidaZalridex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GarriNor.Properties.Resources.fondo_transfer;
            this.ClientSize = new System.Drawing.Size(541, 181);
            this.Controls.Add(this.lbl_titulo);
            this.Controls.Add(this.pbMinimize);
            this.Controls.Add(this.pbSave);
            this.Controls.Add(this.pbCancelar);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.bt_keywords);
            this.Controls.Add(this.bt_compartir);
            this.Controls.Add(this.info);
            this.Controls.Add(this.progressBar);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Source Sans Pro", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SubidaZalridex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zalridex Desktop";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubidaDigitalodocu_FormClosing);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label info;
        private System.Windows.Forms.CheckBox bt_compartir;
        private System.Windows.Forms.CheckBox bt_keywords;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.PictureBox pbCancelar;
        private System.Windows.Forms.PictureBox pbSave;
        private System.Windows.Forms.PictureBox pbMinimize;
        private System.Windows.Forms.Label lbl_titulo;
    }
}
