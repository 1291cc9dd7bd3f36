/*
 * Shows ki*ku*Value divided by 1000, with three decimals, as the text of an RtfText client,
 * recomputed on every OnTransformation from the Transformation_Text source. _KrugScriptLoad has to
 * run first. It resolves the three bound values from the argument engine by fixed GUID, fetches
 * the event sources by name and attaches the handler through one EventProxy. _Stop detaches
 * through that same proxy and clears the references. The properties pass reads and writes directly
 * to the bound values, so each event works with their current state.
 */
using System;
using System.Diagnostics;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Collimator;
using Krug.GraphicEngine.Collimator.Soft;
using Krug.GraphicEngine.Collimator.Soft.Algorithms;
using Krug.GraphicEngine.Collimator.Soft.Tools;
using Krug.GraphicEngine.Collimator.Instruments;
using Krug.GraphicEngine.Controls;
using Krug.GraphicEngine.Controls.Controllers;
using Krug.GraphicEngine.Controls.Interfaces;
using Krug.GraphicEngine.Controls.Models;
using Krug.GraphicEngine.Controls.Controllers.InputState;
using Krug.GraphicEngine.Controls.Controllers.ProcessControl;
using Krug.GraphicEngine.Controls.Views;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.ForDrawObjects;
using Krug.GraphicEngine.Plots;
using Krug.GraphicEngine.Plots.Axis;
using Krug.GraphicEngine.Plots.Charts;
using Krug.GraphicEngine.Plots.Line;
using Krug.GraphicEngine.Plots.Point;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Krug.Tools.AlarmJournalSystem;
using Krug.Tools.Binding;
using Krug.Tools.Collections;
using Krug.Tools.JournalReport;
using Krug.Tools.Jobs;
using Krug.Tools.Logging;
using Krug.Tools.Modules;
using Krug.Tools.Provider;
using Krug.Tools.Reports;
using Krug.Tools.Serializers;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Security;
using Krug.GraphicEngine.Differences.Attribute;
using Krug.Tools.Journal;


namespace Krug6337ac139fbf4cb4afab6bf1b068993a
{
    /// <summary>
    /// As a MarshalByRefObject, this instance can be used from another application domain by
    /// reference through a proxy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject,  IStandartScript
    { 
        private RtfText Client;
        private ScriptModule Module;

        /// <summary>
        /// Held so the -= in _Stop targets the exact delegate added at load; a handler from another
        /// proxy would not be removed.
        /// </summary>
        private EventProxy  _OnOnTransformationText_Proxy;

        private RtfText _primitive;
        private Transformation Transformation_Text;

        public System.Single Value
        {
            get
            {
                return _Value != null ? _Value.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_Value != null) _Value.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Value;

        public System.Single ki
        {
            get
            {
                return _ki != null ? _ki.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_ki != null) _ki.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _ki;

        public System.Single ku
        {
            get
            {
                // A null _ku does not throw; the getter returns the Single of a new AttributeValue
                // instead.
                return _ku != null ? _ku.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_ku != null) _ku.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _ku;

        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            // A client that is not an RtfText makes this cast throw, and loading stops before
            // anything is subscribed.
            this.Client = (RtfText) module.Client;

            this._Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(System.Guid.Parse("e7f0c13f-aa4d-4a35-9914-0108d2bddee5"));

            // The argument engine must be an ArgumentEngineWithBoundValues, or this cast throws.
            this._ki = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(System.Guid.Parse("9bf8ce92-a981-46a8-aa22-2d81c733a279"));

            this._ku = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(System.Guid.Parse("090800f3-d7a6-4418-bcac-1bb3d490c318"));


            this._OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);


            // A null result from either lookup makes the += below throw NullReferenceException.
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");

            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;

            this._StartUserCode();
        }

        /// <summary>
        /// Needs a finished _KrugScriptLoad; otherwise Transformation_Text is null and the -=
        /// throws. User stop code runs first, with the handler still attached.
        /// </summary>
        public void _Stop()
        {
            this._StopUserCode();
            
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;

            _OnOnTransformationText_Proxy = null;

            _primitive = null;
            Transformation_Text = null;
        }

        #region Events

                private void OnOnTransformationText(object sender, EventArgs e)
            {

            try
            {
            // Float math, left to right: ki = 8, ku = 2, Value = 125 gives 16, then 2000, then 2,
            // written as "2.000"; the format rounds to three places and uses the current culture's
            // separator.
            Client.Text = (ki*ku*Value/1000.0f).ToString("0.000");
            }
            catch (Exception ex)
            {
                // An exception while computing is logged as a warning and swallowed; the old text
                // remains.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
            }


        #endregion

        #region UserCode
        
        /// <summary>
        /// Called after the handler is attached; exceptions are logged and loading still finishes.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {








            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {








            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion
    }
}
