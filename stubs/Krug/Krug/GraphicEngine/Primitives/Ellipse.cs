// Stand-in for the SCADA runtime's type: an ellipse primitive.
namespace Krug.GraphicEngine.Primitives
{
    public class Ellipse : Primitive
    {
    }
}
