/*
 * Shows the given text in a read-only scrolling box above an OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// A list of files in a read-only text box, under a title.
    /// </summary>
    public class MostrarArchivos : Form
    {
        public MostrarArchivos(string texto, string titulo)
        {
            Text = titulo;
            ClientSize = new Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = texto });
            // Added after the Fill text box, the button docks first, so the box fills only the
            // space left above it.
            Button aceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(aceptar);
            AcceptButton = aceptar;
        }
    }
}
