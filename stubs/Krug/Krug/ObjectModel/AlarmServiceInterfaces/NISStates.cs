// Stand-in for the SCADA runtime's type: the states of a signal. The value is the code that the
// scripts' numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public static class NISStates
    {
        public enum Vis3States
        {
            S3 = 3
        }
    }
}
