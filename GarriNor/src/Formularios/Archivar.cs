/*
 * Lists the local folders set up for archiving, lets the user add one through the Busqueda dialog
 * and remove the selected one. Each add or delete goes through DirectoriesController. After each
 * one the grid is rebound from GetAllZalridexDirectories, so it shows what the controller holds
 * rather than in-memory edits.
 */
using GarriNor.Clases;
using GarriNor.Properties;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// The local folders archived to a path: list, add through Busqueda and remove. Descargar is
    /// its twin for downloads.
    /// </summary>
    public class Archivar : Form
    {
        private DataGridView dt_listado_archivar;
        private DirectoriesController directoriesController = new DirectoriesController();

        public Archivar()
        {
            InitializeComponent();
            CargarListado();
        }

        private void CargarListado()
        {
            // Binding a fresh ArrayList replaces the grid's rows, and DataBindingComplete then
            // hides the id columns.
            ArrayList listado = directoriesController.GetAllZalridexDirectories();
            dt_listado_archivar.DataSource = listado;
        }

        private void dt_listado_archivar_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Contains skips any id column the bound items did not generate.
            foreach (string columna in new[] { "ArchivadorID", "CategoriaID", "TipoID", "SubtipoID" })
                if (dt_listado_archivar.Columns.Contains(columna))
                    dt_listado_archivar.Columns[columna].Visible = false;
        }

        private void pb_anadir_MouseClick(object sender, MouseEventArgs e)
        {
            // The dialog is modal, so the reload runs only after it closes, whether or not a path
            // was added.
            using (Busqueda busqueda = new Busqueda("", ""))
                busqueda.ShowDialog();
            CargarListado();
        }

        private void pb_eliminar_MouseClick(object sender, MouseEventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dt_listado_archivar.CurrentRow == null)
            {
                MessageBox.Show("No hay ninguna ruta.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("¿Desea eliminar esta ruta?", "Zalridex Desktop", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                directoriesController.DeleteDDNode(dt_listado_archivar.CurrentRow.Cells["Origen"].Value.ToString());
                CargarListado();
            }
        }

        private void InitializeComponent()
        {
            Label lbl_titulo = new Label { Text = "Archivar", Location = new Point(60, 20), AutoSize = true, Font = new Font("Microsoft Sans Serif", 14F), BackColor = Color.Transparent };
            PictureBox pb_icono = new PictureBox { Location = new Point(20, 18), Size = new Size(32, 32), BackgroundImage = Resources.icon_archivar, BackgroundImageLayout = ImageLayout.Stretch };
            dt_listado_archivar = new DataGridView { Name = "dt_listado_archivar", Location = new Point(20, 60), Size = new Size(650, 270), ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            dt_listado_archivar.DataBindingComplete += dt_listado_archivar_DataBindingComplete;
            PictureBox pb_anadir = BotonImagen.Crear("pb_anadir", new Point(420, 350), Resources.b_anadir_ruta_reposo, Resources.b_anadir_ruta_over, Resources.b_anadir_ruta_press, pb_anadir_MouseClick);
            PictureBox pb_eliminar = BotonImagen.Crear("pb_eliminar", new Point(550, 350), Resources.b_eliminar_ruta_reposo, Resources.b_eliminar_ruta_over, Resources.b_eliminar_ruta_press, pb_eliminar_MouseClick);
            ToolTip ayuda = new ToolTip();
            ayuda.SetToolTip(pb_anadir, "Añadir ruta");
            ayuda.SetToolTip(pb_eliminar, "Eliminar ruta");

            SuspendLayout();
            BackgroundImage = Resources.Fondo_anadir_ruta_archivacion;
            BackColor = Color.White;
            ClientSize = new Size(691, 403);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Archivar";
            Text = "Archivar";
            Controls.AddRange(new Control[] { lbl_titulo, pb_icono, dt_listado_archivar, pb_anadir, pb_eliminar });
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
