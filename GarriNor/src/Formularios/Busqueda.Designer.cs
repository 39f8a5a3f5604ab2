namespace GarriNor.Formularios
{
    partial class Busqueda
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.subtipo_der = new System.Windows.Forms.Button();
            this.subtipo_iz = new System.Windows.Forms.Button();
            this.tipo_der = new System.Windows.Forms.Button();
            this.tipo_iz = new System.Windows.Forms.Button();
            this.categoria_der = new System.Windows.Forms.Button();
            this.categoria_iz = new System.Windows.Forms.Button();
            this.archivador_der = new System.Windows.Forms.Button();
            this.archivador_iz = new System.Windows.Forms.Button();
            this.label_subtipo = new System.Windows.Forms.Label();
            this.label_tipo = new System.Windows.Forms.Label();
            this.label_categoria = new System.Windows.Forms.Label();
            this.label_archivador = new System.Windows.Forms.Label();
            this.cb_subtipo = new System.Windows.Forms.ComboBox();
            this.cb_tipo = new System.Windows.Forms.ComboBox();
            this.cb_categoria = new System.Windows.Forms.ComboBox();
            this.cb_archivador = new System.Windows.Forms.ComboBox();
            this.timerSearch = new System.Windows.Forms.Timer(this.components);
            this.bt_load = new System.Windows.Forms.Button();
            this.tb_origen = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_anyo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pbCancelar = new System.Windows.Forms.PictureBox();
            this.pbSave = new System.Windows.Forms.PictureBox();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.cb_historial_busqueda = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_AddHistory = new System.Windows.Forms.PictureBox();
            this.btn_DeleteHistory = new System.Windows.Forms.PictureBox();
            this.timerTyping = new System.Windows.Forms.Timer(this.components);
            this.lbl_titulo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_AddHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_DeleteHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // subtipo_der
            // 
            this.subtipo_der.Cursor = System.Windows.Forms.Cursors.Hand;
            this.subtipo_der.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtipo_der.Location = new System.Drawing.Point(457, 334);
            this.subtipo_der.Name = "subtipo_der";
            this.subtipo_der.Size = new System.Drawing.Size(21, 25);
            this.subtipo_der.TabIndex = 20;
            this.subtipo_der.Text = ">";
            this.subtipo_der.UseVisualStyleBackColor = true;
            this.subtipo_der.Click += new System.EventHandler(this.Subtipo_der_Click);
            // 
            // subtipo_iz
            // 
            this.subtipo_iz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.subtipo_iz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtipo_iz.Location = new System.Drawing.Point(436, 334);
            this.subtipo_iz.Name = "subtipo_iz";
            this.subtipo_iz.Size = new System.Drawing.Size(21, 25);
            this.subtipo_iz.TabIndex = 19;
            this.subtipo_iz.Text = "<";
            this.subtipo_iz.UseVisualStyleBackColor = true;
            this.subtipo_iz.Click += new System.EventHandler(this.Subtipo_iz_Click);
            // 
            // tipo_der
            // 
            this.tipo_der.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tipo_der.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tipo_der.Location = new System.Drawing.Point(457, 271);
            this.tipo_der.Name = "tipo_der";
            this.tipo_der.Size = new System.Drawing.Size(21, 25);
            this.tipo_der.TabIndex = 18;
            this.tipo_der.Text = ">";
            this.tipo_der.UseVisualStyleBackColor = true;
            this.tipo_der.Click += new System.EventHandler(this.Tipo_der_Click);
            // 
            // tipo_iz
            // 
            this.tipo_iz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tipo_iz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tipo_iz.Location = new System.Drawing.Point(436, 271);
            this.tipo_iz.Name = "tipo_iz";
            this.tipo_iz.Size = new System.Drawing.Size(21, 25);
            this.tipo_iz.TabIndex = 17;
            this.tipo_iz.Text = "<";
            this.tipo_iz.UseVisualStyleBackColor = true;
            this.tipo_iz.Click += new System.EventHandler(this.Tipo_iz_Click);
            // 
            // categoria_der
            // 
            this.categoria_der.Cursor = System.Windows.Forms.Cursors.Hand;
            this.categoria_der.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoria_der.Location = new System.Drawing.Point(457, 208);
            this.categoria_der.Name = "categoria_der";
            this.categoria_der.Size = new System.Drawing.Size(21, 25);
            this.categoria_der.TabIndex = 16;
            this.categoria_der.Text = ">";
            this.categoria_der.UseVisualStyleBackColor = true;
            this.categoria_der.Click += new System.EventHandler(this.Categoria_der_Click);
            // 
            // categoria_iz
            // 
            this.categoria_iz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.categoria_iz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoria_iz.Location = new System.Drawing.Point(436, 208);
            this.categoria_iz.Name = "categoria_iz";
            this.categoria_iz.Size = new System.Drawing.Size(21, 25);
            this.categoria_iz.TabIndex = 15;
            this.categoria_iz.Text = "<";
            this.categoria_iz.UseVisualStyleBackColor = true;
            this.categoria_iz.Click += new System.EventHandler(this.Categoria_iz_Click);
            // 
            // archivador_der
            // 
            this.archivador_der.Cursor = System.Windows.Forms.Cursors.Hand;
            this.archivador_der.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.archivador_der.Location = new System.Drawing.Point(457, 149);
            this.archivador_der.Name = "archivador_der";
            this.archivador_der.Size = new System.Drawing.Size(21, 25);
            this.archivador_der.TabIndex = 14;
            this.archivador_der.Text = ">";
            this.archivador_der.UseVisualStyleBackColor = true;
            this.archivador_der.Click += new System.EventHandler(this.Archivador_der_Click);
            // 
            // archivador_iz
            // 
            this.archivador_iz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.archivador_iz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.archivador_iz.Location = new System.Drawing.Point(436, 149);
            this.archivador_iz.Name = "archivador_iz";
            this.archivador_iz.Size = new System.Drawing.Size(21, 25);
            this.archivador_iz.TabIndex = 13;
            this.archivador_iz.Text = "<";
            this.archivador_iz.UseVisualStyleBackColor = true;
            this.archivador_iz.Click += new System.EventHandler(this.Archivador_iz_Click);
            // 
            // label_subtipo
            // 
            this.label_subtipo.AutoSize = true;
            this.label_subtipo.BackColor = System.Drawing.Color.Transparent;
            this.label_subtipo.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_subtipo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(170)))), ((int)(((byte)(202)))));
            this.label_subtipo.Location = new System.Drawing.Point(149, 314);
            this.label_subtipo.Name = "label_subtipo";
            this.label_subtipo.Size = new System.Drawing.Size(47, 19);
            this.label_subtipo.TabIndex = 12;
            this.label_subtipo.Text = "label1";
            // 
            // label_tipo
            // 
            this.label_tipo.AutoSize = true;
            this.label_tipo.BackColor = System.Drawing.Color.Transparent;
            this.label_tipo.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_tipo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(170)))), ((int)(((byte)(202)))));
            this.label_tipo.Location = new System.Drawing.Point(149, 249);
            this.label_tipo.Name = "label_tipo";
            this.label_tipo.Size = new System.Drawing.Size(47, 19);
            this.label_tipo.TabIndex = 11;
            this.label_tipo.Text = "label1";
            // 
            // label_categoria
            // 
            this.label_categoria.AutoSize = true;
            this.label_categoria.BackColor = System.Drawing.Color.Transparent;
            this.label_categoria.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_categoria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(170)))), ((int)(((byte)(202)))));
            this.label_categoria.Location = new System.Drawing.Point(149, 188);
            this.label_categoria.Name = "label_categoria";
            this.label_categoria.Size = new System.Drawing.Size(47, 19);
            this.label_categoria.TabIndex = 10;
            this.label_categoria.Text = "label1";
            // 
            // label_archivador
            // 
            this.label_archivador.AutoSize = true;
            this.label_archivador.BackColor = System.Drawing.Color.Transparent;
            this.label_archivador.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_archivador.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(170)))), ((int)(((byte)(202)))));
            this.label_archivador.Location = new System.Drawing.Point(150, 126);
            this.label_archivador.Name = "label_archivador";
            this.label_archivador.Size = new System.Drawing.Size(47, 19);
            this.label_archivador.TabIndex = 9;
            this.label_archivador.Text = "label1";
            // 
            // cb_subtipo
            // 
            this.cb_subtipo.Enabled = false;
            this.cb_subtipo.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_subtipo.FormattingEnabled = true;
            this.cb_subtipo.IntegralHeight = false;
            this.cb_subtipo.Location = new System.Drawing.Point(80, 335);
            this.cb_subtipo.MaxDropDownItems = 20;
            this.cb_subtipo.Name = "cb_subtipo";
            this.cb_subtipo.Size = new System.Drawing.Size(348, 23);
            this.cb_subtipo.TabIndex = 7;
            this.cb_subtipo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Cb_subtipo_KeyUp);
            // 
            // cb_tipo
            // 
            this.cb_tipo.Enabled = false;
            this.cb_tipo.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_tipo.FormattingEnabled = true;
            this.cb_tipo.IntegralHeight = false;
            this.cb_tipo.Location = new System.Drawing.Point(80, 271);
            this.cb_tipo.MaxDropDownItems = 20;
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new System.Drawing.Size(348, 23);
            this.cb_tipo.TabIndex = 5;
            this.cb_tipo.SelectionChangeCommitted += new System.EventHandler(this.Cb_tipo_SelectionChangeCommitted);
            this.cb_tipo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Cb_tipo_KeyUp);
            // 
            // cb_categoria
            // 
            this.cb_categoria.Enabled = false;
            this.cb_categoria.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_categoria.FormattingEnabled = true;
            this.cb_categoria.IntegralHeight = false;
            this.cb_categoria.Location = new System.Drawing.Point(79, 208);
            this.cb_categoria.MaxDropDownItems = 20;
            this.cb_categoria.Name = "cb_categoria";
            this.cb_categoria.Size = new System.Drawing.Size(349, 23);
            this.cb_categoria.TabIndex = 1;
            this.cb_categoria.SelectionChangeCommitted += new System.EventHandler(this.Cb_categoria_SelectionChangeCommitted);
            this.cb_categoria.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Cb_categoria_KeyUp);
            // 
            // cb_archivador
            // 
            this.cb_archivador.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_archivador.FormattingEnabled = true;
            this.cb_archivador.IntegralHeight = false;
            this.cb_archivador.Location = new System.Drawing.Point(80, 150);
            this.cb_archivador.MaxDropDownItems = 20;
            this.cb_archivador.Name = "cb_archivador";
            this.cb_archivador.Size = new System.Drawing.Size(348, 23);
            this.cb_archivador.TabIndex = 0;
            this.cb_archivador.SelectionChangeCommitted += new System.EventHandler(this.Cb_archivador_SelectedValueChangedAsync);
            this.cb_archivador.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Cb_archivador_KeyUp);
            // 
            // bt_load
            // 
            this.bt_load.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_load.Location = new System.Drawing.Point(354, 90);
            this.bt_load.Name = "bt_load";
            this.bt_load.Size = new System.Drawing.Size(22, 24);
            this.bt_load.TabIndex = 29;
            this.bt_load.Text = "...";
            this.bt_load.UseVisualStyleBackColor = true;
            this.bt_load.Click += new System.EventHandler(this.Bt_load_Click);
            // 
            // tb_origen
            // 
            this.tb_origen.BackColor = System.Drawing.Color.White;
            this.tb_origen.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_origen.Location = new System.Drawing.Point(79, 90);
            this.tb_origen.Name = "tb_origen";
            this.tb_origen.Size = new System.Drawing.Size(269, 23);
            this.tb_origen.TabIndex = 30;
            this.tb_origen.TabStop = false;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Seleccione la carpeta donde se localizarán los archivos a subir a Zalridex.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(76, 126);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 19);
            this.label1.TabIndex = 28;
            this.label1.Text = "Archivador";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(76, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 19);
            this.label3.TabIndex = 31;
            this.label3.Text = "Directorio de origen";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(75, 187);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 19);
            this.label4.TabIndex = 32;
            this.label4.Text = "Categoría ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(76, 249);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 19);
            this.label5.TabIndex = 33;
            this.label5.Text = "Tipo";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(76, 314);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 19);
            this.label6.TabIndex = 34;
            this.label6.Text = "Subtipo";
            // 
            // tb_anyo
            // 
            this.tb_anyo.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_anyo.Location = new System.Drawing.Point(433, 90);
            this.tb_anyo.Name = "tb_anyo";
            this.tb_anyo.Size = new System.Drawing.Size(43, 23);
            this.tb_anyo.TabIndex = 8;
            this.tb_anyo.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(433, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 19);
            this.label7.TabIndex = 35;
            this.label7.Text = "Año";
            // 
            // pbCancelar
            // 
            this.pbCancelar.BackColor = System.Drawing.Color.Transparent;
            this.pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_reposo;
            this.pbCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbCancelar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCancelar.Location = new System.Drawing.Point(347, 480);
            this.pbCancelar.Name = "pbCancelar";
            this.pbCancelar.Size = new System.Drawing.Size(92, 29);
            this.pbCancelar.TabIndex = 37;
            this.pbCancelar.TabStop = false;
            this.pbCancelar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PbCancelar_MouseClick);
            this.pbCancelar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbCancelar_MouseDown);
            this.pbCancelar.MouseLeave += new System.EventHandler(this.PbCancelar_MouseLeave);
            this.pbCancelar.MouseHover += new System.EventHandler(this.PbCancelar_MouseHover);
            this.pbCancelar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbCancelar_MouseMove);
            // 
            // pbSave
            // 
            this.pbSave.BackColor = System.Drawing.Color.Transparent;
            this.pbSave.BackgroundImage = global::GarriNor.Properties.Resources.b_save_reposo;
            this.pbSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSave.Location = new System.Drawing.Point(442, 480);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(92, 29);
            this.pbSave.TabIndex = 36;
            this.pbSave.TabStop = false;
            this.pbSave.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PbSave_MouseClick);
            this.pbSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbSave_MouseDown);
            this.pbSave.MouseLeave += new System.EventHandler(this.PbSave_MouseLeave);
            this.pbSave.MouseHover += new System.EventHandler(this.PbSave_MouseHover);
            this.pbSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbSave_MouseMove);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.BackgroundImage = global::GarriNor.Properties.Resources.b_cclose_reposo;
            this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Location = new System.Drawing.Point(516, 1);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(36, 27);
            this.pbClose.TabIndex = 38;
            this.pbClose.TabStop = false;
            this.pbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PbClose_MouseClick);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.PbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.PbClose_MouseHover);
            this.pbClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbClose_MouseMove);
            // 
            // cb_historial_busqueda
            // 
            this.cb_historial_busqueda.Enabled = false;
            this.cb_historial_busqueda.Font = new System.Drawing.Font("Source Sans Pro", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_historial_busqueda.FormattingEnabled = true;
            this.cb_historial_busqueda.IntegralHeight = false;
            this.cb_historial_busqueda.Location = new System.Drawing.Point(80, 402);
            this.cb_historial_busqueda.MaxDropDownItems = 20;
            this.cb_historial_busqueda.Name = "cb_historial_busqueda";
            this.cb_historial_busqueda.Size = new System.Drawing.Size(398, 23);
            this.cb_historial_busqueda.TabIndex = 39;
            this.cb_historial_busqueda.SelectionChangeCommitted += new System.EventHandler(this.Cb_historial_busqueda_SelectionChangeCommittedAsync);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Source Sans Pro", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(77, 383);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 19);
            this.label2.TabIndex = 40;
            this.label2.Text = "Rutas favoritas";
            // 
            // btn_AddHistory
            // 
            this.btn_AddHistory.BackColor = System.Drawing.Color.Transparent;
            this.btn_AddHistory.BackgroundImage = global::GarriNor.Properties.Resources.bt_anadir_reposo;
            this.btn_AddHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_AddHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AddHistory.Location = new System.Drawing.Point(192, 432);
            this.btn_AddHistory.Name = "btn_AddHistory";
            this.btn_AddHistory.Size = new System.Drawing.Size(74, 29);
            this.btn_AddHistory.TabIndex = 41;
            this.btn_AddHistory.TabStop = false;
            this.btn_AddHistory.Click += new System.EventHandler(this.Btn_AddHistory_Click);
            this.btn_AddHistory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnAddHistory_MouseDown);
            this.btn_AddHistory.MouseLeave += new System.EventHandler(this.BtnAddHistory_MouseLeave);
            this.btn_AddHistory.MouseHover += new System.EventHandler(this.BtnAddHistory_MouseHover);
            this.btn_AddHistory.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnAddHistory_MouseMove);
            // 
            // btn_DeleteHistory
            // 
            this.btn_DeleteHistory.BackColor = System.Drawing.Color.Transparent;
            this.btn_DeleteHistory.BackgroundImage = global::GarriNor.Properties.Resources.bt_eliminar_reposo;
            this.btn_DeleteHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_DeleteHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_DeleteHistory.Location = new System.Drawing.Point(281, 432);
            this.btn_DeleteHistory.Name = "btn_DeleteHistory";
            this.btn_DeleteHistory.Size = new System.Drawing.Size(86, 29);
            this.btn_DeleteHistory.TabIndex = 42;
            this.btn_DeleteHistory.TabStop = false;
            this.btn_DeleteHistory.Click += new System.EventHandler(this.Btn_DeleteHistory_Click);
            this.btn_DeleteHistory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnDeleteHistory_MouseDown);
            this.btn_DeleteHistory.MouseLeave += new System.EventHandler(this.BtnDeleteHistory_MouseLeave);
            this.btn_DeleteHistory.MouseHover += new System.EventHandler(this.BtnDeleteHistory_MouseHover);
            this.btn_DeleteHistory.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnDeleteHistory_MouseMove);
            // 
            // timerTyping
            // 
            this.timerTyping.Interval = 1000;
            this.timerTyping.Tick += new System.EventHandler(this.TimerTyping_TickAsync);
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
            this.lbl_titulo.Size = new System.Drawing.Size(215, 23);
            this.lbl_titulo.TabIndex = 43;
            this.lbl_titulo.Text = "Añadir ruta de archivación";
            // 
            // Busqueda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GarriNor.Properties.Resources.Fondo_anadir_ruta;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(553, 526);
            this.Controls.Add(this.lbl_titulo);
            this.Controls.Add(this.btn_DeleteHistory);
            this.Controls.Add(this.btn_AddHistory);
            this.Controls.Add(this.cb_historial_busqueda);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbCancelar);
            this.Controls.Add(this.pbSave);
            this.Controls.Add(this.tb_anyo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label_subtipo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cb_subtipo);
            this.Controls.Add(this.subtipo_iz);
            this.Controls.Add(this.cb_tipo);
            this.Controls.Add(this.subtipo_der);
            this.Controls.Add(this.label_tipo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tipo_iz);
            this.Controls.Add(this.cb_categoria);
            this.Controls.Add(this.tipo_der);
            this.Controls.Add(this.label_categoria);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.categoria_iz);
            this.Controls.Add(this.bt_load);
            this.Controls.Add(this.categoria_der);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_origen);
            this.Controls.Add(this.cb_archivador);
            this.Controls.Add(this.archivador_iz);
            this.Controls.Add(this.label_archivador);
            this.Controls.Add(this.archivador_der);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Source Sans Pro", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Busqueda";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zalridex";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_AddHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_DeleteHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cb_tipo;
        private System.Windows.Forms.ComboBox cb_categoria;
        private System.Windows.Forms.ComboBox cb_archivador;
        private System.Windows.Forms.ComboBox cb_subtipo;
        private System.Windows.Forms.Label label_subtipo;
        private System.Windows.Forms.Label label_tipo;
        private System.Windows.Forms.Label label_categoria;
        private System.Windows.Forms.Label label_archivador;
        private System.Windows.Forms.Button archivador_der;
        private System.Windows.Forms.Button archivador_iz;
        private System.Windows.Forms.Button subtipo_der;
        private System.Windows.Forms.Button subtipo_iz;
        private System.Windows.Forms.Button tipo_der;
        private System.Windows.Forms.Button tipo_iz;
        private System.Windows.Forms.Button categoria_der;
        private System.Windows.Forms.Button categoria_iz;
        private System.Windows.Forms.Timer timerSearch;
        private System.Windows.Forms.Button bt_load;
        private System.Windows.Forms.TextBox tb_origen;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_anyo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pbCancelar;
        private System.Windows.Forms.PictureBox pbSave;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.ComboBox cb_historial_busqueda;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox btn_AddHistory;
        private System.Windows.Forms.PictureBox btn_DeleteHistory;
        private System.Windows.Forms.Timer timerTyping;
        private System.Windows.Forms.Label lbl_titulo;
    }
}
