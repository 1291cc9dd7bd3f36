// Stand-in for the SCADA runtime's type: gives a visibility by a display rule. The rules are stored in
// the screens, not here: the stand-in applies the pairs that the script passes (an output that is not a
// visibility is taken as its number), else keeps the current visibility.
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public static class AlgorithmBasicTransformVisibilityX
    {
        public static VisibilityX FunctionExpression(VisibilityX current, BoundValue value, InOutValuePairCollection pairs, IScriptModuleClient client, Guid rule)
        {
            var output = value == null || pairs == null ? null : pairs.Find(value.GetValue());
            if (output == null)
                return current;
            return output.AsObject is VisibilityX ? (VisibilityX)output.AsObject : (VisibilityX)output.AsInt32;
        }
    }
}
