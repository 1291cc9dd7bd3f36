// Stand-in for the SCADA runtime's type: the log that Log.System is, a trace source that also takes data
// without an event id.
using System.Diagnostics;

namespace Krug.Tools.Logging
{
    public class LogSource : TraceSource
    {
        public LogSource(string name, SourceLevels levels) : base(name, levels)
        {
        }

        public void TraceData(TraceEventType type, object data)
        {
            TraceData(type, 0, data);
        }
    }
}
