/*
 * Runs as the script of an RtfText primitive and recolours its text from a bound time-unit value.
 * _KrugScriptLoad stores the module and client, resolves the bound value by GUID, looks up a
 * colour transformation and a reaction by name, and hooks a proxied handler to each before running
 * the start hook; _Stop undoes this. When the reaction starts, its handler writes HH_MM_SS into
 * the bound value through the TimeUnitType property. When the colour transformation fires, its
 * handler passes that bound value, the current text colour and a table of three
 * TimeTypeMode-to-index pairs to FunctionExpressionDiscret, then stores the returned colour. Both
 * handlers log and swallow exceptions.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.Tools;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Style;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Validation;

namespace Krug06a7dbc8328c4449abafc2471b0c03bd
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, a caller in another application domain reaches
    /// this instance through a proxy instead of a copy. The host drives it through IStandartScript:
    /// _KrugScriptLoad must run first, since no handler is subscribed until then, and _Stop runs at
    /// the end.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
#region User Variables Definition
        /// <summary>
        /// The primitive this script belongs to, cast from module.Client at load. The colour
        /// handler both reads and writes its TextColor.
        /// </summary>
        Krug.GraphicEngine.Primitives.RtfText Client;
        ScriptModule Module;
#endregion

#region Registered Events Proxy Definition
        private EventProxy _OnOnTransformationTextColor_Proxy;
        private EventProxy _OnReactiond77ab40d5d284665b1ee6ac22deea121_Proxy;
#endregion

#region Primitives Definition
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
#endregion

#region Transformations Definition
        private Krug.GraphicEngine.Transformation Transformation_TextColor;
#endregion

#region Events Definition
        /// <summary>
        /// Reaction looked up by name from the client. Its ReactionStart event is what sets the
        /// time unit to HH_MM_SS.
        /// </summary>
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond77ab40d5d284665b1ee6ac22deea121;
#endregion

#region External Variables Definition
        /// <summary>
        /// Handle for the externally bound time unit, looked up by GUID at load. The colour handler
        /// passes the handle itself to the algorithm, while the property below reads and writes
        /// through it.
        /// </summary>
        private BoundValue _TimeUnitType;
        /// <summary>
        /// While the handle is null, the getter returns the default of a new ObjectInstance
        /// AttributeValue and the setter drops the value without error.
        /// </summary>
        public object TimeUnitType
        {
            get { return (_TimeUnitType == null) ? new AttributeValue(AttributeValue.TypeCode.ObjectInstance).AsObject : _TimeUnitType.GetValue().AsObject; }
            set { if (_TimeUnitType != null) _TimeUnitType.SetValue(new AttributeValue(value)); }
        }
#endregion

#region Script Loader
        /// <summary>
        /// The order matters. Module is set before ArgumentEngine and Client are used, each proxy
        /// exists before it is subscribed, and _StartUserCode runs last so it sees every field
        /// filled in. The cast to ArgumentEngineWithBoundValues throws InvalidCastException if the
        /// module's engine is of another type.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            _TimeUnitType = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ae62c413-130d-4df5-93f6-3b00e08f7d97"));
            // The handlers are wrapped in EventProxy objects, and the proxy's OnEvent is what gets
            // subscribed. The proxies are kept in fields so _Stop can build matching delegates to
            // remove.
            _OnOnTransformationTextColor_Proxy = new EventProxy(OnOnTransformationTextColor);
            _OnReactiond77ab40d5d284665b1ee6ac22deea121_Proxy = new EventProxy(OnReactiond77ab40d5d284665b1ee6ac22deea121);
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_TextColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_TextColor");
            Reactiond77ab40d5d284665b1ee6ac22deea121 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiond77ab40d5d284665b1ee6ac22deea121");
            Transformation_TextColor.OnTransformation += new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
            Reactiond77ab40d5d284665b1ee6ac22deea121.ReactionStart += new EventHandler(_OnReactiond77ab40d5d284665b1ee6ac22deea121_Proxy.OnEvent);
            _StartUserCode();
        }

        /// <summary>
        /// User stop code runs first, while the events are still hooked. Each subscription is then
        /// removed and the references released. Client and Module stay set.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            Transformation_TextColor.OnTransformation -= new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
            Reactiond77ab40d5d284665b1ee6ac22deea121.ReactionStart -= new EventHandler(_OnReactiond77ab40d5d284665b1ee6ac22deea121_Proxy.OnEvent);
            // The proxies are cleared only after unsubscribing, because each removal builds its
            // delegate from the same proxy instance. Delegate equality compares target and method,
            // so that delegate matches the one added at load.
            _OnOnTransformationTextColor_Proxy = null;
            _OnReactiond77ab40d5d284665b1ee6ac22deea121_Proxy = null;
            _primitive = null;
            Transformation_TextColor = null;
            Reactiond77ab40d5d284665b1ee6ac22deea121 = null;
        }
#endregion

#region Events Handlers Definition
        /// <summary>
        /// The lookup table is rebuilt on every transformation. It pairs HH_MM_SS with 0, HH_MM
        /// with 1 and MM with 2, each key stored as an ObjectInstance value and each index as an
        /// Integer value.
        /// </summary>
        private void OnOnTransformationTextColor(object sender, EventArgs e)
        {
			try
			{
			InOutValuePairCollection Parameters_31e3b7a5209748c198dae76c56bc30e3 = new InOutValuePairCollection();
			AttributeValue AttributeValue_7b214065825c46fb91f306ad2dbbc586 = new AttributeValue(AttributeValue.TypeCode.ObjectInstance);
			AttributeValue_7b214065825c46fb91f306ad2dbbc586.AsObject = Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode.HH_MM_SS;
			AttributeValue AttributeValue_da7b7537c1be456d9f7c042400d3923f = new AttributeValue(AttributeValue.TypeCode.Integer);
			AttributeValue_da7b7537c1be456d9f7c042400d3923f.AsInt32 = 0;
			Parameters_31e3b7a5209748c198dae76c56bc30e3.Add(new InOutValuePair(AttributeValue_7b214065825c46fb91f306ad2dbbc586, AttributeValue_da7b7537c1be456d9f7c042400d3923f));
			AttributeValue AttributeValue_4e60656ebf934203acf0bd6ed69bb611 = new AttributeValue(AttributeValue.TypeCode.ObjectInstance);
			AttributeValue_4e60656ebf934203acf0bd6ed69bb611.AsObject = Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode.HH_MM;
			AttributeValue AttributeValue_9f59727b739745e69f944146aaef2e72 = new AttributeValue(AttributeValue.TypeCode.Integer);
			AttributeValue_9f59727b739745e69f944146aaef2e72.AsInt32 = 1;
			Parameters_31e3b7a5209748c198dae76c56bc30e3.Add(new InOutValuePair(AttributeValue_4e60656ebf934203acf0bd6ed69bb611, AttributeValue_9f59727b739745e69f944146aaef2e72));
			AttributeValue AttributeValue_cccb13fee4c9401d9fae686f7a1e0066 = new AttributeValue(AttributeValue.TypeCode.ObjectInstance);
			AttributeValue_cccb13fee4c9401d9fae686f7a1e0066.AsObject = Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode.MM;
			AttributeValue AttributeValue_a078f291c3e64cffb528cc5b962b2be6 = new AttributeValue(AttributeValue.TypeCode.Integer);
			AttributeValue_a078f291c3e64cffb528cc5b962b2be6.AsInt32 = 2;
			Parameters_31e3b7a5209748c198dae76c56bc30e3.Add(new InOutValuePair(AttributeValue_cccb13fee4c9401d9fae686f7a1e0066, AttributeValue_a078f291c3e64cffb528cc5b962b2be6));
			    // The call receives the current TextColor, the bound handle, the table, the client
			    // and a fixed GUID. The colour is assigned only after the call returns, so if it
			    // throws, the catch logs a warning and the text keeps its previous colour.
			    System.Drawing.Color result_b518d098_f25f_438b_93a6_8942e895f47e = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformColor.FunctionExpressionDiscret(Client.TextColor, _TimeUnitType, (Krug.GraphicEngine.Algorithms.InOutValuePairCollection)Parameters_31e3b7a5209748c198dae76c56bc30e3, (Krug.Tools.Scripting.IScriptModuleClient)Client, new Guid("b518d098-f25f-438b-93a6-8942e895f47e"));
				Client.TextColor = (System.Drawing.Color)result_b518d098_f25f_438b_93a6_8942e895f47e;
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }

        /// <summary>
        /// Writes HH_MM_SS through the TimeUnitType setter, so the next colour transformation reads
        /// that unit from the bound value. If the value is unbound, the setter does nothing.
        /// </summary>
        private void OnReactiond77ab40d5d284665b1ee6ac22deea121(object sender, EventArgs e)
        {
			try
			{
			AttributeValue AttributeValue_d3abb232ea04482ba36b3f24eb54796d = new AttributeValue(AttributeValue.TypeCode.ObjectInstance);
			AttributeValue_d3abb232ea04482ba36b3f24eb54796d.AsObject = Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode.HH_MM_SS;
			TimeUnitType = AttributeValue_d3abb232ea04482ba36b3f24eb54796d.AsObject;
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }
#endregion

#region User Code Definition
        /// <summary>
        /// The try block is empty. Its catch would log any exception at Warning level with id 0
        /// instead of letting it reach the loader.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch(Exception e) 
		    {
			    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		    }
        }

        /// <summary>
        /// Called first from _Stop. Like the start hook, its try is empty and any exception would
        /// only be logged as a warning.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception e) 
		    {
			    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		    }
        }
#endregion
    }
}
