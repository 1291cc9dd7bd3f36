/*
 * Binds a VolumeRectangle's IsInversion flag and fill brush to the bound argument ТЗ, recomputing
 * each whenever one of two Transformation objects raises OnTransformation. _KrugScriptLoad takes
 * the ScriptModule, resolves the argument by Guid, looks up both Transformation sources by name on
 * the module's client and subscribes a handler to each through an EventProxy. _Stop detaches those
 * same proxies and drops the references, so it needs a completed load. Each handler builds a fresh
 * twelve-entry table of integer-to-Boolean pairs and passes it, with the current property value
 * and the bound argument, to a basic transform algorithm. The result is written back to the
 * client, and any exception is logged as a warning, so a failed recomputation leaves the property
 * as it was.
 */
using System;
using System.Diagnostics;

using static System.Math;
using static System.Diagnostics.Trace;
using static System.Guid;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Logging;
using Krug.ObjectModel.Attributes;
using Krug.Tools;
using Krug.Tools.Lifespan;
using Krug.Tools.Colors;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Animation;


namespace Krug0e44fe7309aa449681ae67ef29106364
{
    /// <summary>
    /// Derived from MarshalByRefObject, so callers in another application domain reach the instance
    /// by reference; the host drives it through the public _KrugScriptLoad and _Stop methods.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript 
    {
        #region Author code
		#endregion
        
        #region Initialize

        #region Variables
        /// <summary>
        /// The module's client cast to VolumeRectangle; both handlers read and write IsInversion
        /// and FillBrush on it, and a client of another type makes load fail with
        /// InvalidCastException at the cast.
        /// </summary>
        VolumeRectangle Client;
        /// <summary>
        /// Set first in load because the client, the argument engine and the event sources are all
        /// reached through it.
        /// </summary>
        ScriptModule Module;
        
        #region EventProxy
        /// <summary>
        /// Kept in a field so _Stop can remove the very delegate that load added; OnEvent taken
        /// from a new proxy would have a different target, would not match, and the handler would
        /// stay attached.
        /// </summary>
        EventProxy _OnOnTransformationIsInversion_Proxy;
		/// <summary>
		/// Same role as the proxy above, for the FillBrush transformation.
		/// </summary>
		EventProxy _OnOnTransformationFillBrush_Proxy;
        #endregion
        
        #endregion
        
		#region Vars
        
		#region Var for Client
		/// <summary>
		/// Fetched by the name "_primitive" from the client's event sources at load and cleared at
		/// stop; the handlers work on Client instead.
		/// </summary>
		Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
        #endregion
        
        #region Var for Module
		/// <summary>
		/// Event source whose OnTransformation triggers recomputation of Client.IsInversion; looked
		/// up by name at load.
		/// </summary>
		Krug.GraphicEngine.Transformation Transformation_IsInversion;
		/// <summary>
		/// Event source whose OnTransformation triggers recomputation of the client's FillBrush;
		/// looked up by name at load.
		/// </summary>
		Krug.GraphicEngine.Transformation Transformation_FillBrush;
        #endregion
        
        #region Var with descriptions
		/// <summary>
		/// Bound value behind the ТЗ argument, resolved by Guid at load and null until then; the
		/// handlers pass this object itself, not the double read through the property, to the
		/// algorithms.
		/// </summary>
		Krug.Tools.Binding.BoundValue _ТЗ;
        #endregion
        #endregion
        
        
		#region Argument accessors
		/// <summary>
		/// Reads and writes the argument as a double through _ТЗ.
		/// </summary>
		public double ТЗ
        { 
            get 
            { 
			// Before load, or if the engine returned no bound value, the getter yields the
			// AsDouble of a freshly built Double-typed AttributeValue instead of throwing.
			if(_ТЗ == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble; else
            return _ТЗ.GetValue().AsDouble; 
            }
            set 
            { 
                // Without a bound value the assignment is dropped silently and nothing records it.
                if(_ТЗ != null) _ТЗ.SetValue(new Krug.Tools.AttributeValue(value)); 
            }
        }
        #endregion

		#region Load, activate, start
        /// <summary>
        /// Order matters: Module before anything drawn from it, proxies before they are subscribed,
        /// event sources before their events, and the user start hook last, once both handlers are
        /// attached.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // An InvalidCastException here stops load before any subscription is made.
            Client = (VolumeRectangle)Module.Client;
            // Init args
            _ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("09766b03-ed07-431a-8ee6-0935eabf0cf4"));
            // Create event proxy
            _OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
            // Each proxy wraps one private handler; subscribing proxy.OnEvent rather than the
            // handler keeps a single stored delegate target to remove later.
            _OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
            // Load associates
            _primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle) Module.Client.GetEventSourceInstance("_primitive");
            // Lookup is by name string; a null result passes the cast, but the += on it below
            // throws NullReferenceException and aborts load.
            Transformation_IsInversion = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_IsInversion");
            Transformation_FillBrush = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_FillBrush");
            // Установка событий
            Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
            // From here on, either source raising OnTransformation recomputes its property on the
            // client.
            Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
            
            // Called after subscription, so code placed in _StartUserCode can rely on both
            // handlers being live.
            _StartUserCode();
        }


        #endregion
        
        
        
        #region Stop, unload, deactivate
        /// <summary>
        /// Counterpart to load. It dereferences the event sources and proxies and then nulls them,
        /// so it must follow a completed load, and a second call throws NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            // User stop code runs while the handlers are still attached, mirroring the start
            // order.
            _StopUserCode();
            // Откл событий
            Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
            // Removal uses the proxy instances stored at load, so it has to happen before those
            // fields are nulled below.
            Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
            
            // Dropping these references lets the proxies and event sources be collected; Module
            // and Client stay set.
            _OnOnTransformationIsInversion_Proxy = null;
            _OnOnTransformationFillBrush_Proxy = null;
            _primitive = null;
            Transformation_IsInversion = null;
            Transformation_FillBrush = null;
        }


        #endregion
        #endregion
        
        
        
        #region Functions
        /// <summary>
        /// Recomputes Client.IsInversion; sender and e are not used.
        /// </summary>
        private void OnOnTransformationIsInversion(object sender, System.EventArgs e )
        {
            try
            {
            	// Builds the table anew on every event: twelve InOutValuePair entries, where pair
            	// k holds an Integer value k and a Boolean-typed value whose AsInt32 was set to k
            	// - 1, so the first pair is (1, 0) and the last (12, 11).
            	// AlgorithmBasicTransformBool.FunctionExpression receives the current IsInversion,
            	// the bound value _ТЗ, the table, the client and a fixed Guid, and its bool result
            	// replaces IsInversion. The assignment is the last step, so an exception anywhere
            	// leaves the property unchanged.
            	Krug.GraphicEngine.Algorithms.InOutValuePairCollection _System_j2;_System_j2 =  new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();Krug.Tools.AttributeValue _System_d1;_System_d1 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d1.AsObject =  1;Krug.Tools.AttributeValue _System_b1;_System_b1 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b1.AsInt32 =  0;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d1,_System_b1));Krug.Tools.AttributeValue _System_d2;_System_d2 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d2.AsObject =  2;Krug.Tools.AttributeValue _System_b2;_System_b2 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b2.AsInt32 =  1;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d2,_System_b2));Krug.Tools.AttributeValue _System_d3;_System_d3 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d3.AsObject =  3;Krug.Tools.AttributeValue _System_b3;_System_b3 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b3.AsInt32 =  2;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d3,_System_b3));Krug.Tools.AttributeValue _System_d4;_System_d4 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d4.AsObject =  4;Krug.Tools.AttributeValue _System_b4;_System_b4 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b4.AsInt32 =  3;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d4,_System_b4));Krug.Tools.AttributeValue _System_d5;_System_d5 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d5.AsObject =  5;Krug.Tools.AttributeValue _System_b5;_System_b5 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b5.AsInt32 =  4;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d5,_System_b5));Krug.Tools.AttributeValue _System_d6;_System_d6 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d6.AsObject =  6;Krug.Tools.AttributeValue _System_b6;_System_b6 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b6.AsInt32 =  5;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d6,_System_b6));Krug.Tools.AttributeValue _System_d7;_System_d7 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d7.AsObject =  7;Krug.Tools.AttributeValue _System_b7;_System_b7 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b7.AsInt32 =  6;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d7,_System_b7));Krug.Tools.AttributeValue _System_d8;_System_d8 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d8.AsObject =  8;Krug.Tools.AttributeValue _System_b8;_System_b8 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b8.AsInt32 =  7;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d8,_System_b8));Krug.Tools.AttributeValue _System_d9;_System_d9 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d9.AsObject =  9;Krug.Tools.AttributeValue _System_b9;_System_b9 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b9.AsInt32 =  8;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d9,_System_b9));Krug.Tools.AttributeValue _System_d10;_System_d10 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d10.AsObject =  10;Krug.Tools.AttributeValue _System_b10;_System_b10 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b10.AsInt32 =  9;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d10,_System_b10));Krug.Tools.AttributeValue _System_d11;_System_d11 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d11.AsObject =  11;Krug.Tools.AttributeValue _System_b11;_System_b11 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b11.AsInt32 =  10;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d11,_System_b11));Krug.Tools.AttributeValue _System_d12;_System_d12 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d12.AsObject =  12;Krug.Tools.AttributeValue _System_b12;_System_b12 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b12.AsInt32 =  11;_System_j2.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d12,_System_b12));bool _System_b13;_System_b13 =  Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion,_ТЗ,_System_j2,Client,new Guid("6a4275d5-17e9-4ad0-81ba-1c8f45975fe2"));Client.IsInversion =  _System_b13;
            }
            catch(Exception ex)
            {
                // Errors are logged as warnings with event id 0 and not rethrown, so a failing
                // transform never propagates back to the source that raised the event.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Recomputes the fill brush of Client viewed as a ClosedFigure; that cast happens inside
        /// the try, so an InvalidCastException is logged rather than thrown.
        /// </summary>
        private void OnOnTransformationFillBrush(object sender, System.EventArgs e )
        {
            try
            {
            	// Same twelve-pair table as the IsInversion handler, built fresh on each call
            	// (pair k holds k and a Boolean-typed value with AsInt32 set to k - 1). It is fed
            	// to AlgorithmBasicTransformBrushX.FunctionExpressionDiscret together with the
            	// current FillBrush, the bound value _ТЗ, the client and another fixed Guid. The
            	// returned BrushX becomes the new FillBrush only after the call succeeds.
            	Krug.GraphicEngine.Algorithms.InOutValuePairCollection _System_j1;_System_j1 =  new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();Krug.Tools.AttributeValue _System_d1;_System_d1 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d1.AsObject =  1;Krug.Tools.AttributeValue _System_b1;_System_b1 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b1.AsInt32 =  0;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d1,_System_b1));Krug.Tools.AttributeValue _System_d2;_System_d2 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d2.AsObject =  2;Krug.Tools.AttributeValue _System_b2;_System_b2 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b2.AsInt32 =  1;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d2,_System_b2));Krug.Tools.AttributeValue _System_d3;_System_d3 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d3.AsObject =  3;Krug.Tools.AttributeValue _System_b3;_System_b3 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b3.AsInt32 =  2;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d3,_System_b3));Krug.Tools.AttributeValue _System_d4;_System_d4 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d4.AsObject =  4;Krug.Tools.AttributeValue _System_b4;_System_b4 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b4.AsInt32 =  3;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d4,_System_b4));Krug.Tools.AttributeValue _System_d5;_System_d5 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d5.AsObject =  5;Krug.Tools.AttributeValue _System_b5;_System_b5 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b5.AsInt32 =  4;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d5,_System_b5));Krug.Tools.AttributeValue _System_d6;_System_d6 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d6.AsObject =  6;Krug.Tools.AttributeValue _System_b6;_System_b6 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b6.AsInt32 =  5;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d6,_System_b6));Krug.Tools.AttributeValue _System_d7;_System_d7 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d7.AsObject =  7;Krug.Tools.AttributeValue _System_b7;_System_b7 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b7.AsInt32 =  6;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d7,_System_b7));Krug.Tools.AttributeValue _System_d8;_System_d8 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d8.AsObject =  8;Krug.Tools.AttributeValue _System_b8;_System_b8 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b8.AsInt32 =  7;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d8,_System_b8));Krug.Tools.AttributeValue _System_d9;_System_d9 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d9.AsObject =  9;Krug.Tools.AttributeValue _System_b9;_System_b9 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b9.AsInt32 =  8;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d9,_System_b9));Krug.Tools.AttributeValue _System_d10;_System_d10 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d10.AsObject =  10;Krug.Tools.AttributeValue _System_b10;_System_b10 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b10.AsInt32 =  9;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d10,_System_b10));Krug.Tools.AttributeValue _System_d11;_System_d11 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d11.AsObject =  11;Krug.Tools.AttributeValue _System_b11;_System_b11 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b11.AsInt32 =  10;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d11,_System_b11));Krug.Tools.AttributeValue _System_d12;_System_d12 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Integer);_System_d12.AsObject =  12;Krug.Tools.AttributeValue _System_b12;_System_b12 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);_System_b12.AsInt32 =  11;_System_j1.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_System_d12,_System_b12));Krug.Tools.Colors.BrushX _System_c1;_System_c1 =  Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((Krug.GraphicEngine.ClosedFigure)Client).FillBrush,_ТЗ,_System_j1,Client,new Guid("eff646c8-5afc-489d-98d3-fd05f5ac12f1"));((Krug.GraphicEngine.ClosedFigure)Client).FillBrush =  _System_c1;
            }
            catch(Exception ex)
            {
                // Same swallow-and-log policy as the IsInversion handler.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Runs once at the end of load, after both subscriptions. With an empty try block it does
        /// nothing, and an exception from code added here is logged rather than aborting load.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Runs first in _Stop; as in the start hook, an exception here is logged and does not
        /// prevent the unsubscription that follows.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
                
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        #endregion
    }
}
