// Stand-in for the SCADA runtime's type: gives a flag by a display rule. The rules are stored in the
// screens, not here: the stand-in applies the pairs that the script passes (an output that is not a
// flag is converted as .NET converts: 0 is false), else keeps the current flag.
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public static class AlgorithmBasicTransformBool
    {
        public static bool FunctionExpression(bool current, BoundValue value, InOutValuePairCollection pairs, IScriptModuleClient client, Guid rule)
        {
            var output = value == null || pairs == null ? null : pairs.Find(value.GetValue());
            return output == null ? current : output.AsBoolean;
        }
    }
}
