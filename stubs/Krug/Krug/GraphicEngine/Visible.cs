// Stand-in for the SCADA runtime's type: a primitive's visibility flags (15 shown, 0 hidden, 12 as the
// screen defines); scripts set it as a number or as shown/hidden.
namespace Krug.GraphicEngine
{
    public struct Visible
    {
        readonly int flags;

        Visible(int flags)
        {
            this.flags = flags;
        }

        public static implicit operator Visible(int flags)
        {
            return new Visible(flags);
        }

        public static implicit operator Visible(bool shown)
        {
            return new Visible(shown ? 15 : 0);
        }

        public static implicit operator int(Visible visible)
        {
            return visible.flags;
        }

        public override string ToString()
        {
            return flags.ToString();
        }
    }
}
