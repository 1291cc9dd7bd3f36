// Stand-in for the SCADA runtime's type: marks a loader method that the runtime calls after the
// input field with this Guid has written its variable.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Method)]
    public class VariableEventAttribute : Attribute
    {
        public VariableEventAttribute(string field)
        {
            Field = field;
        }

        public string Field { get; private set; }
    }
}
