/*
 * Maps script module names to factories that build each module's _KrugScriptLoader, and defines
 * one such loader that links to a rectangle's event sources and bound arguments. A host takes a
 * factory by name, creates the loader, then calls _KrugScriptLoad with its ScriptModule to resolve
 * bound values by Guid and subscribe to a reaction's start event, and later calls _Stop to
 * unsubscribe. Between those calls, each ReactionStart shifts the bound draw time forward by half
 * the time window while light pen mode is on.
 */
namespace Engine84683ac6d12647c184bf65301ec48f24
{
	using System;
	using System.Collections.Generic;

	using Krug.Tools;

	public static class ScriptAssembly
	{
		/// <summary>
		/// Each factory takes no arguments and returns a new loader on every call. Keys must be
		/// distinct, because a duplicate key in this initializer throws ArgumentException when the
		/// type is initialized. Looking up an unknown name with the indexer throws
		/// KeyNotFoundException, while TryGetValue returns false.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>()
		{
			{ "Krug61684af79d864362beadd9ea0a9b9fa2" , () => new Krug61684af79d864362beadd9ea0a9b9fa2 ._KrugScriptLoader() },
			{ "Krugae7768bef4934ae9a4f3ef071f10e13f" , () => new Krugae7768bef4934ae9a4f3ef071f10e13f ._KrugScriptLoader() },
			{ "Krugf3e1d677dd2a46c581a53c164646d428" , () => new Krugf3e1d677dd2a46c581a53c164646d428 ._KrugScriptLoader() },
			{ "Krug26aaf50b25314ddf89a1f8b8dcb5e93e" , () => new Krug26aaf50b25314ddf89a1f8b8dcb5e93e ._KrugScriptLoader() },
			{ "Krugc3661b8089c64b9599a6b86e4c3d79f0" , () => new Krugc3661b8089c64b9599a6b86e4c3d79f0 ._KrugScriptLoader() },
			{ "Krug53041312a27c4aefb8b473b80097b847" , () => new Krug53041312a27c4aefb8b473b80097b847 ._KrugScriptLoader() },
			{ "Krug3ed44f6561ae4158bc6157c55e825ee7" , () => new Krug3ed44f6561ae4158bc6157c55e825ee7 ._KrugScriptLoader() },
			{ "Krugb2b22780fab148f4acdaad70b1792564" , () => new Krugb2b22780fab148f4acdaad70b1792564 ._KrugScriptLoader() },
			{ "Krug8693e3d75cba4aa980af8d2b2ade536d" , () => new Krug8693e3d75cba4aa980af8d2b2ade536d ._KrugScriptLoader() },
			{ "Krugf4ce18c9fb8d493f8634e90264423f3a" , () => new Krugf4ce18c9fb8d493f8634e90264423f3a ._KrugScriptLoader() },
			{ "Krug913400b6d7854072aa8570f3dc0d0b07" , () => new Krug913400b6d7854072aa8570f3dc0d0b07 ._KrugScriptLoader() },
			{ "Krug5a5f3499218b420680dacf8b71a3770a" , () => new Krug5a5f3499218b420680dacf8b71a3770a ._KrugScriptLoader() },
			{ "Krugabed4ccefd6442478327983ba968df3a" , () => new Krugabed4ccefd6442478327983ba968df3a ._KrugScriptLoader() },
			{ "Krugb1a7579bf0384281b406eb78ac8d8068" , () => new Krugb1a7579bf0384281b406eb78ac8d8068 ._KrugScriptLoader() },
			{ "Krug876027290a644ff99f6a5681c281fd1d" , () => new Krug876027290a644ff99f6a5681c281fd1d ._KrugScriptLoader() },
			{ "Krug964362fa8e9c44b29b58b6962bd4e40d" , () => new Krug964362fa8e9c44b29b58b6962bd4e40d ._KrugScriptLoader() },
			{ "Krug46711e9cc36341c6903c00c9a0ec8c72" , () => new Krug46711e9cc36341c6903c00c9a0ec8c72 ._KrugScriptLoader() },
			{ "Krugaaf38aea16a74b59912930c9d161269b" , () => new Krugaaf38aea16a74b59912930c9d161269b ._KrugScriptLoader() },
			{ "Kruge9b47967468047c38aaeb59327ccfa9f" , () => new Kruge9b47967468047c38aaeb59327ccfa9f ._KrugScriptLoader() },
			{ "Krugbfdd31b7f258444891bcc1793da9b5a6" , () => new Krugbfdd31b7f258444891bcc1793da9b5a6 ._KrugScriptLoader() },
			{ "Krugf2a7a46ead8c44499836461bb229c204" , () => new Krugf2a7a46ead8c44499836461bb229c204 ._KrugScriptLoader() },
			{ "Krug9c86d8fcff96468e9410e989d23dbc8e" , () => new Krug9c86d8fcff96468e9410e989d23dbc8e ._KrugScriptLoader() },
			{ "Krug6d66bba7f2864c308f710f51ba46da3c" , () => new Krug6d66bba7f2864c308f710f51ba46da3c ._KrugScriptLoader() },
			{ "Krug3b9b17c862414ad2b81962e3ac1a4f19" , () => new Krug3b9b17c862414ad2b81962e3ac1a4f19 ._KrugScriptLoader() },
			{ "Krug39ce2f5ffea9409fb3b0a0735aab9d25" , () => new Krug39ce2f5ffea9409fb3b0a0735aab9d25 ._KrugScriptLoader() },
			{ "Krug7a0a838041a64ce585ce7de00986944b" , () => new Krug7a0a838041a64ce585ce7de00986944b ._KrugScriptLoader() },
			{ "Krugbdebd037182048b88216833cb5fb5ffd" , () => new Krugbdebd037182048b88216833cb5fb5ffd ._KrugScriptLoader() },
			{ "Krug9981535d30d942a4aedfa2d8937e080d" , () => new Krug9981535d30d942a4aedfa2d8937e080d ._KrugScriptLoader() },
			{ "Krug9b25cb425e2d42ca90f5a97324c61f7b" , () => new Krug9b25cb425e2d42ca90f5a97324c61f7b ._KrugScriptLoader() },
			{ "Krug87154ed6408644e6979f8ad847ac46cc" , () => new Krug87154ed6408644e6979f8ad847ac46cc ._KrugScriptLoader() },
			{ "Zalnoro" , () => new Zalnoro ._KrugScriptLoader() },
			{ "Lornera" , () => new Lornera ._KrugScriptLoader() },
			{ "Pelvetec" , () => new Pelvetec ._KrugScriptLoader() },
			{ "Obvivio" , () => new Obvivio ._KrugScriptLoader() },
			{ "Dalvelio" , () => new Dalvelio ._KrugScriptLoader() },
			{ "Krug5d7283a102ca4b72a5173b33ef0484a1" , () => new Krug5d7283a102ca4b72a5173b33ef0484a1 ._KrugScriptLoader() },
			{ "Krug9faa603603934155885a68b4040d5c37" , () => new Krug9faa603603934155885a68b4040d5c37 ._KrugScriptLoader() },
			{ "Krug5c71fef297c14ca4927a3c4b9eb7f5f6" , () => new Krug5c71fef297c14ca4927a3c4b9eb7f5f6 ._KrugScriptLoader() },
		};
	}
}

namespace Krug61684af79d864362beadd9ea0a9b9fa2
{
	using System;
	using System.Diagnostics;

	using Krug.Tools.Scripting.EventsBasedScripting;
	using Krug.Tools.Binding;
	using Krug.Tools.Logging;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.GraphicEngine.Primitives;
	using Krug.Tools.Scripting;
	using Krug.Tools;
	using Krug.Tools.Scripting.Arguments;

	/// <summary>
	/// Deriving from MarshalByRefObject lets a host in another AppDomain call the loader through a
	/// proxy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Rectangle Client;
		private ScriptModule Module;

		private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;

		private Rectangle _primitive;
		private Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;

		/// <summary>
		/// Each bound argument is null until _KrugScriptLoad resolves it, so the property wrappers
		/// below must cope with a null field.
		/// </summary>
		private BoundValue _IsLightPenMode;
		public System.Boolean IsLightPenMode
		{
			// Before loading, the getter returns the value of a fresh Boolean-typed AttributeValue
			// instead of throwing.
			get { return _IsLightPenMode == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsLightPenMode.GetValue().AsBoolean; }
			// The setter does nothing while the binding is missing, so a write before loading is
			// lost without any error.
			set { if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _CurrentDrawTime;
		public System.DateTime CurrentDrawTime
		{
			get { return _CurrentDrawTime == null ? new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime : _CurrentDrawTime.GetValue().AsDateTime; }
			set { if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _TimeWindowWidth;
		public System.Object TimeWindowWidth
		{
			// This is typed as object and not TimeSpan, so callers must cast the result, as the
			// reaction handler does.
			get { return _TimeWindowWidth == null ? new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject : _TimeWindowWidth.GetValue().AsObject; }
			set { if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value)); }
		}


		/// <summary>
		/// Module is assigned first because the three GetBoundValue calls read
		/// Module.ArgumentEngine. The casts throw InvalidCastException if the client is not a
		/// Rectangle or the engine is not an ArgumentEngineWithBoundValues.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Rectangle) module.Client;

			_IsLightPenMode = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));

			// The proxy is kept in a field so that _Stop can detach the same OnEvent handler that
			// is attached here.
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy( OnReactionc6a4aa071a7e47528dea60e67f5be257);

			_primitive = (Rectangle) module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Reaction) module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			// User start code runs only after every binding and subscription is in place, so it
			// can already read the properties.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;

			_StartUserCode();
		}

		/// <summary>
		/// Runs the steps of _KrugScriptLoad in reverse: user stop code first, while the reaction
		/// is still attached, then the unsubscribe, then the references are cleared.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			// Removal matches because OnEvent is bound to the same proxy instance that was used in
			// the subscription.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}

		/// <summary>
		/// Every exception is logged as a warning and is not thrown on, so a failure never reaches
		/// the code that raises the reaction.
		/// </summary>
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e)
		{
			try
			{
// The shift is half the window in ticks, using integer division. For example, a 10-minute window
// moves a 12:00 draw time to 12:05, and an odd count such as 3 ticks gives 1. If TimeWindowWidth
// is not a TimeSpan, the cast throws and the catch below handles it.
if (IsLightPenMode)
								CurrentDrawTime = CurrentDrawTime.AddTicks( ((System.TimeSpan)TimeWindowWidth).Ticks /2);
}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		/// <summary>
		/// The try block is empty, so loading adds no behaviour beyond the wiring. Anything placed
		/// here is guarded by the same warning log.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}
