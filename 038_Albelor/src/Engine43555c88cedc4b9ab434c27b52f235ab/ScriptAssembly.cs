/*
 * Builds script loaders by name and binds each one to the graphic primitive of a script module. A
 * static dictionary maps each key to a parameterless factory that creates the loader class from
 * the namespace with that name. A caller passes a ScriptModule to _KrugScriptLoad, which casts the
 * module's Client to one concrete primitive type, fetches the event source named "_primitive" from
 * it and then runs the start block. _Stop runs the stop block and then clears _primitive.
 * Exceptions in either block are written to the system log as warnings and do not reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using Krug.Tools.Scripting;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Core;

namespace Engine43555c88cedc4b9ab434c27b52f235ab
{
    /// <summary>
    /// Holds only the registry, so it needs no instance and keeps no state beyond the dictionary.
    /// </summary>
    public static class ScriptAssembly
    {
        /// <summary>
        /// Has 32 distinct keys, each compared as an exact, case-sensitive string. Indexing a
        /// missing key throws KeyNotFoundException, so use TryGetValue for names that may be
        /// absent. Each factory call returns a new loader and never a shared one. The field is
        /// readonly, but the dictionary stays mutable, so entries can still be added or replaced at
        /// run time.
        /// </summary>
        public static readonly Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories = new Dictionary<string, Krug.Tools.CreateAction<object>>
		{
		{"Evmemex", () => new Evmemex._KrugScriptLoader()}
,		{"Krug79e42231146b40afa7ba38b91456fa60", () => new Krug79e42231146b40afa7ba38b91456fa60._KrugScriptLoader()}
,		{"Krug1c6ca100be05433298b18e7f692982c5", () => new Krug1c6ca100be05433298b18e7f692982c5._KrugScriptLoader()}
,		{"Krug232c2bbdc48849f8a364fa0bc0d4c4fc", () => new Krug232c2bbdc48849f8a364fa0bc0d4c4fc._KrugScriptLoader()}
,		{"Krugc157c3508f85406385441d7c58960ec8", () => new Krugc157c3508f85406385441d7c58960ec8._KrugScriptLoader()}
,		{"Krugbbd0c99db3b744aeaad6d22cd53024cd", () => new Krugbbd0c99db3b744aeaad6d22cd53024cd._KrugScriptLoader()}
,		{"Kruge70093320e5d4305a225ae8acdf8df09", () => new Kruge70093320e5d4305a225ae8acdf8df09._KrugScriptLoader()}
,		{"Krug71e8d2b051744675a8c80548353f270d", () => new Krug71e8d2b051744675a8c80548353f270d._KrugScriptLoader()}
,		{"Zendavo", () => new Zendavo._KrugScriptLoader()}
,		{"Zenbetor", () => new Zenbetor._KrugScriptLoader()}
,		{"Galrovik", () => new Galrovik._KrugScriptLoader()}
,		{"Dordelin", () => new Dordelin._KrugScriptLoader()}
,		{"Privavel", () => new Privavel._KrugScriptLoader()}
,		{"Lormelix", () => new Lormelix._KrugScriptLoader()}
,		{"Seltebex", () => new Seltebex._KrugScriptLoader()}
,		{"Welvara", () => new Welvara._KrugScriptLoader()}
,		{"Jalridor", () => new Jalridor._KrugScriptLoader()}
,		{"Welmerel", () => new Welmerel._KrugScriptLoader()}
,		{"Lanvatix", () => new Lanvatix._KrugScriptLoader()}
,		{"Albelor", () => new Albelor._KrugScriptLoader()}
,		{"Evsatra", () => new Evsatra._KrugScriptLoader()}
,		{"Melbelix", () => new Melbelix._KrugScriptLoader()}
,		{"Melnodex", () => new Melnodex._KrugScriptLoader()}
,		{"Braravo", () => new Braravo._KrugScriptLoader()}
,		{"Ixtavex", () => new Ixtavex._KrugScriptLoader()}
,		{"Calnomex", () => new Calnomex._KrugScriptLoader()}
,		{"Dorvazo", () => new Dorvazo._KrugScriptLoader()}
,		{"Telledor", () => new Telledor._KrugScriptLoader()}
,		{"Zalraro", () => new Zalraro._KrugScriptLoader()}
,		{"Calrarix", () => new Calrarix._KrugScriptLoader()}
,		{"Brineto", () => new Brineto._KrugScriptLoader()}
,		{"Syrefen", () => new Syrefen._KrugScriptLoader()}
		};
	}
}


namespace Evmemex
{
	/// <summary>
	/// Binds to a Rectangle. As a MarshalByRefObject, it can be called by reference from another
	/// application domain.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds the same object as module.Client, already cast, so later code needs no further
		/// cast.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// The event source looked up by name on the client. _Stop sets it to null, while Client
		/// and Module keep their values.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			// Stored first because the lines after it read Module.Client, which is the same
			// reference as module.Client.
			Module = module;
			// An explicit cast throws InvalidCastException if the client is not a Rectangle. That
			// exception escapes _KrugScriptLoad, because only the user blocks are wrapped in try.
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// Casting a null result still succeeds and leaves _primitive null, so code that uses
			// it must allow for that case.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");


			// Runs last, so all three fields are already set when the start block runs.
			_StartUserCode();
		}
		public void _Stop()
		{
			// Runs before _primitive is cleared, so the stop block can still reach the primitive.
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			// Covers only this block, so a failure here is logged and the load still counts as
			// complete.
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				// Passes the exception object itself as trace data, with Warning severity and
				// event id 0, and does not rethrow it.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		/// <summary>
		/// Mirrors the start block: a failure while stopping is logged, and _Stop still goes on to
		/// clear _primitive.
		/// </summary>
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Krug79e42231146b40afa7ba38b91456fa60
{
	/// <summary>
	/// Same lifecycle as the Rectangle loader, but the client is an RtfText.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// Throws InvalidCastException outside any try if the module's client is not RtfText.
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");


			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Only the primitive reference is dropped. A second _Stop call runs the stop block
			// again.
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Krug1c6ca100be05433298b18e7f692982c5
{
	/// <summary>
	/// Another Rectangle loader with the same load and stop order. It is reached through a
	/// different key in the dictionary.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");


			// Start code sees Client and _primitive as Rectangles.
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Krug232c2bbdc48849f8a364fa0bc0d4c4fc
{
	/// <summary>
	/// Binds to a Table from the PrimitiveTable namespace. Otherwise it matches the other loaders.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;
			// The named event source must itself be a Table, or this cast throws before the start
			// block runs.
			_primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance("_primitive");


			_StartUserCode();
		}
		public void _Stop()
		{
			// Stop always comes before clearing, as in every loader here.
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Krugc157c3508f85406385441d7c58960ec8
{
	/// <summary>
	/// RtfText loader with the same field layout as the others.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// A null event source passes the cast and leaves _primitive null.
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");


			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				// Swallows the exception after logging it, so the caller cannot see that the start
				// block failed.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Krugbbd0c99db3b744aeaad6d22cd53024cd
{
	/// <summary>
	/// RtfText loader. Its only difference from the others is the namespace that selects it.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");


			// Called synchronously, so _KrugScriptLoad returns only after the start block
			// finishes.
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				// Logged at Warning level, the same as start failures, so the two can be told
				// apart only by the stack trace.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Kruge70093320e5d4305a225ae8acdf8df09
{
	/// <summary>
	/// RtfText loader. Load and stop follow the same order as the other loaders.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");


			_StartUserCode();
		}
		public void _Stop()
		{
			// Any exception here is contained, so the next line always runs.
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
namespace Krug71e8d2b051744675a8c80548353f270d
{
	/// <summary>
	/// Last RtfText loader in the registry. It uses the same cast and event source lookup.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Reads through Module, which was assigned two lines above, so the order of these
			// assignments matters.
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");


			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}

		private void _StartUserCode()
		{
			try 
			{
				
				
			}
			catch (System.Exception e) 
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
		private void _StopUserCode()
		{
			try 
			{
				
				
				
			}
			catch (System.Exception e) 
			{				
				// Same handling as every stop block: log with Warning severity and event id 0,
				// then return normally.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,  e);
			}
		}
	}
}
