/*
 * Wires a Rectangle to three reactions. Loading stores the module and client, creates one
 * EventProxy per handler, fetches _primitive and three Reaction objects by name from the client,
 * hooks each proxy's OnEvent to its reaction's ReactionStart, and then calls the start hook.
 * Stopping calls the stop hook, removes the three subscriptions, clears the proxies, and finally
 * clears the references. The first two handlers write fixed LineColor values. The third decodes a
 * presentation locator and hands it to AlgorithmCrossing.FunctionExpression. Every handler and
 * hook logs its own exceptions as warnings instead of rethrowing.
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
namespace Krugcc67a5f0187542bb9e0fb99a72836bd6
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		#region Declare

		/// <summary>
		/// The same object as module.Client, typed as Rectangle; handlers write its LineColor and
		/// pass it to FunctionExpression.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// Each proxy wraps one handler and must stay the same instance between += and -=, because
		/// unsubscription builds a new delegate over that instance's OnEvent.
		/// </summary>
		private EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
		private EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
		private EventProxy _OnReaction5231606f2d264c4287edea0927021ea5_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		/// <summary>
		/// These are fetched from the client by name; each one's ReactionStart fires one handler
		/// through its proxy.
		/// </summary>
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction5231606f2d264c4287edea0927021ea5;
		#endregion

		#region Scripting

		#region Load-Stop

		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			// The explicit cast throws InvalidCastException if the module's client is not a
			// Rectangle, leaving all proxies and reactions unset.
			this.Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;

			// Инициализация делегатов
			this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new EventProxy(new System.EventHandler(this.OnReaction1e63e83a5fe048feb12ce03678e4d101));
			// The proxies are created before any subscription, because forming a delegate from a
			// null proxy's OnEvent would throw NullReferenceException.
			this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new EventProxy(new System.EventHandler(this.OnReaction4d7379182f2f4807a02dcfa303956ab7));
			this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy = new EventProxy(new System.EventHandler(this.OnReaction5231606f2d264c4287edea0927021ea5));

			// Инициализация переменных
			this._primitive = (Krug.GraphicEngine.Primitives.Rectangle)this.Module.Client.GetEventSourceInstance("_primitive");
			// If a lookup returns null, the matching += below throws NullReferenceException; any
			// subscriptions made before it stay attached, and _StartUserCode is not reached.
			this.Reaction1e63e83a5fe048feb12ce03678e4d101 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
			this.Reaction4d7379182f2f4807a02dcfa303956ab7 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");
			this.Reaction5231606f2d264c4287edea0927021ea5 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction5231606f2d264c4287edea0927021ea5");

			// Назначение обработчиков событий
			this.Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += new System.EventHandler(this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			this.Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += new System.EventHandler(this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			this.Reaction5231606f2d264c4287edea0927021ea5.ReactionStart += new System.EventHandler(this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy.OnEvent);
			// Reached only after all three reactions are subscribed, so start code sees every
			// field assigned.
			this._StartUserCode();

		}

		public void _Stop()
		{
			// Runs first, while proxies and reactions are still assigned.
			this._StopUserCode();
			// Удаление обработчиков событий
			this.Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= new System.EventHandler(this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			// Delegates compare equal when target and method match, so this new delegate over the
			// stored proxy's OnEvent removes the one added at load. If _Stop runs without a
			// completed load, the reaction field is null and this throws.
			this.Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= new System.EventHandler(this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			this.Reaction5231606f2d264c4287edea0927021ea5.ReactionStart -= new System.EventHandler(this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy.OnEvent);

			// Обнуление делегатов
			this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
			// Cleared only after all three removals, because those lines read these fields.
			this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
			this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy = null;

			// Обнуление переменных
			this._primitive = null;
			// After these fields are cleared, a second _Stop with no new load throws at the first
			// -=.
			this.Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
			this.Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
			this.Reaction5231606f2d264c4287edea0927021ea5 = null;
		}

		#endregion


		#endregion

		#region Event Handlers

		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Содержит событийные данные.</param>
		private void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender, System.EventArgs e)
		{
			try {

				// Assigns the opaque color with alpha 255, red 229, green 151 and blue 0. The next
				// handler assigns a different absolute value, so the line color always reflects
				// whichever of the two reactions started most recently.
				Client.LineColor = System.Drawing.Color.FromArgb(255, 229, 151, 0);

			} catch (System.Exception exc) {
				// Logged as a Warning with event id 0 and not rethrown, so a failing assignment
				// stays inside this handler.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Содержит событийные данные.</param>
		private void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender, System.EventArgs e)
		{
			try {

				// Assigns the opaque color with alpha 255, red 0, green 60 and blue 116, replacing
				// whatever the previous handler set.
				Client.LineColor = System.Drawing.Color.FromArgb(255, 0, 60, 116);

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		/// <param name="sender">Объект, сгенерировавший событие</param>
		/// <param name="e">Содержит событийные данные.</param>
		private void OnReaction5231606f2d264c4287edea0927021ea5(object sender, System.EventArgs e)
		{
			try {

				// Decodes the embedded Base64 text into a PresentationLocator on each reaction
				// start. If the decoding throws, control goes straight to the catch and
				// FunctionExpression is not called.
				Krug.ObjectModel.Binding.PresentationLocator locator = AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMTgyLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAADGAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0KHQrdCiX9Cf0KHQp1800KLQnC7Qn9Cw0YHQv9C+0YDRgiDQv9GA0LjQsdC+0YDQsCDRg9GH0ZHRgtCwW9Cf0LDRgdC/0L7RgNGCINC/0YDQuNCx0L7RgNCwXQYEAAAAHdCf0LDRgdC/0L7RgNGCINC/0YDQuNCx0L7RgNCwCQUAAAAFBQAAAC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yBgAAAAhQYXRoVHlwZQhIaW50UGF0aA1Qcm9qZWN0SXRlbUlkBlRyZWVJZApUcmVlTm9kZUlkDFJlbGF0aXZlUGF0aAABAwMDAQgLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQCAAAAAQAAAAYGAAAApwHQkdC40LHQu9C40L7RgtC10LrQsCDQvtCx0YrQtdC60YLQvtCyINGD0YfRkdGC0LAg0Y3QvdC10YDQs9C+0YDQtdGB0YPRgNGB0L7Qsi7QrdC70LXQutGC0YDQvtGN0L3QtdGA0LPQuNGPLtCh0K3Qol/Qn9Ch0KdfNNCi0Jwu0J/QsNGB0L/QvtGA0YIg0L/RgNC40LHQvtGA0LAg0YPRh9GR0YLQsAT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAACjQn9Cw0YHQv9C+0YDRgiDQv9GA0LjQsdC+0YDQsCDRg9GH0ZHRgtCwCwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=");

				// Passes the client, the decoded locator and this reaction's event args e to
				// FunctionExpression, along with fixed literal arguments that are forwarded
				// unchanged.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(this.Client, AlgorithmCrossingBehavior.Default, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), locator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");

			} catch (System.Exception exc) {
				// The exception is traced and swallowed, so a failed decode or call does not
				// propagate out of this handler.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		private void _StartUserCode()
		{
			// Exceptions here are logged rather than thrown, so they cannot undo the load after
			// the three subscriptions are already in place.
			try {

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		private void _StopUserCode()
		{
			// Exceptions here are likewise logged, so _Stop continues to unsubscribe and clear its
			// fields even if stop code fails.
			try {

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}
}
