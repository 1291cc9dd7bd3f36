// Stand-in for the SCADA runtime's type: an image primitive.
namespace Krug.GraphicEngine.Primitives
{
    public class Image : Primitive
    {
    }
}
