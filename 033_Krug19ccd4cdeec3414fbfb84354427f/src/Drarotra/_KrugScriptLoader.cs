/*
 * Binds script behaviour to a rectangle primitive. _KrugScriptLoad stores the module and its
 * client, fetches one bound value by GUID, looks up three reactions and one transformation on the
 * client by name, and subscribes each through its own EventProxy before running _StartUserCode.
 * Two reactions recolour the outline, the third calls AlgorithmCrossing.FunctionExpression, and
 * the transformation recomputes the fill brush from the bound value. _Stop reverses this:
 * _StopUserCode, then unsubscription with the same proxy instances, then clearing of references.
 * Every handler and hook catches any exception and logs it as a warning, so a failure does not
 * reach the code that raised the event.
 */
namespace Drarotra
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// The host's client cast to Rectangle; every handler reads or writes its LineColor or
        /// FillBrush, and _Stop does not clear it.
        /// </summary>
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// Each proxy is created once in _KrugScriptLoad and kept here because _Stop must remove
        /// the very same OnEvent delegate; a delegate from a new proxy would not match, and the
        /// handler would stay attached.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionf0a486ad150e4a3c84d2278c95865aa0_Proxy;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        /// <summary>
        /// Event sources resolved by name from the client in _KrugScriptLoad and set back to null
        /// in _Stop.
        /// </summary>
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
        private Krug.GraphicEngine.Transformation Transformation_FillBrush;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionf0a486ad150e4a3c84d2278c95865aa0;
        /// <summary>
        /// Binding fetched by GUID during load and null before it; the property below and
        /// FunctionExpressionDiscret both receive whatever GetBoundValue returned.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Параметры_32отчета;
        /// <summary>
        /// Reads and writes the bound value as a bool; with no binding, the getter returns the
        /// Boolean default of a fresh AttributeValue and the setter drops the value without error.
        /// </summary>
        public bool Параметры_32отчета
        {
            get
            {
                if (_Параметры_32отчета == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
                return _Параметры_32отчета.GetValue().AsBoolean;
            }
            set
            {
                if (_Параметры_32отчета != null)
                    _Параметры_32отчета.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        /// <summary>
        /// Entry point called with the host module; it must run before _Stop, which dereferences
        /// the fields set here.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            // The cast throws InvalidCastException if the engine is not an
            // ArgumentEngineWithBoundValues; the binding is fetched before any subscription, so
            // the fill-brush handler already has it when its first event arrives.
            _Параметры_32отчета = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("ffd77ecd-1d0f-4427-be38-f1457d17e876"));
            _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnReaction1e63e83a5fe048feb12ce03678e4d101));
            _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnReaction4d7379182f2f4807a02dcfa303956ab7));
            _OnOnTransformationFillBrush_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationFillBrush));
            _OnReactionf0a486ad150e4a3c84d2278c95865aa0_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnReactionf0a486ad150e4a3c84d2278c95865aa0));
            // Each lookup is cast to its expected type; a null result passes the cast and then
            // throws NullReferenceException at the matching subscription below.
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            Reaction1e63e83a5fe048feb12ce03678e4d101 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
            Reaction4d7379182f2f4807a02dcfa303956ab7 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");
            Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
            Reactionf0a486ad150e4a3c84d2278c95865aa0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionf0a486ad150e4a3c84d2278c95865aa0");
            // Subscriptions come only after every field is assigned, so no handler can run against
            // an unset Client or binding.
            Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent;
            Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent;
            Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
            Reactionf0a486ad150e4a3c84d2278c95865aa0.ReactionStart += _OnReactionf0a486ad150e4a3c84d2278c95865aa0_Proxy.OnEvent;
            // The user start hook runs last, once every handler is attached.
            _StartUserCode();
        }
        public void _Stop()
        {
            // The user stop hook runs first, while the handlers are still attached and the fields
            // still set.
            _StopUserCode();
            Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent;
            Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent;
            Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
            Reactionf0a486ad150e4a3c84d2278c95865aa0.ReactionStart -= _OnReactionf0a486ad150e4a3c84d2278c95865aa0_Proxy.OnEvent;
            // Clearing the proxies and sources drops this object's references to them; a second
            // _Stop call would then throw NullReferenceException at the first unsubscription.
            _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
            _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
            _OnOnTransformationFillBrush_Proxy = null;
            _OnReactionf0a486ad150e4a3c84d2278c95865aa0_Proxy = null;
            _primitive = null;
            Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
            Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
            Transformation_FillBrush = null;
            Reactionf0a486ad150e4a3c84d2278c95865aa0 = null;
        }
        /// <summary>
        /// Runs on ReactionStart of the first reaction and sets the outline to opaque ARGB (255,
        /// 229, 151, 0); if the setter throws, the exception is only logged.
        /// </summary>
        private void OnReaction1e63e83a5fe048feb12ce03678e4d101(System.Object sender, System.EventArgs e)
        {
            try
            {
                Client.LineColor = System.Drawing.Color.FromArgb(255, 229, 151, 0);
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        /// <summary>
        /// Same pattern for the second reaction, setting the outline to ARGB (255, 0, 60, 116).
        /// </summary>
        private void OnReaction4d7379182f2f4807a02dcfa303956ab7(System.Object sender, System.EventArgs e)
        {
            try
            {
                Client.LineColor = System.Drawing.Color.FromArgb(255, 0, 60, 116);
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        private void OnOnTransformationFillBrush(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Builds a two-row discrete lookup table: input false maps to Int32 0, input true
                // to Int32 1.
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection _v1 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                Krug.Tools.AttributeValue _v2 = new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)11);
                _v2.AsObject = false;
                Krug.Tools.AttributeValue _v3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                _v3.AsInt32 = 0;
                _v1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_v2, _v3));
                Krug.Tools.AttributeValue _v4 = new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)11);
                _v4.AsObject = true;
                Krug.Tools.AttributeValue _v5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                _v5.AsInt32 = 1;
                _v1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_v4, _v5));
                // FunctionExpressionDiscret gets the current brush, the raw binding (not the bool
                // property, so a missing binding arrives as null), the table, the client and a
                // GUID; if it throws, FillBrush is not reassigned.
                Krug.Tools.Colors.BrushX _v6 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _Параметры_32отчета, _v1, Client, new System.Guid("4b66a9fd-7a20-445b-b4ad-fb296b616565"));
                Client.FillBrush = _v6;
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        /// <summary>
        /// Runs on ReactionStart of the third reaction.
        /// </summary>
        private void OnReactionf0a486ad150e4a3c84d2278c95865aa0(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The PresentationLocator is rebuilt from the embedded Base64 string on every
                // event; if that throws, the catch logs it and FunctionExpression is not called.
                Krug.ObjectModel.Binding.PresentationLocator _v1 = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjE5LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACsAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAu0J7RgtGH0ZHRgjFb0J/QsNGA0LDQvNC10YLRgNGLINC+0YLRh9C10YLQsF0GBAAAAB/Qn9Cw0YDQsNC80LXRgtGA0Ysg0L7RgtGH0LXRgtCwCQUAAAAFBQAAAC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yBgAAAAhQYXRoVHlwZQhIaW50UGF0aA1Qcm9qZWN0SXRlbUlkBlRyZWVJZApUcmVlTm9kZUlkDFJlbGF0aXZlUGF0aAABAwMDAQgLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQCAAAAAQAAAAYGAAAAiwHQkdC40LHQu9C40L7RgtC10LrQsCDQvtCx0YrQtdC60YLQvtCyINGD0YfRkdGC0LAg0Y3QvdC10YDQs9C+0YDQtdGB0YPRgNGB0L7Qsi7QrdC70LXQutGC0YDQvtGN0L3QtdGA0LPQuNGPLtCc0LXRgNC60YPRgNC40LkgMjMwLtCe0YLRh9GR0YIxBPn///8LU3lzdGVtLkd1aWQLAAAAAl9hAl9iAl9jAl9kAl9lAl9mAl9nAl9oAl9pAl9qAl9rAAAAAAAAAAAAAAAIBwcCAgICAgICAgAAAAAAAAAAAAAAAAAAAAAB+P////n///8AAAAAAAAAAAAAAAAAAAAAAff////5////AAAAAAAAAAAAAAAAAAAAAAYKAAAAC9Ce0YLRh9GR0YIxCwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
                // Passes the client, behaviour value 3, three GUIDs, the locator, Point (200,
                // 200), Size (800, 600), the event args and the remaining flags and strings to
                // AlgorithmCrossing.FunctionExpression.
                Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, (Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior)3, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), _v1, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (System.Exception e1)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e1);
            }
        }
        /// <summary>
        /// Called at the end of load; its try block is empty, and any code placed there has its
        /// exceptions logged as warnings instead of aborting load.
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
        /// <summary>
        /// Called at the start of _Stop with the same logging guard.
        /// </summary>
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
