// Stand-in for the SCADA runtime's type: the runtime's system log, traced to the console.
using System.Diagnostics;

namespace Krug.Tools.Logging
{
    public static class Log
    {
        public static readonly LogSource System = CreateSystem();

        static LogSource CreateSystem()
        {
            var source = new LogSource("System", SourceLevels.All);
            source.Listeners.Clear();
            source.Listeners.Add(new ConsoleTraceListener());
            return source;
        }
    }
}
