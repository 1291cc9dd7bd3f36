// Stand-in for the SCADA runtime's type: number helpers for scripts.
namespace Krug.Tools.MathL
{
    public static class MathHelper
    {
        public const float NaN_Single = float.NaN;
    }
}
