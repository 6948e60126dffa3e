// Stand-in for the diagramming component's drawing types (MindFusion.Drawing): brushes, pens, image alignment.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Drawing
{
    public enum ImageAlign { TopLeft, Stretch }

    public class Brush
    {
    }

    public class SolidBrush : Brush
    {
        public SolidBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class Pen
    {
        public Color Color { get; set; } = Color.Black;
        public float Width { get; set; }
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
    }
}

namespace MindFusion.Common
{
    /// <summary>
    /// Placeholder so the imported namespace exists; nothing in it is used.
    /// </summary>
    public static class CommonNamespacePlaceholder
    {
    }
}

namespace MindFusion.Diagramming.Layout
{
    /// <summary>
    /// Placeholder so the imported namespace exists; nothing in it is used.
    /// </summary>
    public static class LayoutNamespacePlaceholder
    {
    }
}
