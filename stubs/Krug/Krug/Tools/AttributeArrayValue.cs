// Stand-in for the SCADA runtime's type: an attribute value that holds an array of attribute values.
using System;
using System.Linq;

namespace Krug.Tools
{
    public class AttributeArrayValue : AttributeValue
    {
        public AttributeArrayValue(AttributeValue value) : base(Elements(value.AsObject))
        {
        }

        public AttributeArrayValue(AttributeValue[] elements) : base(elements)
        {
        }

        public object AsArray
        {
            get { return AsObject; }
        }

        public static AttributeValue ArrayFrom(Array values)
        {
            return new AttributeArrayValue(Elements(values));
        }

        static AttributeValue[] Elements(object value)
        {
            var elements = value as AttributeValue[];
            if (elements != null)
                return elements;
            var array = value as Array;
            if (array == null)
                throw new InvalidCastException("not an array: " + value);
            return array.Cast<object>().Select(v => new AttributeValue(v)).ToArray();
        }
    }
}
