/*
 * Loads a script for an RtfText client with no event handlers. Loading keeps the module, the
 * client and the "_primitive" event source and then runs the start hook; stopping runs the stop
 * hook first and then clears _primitive.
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

namespace Krug75b70801d5b04710b4b8f804216d72d7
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
                // Throws InvalidCastException if the module's client is not an RtfText, so neither
                // _primitive nor the start hook is reached.
                Client = (RtfText)module.Client;



				_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");


                _StartUserCode();
        }

        public void _Stop()
        {
            // Runs before _primitive is cleared, so the stop hook can still reach it.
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
                // Exceptions from the hook are logged as warnings, not rethrown to the caller of
                // the load.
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
