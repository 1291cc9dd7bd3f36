// Stand-in for the SCADA runtime's type: a primitive drawn with an outline.
using System.Drawing;

namespace Krug.GraphicEngine
{
    public class Figure : Primitive
    {
        public Color LineColor { get; set; }
    }
}
