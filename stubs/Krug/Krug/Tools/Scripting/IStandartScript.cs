// Stand-in for the SCADA runtime's type: the contract of a module's loader.
namespace Krug.Tools.Scripting
{
    public interface IStandartScript
    {
        void _KrugScriptLoad(ScriptModule module);
        void _Stop();
    }
}
