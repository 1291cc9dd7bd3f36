// Stand-in for the SCADA runtime's type: opens a window on a presentation. The stand-in records the
// opening; the locator is checked to be base64 and kept, never deserialized.
using System;
using System.Drawing;
using Krug.ObjectModel.Binding;

namespace Krug.SCADA.Core.Desktops
{
    public static class AlgorithmCrossing
    {
        public static PresentationLocator Base64StringToPresentationLocator(string text)
        {
            return new PresentationLocator { Data = Convert.FromBase64String(text) };
        }

        public static void FunctionExpression(object client, AlgorithmCrossingBehavior behavior, Guid first, Guid second, Guid third,
            Krug.Tools.Binding.Locator locator, Point location, Size size, EventArgs e, string parameters, bool flag1, bool flag2, bool flag3,
            bool flag4, string title, string state)
        {
            Host.Record(string.Format("window opened: \"{0}\" {1} at {2},{3} size {4}x{5}, locator {6} bytes",
                title, behavior, location.X, location.Y, size.Width, size.Height, locator.Data.Length));
        }
    }
}
