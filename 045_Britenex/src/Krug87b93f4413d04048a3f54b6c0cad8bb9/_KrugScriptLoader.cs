/*
 * Binds a script to a graphic group so that two reactions on it drive behaviour: one writes 4.0
 * into a bound value, and the other calls an AlgorithmCrossing function with a serialized
 * presentation locator. _KrugScriptLoad must run first. It stores the module and client, resolves
 * the bound value by Guid, wraps each handler in an EventProxy, looks up the event sources by name
 * and subscribes. _Stop undoes this, unsubscribing and clearing fields, so it needs a prior load.
 * Handler failures are logged as warnings and do not reach the event source.
 */
namespace Krug87b93f4413d04048a3f54b6c0cad8bb9
{ 
	/// <summary>
	/// Deriving from MarshalByRefObject lets a host in another application domain call this loader
	/// through a proxy instead of a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : global::System.MarshalByRefObject, global::Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// Set from module.Client during load and handed to the function call in the second handler
		/// as the owning group.
		/// </summary>
		private global::Krug.GraphicEngine.Group Client;
		private global::Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Proxies are kept in fields so that _Stop can rebuild delegates on the same instances,
		/// and those delegates match the ones that were subscribed.
		/// </summary>
		private global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction43155b5d51f544c1b8c7e51bd2c6653c_Proxy;
		private global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiond1a364cbf6934da8bf055620c2ac3374_Proxy;
		private global::Krug.GraphicEngine.Group _primitive;
		/// <summary>
		/// Both reactions are looked up by name in _KrugScriptLoad, and their ReactionStart events
		/// are the only triggers for the handlers below.
		/// </summary>
		private global::Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction43155b5d51f544c1b8c7e51bd2c6653c;
		private global::Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond1a364cbf6934da8bf055620c2ac3374;

		#region _KrugScriptLoad
		/// <summary>
		/// Nothing here catches exceptions. A failed cast or a missing event source propagates to
		/// the caller, and any subscriptions made before the failure stay in place.
		/// </summary>
		public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
		{
			#region ScriptModule
			Module = module;
			// Throws InvalidCastException if the module's client is not a Group.
			Client = (global::Krug.GraphicEngine.Group)module.Client;
			#endregion

			#region BoundValues
			// The argument engine must be an ArgumentEngineWithBoundValues or the cast throws. The
			// ТЗ property tolerates a null bound value, so an unresolved Guid does not break the
			// handlers.
			_ТЗ = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new global::System.Guid("449b75c1-c3dd-41da-acbf-88a6f94ba19c"));
			#endregion

			#region EventProxy
			// The proxies must exist before the subscription lines, because each EventHandler is
			// built on a proxy's OnEvent method.
			_OnReaction43155b5d51f544c1b8c7e51bd2c6653c_Proxy = new global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction43155b5d51f544c1b8c7e51bd2c6653c);
			_OnReactiond1a364cbf6934da8bf055620c2ac3374_Proxy = new global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiond1a364cbf6934da8bf055620c2ac3374);
			#endregion

			#region EventSourceInstances
			_primitive = (global::Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance(@"_primitive");
			Reaction43155b5d51f544c1b8c7e51bd2c6653c = (global::Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance(@"Reaction43155b5d51f544c1b8c7e51bd2c6653c");
			Reactiond1a364cbf6934da8bf055620c2ac3374 = (global::Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance(@"Reactiond1a364cbf6934da8bf055620c2ac3374");
			#endregion

			#region EventSubscription
			// Each reaction gets exactly one handler here. Running load twice without _Stop would
			// subscribe a second time, and each handler would then fire twice per start.
			Reaction43155b5d51f544c1b8c7e51bd2c6653c.ReactionStart += new global::System.EventHandler(_OnReaction43155b5d51f544c1b8c7e51bd2c6653c_Proxy.OnEvent);
			Reactiond1a364cbf6934da8bf055620c2ac3374.ReactionStart += new global::System.EventHandler(_OnReactiond1a364cbf6934da8bf055620c2ac3374_Proxy.OnEvent);
			#endregion
			// Runs only after every subscription is in place.
			_StartUserCode();
		}
		#endregion

		#region _Stop
		/// <summary>
		/// Requires a completed _KrugScriptLoad. With the reaction fields still null, the
		/// unsubscription lines throw NullReferenceException, and a second _Stop fails the same
		/// way.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			// Removal works with a freshly created delegate because .NET delegates compare equal
			// by target and method, and the target is the same proxy instance.
			Reaction43155b5d51f544c1b8c7e51bd2c6653c.ReactionStart -= new global::System.EventHandler(_OnReaction43155b5d51f544c1b8c7e51bd2c6653c_Proxy.OnEvent);
			Reactiond1a364cbf6934da8bf055620c2ac3374.ReactionStart -= new global::System.EventHandler(_OnReactiond1a364cbf6934da8bf055620c2ac3374_Proxy.OnEvent);
			// The proxies are cleared only after unsubscription. Clearing them first would make
			// building the removal delegates fail on a null target.
			_OnReaction43155b5d51f544c1b8c7e51bd2c6653c_Proxy = null;
			_OnReactiond1a364cbf6934da8bf055620c2ac3374_Proxy = null;
			_primitive = null;
			Reaction43155b5d51f544c1b8c7e51bd2c6653c = null;
			Reactiond1a364cbf6934da8bf055620c2ac3374 = null;
		}
		#endregion


		#region AlgorithmHandlers
		/// <summary>
		/// Handler for the first reaction's start.
		/// </summary>
		private void OnReaction43155b5d51f544c1b8c7e51bd2c6653c(object sender, global::System.EventArgs e)
		{
			try
			{
				#region Вычислить
				{
					global::Krug.Tools.AttributeValue Value_f4f91ac4afdb4ff2ac2f9bd92af6a11f = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Double);
					// Example: when the reaction starts, ТЗ becomes 4.0 through the property
					// setter. If the bound value is null, the setter drops the value silently.
					Value_f4f91ac4afdb4ff2ac2f9bd92af6a11f.AsDouble = 4.000000;
					

					//------------------------behavior assign
					ТЗ = Value_f4f91ac4afdb4ff2ac2f9bd92af6a11f.AsDouble;			
				}
				#endregion			
			}
			catch(global::System.Exception _exception_)
			{
				#region Исключительная ситуация
				// Logged at Warning with event id 0 and swallowed, so a failing handler never
				// interrupts the reaction that raised it.
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);			
				#endregion
			}
		}

		/// <summary>
		/// Handler for the second reaction's start, which forwards the event args to the function
		/// call.
		/// </summary>
		private void OnReactiond1a364cbf6934da8bf055620c2ac3374(object sender, global::System.EventArgs e)
		{
			try
			{
				#region Выполнить фукнцию
				{
					// The locator is rebuilt from a Base64 string on every event, not cached
					// between calls.
					global::Krug.ObjectModel.Binding.PresentationLocator Locator_19ef391aeadc4cc69f3ec75f6f087ede = global::Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNFvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LNAT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LNAsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
					// Passes the client group, CreateNew behaviour, a position of (200, 200) and a
					// size of 800 by 600, along with the triggering event args.
					global::Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, global::Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.CreateNew, new global::System.Guid("00000000-0000-0000-0000-000000000000"), new global::System.Guid("00000000-0000-0000-0000-000000000000"), new global::System.Guid("00000000-0000-0000-0000-000000000000"), Locator_19ef391aeadc4cc69f3ec75f6f087ede, new global::System.Drawing.Point(200, 200), new global::System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				}
				#endregion			
			}
			catch(global::System.Exception _exception_)
			{
				#region Исключительная ситуация
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);			
				#endregion
			}
		}
		#endregion
		
		#region AlgorithmMethods
		/// <summary>
		/// Called as the last step of _KrugScriptLoad. Anything thrown inside is logged as a
		/// warning rather than aborting the load.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(global::System.Exception _exception_)
			{
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);
			}
		}

		/// <summary>
		/// Called first in _Stop, while subscriptions and fields are still intact.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(global::System.Exception _exception_)
			{
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);
			}
		}
		#endregion
		
		#region _BoundValue
		/// <summary>
		/// Null when the Guid lookup in _KrugScriptLoad returned nothing. Every access through ТЗ
		/// checks it.
		/// </summary>
		private global::Krug.Tools.Binding.BoundValue _ТЗ;
		public double ТЗ
		{
			get
			{
				// When no value is bound, the getter returns the default AsDouble of a new
				// Double-typed AttributeValue instead of throwing.
				if(_ТЗ == null) return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
				else return _ТЗ.GetValue().AsDouble;
			}
			set
			{
				// The double is wrapped in a new AttributeValue before it is stored in the bound
				// value.
				if(_ТЗ != null) _ТЗ.SetValue(new global::Krug.Tools.AttributeValue(value));
			}
		}
		#endregion
	}
}
