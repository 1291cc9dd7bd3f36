/*
 * Loads a script for a Rectangle client that handles no events. Loading stores the module, the
 * client and the "_primitive" event source and then runs the start hook; stopping runs the stop
 * hook and then clears _primitive.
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

namespace Krugbb433f979f634681b684faeb0154899f
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        Rectangle Client;
        ScriptModule Module;


		Rectangle _primitive;


        #region Инициализация скрипта

        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                // Throws InvalidCastException if the module's client is not a Rectangle, so
                // _primitive is never set and the start hook never runs.
                Client = (Rectangle)module.Client;



				_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");


                _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs while _primitive is still set.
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
                // Exceptions from the hook are logged as warnings instead of propagating to the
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
