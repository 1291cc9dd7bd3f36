// Stand-in for the SCADA runtime's type: a colour given in one of its modes (by name, ...).
namespace Krug.GraphicEngine.Core
{
    public class Color
    {
        public enum Modes { Name }

        public Color(Modes mode, System.Drawing.Color value)
        {
            Mode = mode;
            Value = value;
        }

        public Modes Mode { get; private set; }
        public System.Drawing.Color Value { get; private set; }
    }
}
