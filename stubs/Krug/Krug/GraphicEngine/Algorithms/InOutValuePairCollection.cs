// Stand-in for the SCADA runtime's type: the value/output pairs of a discrete rule.
using System;
using System.Collections.Generic;
using Krug.Tools;

namespace Krug.GraphicEngine.Algorithms
{
    public class InOutValuePairCollection : List<InOutValuePair>
    {
        // The output of the first pair whose input equals the value, converted to the value's type; null when none does.
        public AttributeValue Find(AttributeValue value)
        {
            if (value == null || value.AsObject == null)
                return null;
            foreach (var pair in this)
            {
                try
                {
                    var input = Convert.ChangeType(pair.Input.AsObject, value.AsObject.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                    if (Equals(input, value.AsObject))
                        return pair.Output;
                }
                catch (Exception)
                {
                }
            }
            return null;
        }
    }
}
