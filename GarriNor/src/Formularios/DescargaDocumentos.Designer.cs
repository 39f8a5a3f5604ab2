namespace GarriNor.Formularios
{
    partial class DescargaDocumentos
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescargaDocumentos));
            this.bt_load = new System.Windows.Forms.Button();
            this.tb_origen = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_subtipo = new System.Windows.Forms.ComboBox();
            this.cb_tipo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_categoria = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_archivador = new System.Windows.Forms.ComboBox();
            this.descargarRelacionados = new System.Windows.Forms.CheckBox();
            this.descargarAdjuntos = new System.Windows.Forms.CheckBox();
            this.descargarPrincipal = new System.Windows.Forms.CheckBox();
            this.tb_keyword = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_anyo = new System.Windows.Forms.TextBox();
            this.label_subtipo = new System.Windows.Forms.Label();
            this.label_tipo = new System.Windows.Forms.Label();
            this.label_categoria = new System.Windows.Forms.Label();
            this.label_archivador = new System.Windows.Forms.Label();
            this.subtipo_iz = new System.Windows.Forms.Button();
            this.subtipo_der = new System.Windows.Forms.Button();
            this.tipo_iz = new System.Windows.Forms.Button();
            this.tipo_der = new System.Windows.Forms.Button();
            this.categoria_iz = new System.Windows.Forms.Button();
            this.categoria_der = new System.Windows.Forms.Button();
            this.archivador_iz = new System.Windows.Forms.Button();
            this.archivador_der = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pbCancelar = new System.Windows.Forms.PictureBox();
            this.pbSave = new System.Windows.Forms.PictureBox();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbDesde = new System.Windows.Forms.MaskedTextBox();
            this.tbHasta = new System.Windows.Forms.MaskedTextBox();
            this.descargarXML = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_keywordRenombrado = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_load
            // 
            this.bt_load.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_load.Location = new System.Drawing.Point(419, 80);
            this.bt_load.Name = "bt_load";
            this.bt_load.Size = new System.Drawing.Size(22, 22);
            this.bt_load.TabIndex = 31;
            this.bt_load.Text = "...";
            this.bt_load.UseVisualStyleBackColor = true;
            this.bt_load.Click += new System.EventHandler(this.bt_load_Click);
            // 
            // tb_origen
            // 
            this.tb_origen.BackColor = System.Drawing.Color.White;
            this.tb_origen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_origen.Location = new System.Drawing.Point(59, 82);
            this.tb_origen.Name = "tb_origen";
            this.tb_origen.Size = new System.Drawing.Size(348, 20);
            this.tb_origen.TabIndex = 32;
            this.tb_origen.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 9F);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(57, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 15);
            this.label3.TabIndex = 33;
            this.label3.Text = "Fichero";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(55, 296);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 15);
            this.label6.TabIndex = 42;
            this.label6.Text = "Subtipo";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(55, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 15);
            this.label5.TabIndex = 41;
            this.label5.Text = "Tipo";
            // 
            // cb_subtipo
            // 
            this.cb_subtipo.Enabled = false;
            this.cb_subtipo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_subtipo.FormattingEnabled = true;
            this.cb_subtipo.IntegralHeight = false;
            this.cb_subtipo.Location = new System.Drawing.Point(59, 313);
            this.cb_subtipo.MaxDropDownItems = 20;
            this.cb_subtipo.Name = "cb_subtipo";
            this.cb_subtipo.Size = new System.Drawing.Size(348, 22);
            this.cb_subtipo.TabIndex = 38;
            this.cb_subtipo.TextChanged += new System.EventHandler(this.cb_subtipo_TextChanged);
            // 
            // cb_tipo
            // 
            this.cb_tipo.Enabled = false;
            this.cb_tipo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_tipo.FormattingEnabled = true;
            this.cb_tipo.IntegralHeight = false;
            this.cb_tipo.Location = new System.Drawing.Point(59, 266);
            this.cb_tipo.MaxDropDownItems = 20;
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new System.Drawing.Size(348, 22);
            this.cb_tipo.TabIndex = 37;
            this.cb_tipo.TextChanged += new System.EventHandler(this.cb_tipo_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(54, 201);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 15);
            this.label4.TabIndex = 40;
            this.label4.Text = "Categoría ";
            // 
            // cb_categoria
            // 
            this.cb_categoria.Enabled = false;
            this.cb_categoria.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_categoria.FormattingEnabled = true;
            this.cb_categoria.IntegralHeight = false;
            this.cb_categoria.Location = new System.Drawing.Point(59, 219);
            this.cb_categoria.MaxDropDownItems = 20;
            this.cb_categoria.Name = "cb_categoria";
            this.cb_categoria.Size = new System.Drawing.Size(348, 22);
            this.cb_categoria.TabIndex = 36;
            this.cb_categoria.TextChanged += new System.EventHandler(this.cb_categoria_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(55, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 15);
            this.label1.TabIndex = 39;
            this.label1.Text = "Archivador";
            // 
            // cb_archivador
            // 
            this.cb_archivador.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_archivador.FormattingEnabled = true;
            this.cb_archivador.IntegralHeight = false;
            this.cb_archivador.Location = new System.Drawing.Point(59, 173);
            this.cb_archivador.MaxDropDownItems = 20;
            this.cb_archivador.Name = "cb_archivador";
            this.cb_archivador.Size = new System.Drawing.Size(348, 22);
            this.cb_archivador.TabIndex = 35;
            this.cb_archivador.TextChanged += new System.EventHandler(this.cb_archivador_TextChanged);
            // 
            // descargarRelacionados
            // 
            this.descargarRelacionados.AutoSize = true;
            this.descargarRelacionados.BackColor = System.Drawing.Color.White;
            this.descargarRelacionados.Location = new System.Drawing.Point(80, 393);
            this.descargarRelacionados.Name = "descargarRelacionados";
            this.descargarRelacionados.Size = new System.Drawing.Size(143, 17);
            this.descargarRelacionados.TabIndex = 44;
            this.descargarRelacionados.Text = "Descargar Relacionados";
            this.descargarRelacionados.UseVisualStyleBackColor = false;
            // 
            // descargarAdjuntos
            // 
            this.descargarAdjuntos.AutoSize = true;
            this.descargarAdjuntos.BackColor = System.Drawing.Color.White;
            this.descargarAdjuntos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.descargarAdjuntos.Location = new System.Drawing.Point(80, 369);
            this.descargarAdjuntos.Name = "descargarAdjuntos";
            this.descargarAdjuntos.Size = new System.Drawing.Size(119, 17);
            this.descargarAdjuntos.TabIndex = 43;
            this.descargarAdjuntos.Text = "Descargar Adjuntos";
            this.descargarAdjuntos.UseVisualStyleBackColor = false;
            // 
            // descargarPrincipal
            // 
            this.descargarPrincipal.AutoSize = true;
            this.descargarPrincipal.BackColor = System.Drawing.Color.White;
            this.descargarPrincipal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.descargarPrincipal.Location = new System.Drawing.Point(80, 346);
            this.descargarPrincipal.Name = "descargarPrincipal";
            this.descargarPrincipal.Size = new System.Drawing.Size(118, 17);
            this.descargarPrincipal.TabIndex = 45;
            this.descargarPrincipal.Text = "Descargar Principal";
            this.descargarPrincipal.UseVisualStyleBackColor = false;
            // 
            // tb_keyword
            // 
            this.tb_keyword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_keyword.FormattingEnabled = true;
            this.tb_keyword.IntegralHeight = false;
            this.tb_keyword.Location = new System.Drawing.Point(260, 363);
            this.tb_keyword.MaxDropDownItems = 20;
            this.tb_keyword.Name = "tb_keyword";
            this.tb_keyword.Size = new System.Drawing.Size(147, 22);
            this.tb_keyword.TabIndex = 46;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(260, 345);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 15);
            this.label2.TabIndex = 47;
            this.label2.Text = "Keyword buscada";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(57, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 15);
            this.label7.TabIndex = 49;
            this.label7.Text = "Año";
            // 
            // tb_anyo
            // 
            this.tb_anyo.Location = new System.Drawing.Point(57, 125);
            this.tb_anyo.Name = "tb_anyo";
            this.tb_anyo.Size = new System.Drawing.Size(43, 20);
            this.tb_anyo.TabIndex = 48;
            this.tb_anyo.TabStop = false;
            // 
            // label_subtipo
            // 
            this.label_subtipo.AutoSize = true;
            this.label_subtipo.BackColor = System.Drawing.Color.Transparent;
            this.label_subtipo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_subtipo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(185)))), ((int)(((byte)(232)))));
            this.label_subtipo.Location = new System.Drawing.Point(125, 296);
            this.label_subtipo.Name = "label_subtipo";
            this.label_subtipo.Size = new System.Drawing.Size(41, 15);
            this.label_subtipo.TabIndex = 53;
            this.label_subtipo.Text = "label1";
            // 
            // label_tipo
            // 
            this.label_tipo.AutoSize = true;
            this.label_tipo.BackColor = System.Drawing.Color.Transparent;
            this.label_tipo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_tipo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(185)))), ((int)(((byte)(232)))));
            this.label_tipo.Location = new System.Drawing.Point(125, 248);
            this.label_tipo.Name = "label_tipo";
            this.label_tipo.Size = new System.Drawing.Size(41, 15);
            this.label_tipo.TabIndex = 52;
            this.label_tipo.Text = "label1";
            // 
            // label_categoria
            // 
            this.label_categoria.AutoSize = true;
            this.label_categoria.BackColor = System.Drawing.Color.Transparent;
            this.label_categoria.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_categoria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(185)))), ((int)(((byte)(232)))));
            this.label_categoria.Location = new System.Drawing.Point(124, 201);
            this.label_categoria.Name = "label_categoria";
            this.label_categoria.Size = new System.Drawing.Size(41, 15);
            this.label_categoria.TabIndex = 51;
            this.label_categoria.Text = "label1";
            // 
            // label_archivador
            // 
            this.label_archivador.AutoSize = true;
            this.label_archivador.BackColor = System.Drawing.Color.Transparent;
            this.label_archivador.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_archivador.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(185)))), ((int)(((byte)(232)))));
            this.label_archivador.Location = new System.Drawing.Point(125, 155);
            this.label_archivador.Name = "label_archivador";
            this.label_archivador.Size = new System.Drawing.Size(41, 15);
            this.label_archivador.TabIndex = 50;
            this.label_archivador.Text = "label1";
            // 
            // subtipo_iz
            // 
            this.subtipo_iz.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtipo_iz.Location = new System.Drawing.Point(420, 313);
            this.subtipo_iz.Name = "subtipo_iz";
            this.subtipo_iz.Size = new System.Drawing.Size(21, 23);
            this.subtipo_iz.TabIndex = 60;
            this.subtipo_iz.Text = "<";
            this.subtipo_iz.UseVisualStyleBackColor = true;
            this.subtipo_iz.Click += new System.EventHandler(this.subtipo_iz_Click);
            // 
            // subtipo_der
            // 
            this.subtipo_der.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtipo_der.Location = new System.Drawing.Point(441, 313);
            this.subtipo_der.Name = "subtipo_der";
            this.subtipo_der.Size = new System.Drawing.Size(21, 23);
            this.subtipo_der.TabIndex = 61;
            this.subtipo_der.Text = ">";
            this.subtipo_der.UseVisualStyleBackColor = true;
            this.subtipo_der.Click += new System.EventHandler(this.subtipo_der_Click);
            // 
            // tipo_iz
            // 
            this.tipo_iz.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tipo_iz.Location = new System.Drawing.Point(420, 266);
            this.tipo_iz.Name = "tipo_iz";
            this.tipo_iz.Size = new System.Drawing.Size(21, 23);
            this.tipo_iz.TabIndex = 58;
            this.tipo_iz.Text = "<";
            this.tipo_iz.UseVisualStyleBackColor = true;
            this.tipo_iz.Click += new System.EventHandler(this.tipo_iz_Click);
            // 
            // tipo_der
            // 
            this.tipo_der.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tipo_der.Location = new System.Drawing.Point(441, 266);
            this.tipo_der.Name = "tipo_der";
            this.tipo_der.Size = new System.Drawing.Size(21, 23);
            this.tipo_der.TabIndex = 59;
            this.tipo_der.Text = ">";
            this.tipo_der.UseVisualStyleBackColor = true;
            this.tipo_der.Click += new System.EventHandler(this.tipo_der_Click);
            // 
            // categoria_iz
            // 
            this.categoria_iz.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoria_iz.Location = new System.Drawing.Point(420, 219);
            this.categoria_iz.Name = "categoria_iz";
            this.categoria_iz.Size = new System.Drawing.Size(21, 23);
            this.categoria_iz.TabIndex = 56;
            this.categoria_iz.Text = "<";
            this.categoria_iz.UseVisualStyleBackColor = true;
            this.categoria_iz.Click += new System.EventHandler(this.categoria_iz_Click);
            // 
            // categoria_der
            // 
            this.categoria_der.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoria_der.Location = new System.Drawing.Point(441, 219);
            this.categoria_der.Name = "categoria_der";
            this.categoria_der.Size = new System.Drawing.Size(21, 23);
            this.categoria_der.TabIndex = 57;
            this.categoria_der.Text = ">";
            this.categoria_der.UseVisualStyleBackColor = true;
            this.categoria_der.Click += new System.EventHandler(this.categoria_der_Click);
            // 
            // archivador_iz
            // 
            this.archivador_iz.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.archivador_iz.Location = new System.Drawing.Point(420, 173);
            this.archivador_iz.Name = "archivador_iz";
            this.archivador_iz.Size = new System.Drawing.Size(21, 23);
            this.archivador_iz.TabIndex = 54;
            this.archivador_iz.Text = "<";
            this.archivador_iz.UseVisualStyleBackColor = true;
            this.archivador_iz.Click += new System.EventHandler(this.archivador_iz_Click);
            // 
            // archivador_der
            // 
            this.archivador_der.Font = new System.Drawing.Font("Eras Bold ITC", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.archivador_der.Location = new System.Drawing.Point(441, 173);
            this.archivador_der.Name = "archivador_der";
            this.archivador_der.Size = new System.Drawing.Size(21, 23);
            this.archivador_der.TabIndex = 55;
            this.archivador_der.Text = ">";
            this.archivador_der.UseVisualStyleBackColor = true;
            this.archivador_der.Click += new System.EventHandler(this.archivador_der_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pbCancelar
            // 
            this.pbCancelar.BackColor = System.Drawing.Color.Transparent;
            this.pbCancelar.BackgroundImage = global::GarriNor.Properties.Resources.b_cancelar_reposo;
            this.pbCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbCancelar.Location = new System.Drawing.Point(275, 447);
            this.pbCancelar.Name = "pbCancelar";
            this.pbCancelar.Size = new System.Drawing.Size(92, 27);
            this.pbCancelar.TabIndex = 63;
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
            this.pbSave.BackgroundImage = global::GarriNor.Properties.Resources.b_save_reposo;
            this.pbSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbSave.Location = new System.Drawing.Point(370, 447);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(92, 27);
            this.pbSave.TabIndex = 62;
            this.pbSave.TabStop = false;
            this.pbSave.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbSave_MouseClick);
            this.pbSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSave_MouseDown);
            this.pbSave.MouseLeave += new System.EventHandler(this.pbSave_MouseLeave);
            this.pbSave.MouseHover += new System.EventHandler(this.pbSave_MouseHover);
            this.pbSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSave_MouseMove);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.BackgroundImage = global::GarriNor.Properties.Resources.b_cclose_reposo;
            this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbClose.Location = new System.Drawing.Point(490, 5);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(36, 25);
            this.pbClose.TabIndex = 64;
            this.pbClose.TabStop = false;
            this.pbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseClick);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            this.pbClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseMove);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(238, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 15);
            this.label8.TabIndex = 66;
            this.label8.Text = "Desde";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(331, 107);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 15);
            this.label9.TabIndex = 68;
            this.label9.Text = "Hasta";
            // 
            // tbDesde
            // 
            this.tbDesde.Location = new System.Drawing.Point(241, 125);
            this.tbDesde.Mask = "##/##/####";
            this.tbDesde.Name = "tbDesde";
            this.tbDesde.Size = new System.Drawing.Size(73, 20);
            this.tbDesde.TabIndex = 71;
            this.tbDesde.LostFocus += new System.EventHandler(this.tbDesde_LostFocus);
            // 
            // tbHasta
            // 
            this.tbHasta.Location = new System.Drawing.Point(334, 125);
            this.tbHasta.Mask = "##/##/####";
            this.tbHasta.Name = "tbHasta";
            this.tbHasta.Size = new System.Drawing.Size(73, 20);
            this.tbHasta.TabIndex = 72;
            this.tbHasta.LostFocus += new System.EventHandler(this.tbHasta_LostFocus);
            // 
            // descargarXML
            // 
            this.descargarXML.AutoSize = true;
            this.descargarXML.BackColor = System.Drawing.Color.White;
            this.descargarXML.Location = new System.Drawing.Point(80, 416);
            this.descargarXML.Name = "descargarXML";
            this.descargarXML.Size = new System.Drawing.Size(128, 17);
            this.descargarXML.TabIndex = 73;
            this.descargarXML.Text = "Descargar Metadatos";
            this.descargarXML.UseVisualStyleBackColor = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(261, 393);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(125, 15);
            this.label10.TabIndex = 74;
            this.label10.Text = "Keyword renombrado";
            // 
            // tb_keywordRenombrado
            // 
            this.tb_keywordRenombrado.FormattingEnabled = true;
            this.tb_keywordRenombrado.Location = new System.Drawing.Point(260, 412);
            this.tb_keywordRenombrado.Name = "tb_keywordRenombrado";
            this.tb_keywordRenombrado.Size = new System.Drawing.Size(147, 21);
            this.tb_keywordRenombrado.TabIndex = 75;
            // 
            // DescargaDocumentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(532, 505);
            this.Controls.Add(this.tb_keywordRenombrado);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.descargarXML);
            this.Controls.Add(this.tbHasta);
            this.Controls.Add(this.tbDesde);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbCancelar);
            this.Controls.Add(this.pbSave);
            this.Controls.Add(this.subtipo_iz);
            this.Controls.Add(this.subtipo_der);
            this.Controls.Add(this.tipo_iz);
            this.Controls.Add(this.tipo_der);
            this.Controls.Add(this.categoria_iz);
            this.Controls.Add(this.categoria_der);
            this.Controls.Add(this.archivador_iz);
            this.Controls.Add(this.archivador_der);
            this.Controls.Add(this.label_subtipo);
            this.Controls.Add(this.label_tipo);
            this.Controls.Add(this.label_categoria);
            this.Controls.Add(this.label_archivador);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_anyo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_keyword);
            this.Controls.Add(this.descargarPrincipal);
            this.Controls.Add(this.descargarRelacionados);
            this.Controls.Add(this.descargarAdjuntos);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cb_subtipo);
            this.Controls.Add(this.cb_tipo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cb_categoria);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_archivador);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bt_load);
            this.Controls.Add(this.tb_origen);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DescargaDocumentos";
            this.Text = "DescargaDocumentos";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button bt_load;
        private System.Windows.Forms.TextBox tb_origen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cb_subtipo;
        private System.Windows.Forms.ComboBox cb_tipo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cb_categoria;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_archivador;
        private System.Windows.Forms.CheckBox descargarRelacionados;
        private System.Windows.Forms.CheckBox descargarAdjuntos;
        private System.Windows.Forms.CheckBox descargarPrincipal;
        private System.Windows.Forms.ComboBox tb_keyword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb_anyo;
        private System.Windows.Forms.Label label_subtipo;
        private System.Windows.Forms.Label label_tipo;
        private System.Windows.Forms.Label label_categoria;
        private System.Windows.Forms.Label label_archivador;
        private System.Windows.Forms.Button subtipo_iz;
        private System.Windows.Forms.Button subtipo_der;
        private System.Windows.Forms.Button tipo_iz;
        private System.Windows.Forms.Button tipo_der;
        private System.Windows.Forms.Button categoria_iz;
        private System.Windows.Forms.Button categoria_der;
        private System.Windows.Forms.Button archivador_iz;
        private System.Windows.Forms.Button archivador_der;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pbCancelar;
        private System.Windows.Forms.PictureBox pbSave;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.MaskedTextBox tbDesde;
        private System.Windows.Forms.MaskedTextBox tbHasta;
        private System.Windows.Forms.CheckBox descargarXML;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox tb_keywordRenombrado;
    }
}
