// Stand-in for the SCADA runtime's type: a primitive drawn with an outline and a fill.
using Krug.Tools.Colors;

namespace Krug.GraphicEngine
{
    public class ClosedFigure : Figure
    {
        public BrushX FillBrush { get; set; }
    }
}
