// Stand-in for the SCADA runtime's type: a table primitive.
namespace Krug.GraphicEngine.Primitives.PrimitiveTable
{
    public class Table : Primitive
    {
    }
}
