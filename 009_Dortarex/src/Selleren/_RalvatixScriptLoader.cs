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

namespace Selleren
{
    /// <summary>
    /// Binds a script to an RtfText client and rewrites its text whenever Transformation_Text
    /// raises OnTransformation, feeding in one Double bound value. Load must come first. It stores
    /// the module and client, looks up the bound value by Guid, creates the EventProxy, resolves
    /// the sources by name, subscribes and runs the start hook. The handler hands the current text
    /// to FunctionExpressionDiscret and writes the result back. _Stop runs the stop hook,
    /// unsubscribes the proxy and releases the references.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
        EventProxy _OnOnTransformationText_Proxy;
        RtfText _primitive;
        Transformation Transformation_Text;
        private BoundValue _N1_ТЗ;
        /// <summary>
        /// Reads and writes route through the bound value. If none was found, reading gives
        /// AsDouble of a new Double-typed AttributeValue and writing is dropped.
        /// </summary>
        public double N1_ТЗ { get { return _N1_ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _N1_ТЗ.GetValue().AsDouble; } set { if (_N1_ТЗ != null) _N1_ТЗ.SetValue(new AttributeValue(value)); } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            _N1_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("94f3bfd1-14a6-461e-aacb-ab8f8d4af0a3"));
            // The proxy is created before the subscription below and is kept in a field so that
            // _Stop can detach exactly this handler.
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // This must precede clearing the proxy field. _Stop assumes a completed load and
            // cannot be repeated, since Transformation_Text is nulled here.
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
                String result = AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text, _N1_ТЗ, inputParameters, (IScriptModuleClient)Client, new Guid("f22cdf43-0840-4c6d-b91e-132623c8ae83"));
                // The text is written only after a successful call. An exception from the
                // transform is logged as a warning and the old text remains.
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
