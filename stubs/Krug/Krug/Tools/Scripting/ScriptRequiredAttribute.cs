// Stand-in for the SCADA runtime's type: marks a loader member that the script generator requires,
// with the member's role ("ArgumentBind", "EventSource", ...).
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.All)]
    public class ScriptRequiredAttribute : Attribute
    {
        public ScriptRequiredAttribute(string role)
        {
            Role = role;
        }

        public string Role { get; private set; }
        public string Description { get; set; }
        public string Arguments { get; set; }
    }
}
