// Stand-in for the SCADA runtime's type: a volume rectangle primitive.
namespace Krug.GraphicEngine.Primitives
{
    public class VolumeRectangle : ClosedFigure
    {
        public bool IsInversion { get; set; }
    }
}
