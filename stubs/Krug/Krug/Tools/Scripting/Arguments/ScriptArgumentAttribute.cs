// Stand-in for the SCADA runtime's type: describes an argument of a script for the host's editor.
using System;

namespace Krug.Tools.Scripting.Arguments
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ScriptArgumentAttribute : Attribute
    {
        public string VariableName { get; set; }
        public string HelpDescription { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public AttributeValue.TypeCode VariableType { get; set; }
        public string VariableGuid { get; set; }
        public bool IsInteractive { get; set; }
        public bool IsHistorical { get; set; }
    }
}
