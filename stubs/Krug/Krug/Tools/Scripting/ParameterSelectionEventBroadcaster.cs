// Stand-in for the SCADA runtime's type: an element's named event broadcaster that sends a selected
// parameter value to the elements listening to it; the stand-in records the broadcast.
namespace Krug.Tools.Scripting
{
    public class ParameterSelectionEventBroadcaster
    {
        public string Name { get; set; }

        public void Broadcast(object value)
        {
            Host.Record("broadcast " + Name + ": " + value);
        }
    }
}
