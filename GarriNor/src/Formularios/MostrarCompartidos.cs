using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// The share links of the files just uploaded, each "name|link".
    /// </summary>
    public class MostrarCompartidos : Form
    {
        public MostrarCompartidos(ArrayList compartidos)
        {
            Text = "Archivos compartidos";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            BackgroundImage = Properties.Resources.Fondo_archivos_compartidos;
            ListView lista = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lista.Columns.Add("Archivo", 200);
            lista.Columns.Add("Enlace", 340);
            foreach (string compartido in compartidos)
            {
                string[] partes = compartido.Split(new[] { '|' }, 2);
                lista.Items.Add(new ListViewItem(new[] { partes[0], partes.Length > 1 ? partes[1] : "" }));
            }
            Controls.Add(lista);
            Button aceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(aceptar);
            AcceptButton = aceptar;
        }
    }
}
