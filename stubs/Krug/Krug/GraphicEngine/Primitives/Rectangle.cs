// Stand-in for the SCADA runtime's type: a rectangle primitive.
using System.Drawing;
using Krug.Tools.Colors;

namespace Krug.GraphicEngine.Primitives
{
    public class Rectangle : Primitive
    {
        public Color LineColor { get; set; }
        public BrushX FillBrush { get; set; }
    }
}
