// Stand-in for the SCADA runtime's type: marks a loader method that the module's runtime calls.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ScriptRequiredModuleAttribute : Attribute
    {
    }
}
