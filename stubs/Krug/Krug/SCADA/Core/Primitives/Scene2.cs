// Stand-in for the SCADA runtime's type: a Scene2 (3D scene) primitive.
using Krug.GraphicEngine;

namespace Krug.SCADA.Core.Primitives
{
    public class Scene2 : Primitive
    {
    }
}
