using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// A picture-box button: the resting image, the "over" one under the mouse and the pressed one
    /// while held, as the existing screens wire them by hand.
    /// </summary>
    internal static class BotonImagen
    {
        public static PictureBox Crear(string nombre, Point posicion, Image reposo, Image over, Image press, MouseEventHandler click)
        {
            PictureBox pb = new PictureBox
            {
                Name = nombre,
                Location = posicion,
                Size = new Size(120, 30),
                BackgroundImage = reposo,
                BackgroundImageLayout = ImageLayout.Stretch,
                Cursor = Cursors.Hand,
                TabStop = false
            };
            pb.MouseHover += (s, e) => pb.BackgroundImage = over;
            pb.MouseMove += (s, e) => pb.BackgroundImage = over;
            pb.MouseLeave += (s, e) => pb.BackgroundImage = reposo;
            pb.MouseDown += (s, e) => pb.BackgroundImage = press;
            pb.MouseClick += (s, e) => pb.BackgroundImage = reposo;
            pb.MouseClick += click;
            return pb;
        }
    }
}
