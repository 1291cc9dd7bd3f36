/*
 * Wires a Rectangle to three reactions. _KrugScriptLoad stores the module and client, wraps each
 * handler in an EventProxy, fetches _primitive and the three Reaction objects by name from the
 * client, subscribes each proxy to its reaction's ReactionStart, and then runs the start hook.
 * _Stop reverses this: stop hook, unsubscription, then clearing of proxies and references. Two
 * handlers set the rectangle's LineColor to fixed values. The third decodes a presentation locator
 * and passes it to AlgorithmCrossing.FunctionExpression.
 */
using System;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.GraphicEngine.Scripting;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine;
using Krug.SCADA.Core.Desktops;
namespace Krug78bc94fd0b234b1fa63c433c9a1b9d38
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		#region Declare

		/// <summary>
		/// The module's client itself; the handlers change its LineColor and pass it to
		/// FunctionExpression.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// There is one proxy per handler, and the same proxy instance must be kept from
		/// subscription to unsubscription, because the removal in _Stop matches on that proxy's
		/// OnEvent.
		/// </summary>
		private EventProxy _OnReaction3239fa93dbf44bf38148e6674feb157a_Proxy;
		private EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
		private EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		/// <summary>
		/// These are fetched by name from the client at load, and each reaction's ReactionStart
		/// drives one handler.
		/// </summary>
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction3239fa93dbf44bf38148e6674feb157a;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
		#endregion

		#region Scripting

		#region Load-Stop

		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			// If the client is not a Rectangle, this cast throws InvalidCastException and nothing
			// below is wired.
			this.Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;

			// Инициализация делегатов
			this._OnReaction3239fa93dbf44bf38148e6674feb157a_Proxy = new EventProxy(new System.EventHandler(this.OnReaction3239fa93dbf44bf38148e6674feb157a));
			// The proxies must exist before the subscriptions below, because building a delegate
			// over a null proxy's OnEvent throws.
			this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new EventProxy(new System.EventHandler(this.OnReaction1e63e83a5fe048feb12ce03678e4d101));
			this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new EventProxy(new System.EventHandler(this.OnReaction4d7379182f2f4807a02dcfa303956ab7));

			// Инициализация переменных
			this._primitive = (Krug.GraphicEngine.Primitives.Rectangle)this.Module.Client.GetEventSourceInstance("_primitive");
			// If a name lookup returns null, the matching += below throws NullReferenceException
			// and the load ends before _StartUserCode.
			this.Reaction3239fa93dbf44bf38148e6674feb157a = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction3239fa93dbf44bf38148e6674feb157a");
			this.Reaction1e63e83a5fe048feb12ce03678e4d101 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
			this.Reaction4d7379182f2f4807a02dcfa303956ab7 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");

			// Назначение обработчиков событий
			this.Reaction3239fa93dbf44bf38148e6674feb157a.ReactionStart += new System.EventHandler(this._OnReaction3239fa93dbf44bf38148e6674feb157a_Proxy.OnEvent);
			this.Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += new System.EventHandler(this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			this.Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += new System.EventHandler(this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			// Reached only after all three subscriptions succeed.
			this._StartUserCode();

		}

		public void _Stop()
		{
			// Runs first, while reactions and proxies are still assigned.
			this._StopUserCode();
			// Удаление обработчиков событий
			this.Reaction3239fa93dbf44bf38148e6674feb157a.ReactionStart -= new System.EventHandler(this._OnReaction3239fa93dbf44bf38148e6674feb157a_Proxy.OnEvent);
			// A new delegate over the same proxy's OnEvent equals the one that was added, so -=
			// removes it. This requires a completed load; otherwise the reaction fields are null
			// and this throws.
			this.Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= new System.EventHandler(this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			this.Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= new System.EventHandler(this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);

			// Обнуление делегатов
			this._OnReaction3239fa93dbf44bf38148e6674feb157a_Proxy = null;
			// Cleared only after unsubscribing, because the removal lines read these fields.
			this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
			this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;

			// Обнуление переменных
			this._primitive = null;
			// Once these are null, calling _Stop again without a new load throws at the first
			// unsubscription.
			this.Reaction3239fa93dbf44bf38148e6674feb157a = null;
			this.Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
			this.Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
		}

		#endregion


		#endregion

		#region Event Handlers

		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Содержит событийные данные.</param>
		private void OnReaction3239fa93dbf44bf38148e6674feb157a(object sender, System.EventArgs e)
		{
			try {

				// Rebuilds the locator from the embedded Base64 text on every reaction start. If
				// decoding throws, the catch logs the error and FunctionExpression is not called.
				Krug.ObjectModel.Binding.PresentationLocator locator = AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjI4LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACpAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzBb0J3QsNGB0YLRgNC+0LnQutCwINC/0LDRgNCw0LzQtdGC0YDQvtCyMV0GBAAAACjQndCw0YHRgtGA0L7QudC60LAg0L/QsNGA0LDQvNC10YLRgNC+0LIxCQUAAAAFBQAAAC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yBgAAAAhQYXRoVHlwZQhIaW50UGF0aA1Qcm9qZWN0SXRlbUlkBlRyZWVJZApUcmVlTm9kZUlkDFJlbGF0aXZlUGF0aAABAwMDAQgLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQCAAAAAQAAAAYGAAAAf9CR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");

				// Passes the client, the decoded locator and this reaction's event args e, along
				// with fixed literal arguments that go through unchanged.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(this.Client, AlgorithmCrossingBehavior.Default, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), locator, new System.Drawing.Point(412, 361), new System.Drawing.Size(350, 250), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, true, "Настройка параметров", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");

			} catch (System.Exception exc) {
				// Logs the exception as a Warning with id 0 and swallows it, so it does not
				// propagate out of this handler.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Содержит событийные данные.</param>
		private void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender, System.EventArgs e)
		{
			try {

				// Sets an opaque color: alpha 255, red 229, green 151, blue 0. Both color handlers
				// assign an absolute value, so the reaction that starts last decides the line
				// color.
				Client.LineColor = System.Drawing.Color.FromArgb(255, 229, 151, 0);

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Содержит событийные данные.</param>
		private void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender, System.EventArgs e)
		{
			try {

				// Sets an opaque color with red 0, green 60 and blue 116; it overrides the handler
				// above whenever its reaction starts later.
				Client.LineColor = System.Drawing.Color.FromArgb(255, 0, 60, 116);

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		private void _StartUserCode()
		{
			// Exceptions here are logged, not thrown, so they cannot abort _KrugScriptLoad after
			// the handlers are already attached.
			try {

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		private void _StopUserCode()
		{
			// Exceptions here are logged as well, so _Stop still goes on to unsubscribe and clear
			// the fields.
			try {

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}
}
