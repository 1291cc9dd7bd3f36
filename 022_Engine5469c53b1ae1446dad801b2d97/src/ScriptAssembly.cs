/*
 * Maps string keys to factory delegates and defines the script loader classes those delegates
 * create. A caller looks up a key in ScriptAssembly.ModuleFactories and invokes the delegate to
 * get a fresh loader. It then calls _KrugScriptLoad and later _Stop on that loader. Each loader
 * keeps the module it was given and casts the module's client to a graphics primitive type. It
 * also fetches the client's event source instance named "_primitive" before running its start
 * block. On _Stop the stop block runs first and only then is the _primitive reference dropped, so
 * the stop block still sees it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

namespace Engine5469c53b1ae1446dad801b2d978f1c88 {

    /// <summary>
    /// The registry lives in a static field, so one table is shared by every caller in the
    /// application domain.
    /// </summary>
    public static class ScriptAssembly {
        /// <summary>
        /// Each value takes no arguments and returns a new loader, so invoking the same entry twice
        /// gives two separate objects. The field is readonly, but the dictionary itself can still
        /// be changed. Reading an absent key through the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<String, CreateAction<Object>> ModuleFactories = new Dictionary<String, CreateAction<Object>>();

        /// <summary>
        /// Runs once, before the first use of ScriptAssembly, and fills in 16 entries. Indexer
        /// assignment replaces any value already stored under a key instead of throwing as
        /// Dictionary.Add would. Every delegate calls new, so nothing is cached between calls.
        /// </summary>
        static ScriptAssembly() {
            ModuleFactories["Krug2b430f2694c1497a8cfde99f93443acb"] = delegate () { return new Krug2b430f2694c1497a8cfde99f93443acb._KrugScriptLoader(); };
            ModuleFactories["Krug8b4655bd0ceb496bb4f0ed1e30f71136"] = delegate () { return new Krug8b4655bd0ceb496bb4f0ed1e30f71136._KrugScriptLoader(); };
            ModuleFactories["Krug67c9eaa16cb14c559381ab4a3ddbbb87"] = delegate () { return new Krug67c9eaa16cb14c559381ab4a3ddbbb87._KrugScriptLoader(); };
            ModuleFactories["Krugde906b0e6a12460b817aff1887121652"] = delegate () { return new Krugde906b0e6a12460b817aff1887121652._KrugScriptLoader(); };
            ModuleFactories["Krug8fca7fd2429d49c8878a8f4df56bc8e5"] = delegate () { return new Krug8fca7fd2429d49c8878a8f4df56bc8e5._KrugScriptLoader(); };
            ModuleFactories["Krug1c996d4558ef4335b2f7122dfb5f898a"] = delegate () { return new Krug1c996d4558ef4335b2f7122dfb5f898a._KrugScriptLoader(); };
            ModuleFactories["Krug54f4ba1ecf8a4fe9a0da2c41f00481a8"] = delegate () { return new Krug54f4ba1ecf8a4fe9a0da2c41f00481a8._KrugScriptLoader(); };
            ModuleFactories["Krug9a31a8a1f4af470e98d4193a88af94ff"] = delegate () { return new Krug9a31a8a1f4af470e98d4193a88af94ff._KrugScriptLoader(); };
            ModuleFactories["Krug60b9cb972acd425e971a33b63293b164"] = delegate () { return new Krug60b9cb972acd425e971a33b63293b164._KrugScriptLoader(); };
            ModuleFactories["Krug8a4aa094dc4a4160b3a33435810d7305"] = delegate () { return new Krug8a4aa094dc4a4160b3a33435810d7305._KrugScriptLoader(); };
            ModuleFactories["Krugb35f7cfc3a7e48178f2d36f8f28f26f7"] = delegate () { return new Krugb35f7cfc3a7e48178f2d36f8f28f26f7._KrugScriptLoader(); };
            ModuleFactories["Krug2e44c920159148ac8251ec12ceabfde0"] = delegate () { return new Krug2e44c920159148ac8251ec12ceabfde0._KrugScriptLoader(); };
            ModuleFactories["Krugdaa8396f795649adb489cebd08f241a6"] = delegate () { return new Krugdaa8396f795649adb489cebd08f241a6._KrugScriptLoader(); };
            ModuleFactories["Krug60bb8946a1034769b94148e3496f985b"] = delegate () { return new Krug60bb8946a1034769b94148e3496f985b._KrugScriptLoader(); };
            ModuleFactories["Krugb8d6306129644e42962deab2659c7e12"] = delegate () { return new Krugb8d6306129644e42962deab2659c7e12._KrugScriptLoader(); };
            ModuleFactories["Krug09581f9199bd41fc9043021c03f886e1"] = delegate () { return new Krug09581f9199bd41fc9043021c03f886e1._KrugScriptLoader(); };
        }


    }

}




namespace Krug2b430f2694c1497a8cfde99f93443acb {

    /// <summary>
    /// Loader whose client is a PrimitiveTable.Table. Deriving from MarshalByRefObject lets code in
    /// another application domain reach the instance through a proxy rather than a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        /// <summary>
        /// Typed view of module.Client; it is set on each load and left in place by _Stop.
        /// </summary>
        private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        /// <summary>
        /// Null before the first load and after _Stop; between them it holds whatever the client
        /// returned for the name "_primitive".
        /// </summary>
        private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;

        /// <summary>
        /// Module is stored first because the lookup below reads this.Module, and the start block
        /// runs last so it can use both Client and _primitive. A client of another type makes the
        /// cast throw InvalidCastException before the start block runs. A null client passes the
        /// cast but then throws NullReferenceException at the lookup.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;

            // Reads through Module.Client rather than the cast Client field; both refer to the
            // same object.
            this._primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// Runs the stop block while _primitive is still set, then clears it. Calling this twice
        /// repeats both steps without error.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        /// <summary>
        /// An exception thrown inside the try is written to Log.System as a Warning trace with
        /// event id 0 and is not rethrown, so a failing start block does not abort _KrugScriptLoad.
        /// </summary>
        private void _StartUserCode() {
            try {

            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Same handling as the start block: a failure is only logged, so _Stop still goes on to
        /// clear _primitive.
        /// </summary>
        private void _StopUserCode() {
            try {

            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug8b4655bd0ceb496bb4f0ed1e30f71136 {

    /// <summary>
    /// Same lifecycle as the PrimitiveTable loader, but the client and _primitive are typed as
    /// Scene2, so a module with any other client type fails the cast during load.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// The module is kept before the lookup that reads this.Module, and user code starts only
        /// after both typed fields are filled.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// Stop block first, then _primitive is released; Client and Module stay referenced.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        /// <summary>
        /// Exceptions here are traced as warnings rather than propagated to the caller of
        /// _KrugScriptLoad.
        /// </summary>
        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug67c9eaa16cb14c559381ab4a3ddbbb87 {

    /// <summary>
    /// Scene2 loader with the same load, start, stop and release order as the other Scene2 loaders.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// An InvalidCastException from either cast stops the load before _StartUserCode is
        /// reached.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// Clearing _primitive after the stop block means code in that block can still use it.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krugde906b0e6a12460b817aff1887121652 {

    /// <summary>
    /// Scene2 loader; an instance is created only through its entry in ModuleFactories or by direct
    /// construction.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// Both Client and _primitive come from the same module client, the first by cast and the
        /// second by the "_primitive" lookup.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        /// <summary>
        /// A thrown exception is logged at Warning level with event id 0, and the load then returns
        /// normally.
        /// </summary>
        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug8fca7fd2429d49c8878a8f4df56bc8e5 {

    /// <summary>
    /// Scene2 loader following the same lifecycle; the start block runs once per _KrugScriptLoad
    /// call.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// Calling this again on the same instance overwrites all three fields and runs the start
        /// block again.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// Only _primitive is reset to null here.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug1c996d4558ef4335b2f7122dfb5f898a {

    /// <summary>
    /// Scene2 loader; Module is the untyped handle and Client the cast one, over the same object.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// The lookup goes through this.Module, which is why the module is stored before it.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Failures in the stop block are logged and swallowed, so the null assignment in _Stop
        /// always runs.
        /// </summary>
        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug54f4ba1ecf8a4fe9a0da2c41f00481a8 {

    /// <summary>
    /// Scene2 loader with the same field layout and call order as the loaders above.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// A null module throws NullReferenceException at the first cast, before any start code
        /// runs.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug9a31a8a1f4af470e98d4193a88af94ff {

    /// <summary>
    /// Scene2 loader; the proxy behaviour from MarshalByRefObject applies to calls across
    /// application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// The start block sees Client and _primitive already assigned from this module.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Exceptions are written to Log.System with TraceEventType.Warning and id 0 instead of
        /// being rethrown.
        /// </summary>
        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug60b9cb972acd425e971a33b63293b164 {

    /// <summary>
    /// Scene2 loader reached through its key in ModuleFactories.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// The event source is looked up by the fixed name "_primitive" on every load.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// The stop block runs before _primitive is released, matching the order in every loader
        /// here.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug8a4aa094dc4a4160b3a33435810d7305 {

    /// <summary>
    /// Scene2 loader; its start and stop blocks share the same warning-only error handling.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// A cast failure here surfaces to the caller of _KrugScriptLoad, because only the start
        /// block is wrapped in try and catch.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krugb35f7cfc3a7e48178f2d36f8f28f26f7 {

    /// <summary>
    /// Scene2 loader with the same lifecycle; Client is not cleared when it stops.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// Stores the module, resolves both typed references, then runs the start block.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        /// <summary>
        /// Any exception from the start block is logged and the load completes normally.
        /// </summary>
        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug2e44c920159148ac8251ec12ceabfde0 {

    /// <summary>
    /// Scene2 loader following the same load and stop order.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// After this call _primitive is null until the next load assigns it again.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krugdaa8396f795649adb489cebd08f241a6 {

    /// <summary>
    /// Scene2 loader; each factory call creates a separate instance with its own fields.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// The client must be a Scene2 for both casts to succeed; otherwise InvalidCastException
        /// propagates.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Swallowing exceptions here keeps _Stop from failing before _primitive is cleared.
        /// </summary>
        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}



namespace Krug60bb8946a1034769b94148e3496f985b {

    /// <summary>
    /// Scene2 loader with the same call order: load, start block, stop block, release of
    /// _primitive.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        /// <summary>
        /// Module first, then the casts from the client, then user code, because each later step
        /// reads what the earlier one set.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;

            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        /// <summary>
        /// Stops user code, then drops the reference to the event source; Module and Client are
        /// kept.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();

            this._primitive = null;
        }

        private void _StartUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// A failure here is traced as a warning with event id 0 and does not stop _Stop from
        /// finishing.
        /// </summary>
        private void _StopUserCode() {
            try {
                
            } catch (System.Exception e) {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}
