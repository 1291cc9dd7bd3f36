/*
 * Attaches a script to an RtfText client and replaces its text on every OnTransformation event
 * raised by Transformation_Text, using one String bound value. _KrugScriptLoad fetches the bound
 * value by Guid, creates the EventProxy, resolves the _primitive and Transformation_Text sources,
 * subscribes and then calls the start hook. _Stop calls the stop hook, unsubscribes the same proxy
 * and clears the fields. The handler, like the hooks, catches every exception and logs it as a
 * warning.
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

namespace Obsator
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
        EventProxy _OnOnTransformationText_Proxy;
        RtfText _primitive;
        Transformation Transformation_Text;
        private BoundValue _NearestToLightPenPointTime;
        /// <summary>
        /// This is string-typed. Without a bound value, the getter returns AsString of a new
        /// String-typed AttributeValue and the setter does nothing.
        /// </summary>
        public String NearestToLightPenPointTime { get { return _NearestToLightPenPointTime == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _NearestToLightPenPointTime.GetValue().AsString; } set { if (_NearestToLightPenPointTime != null) _NearestToLightPenPointTime.SetValue(new AttributeValue(value)); } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            // The cast fails with InvalidCastException if the argument engine is another type.
            // Load then stops before any handler is attached.
            _NearestToLightPenPointTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c833240a-6b18-4d5b-affb-f5b60c70a50a"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Removal depends on the proxy instance that was subscribed, so the proxy must still
            // be set here. A second _Stop would find Transformation_Text already null.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }

        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
                InOutValuePairCollection inputParameters = new InOutValuePairCollection();
                // The input collection is created fresh and empty for each event. The current
                // text, the bound value and a fixed Guid go in, and the returned string comes out.
                String result = AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text, _NearestToLightPenPointTime, inputParameters, (IScriptModuleClient)Client, new Guid("90d1a33e-61cd-4041-9db9-d73a16540c56"));
                // This line is skipped when the call throws, so the client text then stays as it
                // was.
                Client.Text = result.ToString();
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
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
