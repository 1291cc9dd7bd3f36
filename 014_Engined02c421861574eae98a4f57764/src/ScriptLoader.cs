/*
 * Registers factory delegates under string keys and defines the script loaders they build: one
 * sealed _KrugScriptLoader per namespace, where the namespace name is the same as the key. A host
 * takes a factory from ScriptAssembly.ModuleFactories, creates an instance and calls
 * _KrugScriptLoad with a ScriptModule. That call stores the module, casts module.Client to the
 * type the class expects, looks up the "_primitive" event source on the client, and then runs the
 * start hook. _Stop runs the stop hook first and clears _primitive after it. Both hooks catch any
 * exception and log it as a warning, so it never reaches the caller.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;

namespace Engined02c421861574eae98a4f57764f0315d
{
	/// <summary>
	/// Static holder, so the lookup table is built once when the type initializes and every caller
	/// shares it; it keeps no other state.
	/// </summary>
	public static class ScriptAssembly
	{
		/// <summary>
		/// Each entry pairs a key with a parameterless lambda, and each call of that lambda creates
		/// a fresh loader, so nothing is cached between calls. Keys are compared by the default
		/// string comparer, which is case-sensitive, so "krug…" will not match "Krug…". The
		/// collection initializer adds entries one by one, so a duplicate key would throw while the
		/// static field initializes and leave the whole class unusable. Readonly fixes only the
		/// reference: entries can still be added or removed later.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<string, CreateAction<object>> ModuleFactories = new System.Collections.Generic.Dictionary<string, CreateAction<object>>
		{
			{ "Krug7d754e590ce04485976fe89a2ec9e954", () => new Krug7d754e590ce04485976fe89a2ec9e954._KrugScriptLoader() },
			{ "Krugd74c926a7db24abeb373cc0894547e27", () => new Krugd74c926a7db24abeb373cc0894547e27._KrugScriptLoader() },
			{ "Krug199afdb9709e4b59ace2f852fae3746f", () => new Krug199afdb9709e4b59ace2f852fae3746f._KrugScriptLoader() },
			{ "Krugbf354faf8ca24696b9abf0338b3aecc8", () => new Krugbf354faf8ca24696b9abf0338b3aecc8._KrugScriptLoader() },
			{ "Krug0298582f2f2447ebb5579126ed067871", () => new Krug0298582f2f2447ebb5579126ed067871._KrugScriptLoader() },
			{ "Krug2673389b5d00483487a45cb89668653f", () => new Krug2673389b5d00483487a45cb89668653f._KrugScriptLoader() },
			{ "Krug7b2d08b0205149659b57c13021068bdc", () => new Krug7b2d08b0205149659b57c13021068bdc._KrugScriptLoader() },
			{ "Krug7c0d5425aa5a4fe789d84359ec21597a", () => new Krug7c0d5425aa5a4fe789d84359ec21597a._KrugScriptLoader() },
			{ "Krugaa34522803e94a28b446a5aec28508f0", () => new Krugaa34522803e94a28b446a5aec28508f0._KrugScriptLoader() },
			{ "Krug97c894e63ec0408a8f8a8717f62e0835", () => new Krug97c894e63ec0408a8f8a8717f62e0835._KrugScriptLoader() },
			{ "Krug481d69b4848e41f380757fd40972cf10", () => new Krug481d69b4848e41f380757fd40972cf10._KrugScriptLoader() },
			{ "Krugc663629254844201884903553658cda5", () => new Krugc663629254844201884903553658cda5._KrugScriptLoader() },
			{ "Krug8315ecae3dd54347902b114cba03644f", () => new Krug8315ecae3dd54347902b114cba03644f._KrugScriptLoader() },
			{ "Krug8d9f8bdac8d7430ea3379c06e5634d66", () => new Krug8d9f8bdac8d7430ea3379c06e5634d66._KrugScriptLoader() },
			{ "Krug06d241815530456c9066f117161091a7", () => new Krug06d241815530456c9066f117161091a7._KrugScriptLoader() },
			{ "Kruga523a7c5d2084ec998cd05359024255d", () => new Kruga523a7c5d2084ec998cd05359024255d._KrugScriptLoader() },
		};
	}
}

namespace Krug7d754e590ce04485976fe89a2ec9e954
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Loader whose host client is a primitive table. Deriving from MarshalByRefObject lets code in
	/// another AppDomain call it through a proxy instead of receiving a serialized copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Typed view of module.Client. _KrugScriptLoad sets it, and _Stop does not clear it.
		/// </summary>
		Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
		/// <summary>
		/// Module passed to the most recent _KrugScriptLoad call; a second load overwrites it.
		/// </summary>
		ScriptModule Module;
		/// <summary>
		/// Event source named "_primitive", resolved from the client at load time and set to null
		/// by _Stop.
		/// </summary>
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;
		/// <summary>
		/// Entry point the host calls after creating the loader through its factory. Calling it
		/// again repeats every step and replaces all three fields.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// The explicit cast throws InvalidCastException if the host supplies a client of
			// another type, and then the start hook never runs. A null client passes the cast, but
			// the lookup below then throws NullReferenceException.
			Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;
			
			// Reads the client through the Module field rather than the parameter. This works only
			// because Module is assigned first; in the other order the first load would
			// dereference a null field. The result goes through the same cast, so the event source
			// must also be a table.
			_primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance("_primitive");
			// Runs last so the start hook can rely on Client, Module and _primitive being set.
			_StartUserCode();
		}

		/// <summary>
		/// Counterpart of _KrugScriptLoad. Calling it twice just repeats both steps.
		/// </summary>
		public void _Stop()
		{
			// Called before _primitive is cleared so the stop hook can still reach the event
			// source.
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			// Anything thrown inside this try is logged and not rethrown, so a failing start hook
			// does not make _KrugScriptLoad throw.
			try {
			}
			catch (Exception e) {
				// Passes the exception object itself as trace data at Warning level with event id
				// 0. The caller gets no other sign that the hook failed.
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Same pattern as the start hook. Because it does not rethrow, an exception here does not
		/// stop _Stop from clearing _primitive.
		/// </summary>
		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krugd74c926a7db24abeb373cc0894547e27
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Same load and stop sequence as the table loader, but the client and the "_primitive" event
	/// source must both be Scene2 objects, or the casts throw.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// An InvalidCastException here leaves Module set but Client and _primitive at their
			// previous values.
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// Client and Module keep their references after stopping; only _primitive is reset.
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug199afdb9709e4b59ace2f852fae3746f
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Its key in ModuleFactories is the same text as this namespace name.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			// The lookup goes through Module, so Module has to be assigned before this line.
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krugbf354faf8ca24696b9abf0338b3aecc8
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader with the same three fields and the same order: store the module, cast the
	/// client, resolve "_primitive", then start.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			// The stop hook runs first so it still sees a non-null _primitive.
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug0298582f2f2447ebb5579126ed067871
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. The host creates a new instance for each factory call, so these fields are
	/// never shared between instances.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			// Any exception from the start hook is logged inside the hook, so this call returns
			// normally.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug2673389b5d00483487a45cb89668653f
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Both casts must succeed before the start hook is reached.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// After this, _primitive is null until the next _KrugScriptLoad resolves it again.
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug7b2d08b0205149659b57c13021068bdc
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Its lifecycle is load once, optionally stop, and load again to rebind.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			// Another cast to Scene2: if the lookup returns a different kind of object, loading
			// stops here with InvalidCastException.
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug7c0d5425aa5a4fe789d84359ec21597a
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Module must reach it through _KrugScriptLoad before _Stop, since only that
	/// call sets the fields.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				// Logged at Warning rather than Error, with event id 0 and the exception itself as
				// data.
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krugaa34522803e94a28b446a5aec28508f0
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. It is reached through its key in ModuleFactories.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// Clearing the reference drops this loader's hold on the event source, though Client
			// still refers to the client object.
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug97c894e63ec0408a8f8a8717f62e0835
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. The host must pass a ScriptModule whose Client is a Scene2.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			// Start hook is called only once all fields are assigned.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug481d69b4848e41f380757fd40972cf10
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Because it derives from MarshalByRefObject, callers may hold a proxy and not
	/// the object itself.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// Runs even if the stop hook threw, because that hook catches and logs its own
			// exceptions.
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krugc663629254844201884903553658cda5
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Its fields and casts repeat the pattern of the other Scene2 loaders.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// Casts the parameter's client; the later lookup reads the same client through the
			// Module field.
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug8315ecae3dd54347902b114cba03644f
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Loading replaces Module, Client and _primitive together each time.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				// Swallowing the exception keeps a start failure from propagating to the host that
				// called _KrugScriptLoad.
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug8d9f8bdac8d7430ea3379c06e5634d66
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Scene2 loader. Stopping leaves Module and Client set, so a later _KrugScriptLoad simply
	/// overwrites them.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.SCADA.Core.Primitives.Scene2 Client;
		ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
			
			_primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop hook first, then clearing the field; reversing these would hand the hook a null
			// _primitive.
			_StopUserCode();
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
namespace Krug06d241815530456c9066f117161091a7
{
	using System;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme;
	using Krug.GraphicEngine.Primitives.ViewMnemoscheme.Grid;
	using Krug.IconEditor;
	using Krug.SCADA.Core;
	using Krug.SCADA.Core.Primitives;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	
	/// <summary>
	/// Loader whose client is a Mnemoscheme. Both the client and the "_primitive" event source are
	/// cast to that type.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.GraphicEngine.Mnemoscheme Client;
		ScriptModule Module;
		private Krug.GraphicEngine.Mnemoscheme _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Mnemoscheme)module.Client;
			
			// A Mnemoscheme client whose "_primitive" source is some other type fails here with
			// InvalidCastException, after Client has been set.
			_primitive = (Krug.GraphicEngine.Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// Only the event source reference is cleared; Module and Client remain until the next
			// load.
			_primitive = null;
		}
		
		void _StartUserCode()
		{
			try {
			}
			catch (Exception e) {
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{			try {
			}
			catch (Exception e) {
				// Logs the stop-hook exception at Warning level so _Stop can still finish.
				Log.System.TraceData (System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

        
	}
}
