/*
 * Attaches a script to a Mnemoscheme client with no event handlers and no bound values.
 * _KrugScriptLoad stores the module, casts the client, resolves the _primitive source and runs the
 * start hook. _Stop runs the stop hook and clears _primitive.
 */
using System;
using System.Data.Objects;
using System.Transactions;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using SharpScript.Library;
using Krug.Tools.Binding;
using System.Diagnostics;
using Krug.Tools.Entity;

namespace Ralvafen
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        Mnemoscheme Client;
        ScriptModule Module;
        Mnemoscheme _primitive;
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // The cast throws InvalidCastException when the module's client is not a Mnemoscheme,
            // and _StartUserCode is then never reached.
            Client = (Mnemoscheme)module.Client;
            _primitive = (Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            _primitive = null;
        }

        /// <summary>
        /// Any exception raised here is logged as a warning and not passed back to _KrugScriptLoad.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}
