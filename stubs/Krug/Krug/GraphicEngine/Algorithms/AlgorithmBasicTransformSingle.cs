// Stand-in for the SCADA runtime's type: turns a value into a number by an analog rule. The rules are
// stored in the screens, not here: the stand-in applies the pairs that the script passes, else gives the value.
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public static class AlgorithmBasicTransformSingle
    {
        public static double FunctionExpressionAnalog(float current, BoundValue value, InOutValuePairCollection pairs, IScriptModuleClient client, Guid rule)
        {
            if (value == null)
                return current;
            var output = pairs == null ? null : pairs.Find(value.GetValue());
            return (output ?? value.GetValue()).AsDouble;
        }
    }
}
