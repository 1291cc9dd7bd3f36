/*
 * Drives the Text of an RTF text primitive from the LightPenDrawTime binding. Load fetches the
 * binding by GUID, looks up the "Transformation_Text" source, subscribes its OnTransformation
 * through a kept EventProxy, then runs _StartUserCode. Each transformation passes the current
 * text, the binding, an empty value table, the client and a GUID to
 * AlgorithmBasicTransformString.FunctionExpressionDiscret and stores the result. _Stop runs
 * _StopUserCode, unsubscribes with the same proxy and clears the references.
 */
namespace Norrivio
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        private Krug.GraphicEngine.Transformation Transformation_Text;
        private Krug.Tools.Binding.BoundValue _LightPenDrawTime;
        /// <summary>
        /// String view of the binding; unbound reads give the default of a String AttributeValue,
        /// and unbound writes are dropped.
        /// </summary>
        public string LightPenDrawTime
        {
            get
            {
                if (_LightPenDrawTime == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
                return _LightPenDrawTime.GetValue().AsString;
            }
            set
            {
                if (_LightPenDrawTime != null)
                    _LightPenDrawTime.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            // Must precede the subscription so the handler never sees the field unset; the cast
            // throws if the engine is not an ArgumentEngineWithBoundValues.
            _LightPenDrawTime = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1706842-47b1-400c-ba13-1d6b3737a16d"));
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // Uses the proxy kept from load, because a delegate from a fresh proxy would not
            // remove the handler.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        private void OnOnTransformationText(System.Object sender, System.EventArgs e)
        {
            try
            {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection _v1 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                System.String _v2 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _LightPenDrawTime, _v1, Client, new System.Guid("7d7dd2f1-c970-4e84-b52b-535ffb5ab273"));
                // A null result makes ToString throw; the catch logs it and Text is not assigned.
                Client.Text = _v2.ToString();
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        /// <summary>
        /// Empty hook; exceptions in it would be logged as warnings.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
    }
}
