/*
 * Updates a Group primitive's Visibility from the bound Boolean PenVisible whenever the group's
 * visibility transformation fires. _KrugScriptLoad binds PenVisible by GUID, creates an EventProxy
 * around OnOnTransformationVisibility, resolves the named sources and subscribes before running
 * the start hook. On each event, the handler pairs true with 0 and false with 1, hands the pairs,
 * the current Visibility and the bound value to
 * AlgorithmBasicTransformVisibilityX.FunctionExpression and assigns the result. _Stop depends on
 * the load having set the transformation source and proxy.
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

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Binding;
using Krug.GraphicEngine.CompoundPrimitives;
using Krug.GraphicEngine.Manager;
using Krug.GraphicEngine.Primitives;
					
namespace Krug704e90bbec074256824ede2ac6f389fb
{
    public sealed partial class _KrugScriptLoader :
        MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Group being scripted; Visibility is read before the call and overwritten with the
        /// algorithm's result.
        /// </summary>
        private Group Client;
        private ScriptModule Module;

        #region Events proxy

        /// <summary>
        /// Must outlive the subscription: _Stop builds its removal delegate from this instance's
        /// OnEvent.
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
        /// Falls back to a new Boolean-typed AttributeValue's value when nothing is bound; setting
        /// it then has no effect.
        /// </summary>
        public bool PenVisible
        {
            get
            {
                if (_PenVisible == null)
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                else
                    return _PenVisible.GetValue().AsBoolean;
            }
            set
            {
                if (_PenVisible != null)
                    _PenVisible.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _PenVisible;
        #endregion

        #region KRUG Script members

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Group)module.Client;

            // Resolves PenVisible by its fixed GUID; the engine must be an
            // ArgumentEngineWithBoundValues or the cast throws and nothing gets subscribed.
            _PenVisible = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6b658f13-0b51-4fe4-a464-7bb80fd534b9"));

            _OnOnTransformationVisibility_Proxy = new EventProxy(this.OnOnTransformationVisibility);

            _primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");

            Transformation_Visibility = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");

            // Subscribing after the proxy and source fields are set means the handler can fire
            // from this point on.
            Transformation_Visibility.OnTransformation += new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

            _StartUserCode();
        }

        /// <summary>
        /// Calls the stop hook, detaches the handler while the proxy still exists, then releases
        /// the proxy and the primitive references.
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
                // A new collection is filled on each event; the two pairs below are the complete
                // table given to the algorithm.
                InOutValuePairCollection _collection;
                _collection = new InOutValuePairCollection();
                AttributeValue val00;
                val00 = new AttributeValue(AttributeValue.TypeCode.Object);
                val00.AsObject = ((object)(true));
                AttributeValue val01;
                val01 = new AttributeValue(AttributeValue.TypeCode.Int32);
                val01.AsInt32 = ((int)(0));
                // Input true (Object-typed) paired with output 0 (Int32).
                _collection.Add(new InOutValuePair(val00, val01));
                AttributeValue val10;
                val10 = new AttributeValue(AttributeValue.TypeCode.Object);
                val10.AsObject = ((object)(false));
                AttributeValue val11;
                val11 = new AttributeValue(AttributeValue.TypeCode.Int32);
                val11.AsInt32 = ((int)(1));
                // Input false paired with output 1.
                _collection.Add(new InOutValuePair(val10, val11));
                VisibilityX res;
                // Passes the bound value object, the current Visibility, the table, the client and
                // a fixed GUID.
                res = AlgorithmBasicTransformVisibilityX.FunctionExpression(Client.Visibility, _PenVisible, _collection, Client, new Guid("6491a9a4-fe5d-42df-b57f-1d19ea1d548a"));
                // The result is cast to VisibilityX and applied only if no exception was thrown
                // above.
                Client.Visibility = ((VisibilityX)(res));
            }
            catch (System.Exception exc)
            {
                // Any exception is logged as a warning and swallowed, so the group keeps its
                // previous Visibility.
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
