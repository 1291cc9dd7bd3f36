// Stand-in for the SCADA runtime's type: a group of screen primitives.
namespace Krug.GraphicEngine
{
    public class Group : Primitive
    {
    }
}
