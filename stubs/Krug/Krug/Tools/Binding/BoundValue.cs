// Stand-in for the SCADA runtime's type: one bound attribute value; setting it calls the value-changed callbacks.
using System.Collections.Generic;

namespace Krug.Tools.Binding
{
    public class BoundValue
    {
        readonly List<IValueChangedCallback> callbacks = new List<IValueChangedCallback>();
        AttributeValue value;

        public BoundValue(AttributeValue value)
        {
            this.value = value;
        }

        public string Name { get; set; }

        public AttributeValue GetValue()
        {
            return value;
        }

        // The callbacks run when the value changes; writing the same value again changes nothing.
        public void SetValue(AttributeValue newValue)
        {
            var same = value != null && newValue != null && Equals(value.AsObject, newValue.AsObject);
            value = newValue;
            if (same)
                return;
            foreach (var callback in callbacks.ToArray())
                callback.OnAttributeChanged(this);
        }

        public void Advise(IValueChangedCallback callback)
        {
            callbacks.Add(callback);
        }

        public void Unadvise(IValueChangedCallback callback)
        {
            callbacks.Remove(callback);
        }
    }
}
