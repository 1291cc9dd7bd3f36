// Stand-in for the SCADA runtime's type: a primitive that can be turned by an angle.
namespace Krug.GraphicEngine
{
    public class RotablePrimitive : Primitive
    {
        public float Angle { get; set; }
    }
}
