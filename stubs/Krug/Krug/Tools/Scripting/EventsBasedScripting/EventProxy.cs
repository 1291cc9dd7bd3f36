// Stand-in for the SCADA runtime's type: passes an event on to the script's handler.
using System;

namespace Krug.Tools.Scripting.EventsBasedScripting
{
    public class EventProxy
    {
        readonly EventHandler handler;

        public EventProxy(EventHandler handler)
        {
            this.handler = handler;
        }

        public void OnEvent(object sender, EventArgs e)
        {
            handler(sender, e);
        }
    }
}
