/*
 * Drives two properties of a VolumeRectangle primitive from one bound value whenever their
 * transformation objects fire. _KrugScriptLoad caches the module, the rectangle client and the
 * bound value behind ТЗ. It then resolves two named Transformation sources and hooks each
 * OnTransformation event through an EventProxy, and _Stop unhooks them in reverse. Each handler
 * builds the same twelve-pair table mapping object inputs 1 through 12 to Int32 outputs 0 through
 * 11. It passes that table, the current property value and the bound value to an engine algorithm,
 * then writes the result back. One handler sets IsInversion, the other sets FillBrush. All
 * exceptions are logged as warnings and swallowed.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using Krug.Tools;
using Krug.ObjectModel;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.MemoryData;
using Krug.Communications;
using Krug.Tools.Mathematics;
using Krug.Tools.Colors;
using Krug.Tools.Reports;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using System.Reflection;

namespace Krugc6626b2ac2694169acb810237a6f74a7
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a host can call it by reference. _KrugScriptLoad must
    /// complete before any transformation fires, and _Stop relies on the transformation and proxy
    /// fields that load assigned.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject,
        IStandartScript
    {
        Krug.GraphicEngine.Primitives.VolumeRectangle Client;
        ScriptModule Module;
        /// <summary>
        /// Kept in fields so that _Stop can remove exactly the delegates that load added, since a
        /// new proxy instance would not match on removal.
        /// </summary>
        Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
        Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
        Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
        Krug.GraphicEngine.Transformation Transformation_IsInversion;
        Krug.GraphicEngine.Transformation Transformation_FillBrush;
        /// <summary>
        /// Getter and setter go through the bound value found at load. With no binding, reads
        /// return a fresh Double AttributeValue's default and writes are silently ignored.
        /// </summary>
        public double ТЗ { get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble; } set { if (_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); }}
        private Krug.Tools.Binding.BoundValue _ТЗ;
        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
                // Throws if the module's argument engine is not an ArgumentEngineWithBoundValues.
                // The Guid selects the bound value used by both handlers.
                _ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcbc858e-d56f-4ef4-b478-0fdd2737a0e3"));
 _OnOnTransformationIsInversion_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationIsInversion); 
 _OnOnTransformationFillBrush_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationFillBrush); 
                // Sources are found by name on the client. A wrong type throws at the cast, and a
                // null result would make the subscription lines throw, ending load before user
                // code runs.
                _primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle) Module.Client.GetEventSourceInstance("_primitive");
                Transformation_IsInversion = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_IsInversion");
                Transformation_FillBrush = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_FillBrush");
                 Transformation_IsInversion.OnTransformation+=_OnOnTransformationIsInversion_Proxy.OnEvent;
 Transformation_FillBrush.OnTransformation+=_OnOnTransformationFillBrush_Proxy.OnEvent;
                // User start code runs only once both transformation events are hooked.
                _StartUserCode();
        }
        public void _Stop()
        {
            // User stop code runs while both handlers are still attached. The stored proxies are
            // then unsubscribed and every reference is cleared, so this should run once per load.
            _StopUserCode();
             Transformation_IsInversion.OnTransformation-=_OnOnTransformationIsInversion_Proxy.OnEvent;
 Transformation_FillBrush.OnTransformation-=_OnOnTransformationFillBrush_Proxy.OnEvent;
              _OnOnTransformationIsInversion_Proxy = null;
 _OnOnTransformationFillBrush_Proxy = null;
                _primitive = null;
                Transformation_IsInversion = null;
                Transformation_FillBrush = null;
        }
        /// <summary>
        /// Recomputes the rectangle's IsInversion from the bound value each time the IsInversion
        /// transformation fires. Sender and args are not read.
        /// </summary>
        private void OnOnTransformationIsInversion(object sender, System.EventArgs e)
        {
            try
            {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection attributeValue = null;
 // The table is rebuilt on every call and pairs each input n with output n-1, so input 7 sits
 // beside output 6. The FillBrush handler holds an identical copy, so a mapping change must be
 // made in both.
 attributeValue = (Krug.GraphicEngine.Algorithms.InOutValuePairCollection)(new Krug.GraphicEngine.Algorithms.InOutValuePairCollection{new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 1},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 0}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 2},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 1}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 3},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 2}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 4},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 3}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 5},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 4}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 6},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 5}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 7},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 6}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 8},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 7}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 9},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 8}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 10},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 9}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 11},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 10}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 12},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 11})});
 // Passes the BoundValue field itself rather than the ТЗ property, so the algorithm receives the
 // binding object, not a read double. The current IsInversion is also passed in, and the returned
 // value replaces it.
 Client.IsInversion = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, attributeValue, Client, new System.Guid("108763b6-a57f-4a29-8eaa-3658639ad351")); 
            } 
            catch (System.Exception ex) 
            {
                // A failing computation is logged as a warning with event id 0, and IsInversion
                // keeps its previous value because the assignment never ran.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            } 
        }
        /// <summary>
        /// Recomputes the rectangle's FillBrush from the same bound value each time the FillBrush
        /// transformation fires.
        /// </summary>
        private void OnOnTransformationFillBrush(object sender, System.EventArgs e)
        {
            try
            {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection attributeValue = null;
 // Same twelve pairs as the IsInversion table, each object input 1 to 12 paired with Int32 output
 // 0 to 11. It is built fresh on every call.
 attributeValue = (Krug.GraphicEngine.Algorithms.InOutValuePairCollection)(new Krug.GraphicEngine.Algorithms.InOutValuePairCollection{new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 1},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 0}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 2},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 1}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 3},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 2}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 4},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 3}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 5},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 4}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 6},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 5}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 7},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 6}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 8},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 7}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 9},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 8}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 10},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 9}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 11},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 10}),new Krug.GraphicEngine.Algorithms.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = 12},new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 11})});
 // Uses the discrete variant of the brush algorithm and passes the current brush, the binding, the
 // table, the client and a Guid distinct from the IsInversion call. The result replaces FillBrush.
 Client.FillBrush = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _ТЗ, attributeValue, Client, new System.Guid("edc118a6-25c6-4dd4-9477-3eaf1067d7db")); 
            } 
            catch (System.Exception ex) 
            {
                // On any exception the old brush stays in place and the error is traced as a
                // warning rather than rethrown.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            } 
        }
    /// <summary>
    /// User hook run at the end of load. Exceptions inside the try are logged and do not abort the
    /// load.
    /// </summary>
    private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary>
        /// User hook run at the start of _Stop, before unsubscription, with the same warning-level
        /// logging.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }   
    }
}
