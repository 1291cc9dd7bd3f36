// Stand-in for the SCADA runtime's type: one argument of an element, as the host sets it up.
namespace Krug.Tools.Scripting.Arguments
{
    public class Argument
    {
        // On for a bound argument: the host starts the script on its changes.
        public bool IsStartScript { get; set; }
    }
}
