/*
 * Shows the uploaded file's name and the portal URL in a read-only box, so the user can select and
 * copy the URL but not edit it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// Tells where the keywords of an uploaded file are filled in: the portal page at url.
    /// </summary>
    public class Keywords : Form
    {
        public Keywords(string fileName, string url, string datos, bool editar)
        {
            Text = "Keywords";
            ClientSize = new Size(460, 140);
            StartPosition = FormStartPosition.CenterParent;
            BackgroundImage = Properties.Resources.Fondo_keywords;
            Controls.Add(new Label { Location = new Point(12, 12), AutoSize = true, Text = "Rellene las keywords de " + fileName + " en:" });
            Controls.Add(new TextBox { Location = new Point(12, 40), Width = 436, ReadOnly = true, Text = url });
            // Setting DialogResult makes a click close the dialog with OK. AcceptButton lets Enter
            // do the same, so no click handler is needed.
            Button aceptar = new Button { Text = "Aceptar", Location = new Point(373, 100), DialogResult = DialogResult.OK };
            Controls.Add(aceptar);
            AcceptButton = aceptar;
        }
    }
}
