// Stand-in for the SCADA runtime's type: a primitive's visibility as a visibility rule gives it (the
// rules' outputs 0 and 1: shown, hidden).
namespace Krug.GraphicEngine
{
    public enum VisibilityX
    {
        Visible, Hidden
    }
}
