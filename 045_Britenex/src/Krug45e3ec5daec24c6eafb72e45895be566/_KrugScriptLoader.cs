/*
 * Hooks a Group's two reactions to handlers and exposes one bound argument, ТЗ, as a double.
 * Loading stores the module, resolves ТЗ by a fixed Guid, wraps each handler in an EventProxy,
 * fetches "_primitive" and both reactions by name, and subscribes to their ReactionStart events
 * before the start hook runs. One handler writes a constant into ТЗ, and the other hands the group
 * and fixed settings to AlgorithmCrossing. Stopping runs the stop hook, unsubscribes and clears
 * every reference.
 */
using System;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools;

using Binding = Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.SCADA.Core.Desktops;
using Krug.GraphicEngine.ConroledScripting;
using Krug.ObjectModel.Binding;
using Krug.SCADA.Core;

namespace Krug45e3ec5daec24c6eafb72e45895be566
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the host hold this script by reference across
    /// application domains rather than as a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
		private Group Client;
        
		private ScriptModule Module;
        /// <summary>
        /// The proxies are kept in fields because _Stop detaches through the same instances; a
        /// delegate on another proxy would not match, and the handler would stay attached.
        /// </summary>
        private EventProxy _OnReactionfcab5982e9214953b5f544c10d7dc957_Proxy;
		private EventProxy _OnReactiondf646ae034f2411b8958f7e9b5ab5b9b_Proxy;



		private Group _primitive;
private Reaction Reactionfcab5982e9214953b5f544c10d7dc957;
private Reaction Reactiondf646ae034f2411b8958f7e9b5ab5b9b;

		private Binding.BoundValue _ТЗ;
		/// <summary>
		/// With no bound value, the getter returns the double of a fresh Double AttributeValue and
		/// the setter discards the write, so neither accessor dereferences a null _ТЗ.
		/// </summary>
		public double ТЗ { get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble ; } set { if (_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); } }






		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Group)module.Client;
			
			

			// The as cast needs an ArgumentEngineWithBoundValues; any other engine gives null,
			// this call throws NullReferenceException, and the load aborts before any
			// subscription.
			_ТЗ = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid(0x67c4d3c4, 0x61c8, 0x4037, 0x85, 0x52, 0xdf, 0xa6, 0x0c, 0x36, 0x4b, 0x66));
_OnReactionfcab5982e9214953b5f544c10d7dc957_Proxy = new EventProxy(OnReactionfcab5982e9214953b5f544c10d7dc957);
_OnReactiondf646ae034f2411b8958f7e9b5ab5b9b_Proxy = new EventProxy(OnReactiondf646ae034f2411b8958f7e9b5ab5b9b);




_primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");
Reactionfcab5982e9214953b5f544c10d7dc957 = (Reaction)Module.Client.GetEventSourceInstance("Reactionfcab5982e9214953b5f544c10d7dc957");
Reactiondf646ae034f2411b8958f7e9b5ab5b9b = (Reaction)Module.Client.GetEventSourceInstance("Reactiondf646ae034f2411b8958f7e9b5ab5b9b");

// If a lookup above returned null, the cast keeps null and this += throws.
Reactionfcab5982e9214953b5f544c10d7dc957.ReactionStart += _OnReactionfcab5982e9214953b5f544c10d7dc957_Proxy.OnEvent;
Reactiondf646ae034f2411b8958f7e9b5ab5b9b.ReactionStart += _OnReactiondf646ae034f2411b8958f7e9b5ab5b9b_Proxy.OnEvent;


			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The stop hook runs while both handlers are still attached.
			_StopUserCode();

// Handlers are detached before the proxy fields are nulled, because these -= expressions read
// those fields; the reverse order would throw.
Reactionfcab5982e9214953b5f544c10d7dc957.ReactionStart -= _OnReactionfcab5982e9214953b5f544c10d7dc957_Proxy.OnEvent;
Reactiondf646ae034f2411b8958f7e9b5ab5b9b.ReactionStart -= _OnReactiondf646ae034f2411b8958f7e9b5ab5b9b_Proxy.OnEvent;

_OnReactionfcab5982e9214953b5f544c10d7dc957_Proxy = null;
_OnReactiondf646ae034f2411b8958f7e9b5ab5b9b_Proxy = null;


_primitive = null;
Reactionfcab5982e9214953b5f544c10d7dc957 = null;
Reactiondf646ae034f2411b8958f7e9b5ab5b9b = null;

		}
		

#region Методы, реагирующие на события в Модели Взаимодействия


/// <summary>
/// Writes the value of a Double AttributeValue set to 7 through the ТЗ setter, so it reaches the
/// bound argument, or is dropped if none was resolved.
/// </summary>
private void OnReactionfcab5982e9214953b5f544c10d7dc957(object sender, EventArgs e)
{
    try
    {

ТЗ = new AttributeValue(AttributeValue.TypeCode.Double) { AsDouble = (7) }.AsDouble;
}
    catch(Exception ex) 
    {
        // Exceptions are logged as warnings with event id 0 and not rethrown, so a failing handler
        // does not propagate to the reaction raising the event.
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 
                            0, ex);
    }            
}
/// <summary>
/// Forwards the group, the InformOnceWhenValuesAreCrossed behaviour, default Guids, a locator built
/// by Base64StringToPresentationLocator, a fixed point and size, the event args and further fixed
/// strings and flags to AlgorithmCrossing.FunctionExpression, whose result is not used.
/// </summary>
private void OnReactiondf646ae034f2411b8958f7e9b5ab5b9b(object sender, EventArgs e)
{
    try
    {

      Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, AlgorithmCrossingBehavior.InformOnceWhenValuesAreCrossed, new Guid(), new Guid(), new Guid(), Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LN1vQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNwT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LNwsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="), new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
	

    }
    catch(Exception ex) 
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 
                            0, ex);
    }            
}
#endregion

        

#region Специальные пользовательские методы

		private void _StartUserCode()
		{
			// Exceptions in the try are logged as warnings and not rethrown, so _KrugScriptLoad
			// still returns normally.
			try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,
                                     0, exc);
            }
		}
		
		private void _StopUserCode()
		{
			try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,
                                     0, exc);
            }
		}
#endregion		
		
	}
}
