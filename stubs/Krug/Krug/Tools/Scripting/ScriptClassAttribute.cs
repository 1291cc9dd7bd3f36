// Stand-in for the SCADA runtime's type: marks a generated script loader class.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ScriptClassAttribute : Attribute
    {
    }
}
