// Stand-in for the SCADA runtime's type: acknowledges the alarms of an element's object; the stand-in
// records the acknowledgement.
using System;
using Krug.GraphicEngine;

namespace Krug.ObjectModel.ConditionManaging.Algorithms
{
    public static class AlarmAcknowledgementAlgorithm
    {
        public static void FunctionExpression(object client, Guid condition)
        {
            var primitive = client as Primitive;
            Host.Record(string.Format("alarm acknowledged: {0} on {1}", condition, primitive == null ? null : primitive.FullName));
        }
    }
}
