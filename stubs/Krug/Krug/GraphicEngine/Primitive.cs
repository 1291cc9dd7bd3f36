// Stand-in for the SCADA runtime's type: a screen primitive; the runtime registers its event sources,
// its arguments and its place in the object tree.
using System.Collections.Generic;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

namespace Krug.GraphicEngine
{
    public class Primitive : IScriptModuleClient
    {
        public Dictionary<string, object> EventSources { get; } = new Dictionary<string, object>();
        // The element's named event broadcasters, as the screen defines them.
        public readonly Dictionary<string, object> EventBroadcasters = new Dictionary<string, object>();
        public ArgumentEngineWithBoundValues Arguments { get; set; }
        public string FullName { get; set; }
        // The visibility flags that the scripts set (15 shown, 0 hidden, 12 as the screen defines).
        public Visible Visible { get; set; }
        // The visibility that a visibility rule gives.
        public VisibilityX Visibility { get; set; }
        public string Name { get; set; }

        public object GetEventSourceInstance(string name)
        {
            object source;
            return EventSources.TryGetValue(name, out source) ? source : null;
        }

        public object GetEventBroadcaster(string name)
        {
            object broadcaster;
            return EventBroadcasters.TryGetValue(name, out broadcaster) ? broadcaster : null;
        }
    }
}
