// Stand-in for the SCADA runtime's type: a straight line primitive (the runtime's spelling).
namespace Krug.GraphicEngine.Primitives
{
    public class StrightLine : RotablePrimitive
    {
    }
}
