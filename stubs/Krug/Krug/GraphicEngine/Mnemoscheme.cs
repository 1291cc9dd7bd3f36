// Stand-in for the SCADA runtime's type: a screen (mnemonic scheme).
namespace Krug.GraphicEngine
{
    public class Mnemoscheme : Primitive
    {
        // What shows the screen (a HostOnControl when it is shown on a control).
        public object Host { get; set; }
    }
}
