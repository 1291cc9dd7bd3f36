// Stand-in for the SCADA runtime's type: marks a loader member that belongs to the named piece of user code.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.All)]
    public class ScriptRequiredCodeAttribute : Attribute
    {
        public ScriptRequiredCodeAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }
}
