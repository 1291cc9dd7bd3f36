// Stand-in for the SCADA runtime's type: marks a script property backed by a bound value.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ReactiveAttribute : Attribute
    {
    }
}
