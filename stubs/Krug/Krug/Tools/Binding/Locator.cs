// Stand-in for the SCADA runtime's type: where something is found. Its serialized form stays opaque:
// only the bytes are kept.
namespace Krug.Tools.Binding
{
    public class Locator
    {
        public byte[] Data { get; set; }
    }
}
