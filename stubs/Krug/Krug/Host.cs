// Stand-in for the SCADA runtime: the one place where the stand-in records what a script asked the
// runtime to do outside its element, and where the start queues what the operator types.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Krug
{
    public static class Host
    {
        public static readonly List<string> Lines = new List<string>();
        public static readonly Queue<string> Input = new Queue<string>();
        // Guids of the input fields that wrote a value, for the start to call the methods marked with them.
        public static readonly Queue<Guid> Written = new Queue<Guid>();

        public static void Record(string line)
        {
            Lines.Add(line);
        }

        public static void Reset()
        {
            Lines.Clear();
            Input.Clear();
            Written.Clear();
        }

        // A value typed by the operator or given to the start: a boolean, a number, a time span,
        // a date and time, a series of values in brackets ("[2.5,4]"), else the text itself.
        public static object Parse(string text)
        {
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                var series = new Series();
                foreach (var item in text.Substring(1, text.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    series.Add(new Tools.AttributeValue(Parse(item)));
                return series;
            }
            bool flag;
            int whole;
            double number;
            TimeSpan span;
            DateTime time;
            if (bool.TryParse(text, out flag)) return flag;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)) return whole;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
            if (text.Contains(":") && !text.Contains("-") && TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out span)) return span;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time)) return time;
            return text;
        }

        // A series of values (e.g. a trend's samples), shown as its values in brackets.
        sealed class Series : List<Tools.AttributeValue>
        {
            public override string ToString()
            {
                return "[" + string.Join(",", this) + "]";
            }
        }
    }
}
