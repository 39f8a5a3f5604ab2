using GarriNor.Clases;
using GarriNor.Dtos.Inbox;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// The scan folders whose files are sent to an inbox: list, add (a local folder and an inbox)
    /// and remove.
    /// </summary>
    public class EnviarInbox : Form
    {
        private DataGridView dt_listado_inbox;
        private TextBox tb_origen;
        private ComboBox cb_inbox;
        private DirectoriesController directoriesController = new DirectoriesController();
        private InboxController inboxController = Program.ServiceProvider.GetService<InboxController>();

        public EnviarInbox()
        {
            InitializeComponent();
            CargarListado();
            CargarInboxes();
        }

        private void CargarListado()
        {
            ArrayList listado = directoriesController.GetAllScanDirectories();
            dt_listado_inbox.DataSource = listado;
        }

        private void dt_listado_inbox_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (dt_listado_inbox.Columns.Contains("Destino"))
                dt_listado_inbox.Columns["Destino"].Visible = false;
        }

        private async void CargarInboxes()
        {
            try
            {
                cb_inbox.DisplayMember = "Name";
                cb_inbox.ValueMember = "Id";
                cb_inbox.DataSource = await inboxController.GetInboxListAsync();
            }
            catch (Exception ex)
            {
                CLogs.writeError("No se han podido obtener los inbox: " + ex.Message);
            }
        }

        private void pb_examinar_MouseClick(object sender, MouseEventArgs e)
        {
            using (FolderBrowserDialog dialogo = new FolderBrowserDialog())
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                    tb_origen.Text = dialogo.SelectedPath;
        }

        private void pb_anadir_MouseClick(object sender, MouseEventArgs e)
        {
            if (tb_origen.Text == string.Empty || cb_inbox.SelectedItem == null)
            {
                MessageBox.Show("Elija un directorio y un inbox.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (directoriesController.CheckDirectoryExist(tb_origen.Text))
            {
                MessageBox.Show("El directorio ya está vinculado.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            InboxListResponseDto inbox = (InboxListResponseDto)cb_inbox.SelectedItem;
            directoriesController.SetScanDirectory(new ENDirectorioScan { Origen = tb_origen.Text, Destino = inbox.Id, AliasDestino = inbox.Name });
            tb_origen.Text = "";
            CargarListado();
        }

        private void pb_eliminar_MouseClick(object sender, MouseEventArgs e)
        {
            if (dt_listado_inbox.CurrentRow == null)
            {
                MessageBox.Show("No hay ninguna ruta.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("¿Desea eliminar esta ruta?", "Zalridex Desktop", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                directoriesController.DeleteNode(dt_listado_inbox.CurrentRow.Cells["Origen"].Value.ToString());
                CargarListado();
            }
        }

        private void InitializeComponent()
        {
            Label lbl_titulo = new Label { Text = "Enviar a inbox", Location = new Point(60, 20), AutoSize = true, Font = new Font("Microsoft Sans Serif", 14F), BackColor = Color.Transparent };
            PictureBox pb_icono = new PictureBox { Location = new Point(20, 18), Size = new Size(32, 32), BackgroundImage = Resources.icon_inbox, BackgroundImageLayout = ImageLayout.Stretch };
            dt_listado_inbox = new DataGridView { Name = "dt_listado_inbox", Location = new Point(20, 60), Size = new Size(650, 220), ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            dt_listado_inbox.DataBindingComplete += dt_listado_inbox_DataBindingComplete;
            tb_origen = new TextBox { Name = "tb_origen", Location = new Point(20, 300), Width = 300 };
            PictureBox pb_examinar = BotonImagen.Crear("pb_examinar", new Point(330, 295), Resources.b_anadir_ruta_reposo, Resources.b_anadir_ruta_over, Resources.b_anadir_ruta_press, pb_examinar_MouseClick);
            cb_inbox = new ComboBox { Name = "cb_inbox", Location = new Point(460, 300), Width = 210, DropDownStyle = ComboBoxStyle.DropDownList };
            PictureBox pb_anadir = BotonImagen.Crear("pb_anadir", new Point(420, 350), Resources.b_anadir_ruta_reposo, Resources.b_anadir_ruta_over, Resources.b_anadir_ruta_press, pb_anadir_MouseClick);
            PictureBox pb_eliminar = BotonImagen.Crear("pb_eliminar", new Point(550, 350), Resources.b_eliminar_ruta_reposo, Resources.b_eliminar_ruta_over, Resources.b_eliminar_ruta_press, pb_eliminar_MouseClick);
            ToolTip ayuda = new ToolTip();
            ayuda.SetToolTip(pb_examinar, "Elegir directorio");
            ayuda.SetToolTip(pb_anadir, "Añadir ruta");
            ayuda.SetToolTip(pb_eliminar, "Eliminar ruta");

            SuspendLayout();
            BackgroundImage = Resources.Fondo_anadir_ruta_inbox;
            BackColor = Color.White;
            ClientSize = new Size(691, 403);
            FormBorderStyle = FormBorderStyle.None;
            Name = "EnviarInbox";
            Text = "Enviar a inbox";
            Controls.AddRange(new Control[] { lbl_titulo, pb_icono, dt_listado_inbox, tb_origen, pb_examinar, cb_inbox, pb_anadir, pb_eliminar });
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
