/*
 * Scripts an RTF text primitive. Load fetches a string binding by GUID, looks up a text
 * transformation and one reaction on the client by name, and subscribes each through an EventProxy
 * before running _StartUserCode. On each transformation, the displayed Text is recomputed from the
 * binding. On ReactionStart, AlgorithmInputField.InputField.FunctionExpressionDiscret2 is called
 * with the client and a GUID. _Stop calls _StopUserCode, unsubscribes with the kept proxies and
 * clears the references, and handler exceptions are logged as warnings.
 */
namespace Galvavel
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// Kept so that _Stop can unsubscribe the same delegates created in load.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction8412b79e50f545a7950c3a17ef94ec27_Proxy;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        private Krug.GraphicEngine.Transformation Transformation_Text;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction8412b79e50f545a7950c3a17ef94ec27;
        /// <summary>
        /// Binding fetched by GUID in load and null before that; it is passed as is to the text
        /// transform.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Name;
        /// <summary>
        /// Exposes the binding as a string; without a binding, the getter returns the String
        /// default of a fresh AttributeValue and the setter ignores the value.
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
            // Fetched before subscribing, so the first transformation event already sees the
            // binding; the cast throws if the engine is not an ArgumentEngineWithBoundValues.
            _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("6a1ecfa7-db89-40b8-bcad-7a97e1ca48bf"));
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
            _OnReaction8412b79e50f545a7950c3a17ef94ec27_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnReaction8412b79e50f545a7950c3a17ef94ec27));
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction8412b79e50f545a7950c3a17ef94ec27 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction8412b79e50f545a7950c3a17ef94ec27");
            // A null lookup result above throws NullReferenceException here, and _StartUserCode is
            // then not reached.
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            Reaction8412b79e50f545a7950c3a17ef94ec27.ReactionStart += _OnReaction8412b79e50f545a7950c3a17ef94ec27_Proxy.OnEvent;
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // _Stop depends on load having run, since with null sources these unsubscriptions
            // throw.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            Reaction8412b79e50f545a7950c3a17ef94ec27.ReactionStart -= _OnReaction8412b79e50f545a7950c3a17ef94ec27_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _OnReaction8412b79e50f545a7950c3a17ef94ec27_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction8412b79e50f545a7950c3a17ef94ec27 = null;
        }
        private void OnOnTransformationText(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The table stays empty, so FunctionExpressionDiscret gets no input-to-output
                // pairs, only the current Text, the binding, the client and the GUID.
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection _v1 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                System.String _v2 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Name, _v1, Client, new System.Guid("734c9dad-b6e3-46d2-8463-3fefd47520df"));
                // ToString throws NullReferenceException if the function returned null; the catch
                // then logs it and Text is not assigned.
                Client.Text = _v2.ToString();
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        private void OnReaction8412b79e50f545a7950c3a17ef94ec27(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Hands the client and a GUID to the input-field algorithm on each ReactionStart;
                // failures are logged, not rethrown.
                Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new System.Guid("124a5bcc-4c58-4c77-b7fb-556d2eb5b5ad"));
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        /// <summary>
        /// Empty start hook, guarded like the handlers.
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
