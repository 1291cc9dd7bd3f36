/*
 * A script object that a ScriptModule loads against a Group client, in two steps. _KrugScriptLoad
 * fetches one bound value by a fixed Guid and two Reaction objects by name. It then subscribes
 * both Reactions' ReactionStart events through EventProxy wrappers, and _Stop removes those
 * subscriptions again. One reaction handler writes 6 into ТЗ. The other hands an embedded
 * presentation locator, a 200,200 position and an 800x600 size to
 * AlgorithmCrossing.FunctionExpression. _KrugScriptLoad must run before _Stop, because _Stop
 * dereferences the fields that loading fills.
 */
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Shapes;

namespace Evrelio
{
	using System;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using System.Diagnostics;
	using Krug.Tools.Binding;
	using Krug.Tools.Primitives;
	using Krug.Tools.Types;
	using Krug.GraphicEngine.Algorithms.CoordinateSystems;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.GraphicEngine.Algorithms.Filters;
	using Krug.GraphicEngine.Algorithms.Shapes.Composite;
	using Krug.GraphicEngine.Algorithms.Shapes.ArrowGroup;
	using Krug.GraphicEngine.Algorithms.Shapes.MulticolorRectangle;
	using Krug.GraphicEngine.Algorithms.Shapes.StringValue;
	using Krug.GraphicEngine.Algorithms.ColorChanges;
	using Krug.GraphicEngine.Columns;
	using Krug.GraphicEngine.Sorter;
	using Krug.GraphicEngine.TableContent;
	
	
 	/// <summary>
 	/// Deriving from MarshalByRefObject lets callers in another application domain use this
 	/// instance through a proxy instead of a copy.
 	/// </summary>
 	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
 	{
		private Krug.GraphicEngine.Group Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// The proxies are kept in fields so that _Stop can detach with OnEvent taken from the same
		/// proxy instance; a delegate built from a new proxy would not match and would stay
		/// subscribed.
		/// </summary>
		private EventProxy _OnReactiondc781f84d2194da38f53c79e61a1e4ff_Proxy;
		private EventProxy _OnReaction7c846f64699f473b81f993cb5252c3c5_Proxy;
		private Krug.GraphicEngine.Group _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiondc781f84d2194da38f53c79e61a1e4ff;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction7c846f64699f473b81f993cb5252c3c5;
		/// <summary>
		/// Filled in _KrugScriptLoad from the argument engine; the ТЗ property checks it for null
		/// before every read and write.
		/// </summary>
		private BoundValue _ТЗ;
		public double ТЗ 
		{
			get 
			{
				// With no bound value, the getter returns whatever AsDouble a newly built Double
				// AttributeValue reports, so reads never throw for a missing binding.
				if(_ТЗ == null) return (new AttributeValue(AttributeValue.TypeCode.Double)).AsDouble; else return _ТЗ.GetValue().AsDouble;
			}
			set
			{
				// With no bound value the write is dropped silently and nothing reports it.
				if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value));
			}
		}
		
		/// <summary>
		/// The two proxies are built before any subscription so that they exist when the first
		/// event fires; a wrong client type makes a cast throw InvalidCastException, and a null
		/// lookup result makes the += line throw.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Group)module.Client;
			_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("ace40447-8b92-4fd0-9d3b-3fc115dd794d"));
			_OnReactiondc781f84d2194da38f53c79e61a1e4ff_Proxy = new EventProxy(OnReactiondc781f84d2194da38f53c79e61a1e4ff);
			_OnReaction7c846f64699f473b81f993cb5252c3c5_Proxy = new EventProxy(OnReaction7c846f64699f473b81f993cb5252c3c5);
			_primitive = (Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance("_primitive");
			Reactiondc781f84d2194da38f53c79e61a1e4ff = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiondc781f84d2194da38f53c79e61a1e4ff");
			Reaction7c846f64699f473b81f993cb5252c3c5 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction7c846f64699f473b81f993cb5252c3c5");
			Reactiondc781f84d2194da38f53c79e61a1e4ff.ReactionStart += _OnReactiondc781f84d2194da38f53c79e61a1e4ff_Proxy.OnEvent;
			Reaction7c846f64699f473b81f993cb5252c3c5.ReactionStart += _OnReaction7c846f64699f473b81f993cb5252c3c5_Proxy.OnEvent;
			// User start code runs last, after both reactions are wired; its try block is empty,
			// so it has no effect.
			_StartUserCode();
		}
		
		/// <summary>
		/// Detaches in the reverse order of loading; calling it twice throws
		/// NullReferenceException, because the reaction fields are already null.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Reactiondc781f84d2194da38f53c79e61a1e4ff.ReactionStart -= _OnReactiondc781f84d2194da38f53c79e61a1e4ff_Proxy.OnEvent;
			Reaction7c846f64699f473b81f993cb5252c3c5.ReactionStart -= _OnReaction7c846f64699f473b81f993cb5252c3c5_Proxy.OnEvent;
			// Clearing the fields drops this object's references to the proxies and event sources.
			_OnReactiondc781f84d2194da38f53c79e61a1e4ff_Proxy = null;
			_OnReaction7c846f64699f473b81f993cb5252c3c5_Proxy = null;
			_primitive = null;
			Reactiondc781f84d2194da38f53c79e61a1e4ff = null;
			Reaction7c846f64699f473b81f993cb5252c3c5 = null;
		}
		
		/// <summary>
		/// Builds a Double value of 6 and reads it back through AsDouble into the ТЗ setter, so the
		/// bound value becomes 6; an exception is logged as a warning instead of reaching the
		/// reaction.
		/// </summary>
		private void OnReactiondc781f84d2194da38f53c79e61a1e4ff(object sender, System.EventArgs e)
		{
			try
			{
				var valueTobound = new AttributeValue(AttributeValue.TypeCode.Double);
				valueTobound.AsDouble = 6;
				this.ТЗ = (valueTobound.AsDouble);
			}
			catch(Exception e2)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e2);
			}
		}
		
		private void OnReaction7c846f64699f473b81f993cb5252c3c5(object sender, System.EventArgs e)
		{
			try
			{
				// Converts the embedded string into a PresentationLocator; the cast throws, and
				// the catch below logs it, if the conversion yields another type.
				var graphicProcessingPrimitive = (Krug.ObjectModel.Binding.PresentationLocator)Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNlvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNgT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LNgsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				// Passes the client, the default crossing behaviour, the locator, the fixed
				// 200,200 point and 800x600 size, the incoming event args, two embedded strings
				// and four flags; what these produce is decided inside AlgorithmCrossing.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression((IScriptModuleClient)Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Default, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), graphicProcessingPrimitive, new System.Drawing.Point(200,200), new System.Drawing.Size(800,600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
			}
			catch(Exception e2)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e2);
			}
		}
		
		/// <summary>
		/// The try block is empty, so only the logging catch exists; code added here runs once per
		/// load, after both subscriptions are in place.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Runs first in _Stop, while the subscriptions are still in place; like the start hook it
		/// is empty.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// The constructor does nothing; all setup waits for _KrugScriptLoad.
		/// </summary>
		public _KrugScriptLoader()
		{
		}
 	}
}
