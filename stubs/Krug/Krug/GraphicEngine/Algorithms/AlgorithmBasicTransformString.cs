// Stand-in for the SCADA runtime's type: shows a value by a display rule. The rules are stored in the
// screens, not here: the stand-in applies the pairs that the script passes, else gives the value's own text.
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public static class AlgorithmBasicTransformString
    {
        public static string FunctionExpressionDiscret(string text, BoundValue value, InOutValuePairCollection pairs, IScriptModuleClient client, Guid rule)
        {
            if (value == null)
                return text;
            var output = pairs == null ? null : pairs.Find(value.GetValue());
            return (output ?? value.GetValue()).AsString;
        }
    }
}
