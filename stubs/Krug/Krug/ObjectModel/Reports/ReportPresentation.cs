// Stand-in for the SCADA runtime's type: a report presentation that a script is attached to.
using Krug.Tools.Scripting;

namespace Krug.ObjectModel.Reports
{
    public class ReportPresentation : IScriptModuleClient
    {
        public object GetEventSourceInstance(string name)
        {
            return null;
        }

        public object GetEventBroadcaster(string name)
        {
            return null;
        }
    }
}
