// Stand-in for the SCADA runtime's type: a polygon primitive.
namespace Krug.GraphicEngine.Primitives
{
    public class Polygon : ClosedFigure
    {
    }
}
