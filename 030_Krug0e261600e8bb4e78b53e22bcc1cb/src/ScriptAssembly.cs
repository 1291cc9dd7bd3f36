/*
 * Binds three host-owned values (a light-pen flag, a current draw time and a time-window width),
 * subscribes to one reaction's ReactionStart event, and on each start in light-pen mode pushes the
 * draw time forward by half the window width. A static registry maps module key strings to
 * factories that each build a fresh loader from the matching namespace. The loader's lifecycle
 * runs in order: create it through a factory, call _KrugScriptLoad with the module, and later call
 * _Stop exactly once. Between those two calls the loader keeps the module, its bound values, an
 * event proxy and the resolved event sources in fields, and the handler reads and writes through
 * them.
 */
#pragma warning disable 1591

namespace Krug0e261600e8bb4e78b53e22bcc1cb8438 {
	
	
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain use an instance
	/// by reference rather than by copy. It implements IStandartScript so the scripting host can
	/// drive it through that interface.
	/// </summary>
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		
		/// <summary>
		/// Assigned in _KrugScriptLoad by casting module.Client to Rectangle, so that call throws
		/// InvalidCastException if the client is another type.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		
		private Krug.Tools.Scripting.ScriptModule Module;
		
		/// <summary>
		/// The same proxy instance supplies OnEvent for both subscribing and unsubscribing, so the
		/// field must still hold it when _Stop runs, or the handler cannot be removed.
		/// </summary>
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		
		/// <summary>
		/// Resolved by name from the client's event sources during load and cleared in _Stop.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		
		/// <summary>
		/// The event source whose ReactionStart event drives OnReaction. Its name is used as the
		/// lookup key when resolving it from the client.
		/// </summary>
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		
		/// <summary>
		/// This and the next two bound values are fetched by fixed GUIDs in _KrugScriptLoad. Each
		/// can be null, and the properties below treat null as unbound.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		
		private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		
		private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
		
		/// <summary>
		/// When unbound, the getter returns AsBoolean of a fresh Boolean-typed AttributeValue, and
		/// the setter drops the write silently. When bound, both go through the shared BoundValue,
		/// so other holders of it see the change.
		/// </summary>
		public bool IsLightPenMode {
			get {
				if ((this._IsLightPenMode == null)) {
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				}
				else {
					return this._IsLightPenMode.GetValue().AsBoolean;
				}
			}
			set {
				if ((this._IsLightPenMode != null)) {
					this._IsLightPenMode.SetValue(new Krug.Tools.AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// Follows the same unbound rule as IsLightPenMode. Because the setter silently discards
		/// writes when unbound, the handler's read-modify-write does nothing visible in that case.
		/// </summary>
		public System.DateTime CurrentDrawTime {
			get {
				if ((this._CurrentDrawTime == null)) {
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.DateTime).AsDateTime;
				}
				else {
					return this._CurrentDrawTime.GetValue().AsDateTime;
				}
			}
			set {
				if ((this._CurrentDrawTime != null)) {
					this._CurrentDrawTime.SetValue(new Krug.Tools.AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// Exposed as object, not TimeSpan, and passed through unchanged. The handler casts it to
		/// TimeSpan, so a bound value holding any other type throws InvalidCastException there, and
		/// the handler catches and logs it.
		/// </summary>
		public object TimeWindowWidth {
			get {
				if ((this._TimeWindowWidth == null)) {
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.TimeSpan).AsObject;
				}
				else {
					return this._TimeWindowWidth.GetValue().AsObject;
				}
			}
			set {
				if ((this._TimeWindowWidth != null)) {
					this._TimeWindowWidth.SetValue(new Krug.Tools.AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// The steps run in a fixed order: store the module, bind the values, build the proxy,
		/// resolve the event sources, subscribe, then run the start hook. The proxy must exist
		/// before the subscription that uses it. Each cast to ArgumentEngineWithBoundValues throws
		/// if the engine is another type, and any exception here propagates to the caller, since
		/// nothing in this method catches it.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			this.Client = ((Krug.GraphicEngine.Primitives.Rectangle)(module.Client));
			this._IsLightPenMode = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			this._CurrentDrawTime = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			this._TimeWindowWidth = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(this.OnReactionc6a4aa071a7e47528dea60e67f5be257));
			this._primitive = ((Krug.GraphicEngine.Primitives.Rectangle)(this.Module.Client.GetEventSourceInstance("_primitive")));
			this.Reactionc6a4aa071a7e47528dea60e67f5be257 = ((Krug.GraphicEngine.Algorithms.Reactions.Reaction)(this.Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257")));
			// From this point each ReactionStart reaches OnReaction through the proxy, even while
			// _StartUserCode is still running.
			this.Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			this._StartUserCode();
		}
		
		/// <summary>
		/// Undoes _KrugScriptLoad in reverse: the stop hook first, while the subscription is still
		/// live, then the unsubscribe, then the field clears. A second call, or a call before load,
		/// throws NullReferenceException at the unsubscribe because the reaction field is null.
		/// </summary>
		public void _Stop() {
			this._StopUserCode();
			this.Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			// Clearing these references leaves the instance unable to handle events until another
			// load, and keeps it from holding the reaction and primitive.
			this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			this._primitive = null;
			this.Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		
		/// <summary>
		/// Does nothing unless light-pen mode reads true. Otherwise it shifts CurrentDrawTime by
		/// half of TimeWindowWidth. For example, a 10-minute window is 6,000,000,000 ticks, half of
		/// that is 3,000,000,000 ticks, and 12:00:00 becomes 12:05:00. Each event adds another half
		/// window, so repeated starts keep moving the time forward.
		/// </summary>
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e) {
			try {
				if (this.IsLightPenMode) {
					System.DateTime _TempVar0 = this.CurrentDrawTime;
					// The long division truncates, so an odd tick count loses one tick (3 ticks
					// gives 1). If the sum leaves DateTime's range, AddTicks throws
					// ArgumentOutOfRangeException, and the catch below takes it.
					this.CurrentDrawTime = _TempVar0.AddTicks((((System.TimeSpan)(this.TimeWindowWidth)).Ticks / 2L));
				}
			}
			catch (System.Exception _Exception) {
				// Exceptions are logged as warnings with event id 0 and are not rethrown, so
				// whoever raised ReactionStart never sees them, and the draw time stays unchanged.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ((object)(_Exception)));
			}
		}
		
		/// <summary>
		/// Runs as the last step of _KrugScriptLoad, after the event subscription. Any exception is
		/// logged as a warning, so the load still completes.
		/// </summary>
		private void _StartUserCode() {
			try {
			}
			catch (System.Exception e) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ((object)(e)));
			}
		}
		
		/// <summary>
		/// Runs first in _Stop, while the reaction handler is still subscribed. Exceptions are
		/// logged as warnings, so unsubscription still happens.
		/// </summary>
		private void _StopUserCode() {
			try {
			}
			catch (System.Exception e) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ((object)(e)));
			}
		}
	}
}
namespace Enginedc0cd0db2a3045cdb66a58da859a12f5 {
	
	
	/// <summary>
	/// A static registry from module key strings to parameterless factories. A caller looks up a
	/// key and invokes the delegate to get a new loader instance.
	/// </summary>
	public static class ScriptAssembly {
		
		/// <summary>
		/// The runtime runs this once per application domain, before the first access to
		/// ModuleFactories. Every statement has the same shape: if the cached factoryNN field is
		/// null, create a delegate to CreateLoaderNN, store it in the field, and assign it to the
		/// key. Because the indexer assigns rather than adds, a repeated key would overwrite the
		/// earlier entry instead of throwing.
		/// </summary>
		static ScriptAssembly() {
			ScriptAssembly.ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
			// Each key here matches the namespace of the loader type that its CreateLoader method
			// instantiates. For example, this key leads to CreateLoader01 and the loader class
			// defined above.
			ScriptAssembly.ModuleFactories["Krug0e261600e8bb4e78b53e22bcc1cb8438"] = (ScriptAssembly.factory01 = ((ScriptAssembly.factory01 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader01))
					: ScriptAssembly.factory01));
			ScriptAssembly.ModuleFactories["Krug26c68b6020cd4f45a41f0e1ee03dd3a8"] = (ScriptAssembly.factory02 = ((ScriptAssembly.factory02 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader02))
					: ScriptAssembly.factory02));
			ScriptAssembly.ModuleFactories["Krug52cac63e437546f69c3e51ab6690ee88"] = (ScriptAssembly.factory03 = ((ScriptAssembly.factory03 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader03))
					: ScriptAssembly.factory03));
			ScriptAssembly.ModuleFactories["Krugda1d550e6c8f4929b77b9973186d1c19"] = (ScriptAssembly.factory04 = ((ScriptAssembly.factory04 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader04))
					: ScriptAssembly.factory04));
			ScriptAssembly.ModuleFactories["Krug2dd51a1d555c46bca57099e33bb563be"] = (ScriptAssembly.factory05 = ((ScriptAssembly.factory05 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader05))
					: ScriptAssembly.factory05));
			ScriptAssembly.ModuleFactories["Krug575c0f67cc3941ea8022861e379ab042"] = (ScriptAssembly.factory06 = ((ScriptAssembly.factory06 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader06))
					: ScriptAssembly.factory06));
			ScriptAssembly.ModuleFactories["Krug6c3aa4950148466990c5c239e791c68f"] = (ScriptAssembly.factory07 = ((ScriptAssembly.factory07 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader07))
					: ScriptAssembly.factory07));
			ScriptAssembly.ModuleFactories["Krug22dc72654be6466d9d3598193de0f972"] = (ScriptAssembly.factory08 = ((ScriptAssembly.factory08 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader08))
					: ScriptAssembly.factory08));
			ScriptAssembly.ModuleFactories["Krug06ef2d691f2c4acea5af6e7f0c7db398"] = (ScriptAssembly.factory09 = ((ScriptAssembly.factory09 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader09))
					: ScriptAssembly.factory09));
			ScriptAssembly.ModuleFactories["Krug3a4c4115366b48b08c02cc4a9f371f53"] = (ScriptAssembly.factory10 = ((ScriptAssembly.factory10 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader10))
					: ScriptAssembly.factory10));
			ScriptAssembly.ModuleFactories["Krug6e8154cef14c4743bb3d2bd9ecc82709"] = (ScriptAssembly.factory11 = ((ScriptAssembly.factory11 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader11))
					: ScriptAssembly.factory11));
			ScriptAssembly.ModuleFactories["Krug7228aadcd793499aa88ec72eedce30cc"] = (ScriptAssembly.factory12 = ((ScriptAssembly.factory12 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader12))
					: ScriptAssembly.factory12));
			ScriptAssembly.ModuleFactories["Krug8bcb47279c0b4747bfadda00e16533dd"] = (ScriptAssembly.factory13 = ((ScriptAssembly.factory13 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader13))
					: ScriptAssembly.factory13));
			ScriptAssembly.ModuleFactories["Krug8a615f039a904dda9d9b7452f287130f"] = (ScriptAssembly.factory14 = ((ScriptAssembly.factory14 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader14))
					: ScriptAssembly.factory14));
			ScriptAssembly.ModuleFactories["Krug03e7eaa9fe9842029f7d986d673ab8b7"] = (ScriptAssembly.factory15 = ((ScriptAssembly.factory15 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader15))
					: ScriptAssembly.factory15));
			ScriptAssembly.ModuleFactories["Krugab585d34cfd24f3a871fefc6ab1f8f5f"] = (ScriptAssembly.factory16 = ((ScriptAssembly.factory16 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader16))
					: ScriptAssembly.factory16));
			ScriptAssembly.ModuleFactories["Krug0262837f50244dfe8bc9466e9e5ba4cc"] = (ScriptAssembly.factory17 = ((ScriptAssembly.factory17 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader17))
					: ScriptAssembly.factory17));
			ScriptAssembly.ModuleFactories["Kruga0ff1af580674b5a8fe3c1d6cb0eb8ce"] = (ScriptAssembly.factory18 = ((ScriptAssembly.factory18 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader18))
					: ScriptAssembly.factory18));
			ScriptAssembly.ModuleFactories["Krug102b67ec9d6447b991a6764b1c93cc73"] = (ScriptAssembly.factory19 = ((ScriptAssembly.factory19 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader19))
					: ScriptAssembly.factory19));
			ScriptAssembly.ModuleFactories["Krug1a85dcf620a74211bb07b5fa519b76ed"] = (ScriptAssembly.factory20 = ((ScriptAssembly.factory20 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader20))
					: ScriptAssembly.factory20));
			ScriptAssembly.ModuleFactories["Krug38e9db8926e14d76874ec698e38d767c"] = (ScriptAssembly.factory21 = ((ScriptAssembly.factory21 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader21))
					: ScriptAssembly.factory21));
			ScriptAssembly.ModuleFactories["Krug944eda9a4dab40dbaf840aee67530b7e"] = (ScriptAssembly.factory22 = ((ScriptAssembly.factory22 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader22))
					: ScriptAssembly.factory22));
			ScriptAssembly.ModuleFactories["Krug6a8dc25199e2454abf4c0a35b61d25cc"] = (ScriptAssembly.factory23 = ((ScriptAssembly.factory23 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader23))
					: ScriptAssembly.factory23));
			ScriptAssembly.ModuleFactories["Krugcc68731a9eb34313aa5a2d106e8a0b11"] = (ScriptAssembly.factory24 = ((ScriptAssembly.factory24 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader24))
					: ScriptAssembly.factory24));
			ScriptAssembly.ModuleFactories["Krugd6592d63024e475493380ad555eff281"] = (ScriptAssembly.factory25 = ((ScriptAssembly.factory25 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader25))
					: ScriptAssembly.factory25));
			ScriptAssembly.ModuleFactories["Krugee78d754280e4f67bfc3d8640ed532bf"] = (ScriptAssembly.factory26 = ((ScriptAssembly.factory26 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader26))
					: ScriptAssembly.factory26));
			ScriptAssembly.ModuleFactories["Kruga5b3586391364495851d7bcdc6dc9367"] = (ScriptAssembly.factory27 = ((ScriptAssembly.factory27 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader27))
					: ScriptAssembly.factory27));
			ScriptAssembly.ModuleFactories["Krug0ad4b1ad5639457dadaf1bad84d282f4"] = (ScriptAssembly.factory28 = ((ScriptAssembly.factory28 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader28))
					: ScriptAssembly.factory28));
			ScriptAssembly.ModuleFactories["Krug24912dcd83854621a477da5130558b36"] = (ScriptAssembly.factory29 = ((ScriptAssembly.factory29 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader29))
					: ScriptAssembly.factory29));
			ScriptAssembly.ModuleFactories["Krug2849e0425a0b4021beb8bc8c1d9135a3"] = (ScriptAssembly.factory30 = ((ScriptAssembly.factory30 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader30))
					: ScriptAssembly.factory30));
			// This entry and the four after it use plain names as keys rather than the
			// Krug-plus-identifier form. They still follow the rule that the key equals the
			// loader's namespace.
			ScriptAssembly.ModuleFactories["Zalnoro"] = (ScriptAssembly.factory31 = ((ScriptAssembly.factory31 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader31))
					: ScriptAssembly.factory31));
			ScriptAssembly.ModuleFactories["Lornera"] = (ScriptAssembly.factory32 = ((ScriptAssembly.factory32 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader32))
					: ScriptAssembly.factory32));
			ScriptAssembly.ModuleFactories["Pelvetec"] = (ScriptAssembly.factory33 = ((ScriptAssembly.factory33 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader33))
					: ScriptAssembly.factory33));
			ScriptAssembly.ModuleFactories["Obvivio"] = (ScriptAssembly.factory34 = ((ScriptAssembly.factory34 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader34))
					: ScriptAssembly.factory34));
			ScriptAssembly.ModuleFactories["Dalvelio"] = (ScriptAssembly.factory35 = ((ScriptAssembly.factory35 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader35))
					: ScriptAssembly.factory35));
			// The last three entries go back to the Krug-plus-identifier key form and complete the
			// 38 registrations.
			ScriptAssembly.ModuleFactories["Krug62f564f0c1bf48d781c672c47fcb2827"] = (ScriptAssembly.factory36 = ((ScriptAssembly.factory36 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader36))
					: ScriptAssembly.factory36));
			ScriptAssembly.ModuleFactories["Kruge82ff7000d8a4bcdba826af01e37c691"] = (ScriptAssembly.factory37 = ((ScriptAssembly.factory37 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader37))
					: ScriptAssembly.factory37));
			ScriptAssembly.ModuleFactories["Krug9386321dba434ababaf7f10cd62bf259"] = (ScriptAssembly.factory38 = ((ScriptAssembly.factory38 == null)
					? (new Krug.Tools.CreateAction<object>(ScriptAssembly.CreateLoader38))
					: ScriptAssembly.factory38));
		}
		
		/// <summary>
		/// The readonly modifier only stops the field from being reassigned; entries can still be
		/// added or replaced. The default string comparer makes lookups case-sensitive. Looking up
		/// a missing key with the indexer throws KeyNotFoundException, while TryGetValue returns
		/// false.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories;
		
		/// <summary>
		/// Returns object so that one delegate type, CreateAction&lt;object&gt;, fits every loader.
		/// Each call builds a new, unloaded instance, and the caller must still call
		/// _KrugScriptLoad on it.
		/// </summary>
		private static object CreateLoader01() {
			return new Krug0e261600e8bb4e78b53e22bcc1cb8438._KrugScriptLoader();
		}
		
		private static object CreateLoader02() {
			return new Krug26c68b6020cd4f45a41f0e1ee03dd3a8._KrugScriptLoader();
		}
		
		private static object CreateLoader03() {
			return new Krug52cac63e437546f69c3e51ab6690ee88._KrugScriptLoader();
		}
		
		private static object CreateLoader04() {
			return new Krugda1d550e6c8f4929b77b9973186d1c19._KrugScriptLoader();
		}
		
		private static object CreateLoader05() {
			return new Krug2dd51a1d555c46bca57099e33bb563be._KrugScriptLoader();
		}
		
		private static object CreateLoader06() {
			return new Krug575c0f67cc3941ea8022861e379ab042._KrugScriptLoader();
		}
		
		private static object CreateLoader07() {
			return new Krug6c3aa4950148466990c5c239e791c68f._KrugScriptLoader();
		}
		
		private static object CreateLoader08() {
			return new Krug22dc72654be6466d9d3598193de0f972._KrugScriptLoader();
		}
		
		private static object CreateLoader09() {
			return new Krug06ef2d691f2c4acea5af6e7f0c7db398._KrugScriptLoader();
		}
		
		private static object CreateLoader10() {
			return new Krug3a4c4115366b48b08c02cc4a9f371f53._KrugScriptLoader();
		}
		
		private static object CreateLoader11() {
			return new Krug6e8154cef14c4743bb3d2bd9ecc82709._KrugScriptLoader();
		}
		
		private static object CreateLoader12() {
			return new Krug7228aadcd793499aa88ec72eedce30cc._KrugScriptLoader();
		}
		
		private static object CreateLoader13() {
			return new Krug8bcb47279c0b4747bfadda00e16533dd._KrugScriptLoader();
		}
		
		private static object CreateLoader14() {
			return new Krug8a615f039a904dda9d9b7452f287130f._KrugScriptLoader();
		}
		
		private static object CreateLoader15() {
			return new Krug03e7eaa9fe9842029f7d986d673ab8b7._KrugScriptLoader();
		}
		
		private static object CreateLoader16() {
			return new Krugab585d34cfd24f3a871fefc6ab1f8f5f._KrugScriptLoader();
		}
		
		private static object CreateLoader17() {
			return new Krug0262837f50244dfe8bc9466e9e5ba4cc._KrugScriptLoader();
		}
		
		private static object CreateLoader18() {
			return new Kruga0ff1af580674b5a8fe3c1d6cb0eb8ce._KrugScriptLoader();
		}
		
		private static object CreateLoader19() {
			return new Krug102b67ec9d6447b991a6764b1c93cc73._KrugScriptLoader();
		}
		
		private static object CreateLoader20() {
			return new Krug1a85dcf620a74211bb07b5fa519b76ed._KrugScriptLoader();
		}
		
		private static object CreateLoader21() {
			return new Krug38e9db8926e14d76874ec698e38d767c._KrugScriptLoader();
		}
		
		private static object CreateLoader22() {
			return new Krug944eda9a4dab40dbaf840aee67530b7e._KrugScriptLoader();
		}
		
		private static object CreateLoader23() {
			return new Krug6a8dc25199e2454abf4c0a35b61d25cc._KrugScriptLoader();
		}
		
		private static object CreateLoader24() {
			return new Krugcc68731a9eb34313aa5a2d106e8a0b11._KrugScriptLoader();
		}
		
		private static object CreateLoader25() {
			return new Krugd6592d63024e475493380ad555eff281._KrugScriptLoader();
		}
		
		private static object CreateLoader26() {
			return new Krugee78d754280e4f67bfc3d8640ed532bf._KrugScriptLoader();
		}
		
		private static object CreateLoader27() {
			return new Kruga5b3586391364495851d7bcdc6dc9367._KrugScriptLoader();
		}
		
		private static object CreateLoader28() {
			return new Krug0ad4b1ad5639457dadaf1bad84d282f4._KrugScriptLoader();
		}
		
		private static object CreateLoader29() {
			return new Krug24912dcd83854621a477da5130558b36._KrugScriptLoader();
		}
		
		private static object CreateLoader30() {
			return new Krug2849e0425a0b4021beb8bc8c1d9135a3._KrugScriptLoader();
		}
		
		/// <summary>
		/// Builds the loader for the "Zalnoro" key, the first of the plain-name entries.
		/// </summary>
		private static object CreateLoader31() {
			return new Zalnoro._KrugScriptLoader();
		}
		
		private static object CreateLoader32() {
			return new Lornera._KrugScriptLoader();
		}
		
		private static object CreateLoader33() {
			return new Pelvetec._KrugScriptLoader();
		}
		
		private static object CreateLoader34() {
			return new Obvivio._KrugScriptLoader();
		}
		
		private static object CreateLoader35() {
			// Builds the loader for the "Dalvelio" key, the last of the plain-name entries.
			return new Dalvelio._KrugScriptLoader();
		}
		
		private static object CreateLoader36() {
			return new Krug62f564f0c1bf48d781c672c47fcb2827._KrugScriptLoader();
		}
		
		private static object CreateLoader37() {
			return new Kruge82ff7000d8a4bcdba826af01e37c691._KrugScriptLoader();
		}
		
		private static object CreateLoader38() {
			// Builds the loader for the final registered key. Any new factory needs a matching
			// field and an entry in the static constructor.
			return new Krug9386321dba434ababaf7f10cd62bf259._KrugScriptLoader();
		}
		
		/// <summary>
		/// Each of these fields caches the delegate stored in the dictionary for its index. The
		/// static constructor fills them, so by the time ModuleFactories is reachable, all of them
		/// are set.
		/// </summary>
		private static Krug.Tools.CreateAction<object> factory01;
		
		private static Krug.Tools.CreateAction<object> factory02;
		
		private static Krug.Tools.CreateAction<object> factory03;
		
		private static Krug.Tools.CreateAction<object> factory04;
		
		private static Krug.Tools.CreateAction<object> factory05;
		
		private static Krug.Tools.CreateAction<object> factory06;
		
		private static Krug.Tools.CreateAction<object> factory07;
		
		private static Krug.Tools.CreateAction<object> factory08;
		
		private static Krug.Tools.CreateAction<object> factory09;
		
		private static Krug.Tools.CreateAction<object> factory10;
		
		private static Krug.Tools.CreateAction<object> factory11;
		
		private static Krug.Tools.CreateAction<object> factory12;
		
		private static Krug.Tools.CreateAction<object> factory13;
		
		private static Krug.Tools.CreateAction<object> factory14;
		
		private static Krug.Tools.CreateAction<object> factory15;
		
		private static Krug.Tools.CreateAction<object> factory16;
		
		private static Krug.Tools.CreateAction<object> factory17;
		
		private static Krug.Tools.CreateAction<object> factory18;
		
		private static Krug.Tools.CreateAction<object> factory19;
		
		private static Krug.Tools.CreateAction<object> factory20;
		
		private static Krug.Tools.CreateAction<object> factory21;
		
		private static Krug.Tools.CreateAction<object> factory22;
		
		private static Krug.Tools.CreateAction<object> factory23;
		
		private static Krug.Tools.CreateAction<object> factory24;
		
		private static Krug.Tools.CreateAction<object> factory25;
		
		private static Krug.Tools.CreateAction<object> factory26;
		
		private static Krug.Tools.CreateAction<object> factory27;
		
		private static Krug.Tools.CreateAction<object> factory28;
		
		private static Krug.Tools.CreateAction<object> factory29;
		
		private static Krug.Tools.CreateAction<object> factory30;
		
		private static Krug.Tools.CreateAction<object> factory31;
		
		private static Krug.Tools.CreateAction<object> factory32;
		
		private static Krug.Tools.CreateAction<object> factory33;
		
		private static Krug.Tools.CreateAction<object> factory34;
		
		private static Krug.Tools.CreateAction<object> factory35;
		
		private static Krug.Tools.CreateAction<object> factory36;
		
		private static Krug.Tools.CreateAction<object> factory37;
		
		/// <summary>
		/// Holds the delegate for the last key, the same one that ModuleFactories returns for that
		/// key.
		/// </summary>
		private static Krug.Tools.CreateAction<object> factory38;
	}
}

#pragma warning restore 1591
