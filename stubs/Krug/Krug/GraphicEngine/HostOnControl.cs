// Stand-in for the SCADA runtime's type: the host of a screen that is shown on a Windows Forms control.
using System.Windows.Forms;

namespace Krug.GraphicEngine
{
    public class HostOnControl
    {
        Control control;

        // The control that shows the screen: a plain control until one is set.
        public Control Control
        {
            get { return control ?? (control = new Control()); }
            set { control = value; }
        }
    }
}
