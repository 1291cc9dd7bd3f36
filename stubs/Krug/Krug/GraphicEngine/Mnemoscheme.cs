// Stand-in for the SCADA runtime's type: a screen (mnemonic scheme).
namespace Krug.GraphicEngine
{
    public class Mnemoscheme : Primitive
    {
    }
}
