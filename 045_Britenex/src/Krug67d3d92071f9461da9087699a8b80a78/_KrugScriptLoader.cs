/*
 * Connects a VolumeRectangle figure to two transformation events and, each time either event
 * fires, recomputes one property of the figure from the bound value ТЗ through a fixed lookup
 * table. _KrugScriptLoad must run first. It stores the module and its client, resolves the ТЗ
 * binding by Guid, looks up the named event sources on the client, subscribes one proxy for each
 * handler, and then runs the start hook. The IsInversion handler writes a new bool to
 * Client.IsInversion, and the FillBrush handler writes a new brush to the client's FillBrush. Both
 * handlers catch any exception and log it as a warning. _Stop runs the stop hook, unsubscribes
 * both proxies and clears the references.
 */
namespace Krug67d3d92071f9461da9087699a8b80a78 { using System.Diagnostics;

    /// <summary>
    /// Deriving from MarshalByRefObject lets a host in another application domain call this object
    /// through a proxy instead of receiving a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : global::System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// The scripted figure. It is set once in _KrugScriptLoad, and both handlers read and write
        /// its properties.
        /// </summary>
        private Krug.GraphicEngine.Primitives.VolumeRectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// The same proxy instance is kept so that _Stop removes exactly the delegate that
        /// _KrugScriptLoad added. A new proxy is a different delegate target and would not match.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
        private Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
        /// <summary>
        /// Event source whose OnTransformation event triggers the IsInversion recomputation. It is
        /// null before load and after _Stop.
        /// </summary>
        private Krug.GraphicEngine.Transformation Transformation_IsInversion;
        private Krug.GraphicEngine.Transformation Transformation_FillBrush;
        /// <summary>
        /// Binding resolved by Guid at load. It may be null, and the ТЗ property handles that case.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _ТЗ;

        /// <summary>
        /// Double view of the binding. Reads convert the bound AttributeValue with AsDouble, and
        /// writes wrap the double in a new AttributeValue.
        /// </summary>
        public double ТЗ
        {
            get
            {
                // With no binding, the getter returns the AsDouble of a fresh Double-typed
                // AttributeValue instead of throwing.
                if (_ТЗ == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
                else return _ТЗ.GetValue().AsDouble;
            }
            set
            {
                // With no binding, the write is silently dropped, so a write followed by a read
                // returns the fallback rather than the written value.
                if (_ТЗ != null) _ТЗ.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }

        /// <summary>
        /// Must be called before any other member, because later code assumes every field set here
        /// is non-null.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            // This is an explicit cast. A client that is not a VolumeRectangle throws
            // InvalidCastException and stops the load before any event is subscribed.
            Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
            // The argument engine must be an ArgumentEngineWithBoundValues or the cast throws. The
            // Guid selects which bound value backs ТЗ.
            _ТЗ = (Krug.Tools.Binding.BoundValue)((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new global::System.Guid("9b581269-7834-4180-8c41-ba03948fd602"));
            // The proxies are built before subscribing because their OnEvent members are what get
            // attached below.
            _OnOnTransformationIsInversion_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationIsInversion);
            _OnOnTransformationFillBrush_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationFillBrush);
            _primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
            // Event sources are looked up by name on the client. A null result passes the cast but
            // makes the matching subscription below throw NullReferenceException.
            Transformation_IsInversion = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
            Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
            // From here on, every OnTransformation raised by either source invokes the matching
            // handler through its proxy.
            Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
            Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
            // Runs last so that the start hook sees every field set and both handlers attached.
            _StartUserCode();
        }

        /// <summary>
        /// Requires a prior successful load. It dereferences the sources and proxies, so a call
        /// before load, or a second call, throws NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            // The stop hook runs while the handlers are still attached and the fields are still
            // set.
            _StopUserCode();
            // Unsubscribing must come before the proxies are cleared, because -= reads the proxy's
            // OnEvent and needs the same proxy instance to remove the delegate added at load.
            Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
            Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
            // Clearing these references after unsubscribing leaves this object holding nothing
            // that points at the sources or proxies.
            _OnOnTransformationIsInversion_Proxy = null;
            _OnOnTransformationFillBrush_Proxy = null;
            _primitive = null;
            Transformation_IsInversion = null;
            Transformation_FillBrush = null;
        }

        /// <summary>
        /// Recomputes Client.IsInversion from its current value, ТЗ and a 12-entry table whenever
        /// Transformation_IsInversion fires. Neither sender nor e is read.
        /// </summary>
        private void OnOnTransformationIsInversion(object sender, global::System.EventArgs e)
        {
            try
            {
            // The table is rebuilt on every event. Each pair maps an Object-typed input k, for k
            // from 1 to 12, to the Int32 output k - 1; for example, input 5 gives output 4.
            Krug.GraphicEngine.Algorithms.InOutValuePairCollection var_0 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
            Krug.Tools.AttributeValue var_1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            // Inputs are stored as boxed ints in Object-typed values, while outputs use the Int32
            // type code.
            var_1.AsObject = (int)1;
            Krug.Tools.AttributeValue var_2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_2.AsInt32 = (int)0;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_1, var_2));
            Krug.Tools.AttributeValue var_3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_3.AsObject = (int)2;
            Krug.Tools.AttributeValue var_4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_4.AsInt32 = (int)1;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_3, var_4));
            Krug.Tools.AttributeValue var_5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_5.AsObject = (int)3;
            Krug.Tools.AttributeValue var_6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_6.AsInt32 = (int)2;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_5, var_6));
            Krug.Tools.AttributeValue var_7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_7.AsObject = (int)4;
            Krug.Tools.AttributeValue var_8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_8.AsInt32 = (int)3;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_7, var_8));
            Krug.Tools.AttributeValue var_9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_9.AsObject = (int)5;
            Krug.Tools.AttributeValue var_10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_10.AsInt32 = (int)4;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_9, var_10));
            Krug.Tools.AttributeValue var_11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_11.AsObject = (int)6;
            Krug.Tools.AttributeValue var_12 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_12.AsInt32 = (int)5;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_11, var_12));
            Krug.Tools.AttributeValue var_13 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_13.AsObject = (int)7;
            Krug.Tools.AttributeValue var_14 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_14.AsInt32 = (int)6;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_13, var_14));
            Krug.Tools.AttributeValue var_15 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_15.AsObject = (int)8;
            Krug.Tools.AttributeValue var_16 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_16.AsInt32 = (int)7;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_15, var_16));
            Krug.Tools.AttributeValue var_17 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_17.AsObject = (int)9;
            Krug.Tools.AttributeValue var_18 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_18.AsInt32 = (int)8;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_17, var_18));
            Krug.Tools.AttributeValue var_19 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_19.AsObject = (int)10;
            Krug.Tools.AttributeValue var_20 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_20.AsInt32 = (int)9;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_19, var_20));
            Krug.Tools.AttributeValue var_21 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_21.AsObject = (int)11;
            Krug.Tools.AttributeValue var_22 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_22.AsInt32 = (int)10;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_21, var_22));
            Krug.Tools.AttributeValue var_23 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_23.AsObject = (int)12;
            Krug.Tools.AttributeValue var_24 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_24.AsInt32 = (int)11;
            // The last pair maps 12 to 11, so the table covers inputs 1 through 12 only.
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_23, var_24));
            // Passes the current IsInversion, the raw binding _ТЗ (not the ТЗ property, so no
            // fallback applies), the table, the client and a Guid. The returned bool becomes the
            // new value.
            bool var_25 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, var_0, Client, new System.Guid("9199eaee-2e9a-4a93-86e6-56ad02c95799"));
            // Reached only if the call above did not throw, so a failure leaves IsInversion
            // unchanged.
            Client.IsInversion = var_25;

            }
            catch(global::System.Exception exc)
            {
                // The exception is logged as a warning with event id 0 and not rethrown, so a
                // failing handler never propagates to the code that raised the event.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }



        /// <summary>
        /// Uses the same 12-entry table as the IsInversion handler but recomputes the fill brush.
        /// Client is cast to ClosedFigure to reach FillBrush.
        /// </summary>
        private void OnOnTransformationFillBrush(object sender, global::System.EventArgs e)
        {
            try
            {
            // Builds the same mapping of input k to output k - 1 for k from 1 to 12, anew on each
            // event.
            Krug.GraphicEngine.Algorithms.InOutValuePairCollection var_0 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
            Krug.Tools.AttributeValue var_1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_1.AsObject = (int)1;
            Krug.Tools.AttributeValue var_2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_2.AsInt32 = (int)0;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_1, var_2));
            Krug.Tools.AttributeValue var_3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_3.AsObject = (int)2;
            Krug.Tools.AttributeValue var_4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_4.AsInt32 = (int)1;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_3, var_4));
            Krug.Tools.AttributeValue var_5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_5.AsObject = (int)3;
            Krug.Tools.AttributeValue var_6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_6.AsInt32 = (int)2;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_5, var_6));
            Krug.Tools.AttributeValue var_7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_7.AsObject = (int)4;
            Krug.Tools.AttributeValue var_8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_8.AsInt32 = (int)3;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_7, var_8));
            Krug.Tools.AttributeValue var_9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_9.AsObject = (int)5;
            Krug.Tools.AttributeValue var_10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_10.AsInt32 = (int)4;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_9, var_10));
            Krug.Tools.AttributeValue var_11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_11.AsObject = (int)6;
            Krug.Tools.AttributeValue var_12 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_12.AsInt32 = (int)5;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_11, var_12));
            Krug.Tools.AttributeValue var_13 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_13.AsObject = (int)7;
            Krug.Tools.AttributeValue var_14 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_14.AsInt32 = (int)6;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_13, var_14));
            Krug.Tools.AttributeValue var_15 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_15.AsObject = (int)8;
            Krug.Tools.AttributeValue var_16 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_16.AsInt32 = (int)7;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_15, var_16));
            Krug.Tools.AttributeValue var_17 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_17.AsObject = (int)9;
            Krug.Tools.AttributeValue var_18 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_18.AsInt32 = (int)8;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_17, var_18));
            Krug.Tools.AttributeValue var_19 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_19.AsObject = (int)10;
            Krug.Tools.AttributeValue var_20 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_20.AsInt32 = (int)9;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_19, var_20));
            Krug.Tools.AttributeValue var_21 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_21.AsObject = (int)11;
            Krug.Tools.AttributeValue var_22 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_22.AsInt32 = (int)10;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_21, var_22));
            Krug.Tools.AttributeValue var_23 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
            var_23.AsObject = (int)12;
            Krug.Tools.AttributeValue var_24 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
            var_24.AsInt32 = (int)11;
            var_0.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(var_23, var_24));
            // The current brush, the raw _ТЗ binding, the table, the client and this handler's own
            // Guid go in. The resulting BrushX is written back on the next line only if nothing
            // threw, including the ClosedFigure casts.
            Krug.Tools.Colors.BrushX var_25 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((Krug.GraphicEngine.ClosedFigure)Client).FillBrush, _ТЗ, var_0, Client, new System.Guid("06cc869e-d013-4fdd-a0bf-9ffdfadb519e"));
            ((Krug.GraphicEngine.ClosedFigure)Client).FillBrush = var_25;

            }
            catch(global::System.Exception exc)
            {
                // Logs and swallows the exception, leaving FillBrush as it was.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }



        /// <summary>
        /// Start hook, called at the end of load. Anything thrown inside is logged as a warning and
        /// does not fail the load.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                





            }
            catch (global::System.Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// Stop hook, called first in _Stop. A thrown exception is logged, and the unsubscribe
        /// steps that follow still run.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
                





            }
            catch (global::System.Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}
