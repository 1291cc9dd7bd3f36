// Stand-in for the SCADA runtime's type: a solid fill of one colour.
namespace Krug.GraphicEngine.Core
{
    public class Solid
    {
        public Solid(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }
}
