// Stand-in for the SCADA runtime's type: sends events to the runtime's journal; the stand-in records them.
using System;

namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public static class AlarmServiceHelper
    {
        // The value is the code that the scripts' numeric twins send in its place.
        public enum KrugEventTypes
        {
            TECH = 3
        }

        public static void SendSimpleEvent(object client, string source, object severity, object code, object text)
        {
            Host.Record(string.Format("event {0}: severity {1}, code {2}: {3}", source, Convert.ToInt32(severity), code, text));
        }

        public static void SendSimpleEvent(object client, string source, object severity, object[] arguments)
        {
            Host.Record(string.Format("event {0}: severity {1}: {2}", source, Convert.ToInt32(severity), string.Join(", ", arguments)));
        }
    }
}
