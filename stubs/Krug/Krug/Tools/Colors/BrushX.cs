// Stand-in for the SCADA runtime's type: a brush, here only a solid colour.
using System.Drawing;

namespace Krug.Tools.Colors
{
    public class BrushX
    {
        public Color Color { get; set; }

        public static BrushX CreateSolid(Color color)
        {
            return new BrushX { Color = color };
        }

        public override string ToString()
        {
            return "Solid " + Color.Name;
        }
    }
}
