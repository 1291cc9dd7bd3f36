// Stand-in for the SCADA runtime's type: how a window is opened.
namespace Krug.SCADA.Core.Desktops
{
    public enum AlgorithmCrossingBehavior
    {
        Default, Standart, Script, OpenInWindow, CrossingThroughXmlSerializer, CreateNew, CloseForms, Modal, Window,
        Boolean, FromScripting, Ignore, InformOnceWhenValuesAreCrossed, Pushing, SelfExecuted, submission, гМассивFontParameter
    }
}
