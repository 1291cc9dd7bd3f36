using System;
using System.Data.Objects;
using System.Transactions;
using Ralvatix.Tools;
using Ralvatix.Tools.Scripting;
using Ralvatix.Tools.Logging;
using Ralvatix.Tools.Scripting.Arguments;
using Ralvatix.Tools.Scripting.EventsBasedScripting;
using Ralvatix.GraphicEngine;
using Ralvatix.GraphicEngine.Primitives;
using Ralvatix.GraphicEngine.Algorithms;
using SharpScript.Library;
using Ralvatix.Tools.Binding;
using System.Diagnostics;
using Ralvatix.Tools.Entity;

namespace Ralvafen
{
    /// <summary>
    /// Script for the main window's mnemoscheme; it binds no values and handles no events.
    /// </summary>
    public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
    {
        Mnemoscheme Client;
        ScriptModule Module;
        Mnemoscheme _primitive;
        public void _RalvatixScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Mnemoscheme)module.Client;
            _primitive = (Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
        }

        public void _Stop()
        {
            // User stop code runs before the primitive reference is released.
            _StopUserCode();
            _primitive = null;
        }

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
