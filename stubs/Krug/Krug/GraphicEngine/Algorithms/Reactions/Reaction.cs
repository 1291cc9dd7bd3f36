// Stand-in for the SCADA runtime's type: an element's reaction, raised by the runtime on a mouse action.
using System;

namespace Krug.GraphicEngine.Algorithms.Reactions
{
    public class Reaction
    {
        public event EventHandler ReactionStart;
        public event EventHandler ReactionData;
    }
}
