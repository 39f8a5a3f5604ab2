// Stand-in for the Visual Basic PowerPacks shape controls (not served by any registry): only the
// members DobleFactorQR uses. A ShapeContainer draws the borders of its rectangles.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public abstract class Shape : Component
    {
        public string Name { get; set; }
        /// <summary>
        /// Anchor is only stored in this stub and never read, so a shape keeps its Location and
        /// Size when the container is resized, unlike PowerPacks, where the anchored edges move or
        /// resize the shape with its container.
        /// </summary>
        public AnchorStyles Anchor { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderWidth { get; set; } = 1;
        internal ShapeContainer Parent { get; set; }

        internal abstract void Draw(Graphics graphics);
    }

    public abstract class SimpleShape : Shape
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Color BackColor { get; set; } = Color.Transparent;
    }

    public class RectangleShape : SimpleShape
    {
        internal override void Draw(Graphics graphics)
        {
            Rectangle rect = new Rectangle(Location, Size);
            using (SolidBrush fondo = new SolidBrush(BackColor))
                graphics.FillRectangle(fondo, rect);
            using (Pen borde = new Pen(BorderColor, BorderWidth))
                graphics.DrawRectangle(borde, rect);
        }
    }

    public class ShapeCollection
    {
        private readonly ShapeContainer owner;
        private readonly List<Shape> shapes = new List<Shape>();

        internal ShapeCollection(ShapeContainer owner)
        {
            this.owner = owner;
        }

        internal IEnumerable<Shape> Items => shapes;

        public void AddRange(Shape[] items)
        {
            foreach (Shape shape in items)
            {
                shape.Parent = owner;
                shapes.Add(shape);
            }
            owner.Invalidate();
        }
    }

    /// <summary>
    /// A transparent surface over its parent that paints its shapes.
    /// </summary>
    public class ShapeContainer : UserControl
    {
        public ShapeContainer()
        {
            Shapes = new ShapeCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public ShapeCollection Shapes { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in Shapes.Items)
                shape.Draw(e.Graphics);
        }
    }
}
