// Stand-in for the SCADA runtime's type: an element's transformation, raised by the runtime on each refresh.
using System;

namespace Krug.GraphicEngine
{
    public class Transformation
    {
        public event EventHandler OnTransformation;
    }
}
