/*
 * Builds a registry of factories that create per-module script loaders, and defines one such
 * loader. `_KrugScriptLoad` receives a `ScriptModule` and takes its client rectangle. It then
 * resolves three bound values by Guid, finds a reaction event source and subscribes a handler to
 * its `ReactionStart` event. When light-pen mode is on, that handler moves the bound draw time
 * forward by half of the bound time window width. `_Stop` undoes the subscription and drops the
 * references, so it needs a prior successful `_KrugScriptLoad`.
 */
using System.Windows.Forms;
using System.Drawing;
using SdC = System.Diagnostics;
using System;
using Krug.Tools;
using Krug;
using Krug.Tools.Scripting;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel.HistoricalService;
using Krug.ObjectModel.Trend;

namespace Enginef93c8d3a642242d29da10649a8bcc406
{
    public static class ScriptAssembly
    {
        /// <summary>
        /// Maps a key to a parameterless delegate whose every invocation constructs a new loader,
        /// returned as object, so two calls for one key give two separate instances.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, CreateAction<object>> ModuleFactories;
        static ScriptAssembly()
        {
            // Entries are stored through the indexer, so a repeated key would replace the earlier
            // factory instead of throwing; each key names the namespace of the loader type it
            // creates.
            ModuleFactories = new System.Collections.Generic.Dictionary<string, CreateAction<object>>();
            ModuleFactories["Kruga9d81ab50a4645e0a8eb23fa2d979053"] = () => new Kruga9d81ab50a4645e0a8eb23fa2d979053._KrugScriptLoader();
            ModuleFactories["Krug5062f05d10bf4ef58cb81aec1d254135"] = () => new Krug5062f05d10bf4ef58cb81aec1d254135._KrugScriptLoader();
            ModuleFactories["Krug40055f473bee442e86672bbfddcdfa6e"] = () => new Krug40055f473bee442e86672bbfddcdfa6e._KrugScriptLoader();
            ModuleFactories["Krugb891693b86694b99b155092c6a264577"] = () => new Krugb891693b86694b99b155092c6a264577._KrugScriptLoader();
            ModuleFactories["Krugb9df00790151413591e42393724ba920"] = () => new Krugb9df00790151413591e42393724ba920._KrugScriptLoader();
            ModuleFactories["Krug47b51b64d56546bdac4c27ca7be56dd8"] = () => new Krug47b51b64d56546bdac4c27ca7be56dd8._KrugScriptLoader();
            ModuleFactories["Krug768cfd596d1b438db5f1faff35efc770"] = () => new Krug768cfd596d1b438db5f1faff35efc770._KrugScriptLoader();
            ModuleFactories["Krug4cf445437adb4b8e94eb363c9c9285e9"] = () => new Krug4cf445437adb4b8e94eb363c9c9285e9._KrugScriptLoader();
            ModuleFactories["Krugde5f98f212ad42b0be189e5620192a73"] = () => new Krugde5f98f212ad42b0be189e5620192a73._KrugScriptLoader();
            ModuleFactories["Krugdf1675fc47d24f2b9a79e9afaeae4737"] = () => new Krugdf1675fc47d24f2b9a79e9afaeae4737._KrugScriptLoader();
            ModuleFactories["Krug3ffd1ff2c6214f61b1ffe6a12013f4c7"] = () => new Krug3ffd1ff2c6214f61b1ffe6a12013f4c7._KrugScriptLoader();
            ModuleFactories["Krug25ef40365e5e40e99a7eaee5bbf25486"] = () => new Krug25ef40365e5e40e99a7eaee5bbf25486._KrugScriptLoader();
            ModuleFactories["Krugee92172e8b414e19a4080eb65f632fcb"] = () => new Krugee92172e8b414e19a4080eb65f632fcb._KrugScriptLoader();
            ModuleFactories["Krug6d2b9abba6234a94bf79c4388c913411"] = () => new Krug6d2b9abba6234a94bf79c4388c913411._KrugScriptLoader();
            ModuleFactories["Krug78d9771d333a44a3a096e86d92e8f6b6"] = () => new Krug78d9771d333a44a3a096e86d92e8f6b6._KrugScriptLoader();
            ModuleFactories["Krug7ba5eb3b3b8544689c615b3dcbe80000"] = () => new Krug7ba5eb3b3b8544689c615b3dcbe80000._KrugScriptLoader();
            ModuleFactories["Krug14a9dce4dfb048969675c87f95ff6237"] = () => new Krug14a9dce4dfb048969675c87f95ff6237._KrugScriptLoader();
            ModuleFactories["Krug42627a22998d4dd9a489b469695a7bf4"] = () => new Krug42627a22998d4dd9a489b469695a7bf4._KrugScriptLoader();
            ModuleFactories["Krugcf1fad96b69b429fb749638c853dd81c"] = () => new Krugcf1fad96b69b429fb749638c853dd81c._KrugScriptLoader();
            ModuleFactories["Kruga58524a86de1486c858188d2d3db7b0d"] = () => new Kruga58524a86de1486c858188d2d3db7b0d._KrugScriptLoader();
            ModuleFactories["Krug1e15a644afcf4f6bb6b7a00133cf6a04"] = () => new Krug1e15a644afcf4f6bb6b7a00133cf6a04._KrugScriptLoader();
            ModuleFactories["Krug821448760fcd475a8d47b926b70e021c"] = () => new Krug821448760fcd475a8d47b926b70e021c._KrugScriptLoader();
            ModuleFactories["Krug60de8e53b8a140d4b39a899f433919b5"] = () => new Krug60de8e53b8a140d4b39a899f433919b5._KrugScriptLoader();
            ModuleFactories["Kruge7f96e6498244456aee2b3dcc003af6f"] = () => new Kruge7f96e6498244456aee2b3dcc003af6f._KrugScriptLoader();
            ModuleFactories["Krug78e204ee72b045229f7f32c9dc740179"] = () => new Krug78e204ee72b045229f7f32c9dc740179._KrugScriptLoader();
            ModuleFactories["Krug624d5f9db4884490bc64dfebfb59c5b2"] = () => new Krug624d5f9db4884490bc64dfebfb59c5b2._KrugScriptLoader();
            ModuleFactories["Krugcfc0386a6b6b44a2b501210bfa10c868"] = () => new Krugcfc0386a6b6b44a2b501210bfa10c868._KrugScriptLoader();
            ModuleFactories["Krug4eb6fc5c03f84f4187ad6ee64bb507a8"] = () => new Krug4eb6fc5c03f84f4187ad6ee64bb507a8._KrugScriptLoader();
            ModuleFactories["Krug0ac87288a6f8442198fbcf04875b99f6"] = () => new Krug0ac87288a6f8442198fbcf04875b99f6._KrugScriptLoader();
            ModuleFactories["Krug20e3c94820ca469e9285d12a39e60d6f"] = () => new Krug20e3c94820ca469e9285d12a39e60d6f._KrugScriptLoader();
            ModuleFactories["Zalnoro"] = () => new Zalnoro._KrugScriptLoader();
            ModuleFactories["Lornera"] = () => new Lornera._KrugScriptLoader();
            ModuleFactories["Pelvetec"] = () => new Pelvetec._KrugScriptLoader();
            ModuleFactories["Obvivio"] = () => new Obvivio._KrugScriptLoader();
            ModuleFactories["Dalvelio"] = () => new Dalvelio._KrugScriptLoader();
            ModuleFactories["Krug88747c9864f6453e8a051383e6bc6071"] = () => new Krug88747c9864f6453e8a051383e6bc6071._KrugScriptLoader();
            ModuleFactories["Krug62727a270dec4a9dbdd6f61f783e8c93"] = () => new Krug62727a270dec4a9dbdd6f61f783e8c93._KrugScriptLoader();
            ModuleFactories["Krug98cf9c64a97d4f4d9e51b0c59b53d333"] = () => new Krug98cf9c64a97d4f4d9e51b0c59b53d333._KrugScriptLoader();
        }
    }
}
namespace Kruga9d81ab50a4645e0a8eb23fa2d979053
{
    
    /// <summary>
    /// Deriving from `MarshalByRefObject` means callers in another application domain reach this
    /// instance through a proxy, not a serialized copy.
    /// </summary>
    sealed public class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// Kept in a field so that `_Stop` can remove exactly the same delegate that
		/// `_KrugScriptLoad` added.
		/// </summary>
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		/// <summary>
		/// These stay null when no binding is supplied; the properties below check that before
		/// every access.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
		public bool IsLightPenMode
		{
			get
			{
				// Unbound reads yield the `AsBoolean` of a fresh Boolean-typed `AttributeValue`
				// instead of throwing, so the handler simply sees that default.
				if(_IsLightPenMode == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _IsLightPenMode.GetValue().AsBoolean;
			}
			set
			{
				// Writes are silently dropped when unbound.
				if(_IsLightPenMode != null)
					_IsLightPenMode.SetValue(new AttributeValue(value));
			}
		}
		public System.DateTime CurrentDrawTime
		{
			get
			{
				// Same fallback as `IsLightPenMode`, using a DateTime-typed default.
				if(_CurrentDrawTime == null)
					return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
				return _CurrentDrawTime.GetValue().AsDateTime;
			}
			set
			{
				if(_CurrentDrawTime != null)
					_CurrentDrawTime.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Typed as object, but the reaction handler casts it to `TimeSpan`, so a bound value
		/// holding anything else makes that cast throw inside the handler's catch.
		/// </summary>
		public object TimeWindowWidth
		{
			get
			{
				if(_TimeWindowWidth == null)
					return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
				return _TimeWindowWidth.GetValue().AsObject;
			}
			set
			{
				if(_TimeWindowWidth != null)
					_TimeWindowWidth.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// The order matters: bound values and the proxy must exist before the handler is
		/// subscribed, and user start code runs only after the subscription is in place.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			// A client that is not a `Rectangle` makes this cast throw, and loading stops before
			// any subscription.
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// The argument engine must be an `ArgumentEngineWithBoundValues` or the cast throws;
			// each Guid selects one argument's bound value.
			_IsLightPenMode = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			// Fetched by name from the client; the result is dereferenced on the next line, so
			// this source must exist.
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_StartUserCode();
		}
		/// <summary>
		/// Runs user stop code while still subscribed, then detaches with the stored proxy and
		/// clears references; calling it before `_KrugScriptLoad` or twice dereferences a null
		/// reaction.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		/// <summary>
		/// Reads and writes go through the bound values on every call, so the shift builds on
		/// whatever draw time is current. Example: a 10-minute window is 6,000,000,000 ticks, half
		/// is 3,000,000,000 ticks, so 12:00 becomes 12:05; integer division drops an odd final
		/// tick.
		/// </summary>
		void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e)
		{
			try
			{
				if(IsLightPenMode)
				{
					// `AddTicks` throws if the result passes `DateTime` bounds, and this is caught
					// below.
					CurrentDrawTime = CurrentDrawTime.AddTicks(((System.TimeSpan)TimeWindowWidth).Ticks / 2);
				}
			} catch (System.Exception ex) {
				// Failures are logged as warnings and not rethrown, so an exception here does not
				// propagate back into the raising reaction.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		/// <summary>
		/// Called last in `_KrugScriptLoad`; any exception is logged as a warning and loading still
		/// counts as finished.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			} catch (System.Exception _ex) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, _ex); };
		}
		/// <summary>
		/// Called first in `_Stop`, before the handler is detached; exceptions are logged the same
		/// way.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			} catch (System.Exception _ex) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, _ex); };
		}
    }
}
