// Stand-in for the SCADA runtime's type: gives a brush by a display rule. The rules are stored in the
// screens, not here: the stand-in applies the pairs that the script passes (an output that is not a
// brush or a colour is taken as an ARGB value), else keeps the current brush.
using System;
using System.Drawing;
using Krug.Tools.Binding;
using Krug.Tools.Colors;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public static class AlgorithmBasicTransformBrushX
    {
        public static BrushX FunctionExpressionDiscret(BrushX brush, BoundValue value, InOutValuePairCollection pairs, IScriptModuleClient client, Guid rule)
        {
            var output = value == null || pairs == null ? null : pairs.Find(value.GetValue());
            if (output == null)
                return brush;
            if (output.AsObject is BrushX)
                return (BrushX)output.AsObject;
            return BrushX.CreateSolid(output.AsObject is Color ? (Color)output.AsObject : Color.FromArgb(output.AsInt32));
        }
    }
}
