// Stand-in for the SCADA runtime's type: marks a loader property with the Guid of the argument it
// reads and writes.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Property)]
    public class VariableTransferVariableAttribute : Attribute
    {
        public VariableTransferVariableAttribute(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; private set; }
    }
}
