// Stand-in for the SCADA runtime's type: what a bound value calls when its value changes.
namespace Krug.Tools.Binding
{
    public interface IValueChangedCallback
    {
        void OnAttributeChanged(BoundValue sender);
    }
}
