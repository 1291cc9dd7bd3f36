// Stand-in for the SCADA runtime's type: the codes of a primitive's Visible (the numbers that other
// scripts write: 15, 0 and 12).
namespace Krug.Tools.Scripting.Primitive
{
    public static class PrimitiveVisibility
    {
        public const int ShowNow = 15;
        public const int HideNow = 0;
        public const int Hide = 12;
    }
}
