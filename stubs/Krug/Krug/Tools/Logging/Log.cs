// Stand-in for the SCADA runtime's type: the runtime's system log, traced to the console.
using System.Diagnostics;

namespace Krug.Tools.Logging
{
    public static class Log
    {
        public static readonly TraceSource System = CreateSystem();

        static TraceSource CreateSystem()
        {
            var source = new TraceSource("System", SourceLevels.All);
            source.Listeners.Clear();
            source.Listeners.Add(new ConsoleTraceListener());
            return source;
        }
    }
}
