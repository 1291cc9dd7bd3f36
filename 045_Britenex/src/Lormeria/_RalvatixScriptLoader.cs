/*
 * Recomputes two attributes of a volume rectangle, its IsInversion flag and its FillBrush,
 * whenever one of two named transformation sources raises OnTransformation. _KrugScriptLoad takes
 * the client and the bound value _ТЗ from the script module, wraps each handler in an EventProxy
 * and subscribes the proxies to the two sources; _Stop runs the user stop hook and then removes
 * those subscriptions. Each handler builds the same twelve-entry in/out table and passes it to an
 * algorithm, together with the current attribute value and _ТЗ, then writes the result back onto
 * the client. _KrugScriptLoad must have run before _Stop, because _Stop dereferences the fields
 * that loading fills in. Exceptions from the handlers and the user-code hooks are logged as
 * warnings and not rethrown.
 */
using System;
using System.Diagnostics;

namespace Lormeria
{
    /// <summary>
    /// The scripting host loads this class through IStandartScript, and because it derives from
    /// MarshalByRefObject the host can call it by reference across an application domain boundary.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// This is the element the script drives, cast from module.Client in _KrugScriptLoad. Both
        /// handlers read and write its IsInversion and FillBrush, so it must be assigned before
        /// either event can fire.
        /// </summary>
        private Krug.GraphicEngine.Primitives.VolumeRectangle Client;
        /// <summary>
        /// The module is kept so that _ТЗ is resolved through the module's own argument engine.
        /// </summary>
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// This wrapper around OnOnTransformationIsInversion must be the same instance at subscribe
        /// and unsubscribe time, because event removal matches delegates by target and method.
        /// _Stop nulls it only after removing the subscription.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
        /// <summary>
        /// It has the same role as the proxy above, but for OnOnTransformationFillBrush.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
        /// <summary>
        /// It is looked up by the name "_primitive" among the client's event sources and cleared in
        /// _Stop.
        /// </summary>
        private Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
        /// <summary>
        /// These two event sources drive the handlers and are obtained by name. If a lookup yields
        /// null, the subscription in _KrugScriptLoad throws NullReferenceException, and an object
        /// of another type fails the cast.
        /// </summary>
        private Krug.GraphicEngine.Transformation Transformation_IsInversion;
        private Krug.GraphicEngine.Transformation Transformation_FillBrush;
        /// <summary>
        /// This binding is resolved by GUID from the module's argument engine and may stay null.
        /// The ТЗ property handles that case explicitly, while both handlers pass the field to
        /// their algorithms as it is.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _ТЗ;
        
        /// <summary>
        /// This is a double view of _ТЗ that reads and writes through the binding and keeps no
        /// value of its own.
        /// </summary>
        public double ТЗ
        {
            get
            {
                // With no binding, the getter returns AsDouble of a freshly created Double-typed
                // AttributeValue, so an unbound ТЗ reads as that default instead of failing on
                // null.
                if ((this._ТЗ == null)) {
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return this._ТЗ.GetValue().AsDouble;
                }
            }
            set
            {
                // Writes to an unbound ТЗ are dropped without error, while a bound one receives
                // the double wrapped in a new AttributeValue.
                if ((this._ТЗ != null)) {
                    this._ТЗ.SetValue(new Krug.Tools.AttributeValue(value));
                }
            }
        }
        
        /// <summary>
        /// The host calls this entry point with the owning module. Fields are filled in dependency
        /// order: first the client and the binding, then the proxies, then the event sources, and
        /// only then the subscriptions, since each += needs both its proxy and its source in place.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            this.Module = module;
            // If the module's client is not a VolumeRectangle, this cast throws
            // InvalidCastException and loading stops before any event is subscribed.
            this.Client = ((Krug.GraphicEngine.Primitives.VolumeRectangle)(module.Client));
            // The argument engine is cast to the bound-values variant so the binding can be
            // fetched by this fixed GUID, and an engine of another type makes this line throw.
            this._ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("15cb1366-5e91-4e28-8ff1-dbc36c0f829c"));
            // The handlers are reached through EventProxy instances rather than subscribed
            // directly. The proxies are stored in fields so that _Stop can remove exactly these
            // subscriptions.
            this._OnOnTransformationIsInversion_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(this.OnOnTransformationIsInversion));
            this._OnOnTransformationFillBrush_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(this.OnOnTransformationFillBrush));
            // The sources are fetched after the proxies exist and before any subscription, so the
            // += lines below find both ready.
            _primitive = ((Krug.GraphicEngine.Primitives.VolumeRectangle)(module.Client.GetEventSourceInstance("_primitive")));
            this.Transformation_IsInversion = ((Krug.GraphicEngine.Transformation)(module.Client.GetEventSourceInstance("Transformation_IsInversion")));
            this.Transformation_FillBrush = ((Krug.GraphicEngine.Transformation)(module.Client.GetEventSourceInstance("Transformation_FillBrush")));
            // From here on, every OnTransformation raised by either source runs the matching
            // handler through its proxy.
            this.Transformation_IsInversion.OnTransformation += new System.EventHandler(this._OnOnTransformationIsInversion_Proxy.OnEvent);
            this.Transformation_FillBrush.OnTransformation += new System.EventHandler(this._OnOnTransformationFillBrush_Proxy.OnEvent);
            // The user start hook runs last, when both subscriptions are already active.
            _StartUserCode();
        }
        
        /// <summary>
        /// This is the counterpart of _KrugScriptLoad and assumes a prior successful load, since it
        /// dereferences the sources and proxies that loading assigns. Afterwards those fields are
        /// null, so a second call throws NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            // The user stop hook runs first, while the subscriptions are still active.
            _StopUserCode();
            // A new EventHandler around the same proxy's OnEvent compares equal to the one added
            // at load, so -= removes that subscription. This has to happen before the proxy fields
            // are nulled below, otherwise reading OnEvent from null would throw.
            this.Transformation_IsInversion.OnTransformation -= new System.EventHandler(this._OnOnTransformationIsInversion_Proxy.OnEvent);
            this.Transformation_FillBrush.OnTransformation -= new System.EventHandler(this._OnOnTransformationFillBrush_Proxy.OnEvent);
            // The proxy and source references are cleared only after unsubscribing, while Client,
            // Module and _ТЗ stay assigned.
            this._OnOnTransformationIsInversion_Proxy = null;
            this._OnOnTransformationFillBrush_Proxy = null;
            _primitive = null;
            this.Transformation_IsInversion = null;
            this.Transformation_FillBrush = null;
        }
        
        /// <summary>
        /// This handler for Transformation_IsInversion recomputes Client.IsInversion from the
        /// current flag, the binding _ТЗ and a fixed twelve-entry table, then stores the result.
        /// </summary>
        private void OnOnTransformationIsInversion(object sender, System.EventArgs e)
        {
            try {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection _AlgorithmParameters;
                // A fresh collection is built on each call so nothing carries over between events,
                // and pairs are appended in ascending order of their in values.
                _AlgorithmParameters = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                Krug.Tools.AttributeValue __AlgorithmParameterInValue;
                // Each in value is an Object-typed AttributeValue holding a boxed int, and each
                // out value is an Int32-typed one. The table pairs in value n with out value n −
                // 1, so in 1 gives out 0.
                __AlgorithmParameterInValue = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue.AsObject = 1;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue;
                System.Int32 outValue;
                __AlgorithmParameterOutValue = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue = 0;
                __AlgorithmParameterOutValue.AsInt32 = outValue;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue, __AlgorithmParameterOutValue));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue1;
                __AlgorithmParameterInValue1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue1.AsObject = 2;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue1;
                System.Int32 outValue1;
                __AlgorithmParameterOutValue1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue1 = 1;
                __AlgorithmParameterOutValue1.AsInt32 = outValue1;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue1, __AlgorithmParameterOutValue1));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue2;
                __AlgorithmParameterInValue2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue2.AsObject = 3;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue2;
                System.Int32 outValue2;
                __AlgorithmParameterOutValue2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue2 = 2;
                __AlgorithmParameterOutValue2.AsInt32 = outValue2;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue2, __AlgorithmParameterOutValue2));
                // After this block the collection holds four pairs, 1→0, 2→1, 3→2 and 4→3.
                Krug.Tools.AttributeValue __AlgorithmParameterInValue3;
                __AlgorithmParameterInValue3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue3.AsObject = 4;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue3;
                System.Int32 outValue3;
                __AlgorithmParameterOutValue3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue3 = 3;
                __AlgorithmParameterOutValue3.AsInt32 = outValue3;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue3, __AlgorithmParameterOutValue3));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue4;
                __AlgorithmParameterInValue4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue4.AsObject = 5;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue4;
                System.Int32 outValue4;
                __AlgorithmParameterOutValue4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue4 = 4;
                __AlgorithmParameterOutValue4.AsInt32 = outValue4;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue4, __AlgorithmParameterOutValue4));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue5;
                __AlgorithmParameterInValue5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue5.AsObject = 6;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue5;
                System.Int32 outValue5;
                __AlgorithmParameterOutValue5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue5 = 5;
                __AlgorithmParameterOutValue5.AsInt32 = outValue5;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue5, __AlgorithmParameterOutValue5));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue6;
                __AlgorithmParameterInValue6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue6.AsObject = 7;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue6;
                System.Int32 outValue6;
                __AlgorithmParameterOutValue6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue6 = 6;
                __AlgorithmParameterOutValue6.AsInt32 = outValue6;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue6, __AlgorithmParameterOutValue6));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue7;
                __AlgorithmParameterInValue7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue7.AsObject = 8;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue7;
                System.Int32 outValue7;
                __AlgorithmParameterOutValue7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue7 = 7;
                __AlgorithmParameterOutValue7.AsInt32 = outValue7;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue7, __AlgorithmParameterOutValue7));
                // The ninth pair follows the same rule, with in 9 and out 8.
                Krug.Tools.AttributeValue __AlgorithmParameterInValue8;
                __AlgorithmParameterInValue8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue8.AsObject = 9;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue8;
                System.Int32 outValue8;
                __AlgorithmParameterOutValue8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue8 = 8;
                __AlgorithmParameterOutValue8.AsInt32 = outValue8;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue8, __AlgorithmParameterOutValue8));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue9;
                __AlgorithmParameterInValue9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue9.AsObject = 10;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue9;
                System.Int32 outValue9;
                __AlgorithmParameterOutValue9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue9 = 9;
                __AlgorithmParameterOutValue9.AsInt32 = outValue9;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue9, __AlgorithmParameterOutValue9));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue10;
                __AlgorithmParameterInValue10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue10.AsObject = 11;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue10;
                System.Int32 outValue10;
                __AlgorithmParameterOutValue10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue10 = 10;
                __AlgorithmParameterOutValue10.AsInt32 = outValue10;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue10, __AlgorithmParameterOutValue10));
                // The twelfth and last pair is in 12 with out 11, so the table has entries only
                // for in values 1 through 12.
                Krug.Tools.AttributeValue __AlgorithmParameterInValue11;
                __AlgorithmParameterInValue11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue11.AsObject = 12;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue11;
                System.Int32 outValue11;
                __AlgorithmParameterOutValue11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue11 = 11;
                __AlgorithmParameterOutValue11.AsInt32 = outValue11;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue11, __AlgorithmParameterOutValue11));
                System.Boolean AlgorithmResult;
                // The current IsInversion goes in as the base value to
                // AlgorithmBasicTransformBool.FunctionExpression, which returns the new flag. It
                // is passed together with the binding field _ТЗ itself (not the ТЗ property), the
                // table, the client and this handler's GUID.
                AlgorithmResult = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(this.Client.IsInversion, _ТЗ, _AlgorithmParameters, this.Client, new System.Guid("2da2e326-ddd0-4fb7-9891-03ccd0edbd46"));
                // The result is assigned only after the algorithm returns, so an exception inside
                // it leaves IsInversion unchanged.
                this.Client.IsInversion = AlgorithmResult;
            }
            catch (Exception exception) {
                // A failure while building the table or running the algorithm is logged as a
                // warning with event id 0 and swallowed, so it does not propagate to whoever
                // raised OnTransformation.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
        
        /// <summary>
        /// This follows the same flow as OnOnTransformationIsInversion but for Client.FillBrush,
        /// with the identical table (in n, out n − 1) feeding
        /// AlgorithmBasicTransformBrushX.FunctionExpressionDiscret.
        /// </summary>
        private void OnOnTransformationFillBrush(object sender, System.EventArgs e)
        {
            try {
                // This table is built anew on every event, separately from the IsInversion
                // handler's, so editing one table leaves the other untouched.
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection _AlgorithmParameters;
                _AlgorithmParameters = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                Krug.Tools.AttributeValue __AlgorithmParameterInValue;
                __AlgorithmParameterInValue = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                // The first pair maps in 1 to out 0, and likewise the pair added with in value 7
                // carries out value 6.
                __AlgorithmParameterInValue.AsObject = 1;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue;
                System.Int32 outValue;
                __AlgorithmParameterOutValue = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue = 0;
                __AlgorithmParameterOutValue.AsInt32 = outValue;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue, __AlgorithmParameterOutValue));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue1;
                __AlgorithmParameterInValue1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue1.AsObject = 2;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue1;
                System.Int32 outValue1;
                __AlgorithmParameterOutValue1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue1 = 1;
                __AlgorithmParameterOutValue1.AsInt32 = outValue1;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue1, __AlgorithmParameterOutValue1));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue2;
                __AlgorithmParameterInValue2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue2.AsObject = 3;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue2;
                System.Int32 outValue2;
                __AlgorithmParameterOutValue2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue2 = 2;
                __AlgorithmParameterOutValue2.AsInt32 = outValue2;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue2, __AlgorithmParameterOutValue2));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue3;
                __AlgorithmParameterInValue3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue3.AsObject = 4;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue3;
                System.Int32 outValue3;
                __AlgorithmParameterOutValue3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue3 = 3;
                __AlgorithmParameterOutValue3.AsInt32 = outValue3;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue3, __AlgorithmParameterOutValue3));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue4;
                __AlgorithmParameterInValue4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                // The fifth pair is in 5 with out 4.
                __AlgorithmParameterInValue4.AsObject = 5;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue4;
                System.Int32 outValue4;
                __AlgorithmParameterOutValue4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue4 = 4;
                __AlgorithmParameterOutValue4.AsInt32 = outValue4;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue4, __AlgorithmParameterOutValue4));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue5;
                __AlgorithmParameterInValue5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue5.AsObject = 6;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue5;
                System.Int32 outValue5;
                __AlgorithmParameterOutValue5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue5 = 5;
                __AlgorithmParameterOutValue5.AsInt32 = outValue5;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue5, __AlgorithmParameterOutValue5));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue6;
                __AlgorithmParameterInValue6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue6.AsObject = 7;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue6;
                System.Int32 outValue6;
                __AlgorithmParameterOutValue6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue6 = 6;
                __AlgorithmParameterOutValue6.AsInt32 = outValue6;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue6, __AlgorithmParameterOutValue6));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue7;
                __AlgorithmParameterInValue7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue7.AsObject = 8;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue7;
                System.Int32 outValue7;
                __AlgorithmParameterOutValue7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue7 = 7;
                __AlgorithmParameterOutValue7.AsInt32 = outValue7;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue7, __AlgorithmParameterOutValue7));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue8;
                __AlgorithmParameterInValue8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue8.AsObject = 9;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue8;
                System.Int32 outValue8;
                __AlgorithmParameterOutValue8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue8 = 8;
                __AlgorithmParameterOutValue8.AsInt32 = outValue8;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue8, __AlgorithmParameterOutValue8));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue9;
                __AlgorithmParameterInValue9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue9.AsObject = 10;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue9;
                System.Int32 outValue9;
                __AlgorithmParameterOutValue9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue9 = 9;
                __AlgorithmParameterOutValue9.AsInt32 = outValue9;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue9, __AlgorithmParameterOutValue9));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue10;
                __AlgorithmParameterInValue10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                __AlgorithmParameterInValue10.AsObject = 11;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue10;
                System.Int32 outValue10;
                __AlgorithmParameterOutValue10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue10 = 10;
                __AlgorithmParameterOutValue10.AsInt32 = outValue10;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue10, __AlgorithmParameterOutValue10));
                Krug.Tools.AttributeValue __AlgorithmParameterInValue11;
                __AlgorithmParameterInValue11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
                // The last pair is in 12 with out 11, which completes the twelve entries.
                __AlgorithmParameterInValue11.AsObject = 12;
                Krug.Tools.AttributeValue __AlgorithmParameterOutValue11;
                System.Int32 outValue11;
                __AlgorithmParameterOutValue11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
                outValue11 = 11;
                __AlgorithmParameterOutValue11.AsInt32 = outValue11;
                _AlgorithmParameters.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(__AlgorithmParameterInValue11, __AlgorithmParameterOutValue11));
                Krug.Tools.Colors.BrushX AlgorithmResult;
                // The current FillBrush is the base value and the result is a BrushX. It is
                // computed from _ТЗ, the table, the client and a GUID that differs from the one
                // used for IsInversion.
                AlgorithmResult = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(this.Client.FillBrush, _ТЗ, _AlgorithmParameters, this.Client, new System.Guid("278d9903-4815-4eca-a0ff-b8086b0ea70b"));
                // The brush is written back only when the call completes, so a throwing algorithm
                // leaves the previous brush in place.
                this.Client.FillBrush = AlgorithmResult;
            }
            catch (Exception exception) {
                // Failures are logged as a warning with event id 0 and swallowed, as in the
                // IsInversion handler.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
        
        /// <summary>
        /// This hook runs at the end of _KrugScriptLoad. Anything in its try block that throws is
        /// logged as a warning, so loading still completes with both subscriptions in place.
        /// </summary>
        private void _StartUserCode()
        {
            try {
            }
            catch (Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
        
        /// <summary>
        /// This hook runs at the start of _Stop, before unsubscribing, and its exceptions are
        /// logged so that unsubscription still proceeds.
        /// </summary>
        private void _StopUserCode()
        {
            try {
            }
            catch (Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
    }
}
