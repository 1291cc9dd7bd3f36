// Stand-in for the SCADA runtime's type: the element's arguments, each bound value kept by its Guid.
using System;
using System.Collections.Generic;
using Krug.Tools.Binding;

namespace Krug.Tools.Scripting.Arguments
{
    public class ArgumentEngineWithBoundValues
    {
        public Dictionary<Guid, BoundValue> BoundValues { get; } = new Dictionary<Guid, BoundValue>();
        // Bound arguments whose changes the host is set not to start the script with.
        public HashSet<Guid> NotStarting { get; } = new HashSet<Guid>();

        public BoundValue GetBoundValue(Guid id)
        {
            BoundValue value;
            return BoundValues.TryGetValue(id, out value) ? value : null;
        }

        public Argument GetArgument(Guid id)
        {
            return new Argument { IsStartScript = BoundValues.ContainsKey(id) && !NotStarting.Contains(id) };
        }
    }
}
