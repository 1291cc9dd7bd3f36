// Stand-in for the SCADA runtime's type: a rectangle primitive.
using System;
using System.Collections.Generic;
using System.Drawing;
using Krug.Tools.Colors;

namespace Krug.GraphicEngine.Primitives
{
    public class Rectangle : ClosedFigure
    {
        public Krug.GraphicEngine.Core.Solid Fill { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public object Layer { get; set; }
        public List<Primitive> Children { get; } = new List<Primitive>();
        // The time span of the trend data that the panel shows.
        public DateTime StartJournalTime { get; set; }
        public DateTime ViewStart { get; set; }
        public DateTime ViewEnd { get; set; }
    }
}
