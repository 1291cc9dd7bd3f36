/*
 * Binds one string script argument for a rich-text primitive and exposes it as the MeasureUnit
 * property. No events are subscribed here, and there are no handlers. Load stores the module and
 * client, resolves the bound value, then runs the empty start hook. Stop runs the empty stop hook
 * and releases the primitive reference.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Resources;
using Krug.GraphicEngine.Resources.Bitmaps;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Maths;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Animations;
using Krug.GraphicEngine.Algorithms.CurveTrend;
using Krug.GraphicEngine.Algorithms.DataExchange;
using Krug.GraphicEngine.Algorithms.ConstantSource;
using Krug.GraphicEngine.Algorithms.FunctionKeys;
using Krug.GraphicEngine.Algorithms.ManualControl;
using Krug.GraphicEngine.Algorithms.AlarmHandling;
using Krug.GraphicEngine.Algorithms.ExchangeData;
using Krug.GraphicEngine.Engine;
using Krug.Communication;
using Krug.Diagnostics;
using Krug.Tools.Resources;
using log4net;

namespace Krug7e68cbd26f2b49629a9182d82ef4da00
{
    /// <summary>
    /// Static text or text with substitution possibility.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText Client;
        private ScriptModule Module;
        /// <summary> Scripted object </summary> 
        private RtfText _primitive;
        /// <summary>
        /// Null when GetBoundValue returned no binding. MeasureUnit then reads a default value and
        /// discards writes.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _MeasureUnit;
        #region Script properties
        /// <summary> Научно-технические единицы</summary> 
        public String MeasureUnit
        {
            get
            {
                // When unbound, the getter falls back to the content of a new String-typed
                // AttributeValue instead of throwing.
                if (_MeasureUnit == null)
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else 
                    return _MeasureUnit.GetValue().AsString;
            }
            set
            {
                // Writes are ignored while the argument is unbound.
                if (_MeasureUnit != null)
                    _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }
        #endregion Script properties
        #region User code
        #endregion User code
        /// <summary> Scripted method of the component. Called before start of the script. </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            // Module is needed by the argument lookup two lines below, so it is assigned first.
            Module = module;
            Client = (RtfText)module.Client;
            // The cast throws InvalidCastException when the engine is not an
            // ArgumentEngineWithBoundValues, and load ends there.
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d")); /// Научно-технические единицы///

            /// Scripted object
            _primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
            // Runs after every lookup, so code added to the start hook sees Client and
            // _MeasureUnit already populated.
            _StartUserCode();
        }
        /// <summary> Scripted method of the component. Called to stop the script </summary>
        public void _Stop()
        {
            // The stop hook runs before _primitive is cleared, so added code can still use it.
            _StopUserCode();

            _primitive = null;
        }
        private void _StartUserCode()
        {
            // Any failure in added start code is logged as a warning and does not abort load.
            try
            {
                #region User code on start
                #endregion User code on start
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        private void _StopUserCode()
        {
            // Likewise, a failure in stop code is logged and _Stop still continues to clear the
            // reference.
            try
            {
                #region User code on stop
                #endregion User code on stop
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}
