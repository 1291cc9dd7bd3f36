/*
 * Binds a script to a graphics group and reacts to two reaction objects found inside it.
 * _KrugScriptLoad caches the module, the group and one bound value. It then resolves the named
 * event sources and hooks their ReactionStart events through EventProxy wrappers, and _Stop undoes
 * this in reverse order. One handler writes 5 into the bound value through the ТЗ property. The
 * other decodes a stored presentation locator and passes it, with fixed layout values, to
 * AlgorithmCrossing.FunctionExpression. Both handlers catch every exception and log it as a
 * warning, so a failure never reaches whoever raised the event.
 */
using System;
using System.Drawing;
using Microsoft.Win32;
using System.Diagnostics;
using Krug.Tools;
using Krug.ObjectModel;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.MemoryData;
using Krug.Communications;
using Krug.Tools.Mathematics;
using Krug.Tools.Colors;
using Krug.Tools.Reports;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using System.Reflection;

namespace Krugad695dbcff7a4b10af46321a540565fc
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a host can call it by reference across application
    /// domains. _KrugScriptLoad must run before any event can arrive, and _Stop should follow it
    /// once, because _Stop dereferences the reaction and proxy fields that load sets and then
    /// clears.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject,
        IStandartScript
    {
        Krug.GraphicEngine.Group Client;
        ScriptModule Module;
        /// <summary>
        /// The proxies live in fields so that _Stop removes the very same OnEvent delegates it
        /// added. A new proxy would be a different target, so the -= would match nothing and the
        /// handler would stay attached.
        /// </summary>
        Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969_Proxy;
        Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction65646db84fcc4e1abf1d274fc9aa1185_Proxy;
        Krug.GraphicEngine.Group _primitive;
        Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond8b95b4a2e5b481bb85e9a8aca6ed969;
        Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction65646db84fcc4e1abf1d274fc9aa1185;
        /// <summary>
        /// Reads and writes through the bound value fetched at load. While that value is null, the
        /// getter returns the default of a fresh Double AttributeValue and the setter silently
        /// drops the write.
        /// </summary>
        public double ТЗ { get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble; } set { if (_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); }}
        private Krug.Tools.Binding.BoundValue _ТЗ;
        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                Client = (Krug.GraphicEngine.Group)module.Client;
                // The cast requires the module's argument engine to be an
                // ArgumentEngineWithBoundValues, otherwise load throws here. The Guid picks which
                // bound value backs ТЗ.
                _ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ceda1d5c-aaf9-4ccd-a305-15a3a636cfb5"));
 _OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969); 
 _OnReaction65646db84fcc4e1abf1d274fc9aa1185_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction65646db84fcc4e1abf1d274fc9aa1185); 
                // Event sources are resolved by name from the client. A wrong type makes the cast
                // throw, and a null result passes the cast but makes the subscriptions below
                // throw.
                _primitive = (Krug.GraphicEngine.Group) Module.Client.GetEventSourceInstance("_primitive");
                Reactiond8b95b4a2e5b481bb85e9a8aca6ed969 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reactiond8b95b4a2e5b481bb85e9a8aca6ed969");
                Reaction65646db84fcc4e1abf1d274fc9aa1185 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reaction65646db84fcc4e1abf1d274fc9aa1185");
                 Reactiond8b95b4a2e5b481bb85e9a8aca6ed969.ReactionStart+=_OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969_Proxy.OnEvent;
 Reaction65646db84fcc4e1abf1d274fc9aa1185.ReactionStart+=_OnReaction65646db84fcc4e1abf1d274fc9aa1185_Proxy.OnEvent;
                // User start code runs only after both subscriptions are in place, and its
                // exceptions are logged rather than rethrown.
                _StartUserCode();
        }
        public void _Stop()
        {
            // User stop code runs while the handlers are still attached. Only afterwards are the
            // stored proxy delegates removed and the fields cleared.
            _StopUserCode();
             Reactiond8b95b4a2e5b481bb85e9a8aca6ed969.ReactionStart-=_OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969_Proxy.OnEvent;
 Reaction65646db84fcc4e1abf1d274fc9aa1185.ReactionStart-=_OnReaction65646db84fcc4e1abf1d274fc9aa1185_Proxy.OnEvent;
              _OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969_Proxy = null;
 _OnReaction65646db84fcc4e1abf1d274fc9aa1185_Proxy = null;
                _primitive = null;
                Reactiond8b95b4a2e5b481bb85e9a8aca6ed969 = null;
                Reaction65646db84fcc4e1abf1d274fc9aa1185 = null;
        }
        /// <summary>
        /// Whenever the first reaction starts, this writes 5 into the bound value. Sender and event
        /// args are not used.
        /// </summary>
        private void OnReactiond8b95b4a2e5b481bb85e9a8aca6ed969(object sender, System.EventArgs e)
        {
            try
            {
                AttributeValue attributeValue = null;
 // The number passes through a Double AttributeValue and back to a double, and the ТЗ setter wraps
 // it in a new AttributeValue again.
 attributeValue = new AttributeValue(AttributeValue.TypeCode.Double);
 attributeValue.AsDouble = 5; 
 	ТЗ = attributeValue.AsDouble; 
            } 
            catch (System.Exception ex) 
            {
                // Logs at warning level with event id 0 and swallows the exception, so the raising
                // reaction continues.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            } 
        }
        private void OnReaction65646db84fcc4e1abf1d274fc9aa1185(object sender, System.EventArgs e)
        {
            try
            {
                Krug.ObjectModel.Binding.PresentationLocator attributeValue = null;
 // The locator is rebuilt from its stored serialized text on every event, so a decoding failure
 // lands in the catch below.
 attributeValue = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNVvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LNQsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
 // Hands the client group, the decoded locator, Point (200,200), Size (800,600), the event args,
 // the stored encoded strings and fixed flags to the shared crossing routine. How the Guid, flag
 // and string arguments are used is decided inside that routine.
 Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Standart, new System.Guid(0x00000000, 0x0000, 0x0000, 0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00),new System.Guid(0x00000000, 0x0000, 0x0000, 0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00),new System.Guid(0x00000000, 0x0000, 0x0000, 0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00),attributeValue, new Point(200,200) ,new Size(800,600),e,"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (System.Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
    /// <summary>
    /// User hook run at the end of load. Anything thrown inside the try is logged as a warning, so
    /// load still returns normally.
    /// </summary>
    private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary>
        /// User hook run first in _Stop, before the handlers are detached, with the same
        /// warning-level logging of exceptions.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }   
    }
}
