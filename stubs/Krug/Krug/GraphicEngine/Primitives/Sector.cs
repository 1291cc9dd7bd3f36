// Stand-in for the SCADA runtime's type: a sector (arc) primitive.
namespace Krug.GraphicEngine.Primitives
{
    public class Sector : Primitive
    {
        public float EndAngle { get; set; }
    }
}
