/*
 * Passes a presentation locator to AlgorithmCrossing.FunctionExpression whenever a reaction on a
 * rectangle primitive starts. _KrugScriptLoad resolves the named reaction from the script module
 * and subscribes the handler through an EventProxy. Each ReactionStart then rebuilds a
 * PresentationLocator from an embedded Base64 literal and passes it to the crossing call, together
 * with the rectangle and the event arguments. _Stop removes the subscription with the same proxy
 * and clears the references, so it is valid only after a load.
 */
namespace Krug4c21b9e4ab7a468dbeee8966c331f2cb
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.SCADA.Core.Desktops;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region Автоматически созданные переменые
		private Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// Held in a field so that _Stop can unsubscribe the exact delegate added in
		/// _KrugScriptLoad.
		/// </summary>
		private EventProxy _OnReaction8cfc5f408cd54e4986b4f278b34092a3_Proxy;
		private Rectangle _primitive;
		private Reaction Reaction8cfc5f408cd54e4986b4f278b34092a3;
		#endregion
		
		#region Автоматически созданные функции
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// These casts throw InvalidCastException if the module's client or the named event
			// source is not of the expected type, and the load stops at that point.
			Client = (Rectangle)module.Client;
			_OnReaction8cfc5f408cd54e4986b4f278b34092a3_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction8cfc5f408cd54e4986b4f278b34092a3);
			_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reaction8cfc5f408cd54e4986b4f278b34092a3 = (Reaction)Module.Client.GetEventSourceInstance("Reaction8cfc5f408cd54e4986b4f278b34092a3");
			// Subscribing happens after the proxy is created, because the subscription uses the
			// proxy's OnEvent.
			Reaction8cfc5f408cd54e4986b4f278b34092a3.ReactionStart  += _OnReaction8cfc5f408cd54e4986b4f278b34092a3_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// This must run before the fields are nulled, because the removal dereferences both
			// the reaction and the proxy.
			Reaction8cfc5f408cd54e4986b4f278b34092a3.ReactionStart  -= _OnReaction8cfc5f408cd54e4986b4f278b34092a3_Proxy.OnEvent;;
			_OnReaction8cfc5f408cd54e4986b4f278b34092a3_Proxy = null;
			_primitive = null;
			Reaction8cfc5f408cd54e4986b4f278b34092a3 = null;
		}
		private void OnReaction8cfc5f408cd54e4986b4f278b34092a3(Object sender, EventArgs e)
		{
			try
			{
				Krug.ObjectModel.Binding.PresentationLocator presentationLocator;
				// The locator is decoded from the literal on every reaction start rather than
				// cached, so each call receives a freshly built object.
				presentationLocator = AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMVvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAAALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				// The arguments go in the order the method declares them: the rectangle as the
				// client, the default crossing behaviour, three GUIDs, the decoded locator, a
				// Point and a Size, the event arguments, two encoded strings, four flags, and an
				// empty string built from an empty character array.
				AlgorithmCrossing.FunctionExpression(Client,AlgorithmCrossingBehavior.Default,new Guid("00000000000000000000000000000000"),new Guid("00000000000000000000000000000000"),new Guid("00000000000000000000000000000000"),presentationLocator,new Point(200,200),new Size(800,600),e,"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==",false,false,true,false,new String(new Char[] {}),"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
			}
			catch( System.Exception _Ex )
			{
				// Any failure in decoding or in the call is logged as a warning and swallowed, so
				// the exception does not propagate to the code raising ReactionStart.
				Log.System.TraceData(TraceEventType.Warning,0,_Ex);
			}
		}
		#endregion
		
		#region Функции UserCode
		/// <summary>
		/// Empty user-code hooks that keep their place in the fixed load and stop sequence; each
		/// only wraps its empty body in warning logging.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		#endregion
	}
}
