/*
 * Loads a script for an RtfText client that subscribes to no events. Loading stores the module,
 * the client and the "_primitive" event source and then runs the start hook; stopping runs the
 * stop hook and then clears _primitive.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using System.Diagnostics;
using Krug.Tools.Logging;
using Krug.Tools.Units;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;

namespace Krug6d268d39c4474b93b8564d7fcacf5550
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;


		RtfText _primitive;


        #region Инициализация скрипта

        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                // Throws InvalidCastException if the module's client is not an RtfText, so the
                // load ends before _primitive is set or the start hook runs.
                Client = (RtfText)module.Client;



				_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");


                _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs before _primitive is cleared, so it can still use it.
            _StopUserCode();



			_primitive = null;

        }

        #endregion


        #region Пользовательские методы (стартовые и закрывающие)

        void _StartUserCode()
        {
            try
            {
                
            }
            catch (Exception e)
            {
                // Exceptions from the hook are logged as warnings rather than rethrown to the
                // loader.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, e);
            }
        }

        #endregion
    }
}
