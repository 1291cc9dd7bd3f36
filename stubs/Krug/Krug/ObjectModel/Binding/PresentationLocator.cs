// Stand-in for the SCADA runtime's type: where a window's presentation is found. Its serialized form
// stays opaque: only the bytes are kept.
namespace Krug.ObjectModel.Binding
{
    public class PresentationLocator : Krug.Tools.Binding.Locator
    {
    }
}
