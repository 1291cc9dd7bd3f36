// Stand-in for the SCADA runtime's type: the name of a script that the host shows.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Class)]
    public class KrugFriendlyScriptNameAttribute : Attribute
    {
        public KrugFriendlyScriptNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
