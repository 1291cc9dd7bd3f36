// Stand-in for the SCADA runtime's type: the input box that asks the operator for a value. The typed
// answer comes from the run's input and is written into the element's first bound value.
using System;
using System.Linq;
using Krug.Tools;
using Krug.Tools.Scripting;

namespace Krug.GraphicEngine.Algorithms
{
    public class AlgorithmInputField
    {
        public static readonly AlgorithmInputField InputField = new AlgorithmInputField();

        // The same input box, as an input field whose screen settings give it an expression.
        public void FunctionExpressionDiscret(IScriptModuleClient client, Guid field)
        {
            FunctionExpressionDiscret2(client, field);
        }

        public void FunctionExpressionDiscret2(IScriptModuleClient client, Guid field)
        {
            var primitive = (Primitive)client;
            if (Host.Input.Count == 0)
            {
                Host.Record("input box " + field + ": no answer");
                return;
            }
            var text = Host.Input.Dequeue();
            var bound = primitive.Arguments.BoundValues.Values.FirstOrDefault();
            if (bound == null)
            {
                Host.Record("input box " + field + ": \"" + text + "\" not written, nothing bound");
                return;
            }
            bound.SetValue(new AttributeValue(Host.Parse(text)));
            Host.Record("input box " + field + ": \"" + text + "\" written to " + bound.Name);
            Host.Written.Enqueue(field);
        }
    }
}
