/*
 * Drives the visibility of a Group primitive from a bound Boolean argument. During load the script
 * resolves that argument by GUID, wraps OnOnTransformationVisibility in an EventProxy and
 * subscribes it to the visibility transformation. Each time the event fires, the handler builds a
 * two-entry table that pairs true with 0 and false with 1. It passes that table, the current
 * Visibility and the bound value to AlgorithmBasicTransformVisibilityX.FunctionExpression and
 * assigns the returned VisibilityX to the group. _Stop runs the stop hook, unsubscribes and clears
 * the references, so it must follow a completed load.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Resources;

using Krug;
using Krug.Tools;
using Krug.Tools.Stl;
using Krug.Tools.Stl.Graph;
using Krug.Tools.Address;
using Krug.Tools.Logging;
using Krug.Tools.Logging.Event;
using Krug.Tools.Serialization;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Library;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;

using Krug.UI.CShell.Presentation;
using Krug.ObjectModel.LocalizedException;
using Krug.ObjectModel;
using Krug.ObjectModel.HistoricalService;
using Krug.ObjectModel.Ports;
using Krug.ObjectModel.Trends;
using Krug.SCADA.Core;

using Krug.ObjectModel.Calculate.ExpressionCalculate;
using Krug.ObjectModel.DataModel;
using Krug.ObjectModel.HistoricalService.DataAccess;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Binding;
using Krug.GraphicEngine.CompoundPrimitives;
using Krug.GraphicEngine.Manager;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Binding;
using Krug.GraphicEngine.CompoundPrimitives;
using Krug.GraphicEngine.Manager;
using Krug.GraphicEngine.Primitives;
					
namespace Krug61f8226346cc4d7b87de994ce2e3f3c7
{
    public sealed partial class _KrugScriptLoader :
        MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The module's client cast to Group; the handler reads its Visibility as input and writes
        /// the result back to it.
        /// </summary>
        private Group Client;
        private ScriptModule Module;

        #region Events proxy

        /// <summary>
        /// Kept so that _Stop can remove the same OnEvent delegate it added, since delegate removal
        /// matches on the proxy instance and method.
        /// </summary>
        private EventProxy _OnOnTransformationVisibility_Proxy;

        #endregion

        #region Primitives instances

        private Group _primitive;

        #endregion

        #region Event providers

        private Transformation Transformation_Visibility;

        #endregion

        #region Arguments access
        /// <summary>
        /// With no binding, reading returns the value of a new Boolean-typed AttributeValue and
        /// assignment does nothing.
        /// </summary>
        public bool IsLightPenSet
        {
            get
            {
                if (_IsLightPenSet == null)
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                else
                    return _IsLightPenSet.GetValue().AsBoolean;
            }
            set
            {
                if (_IsLightPenSet != null)
                    _IsLightPenSet.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _IsLightPenSet;
        #endregion

        #region KRUG Script members

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Group)module.Client;

            // Looks the argument up by its GUID through the engine cast to
            // ArgumentEngineWithBoundValues; a different engine type makes the cast throw and
            // aborts the load.
            _IsLightPenSet = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bafe360e-d54e-4736-9018-379ada613f14"));

            _OnOnTransformationVisibility_Proxy = new EventProxy(this.OnOnTransformationVisibility);

            _primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");

            Transformation_Visibility = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");

            // From here on every visibility transformation reaches OnOnTransformationVisibility
            // through the proxy.
            Transformation_Visibility.OnTransformation += new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

            _StartUserCode();
        }

        /// <summary>
        /// Reverses the load: the stop hook runs, the subscription is removed while the proxy is
        /// still set, and then the fields are cleared.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            Transformation_Visibility.OnTransformation -= new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

            _OnOnTransformationVisibility_Proxy = null;

            _primitive = null;

            Transformation_Visibility = null;
        }

        #endregion

        #region User code

        private void OnOnTransformationVisibility(object sender, EventArgs e)
        {
            try
            {
                // The table is rebuilt on every event, so nothing carries over between calls.
                InOutValuePairCollection _collection;
                _collection = new InOutValuePairCollection();
                AttributeValue val00;
                val00 = new AttributeValue(AttributeValue.TypeCode.Object);
                val00.AsObject = ((object)(true));
                AttributeValue val01;
                val01 = new AttributeValue(AttributeValue.TypeCode.Int32);
                val01.AsInt32 = ((int)(0));
                // The first pair has input true, stored as an Object-typed value, and output 0,
                // stored as Int32.
                _collection.Add(new InOutValuePair(val00, val01));
                AttributeValue val10;
                val10 = new AttributeValue(AttributeValue.TypeCode.Object);
                val10.AsObject = ((object)(false));
                AttributeValue val11;
                val11 = new AttributeValue(AttributeValue.TypeCode.Int32);
                val11.AsInt32 = ((int)(1));
                // The second pair has input false and output 1, built the same way.
                _collection.Add(new InOutValuePair(val10, val11));
                VisibilityX res;
                // The bound value itself, not the IsLightPenSet property, is what goes to the
                // algorithm along with the current Visibility, the table, the client and a fixed
                // GUID.
                res = AlgorithmBasicTransformVisibilityX.FunctionExpression(Client.Visibility, _IsLightPenSet, _collection, Client, new Guid("354ed9d7-41a9-43ad-bb5b-60d99307814f"));
                Client.Visibility = ((VisibilityX)(res));
            }
            catch (System.Exception exc)
            {
                // Failures in the table build or the algorithm are logged as warnings, and
                // Visibility is left as it was.
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        private void _StartUserCode()
        {
            try
            {
            }
            catch (System.Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (System.Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        #endregion
    }
}
