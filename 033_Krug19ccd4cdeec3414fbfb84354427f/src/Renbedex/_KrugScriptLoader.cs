/*
 * Keeps the Text of an RTF text primitive in step with the Name binding. On load it resolves the
 * binding by GUID and the "Transformation_Text" source by name, and subscribes
 * OnOnTransformationText through an EventProxy before _StartUserCode. Each OnTransformation
 * recomputes the text with AlgorithmBasicTransformString.FunctionExpressionDiscret from the
 * current text, the binding, an empty table, the client and a GUID. _Stop calls _StopUserCode
 * first, then unsubscribes with the kept proxy and clears the source references.
 */
namespace Renbedex
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        private Krug.GraphicEngine.Transformation Transformation_Text;
        private Krug.Tools.Binding.BoundValue _Name;
        /// <summary>
        /// When unbound, the getter yields the default of a fresh String AttributeValue and the
        /// setter does nothing.
        /// </summary>
        public string Name
        {
            get
            {
                if (_Name == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
                return _Name.GetValue().AsString;
            }
            set
            {
                if (_Name != null)
                    _Name.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            // Fetched before the subscription; a wrong engine type throws InvalidCastException and
            // aborts load before any handler is attached.
            _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4cce0507-731b-40e4-a31f-cf01cf59bad3"));
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            // If the lookup above returned null, this line throws and _StartUserCode never runs.
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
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
                System.String _v2 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Name, _v1, Client, new System.Guid("e878d90e-435b-45d6-830e-62fe516394de"));
                // An exception from the transform, or from ToString on a null result, is logged
                // below, and Text is then not assigned.
                Client.Text = _v2.ToString();
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        /// <summary>
        /// Empty hook guarded by the same warning log.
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
