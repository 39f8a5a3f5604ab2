/*
 * Shows, in a borderless window, the links between local download folders and Zalridex
 * classifications, and lets the user add or delete them. The list comes from DirectoriesController
 * as an ArrayList and is bound to the grid by CargarListadoZalridex. That method runs when the
 * form is built and again after every add or delete, which replaces the whole grid contents each
 * time. The add and delete buttons are picture boxes whose background image changes on hover,
 * press and leave.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using GarriNor.Clases;
using GarriNor.Properties;

namespace GarriNor.Formularios
{
    public class Descargar : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lbl_titulo;
        private Label label1;
        private PictureBox pb_icono_descargar;
        private PictureBox pb_añadir;
        private PictureBox pb_eliminar;
        private PictureBox pictureBox1;
        private DataGridView dt_listado_dd;

        /// <summary>
        /// Resolved from Program.ServiceProvider when the form is created, before the constructor
        /// body runs; GetService returns null if no ClientController is registered.
        /// </summary>
        private ClientController clientController = Program.ServiceProvider.GetService<ClientController>();
        /// <summary>
        /// Each form gets its own controller instance, which serves both the list reads and the
        /// deletions below.
        /// </summary>
        private DirectoriesController directoriesController = new DirectoriesController();

        public Descargar()
        {
            // Must run before the list is loaded, because CargarListadoZalridex writes to
            // dt_listado_dd, which only exists after this call.
            InitializeComponent();

            //Se cargan los datos existentes anteriormente mediante el controlador.
            ArrayList listado = directoriesController.GetAllDownloadDirectories();

            // With no saved links the grid is left unbound and without columns until the first
            // add.
            if (listado.Count > 0)
            {
                CargarListadoZalridex(listado);
            }
        }

        #region Info - Cargar información en las tablas
        /// <summary>
        /// Este método se utiliza para cargar la información del listado de rutas en la tabla de interfaz.
        /// 
        /// Se carga:
        /// - La información de la tabla de rutas de Zalridex.
        /// 
        /// Parámetros:
        /// - datos -> se trata del ArrayList recibido para cargar.
        /// 
        /// </summary>
        private void CargarListadoZalridex(ArrayList datos)
        {
            // For an untyped ArrayList, the grid builds its columns from the public properties of
            // the items, so every column name used below must match a property name of those
            // objects.
            dt_listado_dd.DataSource = datos;

            // An empty ArrayList gives the grid no item to read properties from, so the named
            // columns would not exist. Without this check, Columns["..."] would return null and
            // the next property access would throw.
            if (datos.Count > 0)
            {
                // The ID columns stay in the bound objects but are hidden from view.
                dt_listado_dd.Columns["ArchivadorID"].Visible = false;
                dt_listado_dd.Columns["CategoriaID"].Visible = false;
                dt_listado_dd.Columns["TipoID"].Visible = false;
                dt_listado_dd.Columns["SubtipoID"].Visible = false;
                dt_listado_dd.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;


                #region Propiedades edición datagridview clasificación
                //Datos datagridview
                dt_listado_dd.Columns["Destino"].Width = 180;
                // DisplayIndex values 0 to 5 fix the on-screen order (Destino, Archivador,
                // Categoria, Tipo, Subtipo, Anyo) whatever order the properties were generated in.
                dt_listado_dd.Columns["Destino"].HeaderText = "Directorio destino";
                dt_listado_dd.Columns["Destino"].DisplayIndex = 0;
                dt_listado_dd.Columns["Destino"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dt_listado_dd.Columns["Destino"].ReadOnly = true;

                dt_listado_dd.Columns["Archivador"].Width = 90;
                dt_listado_dd.Columns["Archivador"].HeaderText = "Archivador";
                dt_listado_dd.Columns["Archivador"].DisplayIndex = 1;
                dt_listado_dd.Columns["Archivador"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dt_listado_dd.Columns["Archivador"].ReadOnly = true;


                dt_listado_dd.Columns["Categoria"].Width = 90;
                dt_listado_dd.Columns["Categoria"].HeaderText = "Categoria";
                dt_listado_dd.Columns["Categoria"].DisplayIndex = 2;
                dt_listado_dd.Columns["Categoria"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dt_listado_dd.Columns["Categoria"].ReadOnly = true;


                dt_listado_dd.Columns["Tipo"].Width = 90;
                dt_listado_dd.Columns["Tipo"].HeaderText = "Tipo";
                dt_listado_dd.Columns["Tipo"].DisplayIndex = 3;
                dt_listado_dd.Columns["Tipo"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dt_listado_dd.Columns["Tipo"].ReadOnly = true;


                dt_listado_dd.Columns["Subtipo"].Width = 90;
                dt_listado_dd.Columns["Subtipo"].HeaderText = "Subtipo";
                dt_listado_dd.Columns["Subtipo"].DisplayIndex = 4;
                dt_listado_dd.Columns["Subtipo"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dt_listado_dd.Columns["Subtipo"].ReadOnly = true;


                dt_listado_dd.Columns["Anyo"].Width = 50;
                dt_listado_dd.Columns["Anyo"].HeaderText = "Año";
                dt_listado_dd.Columns["Anyo"].DisplayIndex = 5;
                dt_listado_dd.Columns["Anyo"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dt_listado_dd.Columns["Anyo"].ReadOnly = true;
                #endregion
            }
        }
        #endregion

        #region Eventos - Botones añadir y eliminar
        /// <summary>
        /// Evento para el botón de color, de color menos intenso.
        /// </summary>
        private void pb_añadir_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove fires on every pointer move, so the hover image is reapplied continuously
            // while the pointer is over the button.
            pb_añadir.BackgroundImage = Resources.b_anadir_ruta_over;
        }

        /// <summary>
        /// Evento para el botón de color, vuelve al reposo.
        /// </summary>
        private void pb_añadir_MouseLeave(object sender, EventArgs e)
        {
            // Also undoes the press image when the pointer is dragged off the button before
            // release, since no MouseClick follows in that case.
            pb_añadir.BackgroundImage = Resources.b_anadir_ruta_reposo;
        }

        /// <summary>
        /// Evento para el botón de color.
        /// </summary>
        private void pb_añadir_MouseDown(object sender, MouseEventArgs e)
        {
            // The press image stays until MouseClick or MouseLeave replaces it.
            pb_añadir.BackgroundImage = Resources.b_anadir_ruta_press;
        }

        /// <summary>
        /// Evento para el botón de añadir.
        /// </summary>
        private void pb_añadir_MouseClick(object sender, MouseEventArgs e)
        {
            // Resets the image set by MouseDown before the modal dialog opens.
            pb_añadir.BackgroundImage = Resources.b_anadir_ruta_reposo;

            //Se abre el formulario de búsqueda para vincular directorios de descarga.
            // ShowDialog blocks until the search dialog closes, so the reload below sees whatever
            // it saved; the list is reloaded whether or not a link was added.
            using (BusquedaDescargar exportar = new BusquedaDescargar("", ""))
                exportar.ShowDialog();

            //Actualización listado.
            ArrayList listado = directoriesController.GetAllDownloadDirectories();
            // Rebinding replaces the DataSource and reapplies the column layout to the new list.
            CargarListadoZalridex(listado);
        }


        /// <summary>
        /// Evento para el botón de color, de color más intenso.
        /// </summary>
        private void pb_añadir_MouseHover(object sender, EventArgs e)
        {
            pb_añadir.BackgroundImage = Resources.b_anadir_ruta_over;
        }

        /// <summary>
        /// Evento para el botón de color, de color menos intenso.
        /// </summary>
        private void pb_eliminar_MouseMove(object sender, MouseEventArgs e)
        {
            pb_eliminar.BackgroundImage = Resources.b_eliminar_ruta_over;
        }

        /// <summary>
        /// Evento para el botón de color, vuelve al reposo.
        /// </summary>
        private void pb_eliminar_MouseLeave(object sender, EventArgs e)
        {
            pb_eliminar.BackgroundImage = Resources.b_eliminar_ruta_reposo;
        }


        /// <summary>
        /// Evento para el botón de color, de color más intenso.
        /// </summary>
        private void pb_eliminar_MouseHover(object sender, EventArgs e)
        {
            pb_eliminar.BackgroundImage = Resources.b_eliminar_ruta_over;
        }

        /// <summary>
        /// Evento para el botón de color.
        /// </summary>
        private void pb_eliminar_MouseDown(object sender, MouseEventArgs e)
        {
            pb_eliminar.BackgroundImage = Resources.b_eliminar_ruta_press;
        }

        /// <summary>
        /// Evento para el botón de eliminar.
        /// </summary>
        private void pb_eliminar_MouseClick(object sender, MouseEventArgs e)
        {
            // Resets the image set by MouseDown before the message boxes appear.
            pb_eliminar.BackgroundImage = Resources.b_eliminar_ruta_reposo;

            //Se comprueba que existan rutas.
            if (dt_listado_dd.Rows.Count > 0)
            {
                // AllowUserToAddRows is false, so the grid has no placeholder new row and
                // Rows.Count is exactly the number of bound links.
                if (MessageBox.Show("¿Desea eliminar esta ruta?", "Zalridex Desktop", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {

                    // CurrentRow is the highlighted row, because the grid is set to single
                    // full-row selection. Its Destino text is the only value passed to
                    // DeleteDownloadNode to identify the link.
                    string nodo = "";
                    //Comprobar selección realizada.
                    nodo = dt_listado_dd.CurrentRow.Cells["Destino"].Value.ToString();


                    //Se elimina la ruta seleccionada.
                    directoriesController.DeleteDownloadNode(nodo);

                    //Se recarga el datagridview con la información.
                    ArrayList listado = directoriesController.GetAllDownloadDirectories();
                    // Reloads from the controller instead of removing the grid row, so the view
                    // reflects whatever was actually stored.
                    CargarListadoZalridex(listado);
                }
            }
            else
            {
                // Reached when the grid has no rows, either because no links were loaded or
                // because the last one was deleted.
                MessageBox.Show("No hay ninguna ruta.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Diseño del formulario
        /// <summary>
        /// Child controls added to Controls are disposed by base.Dispose; components only holds
        /// non-visual components, if any exist.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout wrap the setup so each control applies
        /// its settings once, after all of them are set. The grid lets users neither add, delete
        /// nor resize rows or columns, and allows one full-row selection. The form shows no title
        /// bar or close box and does not appear in the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCeldas = new DataGridViewCellStyle();
            this.lbl_titulo = new Label();
            this.label1 = new Label();
            this.pb_icono_descargar = new PictureBox();
            this.pb_añadir = new PictureBox();
            this.pb_eliminar = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.dt_listado_dd = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.pb_icono_descargar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_añadir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_eliminar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_listado_dd)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_titulo
            // 
            this.lbl_titulo.AutoSize = true;
            this.lbl_titulo.Font = new Font("Source Sans Pro", 16F, FontStyle.Bold);
            this.lbl_titulo.ForeColor = Color.FromArgb(108, 170, 202);
            this.lbl_titulo.Location = new Point(126, 19);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new Size(111, 28);
            this.lbl_titulo.TabIndex = 33;
            this.lbl_titulo.Text = "Descargar";
            // 
            // label1
            // 
            this.label1.Font = new Font("Source Sans Pro", 14F);
            this.label1.ForeColor = SystemColors.ControlDark;
            this.label1.Location = new Point(128, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(479, 54);
            this.label1.TabIndex = 32;
            this.label1.Text = "Desde aquí puedes vincular diversas rutas de tu ordenador con rutas de Zalridex para descargarlas.\r\n";
            // 
            // pb_icono_descargar
            // 
            this.pb_icono_descargar.BackgroundImage = Resources.icon_descargar;
            this.pb_icono_descargar.Location = new Point(54, 22);
            this.pb_icono_descargar.Name = "pb_icono_descargar";
            this.pb_icono_descargar.Size = new Size(68, 66);
            this.pb_icono_descargar.TabIndex = 31;
            this.pb_icono_descargar.TabStop = false;
            // 
            // pb_añadir
            // 
            this.pb_añadir.BackgroundImage = Resources.b_anadir_ruta_reposo;
            this.pb_añadir.BackgroundImageLayout = ImageLayout.Center;
            this.pb_añadir.Cursor = Cursors.Hand;
            this.pb_añadir.Location = new Point(528, 357);
            this.pb_añadir.Name = "pb_añadir";
            this.pb_añadir.Size = new Size(108, 27);
            this.pb_añadir.TabIndex = 30;
            this.pb_añadir.TabStop = false;
            this.pb_añadir.MouseClick += new MouseEventHandler(this.pb_añadir_MouseClick);
            this.pb_añadir.MouseDown += new MouseEventHandler(this.pb_añadir_MouseDown);
            this.pb_añadir.MouseLeave += new EventHandler(this.pb_añadir_MouseLeave);
            this.pb_añadir.MouseHover += new EventHandler(this.pb_añadir_MouseHover);
            this.pb_añadir.MouseMove += new MouseEventHandler(this.pb_añadir_MouseMove);
            // 
            // pb_eliminar
            // 
            this.pb_eliminar.BackgroundImage = Resources.b_eliminar_ruta_reposo;
            this.pb_eliminar.BackgroundImageLayout = ImageLayout.Center;
            this.pb_eliminar.Cursor = Cursors.Hand;
            this.pb_eliminar.Location = new Point(416, 357);
            this.pb_eliminar.Name = "pb_eliminar";
            this.pb_eliminar.Size = new Size(108, 27);
            this.pb_eliminar.TabIndex = 29;
            this.pb_eliminar.TabStop = false;
            this.pb_eliminar.MouseClick += new MouseEventHandler(this.pb_eliminar_MouseClick);
            this.pb_eliminar.MouseDown += new MouseEventHandler(this.pb_eliminar_MouseDown);
            this.pb_eliminar.MouseLeave += new EventHandler(this.pb_eliminar_MouseLeave);
            this.pb_eliminar.MouseHover += new EventHandler(this.pb_eliminar_MouseHover);
            this.pb_eliminar.MouseMove += new MouseEventHandler(this.pb_eliminar_MouseMove);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Resources.cabecera_tabla_descargar;
            this.pictureBox1.Location = new Point(54, 103);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(577, 23);
            this.pictureBox1.TabIndex = 28;
            this.pictureBox1.TabStop = false;
            // 
            // dt_listado_dd
            // 
            this.dt_listado_dd.AllowUserToAddRows = false;
            this.dt_listado_dd.AllowUserToDeleteRows = false;
            this.dt_listado_dd.AllowUserToResizeColumns = false;
            this.dt_listado_dd.AllowUserToResizeRows = false;
            this.dt_listado_dd.BackgroundColor = Color.White;
            this.dt_listado_dd.BorderStyle = BorderStyle.Fixed3D;
            this.dt_listado_dd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dt_listado_dd.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dt_listado_dd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = SystemColors.Window;
            estiloCeldas.Font = new Font("Source Sans Pro", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCeldas.ForeColor = SystemColors.ControlText;
            estiloCeldas.SelectionBackColor = Color.FromArgb(233, 242, 247);
            estiloCeldas.SelectionForeColor = SystemColors.ControlText;
            estiloCeldas.WrapMode = DataGridViewTriState.False;
            this.dt_listado_dd.DefaultCellStyle = estiloCeldas;
            this.dt_listado_dd.GridColor = SystemColors.ControlLight;
            this.dt_listado_dd.Location = new Point(54, 126);
            this.dt_listado_dd.MultiSelect = false;
            this.dt_listado_dd.Name = "dt_listado_dd";
            this.dt_listado_dd.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dt_listado_dd.RowHeadersVisible = false;
            this.dt_listado_dd.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dt_listado_dd.ScrollBars = ScrollBars.Vertical;
            this.dt_listado_dd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dt_listado_dd.Size = new Size(577, 220);
            this.dt_listado_dd.TabIndex = 27;
            this.dt_listado_dd.TabStop = false;
            // 
            // Descargar
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(691, 403);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_titulo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pb_icono_descargar);
            this.Controls.Add(this.pb_añadir);
            this.Controls.Add(this.pb_eliminar);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dt_listado_dd);
            this.DoubleBuffered = true;
            this.Font = new Font("Source Sans Pro", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.Name = "Descargar";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Archivar";
            ((System.ComponentModel.ISupportInitialize)(this.pb_icono_descargar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_añadir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_eliminar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_listado_dd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
