// Stand-in for the SCADA runtime's type: the runtime's constants that scripts use.
namespace Krug.Tools.Scripting
{
    public static class Constants
    {
        // The trace id of warnings that a script writes while it runs.
        public const int TraceCodeScriptRuntime = 1;
    }
}
