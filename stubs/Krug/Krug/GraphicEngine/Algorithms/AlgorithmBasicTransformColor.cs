// Stand-in for the SCADA runtime's type: gives a colour by a display rule. The rules are stored in the
// screens, not here: the stand-in applies the pairs that the script passes (an output that is not a
// colour is taken as an ARGB value), else keeps the current colour.
using System;
using System.Drawing;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public static class AlgorithmBasicTransformColor
    {
        public static Color FunctionExpressionDiscret(Color color, BoundValue value, InOutValuePairCollection pairs, IScriptModuleClient client, Guid rule)
        {
            var output = value == null || pairs == null ? null : pairs.Find(value.GetValue());
            if (output == null)
                return color;
            return output.AsObject is Color ? (Color)output.AsObject : Color.FromArgb(output.AsInt32);
        }
    }
}
