// Stand-in for the SCADA runtime's type: a text primitive.
namespace Krug.GraphicEngine.Primitives
{
    public class RtfText : Primitive
    {
        public string Text { get; set; }
        public System.Drawing.Color TextColor { get; set; }
    }
}
