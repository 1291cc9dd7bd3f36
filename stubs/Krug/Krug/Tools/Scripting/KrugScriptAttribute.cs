// Stand-in for the SCADA runtime's type: names the kind of a script for the host.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Class)]
    public class KrugScriptAttribute : Attribute
    {
        public KrugScriptAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
