// Stand-in for the SCADA runtime's type: the host of a screen that is shown on a Windows Forms control.
using System.Windows.Forms;

namespace Krug.GraphicEngine
{
    public class HostOnControl
    {
        public Control Control { get; set; }
    }
}
