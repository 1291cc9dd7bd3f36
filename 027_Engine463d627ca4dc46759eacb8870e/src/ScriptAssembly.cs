/*
 * Maps module names to factories that build script loaders, and defines one such loader for the
 * Garrivex module. A host takes a factory from ModuleFactories and creates a loader. It calls
 * _KrugScriptLoad with a ScriptModule, which resolves three bound values by Guid, looks up two
 * event sources on the client and subscribes to a reaction's start event. Each time that reaction
 * starts in light pen mode, the handler moves the bound draw time forward by half the time window.
 * _Stop must follow a completed load, because it unsubscribes and clears the references that the
 * load set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Krug;
using Krug.Tools;
using Krug.Tools.Attributes;
using Krug.Tools.Provider;
using Krug.Tools.Launcher;
using Krug.ObjectModel.ProjectCenter;
using Krug.Tools.Helpers;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.TypeConvertors;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Core.Animator;
using Krug.GraphicEngine.Core.Animator.Actions;
using Krug.GraphicEngine.Core.Interactive;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Transformations;
using Krug.GraphicEngine.TypeConvertors;
using Krug.ObjectModel.HistoricalService;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
namespace Engine463d627ca4dc46759eacb8870e5d191d
{
	/// <summary>
	/// Keys must be unique: a duplicate key in the collection initializer makes Add throw while the
	/// static field is initialized, which fails the whole type.
	/// </summary>
	public static class ScriptAssembly
	{

		/// <summary>
		/// Each delegate builds a new loader on every call, so two lookups of the same key never
		/// share loader state.
		/// </summary>
		public static readonly Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories = new Dictionary<string, Krug.Tools.CreateAction<object>>()
		{
			{ "Garrivex", delegate() { return new Garrivex._KrugScriptLoader(); } }
			,{ "Krug01d00e6d66654dc5b08a0ee35377ba81", delegate() { return new Krug01d00e6d66654dc5b08a0ee35377ba81._KrugScriptLoader(); } }
			,{ "Krugb9bede15723e4e74adb6891065074219", delegate() { return new Krugb9bede15723e4e74adb6891065074219._KrugScriptLoader(); } }
			,{ "Krug493bc5955d754e7bb7aeb76abc47d2c9", delegate() { return new Krug493bc5955d754e7bb7aeb76abc47d2c9._KrugScriptLoader(); } }
			,{ "Krug9254ae58c3f348b594d4ce97cbc434c0", delegate() { return new Krug9254ae58c3f348b594d4ce97cbc434c0._KrugScriptLoader(); } }
			,{ "Krug7306973cdbf8414597e4ee40bb22bcec", delegate() { return new Krug7306973cdbf8414597e4ee40bb22bcec._KrugScriptLoader(); } }
			,{ "Krug4308c2c21da34d65b2e999579b745aa6", delegate() { return new Krug4308c2c21da34d65b2e999579b745aa6._KrugScriptLoader(); } }
			,{ "Krugd87894f9c39342afa6b77f614a0cad6b", delegate() { return new Krugd87894f9c39342afa6b77f614a0cad6b._KrugScriptLoader(); } }
			,{ "Krugd7a8280507e14e13999cf849edb42720", delegate() { return new Krugd7a8280507e14e13999cf849edb42720._KrugScriptLoader(); } }
			,{ "Krugd272918e0d8b44f79794c63f6c08ee6a", delegate() { return new Krugd272918e0d8b44f79794c63f6c08ee6a._KrugScriptLoader(); } }
			,{ "Krug7edde93b8df8454a80dd5357332a06ec", delegate() { return new Krug7edde93b8df8454a80dd5357332a06ec._KrugScriptLoader(); } }
			,{ "Krug5bd128dd2cbb4ab7bf0c107b47cc7e07", delegate() { return new Krug5bd128dd2cbb4ab7bf0c107b47cc7e07._KrugScriptLoader(); } }
			,{ "Krug1b3c54d585de4bcdb0be54fdfbe9a396", delegate() { return new Krug1b3c54d585de4bcdb0be54fdfbe9a396._KrugScriptLoader(); } }
			,{ "Krug6a00a8de5de14ca18bbc4b16a2398c8a", delegate() { return new Krug6a00a8de5de14ca18bbc4b16a2398c8a._KrugScriptLoader(); } }
			,{ "Krug46208a4479ce4388b7982201ddb78725", delegate() { return new Krug46208a4479ce4388b7982201ddb78725._KrugScriptLoader(); } }
			,{ "Krug76070cb809ce47c0a97863f6a3cfed5a", delegate() { return new Krug76070cb809ce47c0a97863f6a3cfed5a._KrugScriptLoader(); } }
			,{ "Krug3790732f7cd24f18a66b61d34fc058db", delegate() { return new Krug3790732f7cd24f18a66b61d34fc058db._KrugScriptLoader(); } }
			,{ "Krugd657295352eb4ad8ad004d6635a14df0", delegate() { return new Krugd657295352eb4ad8ad004d6635a14df0._KrugScriptLoader(); } }
			,{ "Krugc91c8dfc06ac4dfa81c8c5d1188268f7", delegate() { return new Krugc91c8dfc06ac4dfa81c8c5d1188268f7._KrugScriptLoader(); } }
			,{ "Krugb24c2e4f3ca341b98be6402e2b83e5a9", delegate() { return new Krugb24c2e4f3ca341b98be6402e2b83e5a9._KrugScriptLoader(); } }
			,{ "Krug707eb816d0544b4f9e18a47a441a3e37", delegate() { return new Krug707eb816d0544b4f9e18a47a441a3e37._KrugScriptLoader(); } }
			,{ "Krug6792f052a9e6445da1f9f5fcee88f654", delegate() { return new Krug6792f052a9e6445da1f9f5fcee88f654._KrugScriptLoader(); } }
			,{ "Krugd188307515fe4159b56a5b727102bdc7", delegate() { return new Krugd188307515fe4159b56a5b727102bdc7._KrugScriptLoader(); } }
			,{ "Krugfa4487acb0d043d1a87bbe774fd3ba28", delegate() { return new Krugfa4487acb0d043d1a87bbe774fd3ba28._KrugScriptLoader(); } }
			,{ "Krugbd7ba07815d947f585b087601b3ad56e", delegate() { return new Krugbd7ba07815d947f585b087601b3ad56e._KrugScriptLoader(); } }
			,{ "Krugc429c50a383d43afa884ea1fd7b30e76", delegate() { return new Krugc429c50a383d43afa884ea1fd7b30e76._KrugScriptLoader(); } }
			,{ "Krug941cc272fadc4d968cd26a01bcf94ad8", delegate() { return new Krug941cc272fadc4d968cd26a01bcf94ad8._KrugScriptLoader(); } }
			,{ "Krug760a845fdc174a2a86f7469a328b940b", delegate() { return new Krug760a845fdc174a2a86f7469a328b940b._KrugScriptLoader(); } }
			,{ "Krug5bb93e9290a146248a17276c23257351", delegate() { return new Krug5bb93e9290a146248a17276c23257351._KrugScriptLoader(); } }
			,{ "Krug32c5a2d26f1740829007fd63848d2ca7", delegate() { return new Krug32c5a2d26f1740829007fd63848d2ca7._KrugScriptLoader(); } }
			,{ "Zalnoro", delegate() { return new Zalnoro._KrugScriptLoader(); } }
			,{ "Lornera", delegate() { return new Lornera._KrugScriptLoader(); } }
			,{ "Pelvetec", delegate() { return new Pelvetec._KrugScriptLoader(); } }
			,{ "Obvivio", delegate() { return new Obvivio._KrugScriptLoader(); } }
			,{ "Dalvelio", delegate() { return new Dalvelio._KrugScriptLoader(); } }
			,{ "Krug7039ca5f84774a3ca587e8a74bdd11bb", delegate() { return new Krug7039ca5f84774a3ca587e8a74bdd11bb._KrugScriptLoader(); } }
			,{ "Krug432fcee3be864e06b762c46aa6151eb6", delegate() { return new Krug432fcee3be864e06b762c46aa6151eb6._KrugScriptLoader(); } }
			,{ "Krug58d5815fceba43deb88a13e039a596da", delegate() { return new Krug58d5815fceba43deb88a13e039a596da._KrugScriptLoader(); } }
		};
	}
}
namespace Garrivex
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets the host reach the loader through a proxy across an
	/// application-domain boundary instead of copying it.
	/// </summary>
	public sealed class _KrugScriptLoader:
		System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// Client, Module and the three BoundValue fields stay null until _KrugScriptLoad runs; the
		/// properties below rely on that to detect an unbound argument.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy 
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
		public bool IsLightPenMode
		{
			get
			{
				// When the argument is unbound, the getter returns whatever a fresh AttributeValue
				// of the matching type code yields, so reads never fail on a missing binding.
				return _IsLightPenMode == null ?
					 new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean :
					_IsLightPenMode.GetValue().AsBoolean;
			}
			set
			{
				// A write to an unbound argument is silently dropped; the same pattern applies to
				// CurrentDrawTime and TimeWindowWidth.
				if (_IsLightPenMode != null) 
					_IsLightPenMode.SetValue(
						new Krug.Tools.AttributeValue(value));
			}
		}
		public System.DateTime CurrentDrawTime
		{
			get
			{
				return _CurrentDrawTime == null ?
					 new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.DateTime).AsDateTime :
					_CurrentDrawTime.GetValue().AsDateTime;
			}
			set
			{
				if (_CurrentDrawTime != null) 
					_CurrentDrawTime.SetValue(
						new Krug.Tools.AttributeValue(value));
			}
		}
		public object TimeWindowWidth
		{
			get
			{
				return _TimeWindowWidth == null ?
					 new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object).AsObject :
					_TimeWindowWidth.GetValue().AsObject;
			}
			set
			{
				if (_TimeWindowWidth != null) 
					_TimeWindowWidth.SetValue(
						new Krug.Tools.AttributeValue(value));
			}
		}
		/// <summary>
		/// Runs the setup in a fixed order: store the module, resolve the bound values, build the
		/// proxy, resolve the event sources, subscribe, and only then start user code, so handlers
		/// never see unset fields.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)
				module.Client;
			// The cast requires the module's ArgumentEngine to be an
			// ArgumentEngineWithBoundValues; any other engine throws InvalidCastException here,
			// uncaught, and the load stops.
			_IsLightPenMode = ((
				Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)
				Module.ArgumentEngine).
				GetBoundValue(
					new System.Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((
				Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)
				Module.ArgumentEngine).
				GetBoundValue(
					new System.Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((
				Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)
				Module.ArgumentEngine).
				GetBoundValue(
					new System.Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			// The proxy wraps the handler so that the same OnEvent delegate instance can later be
			// removed in _Stop.
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = 
				new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
			// _primitive is resolved and later cleared but is never read in the code here.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)
				Module.Client
				.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)
				Module.Client
				.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			// Subscribing last means a reaction that starts during setup cannot reach the handler
			// before the bound values exist.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			// _StartUserCode and _StopUserCode have empty bodies, so their try/catch wrappers
			// currently log nothing.
			_StartUserCode();
		}
		/// <summary>
		/// Calling this before _KrugScriptLoad, or twice, dereferences a null reaction and throws
		/// NullReferenceException.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			// Removing the handler through the stored proxy's OnEvent matches the delegate added
			// at load; this must happen before the proxy field is nulled.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= 
				_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			// Clearing the fields drops the loader's references to the client's objects; the bound
			// values and Module stay set.
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		// handlers
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(
			object sender, System.EventArgs e)
		{
			// Any exception, including a failed cast of TimeWindowWidth, is logged as a warning
			// and swallowed so that it never propagates into the reaction's event raise.
			try
			{
				if(IsLightPenMode)
				{
					// Unboxing requires TimeWindowWidth to hold a TimeSpan; a null or other type
					// throws and is caught below. Example: a window of 10 minutes is 6,000,000,000
					// ticks, half is 3,000,000,000 ticks, so a draw time of 12:00 becomes 12:05.
					// Integer division drops an odd final tick.
					CurrentDrawTime = CurrentDrawTime.AddTicks(((System.TimeSpan)TimeWindowWidth).Ticks / 2);
				}
			}
			catch (System.Exception ex)
			{
				// Event id 0 and warning level are used for every logged failure in this loader.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		/// <summary>
		/// Wraps user start code in its own try/catch, so an exception there is logged and
		/// _KrugScriptLoad still returns normally after subscribing.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(
					System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch(System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(
					System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}
