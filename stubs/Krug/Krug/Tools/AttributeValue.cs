// Stand-in for the SCADA runtime's type: a typed attribute value that converts between its type
// codes as .NET converts.
using System;
using System.Globalization;

namespace Krug.Tools
{
    public class AttributeValue
    {
        // The runtime's type codes, numbered as the scripts cast them (3, 5, 6, 7, 10); the other names stand
        // for the same codes.
        public enum TypeCode
        {
            Empty, Object, Int16, Int32, UInt32, Single, Double, Boolean, Int64, DateTime, String, TimeSpan, Guid, Enum, DataSet,
            OBJECT = Object, ObjectInstance = Object, Analog = Double,
            Bool = Boolean, BOOL = Boolean, BOOLEAN = Boolean, BooleanType = Boolean, MbBoolean = Boolean, @bool = Boolean,
            Int = Int32, Integer = Int32,
            Float = Single, Float32 = Single, AFloat = Single, Real32 = Single, SINGLE = Single, SNGL = Single,
            ST_Single = Single, TypeSingle = Single, float_type = Single,
            Real = Double, DoubleNumber = Double, MbDouble = Double,
            STR = String, STRING = String, AString = String, Text = String, MbString = String, ST_String = String,
            TypeString = String, string_type = String, @text = String,
            TimeSpanType = TimeSpan, TimeType = DateTime, Enumeration = Enum
        }

        object value;

        public static AttributeValue Default(TypeCode type)
        {
            return new AttributeValue(type);
        }

        // An empty value (type code Empty).
        public AttributeValue()
        {
        }

        public AttributeValue(TypeCode type)
        {
            Type = type;
            value = DefaultOf(type);
        }

        public AttributeValue(object value)
        {
            AsObject = value;
        }

        public TypeCode Type { get; private set; }

        public object AsObject
        {
            get { return value; }
            set { this.value = value; Type = CodeOf(value); }
        }

        public bool AsBoolean { get { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public int AsInt32 { get { return Convert.ToInt32(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public long AsInt64 { get { return Convert.ToInt64(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public ulong AsUInt64 { get { return Convert.ToUInt64(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public float AsSingle { get { return Convert.ToSingle(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public double AsDouble { get { return Convert.ToDouble(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public string AsString { get { return Convert.ToString(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public DateTime AsDateTime { get { return Convert.ToDateTime(value, CultureInfo.InvariantCulture); } set { AsObject = value; } }
        public object Object { get { return value; } }

        // The value converted to the type of the given code; an array converts each of its elements.
        public static AttributeValue ApplyTypeCode(AttributeValue value, TypeCode type)
        {
            var array = value as AttributeArrayValue;
            if (array != null)
                return new AttributeArrayValue(Array.ConvertAll((AttributeValue[])array.AsArray, v => ApplyTypeCode(v, type)));
            var sample = DefaultOf(type);
            return sample == null ? value : new AttributeValue(Convert.ChangeType(value.value, sample.GetType(), CultureInfo.InvariantCulture));
        }
        // A sample's time and quality, as the archive gives them.
        public DateTime LastChangingTime { get; set; }
        public int Quality { get; set; }

        public void SetValue(object newValue, DateTime time, int quality)
        {
            AsObject = newValue;
            LastChangingTime = time;
            Quality = quality;
        }

        public override string ToString()
        {
            return AsString;
        }

        static object DefaultOf(TypeCode type)
        {
            switch (type)
            {
                case TypeCode.Boolean: return false;
                case TypeCode.Int16: return (short)0;
                case TypeCode.Int32: case TypeCode.Enum: return 0;
                case TypeCode.UInt32: return 0u;
                case TypeCode.Int64: return 0L;
                case TypeCode.Single: return 0f;
                case TypeCode.Double: return 0d;
                case TypeCode.String: return "";
                case TypeCode.DateTime: return new DateTime();
                case TypeCode.TimeSpan: return TimeSpan.Zero;
                case TypeCode.Guid: return Guid.Empty;
                default: return null;
            }
        }

        static TypeCode CodeOf(object value)
        {
            if (value is bool) return TypeCode.Boolean;
            if (value is short) return TypeCode.Int16;
            if (value is int) return TypeCode.Int32;
            if (value is uint) return TypeCode.UInt32;
            if (value is long) return TypeCode.Int64;
            if (value is float) return TypeCode.Single;
            if (value is double) return TypeCode.Double;
            if (value is string) return TypeCode.String;
            if (value is DateTime) return TypeCode.DateTime;
            if (value is TimeSpan) return TypeCode.TimeSpan;
            if (value is Guid) return TypeCode.Guid;
            if (value is Enum) return TypeCode.Enum;
            return value == null ? TypeCode.Empty : TypeCode.Object;
        }
    }
}
