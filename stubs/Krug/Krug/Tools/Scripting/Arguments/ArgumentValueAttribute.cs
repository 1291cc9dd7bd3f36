// Stand-in for the SCADA runtime's type: marks the property that holds the argument with this Guid.
using System;

namespace Krug.Tools.Scripting.Arguments
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ArgumentValueAttribute : Attribute
    {
        public ArgumentValueAttribute(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; private set; }
        public bool IsScriptValue { get; set; }
    }
}
