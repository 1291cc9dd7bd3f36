// Stand-in for the SCADA runtime's type: the named visibility flags of an element (the numbers that the
// scripts set in Primitive.Visible: 15 shown, 0 hidden, 12 as for an active unacknowledged alarm).
namespace Krug.GraphicEngine
{
    public static class Access
    {
        public const int NotAvailable = 0;
        public const int AvailableNotVisible = 12;
        public const int Available = 15;
    }
}
