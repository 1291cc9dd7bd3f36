/*
 * Reacts to two Reaction objects on a Group client: the first sets the bound argument ТЗ to 11,
 * and the second hands a presentation locator and fixed placement values to
 * AlgorithmCrossing.FunctionExpression. _KrugScriptLoad resolves the argument by Guid, looks up
 * both reactions by name on the client and attaches each handler to its ReactionStart event
 * through a stored EventProxy. _Stop detaches those same proxies and clears the references. Both
 * handlers log any exception as a warning and return normally.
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


namespace Krugdbc95fe6ccf649d89f6490e1c9202d08
{
    /// <summary>
    /// Exposed by reference across application domains via MarshalByRefObject; the host calls
    /// _KrugScriptLoad and later _Stop.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript 
    {
        #region Author code
		#endregion
        
        #region Initialize

        #region Variables
        /// <summary>
        /// The module's client as a Group; load fails with InvalidCastException if it is of another
        /// type, and the second handler passes it on as IScriptModuleClient.
        /// </summary>
        Group Client;
        ScriptModule Module;
        
        #region EventProxy
        /// <summary>
        /// Stored so that _Stop can remove exactly the delegate added at load; OnEvent from a new
        /// proxy would not match.
        /// </summary>
        EventProxy _OnReaction9e8f3a6304d44d12857b6e9b060250de_Proxy;
		EventProxy _OnReactionb2fc28f13a8e415b86f96c40cdebecba_Proxy;
        #endregion
        
        #endregion
        
		#region Vars
        
		#region Var for Client
		
		/// <summary>
		/// Fetched by name at load and cleared at stop; neither handler reads it.
		/// </summary>
		Krug.GraphicEngine.Group _primitive;
        #endregion
        
        #region Var for Module
		/// <summary>
		/// Reaction whose ReactionStart writes 11 into ТЗ.
		/// </summary>
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction9e8f3a6304d44d12857b6e9b060250de;
		/// <summary>
		/// Reaction whose ReactionStart triggers the AlgorithmCrossing call.
		/// </summary>
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionb2fc28f13a8e415b86f96c40cdebecba;
        #endregion
        
        #region Var with descriptions
		/// <summary>
		/// Bound value behind ТЗ, resolved at load from the module's argument engine and null
		/// before that.
		/// </summary>
		Krug.Tools.Binding.BoundValue _ТЗ;
        #endregion
        #endregion
        
        
		#region Argument accessors
		public double ТЗ
        { 
            get 
            { 
			// Without a bound value the getter returns the AsDouble of a default Double-typed
			// AttributeValue.
			if(_ТЗ == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble; else
            return _ТЗ.GetValue().AsDouble; 
            }
            set 
            { 
                // Writes are dropped when _ТЗ is null, so the first handler has no effect if the
                // argument was not resolved.
                if(_ТЗ != null) _ТЗ.SetValue(new Krug.Tools.AttributeValue(value)); 
            }
        }
        #endregion

		#region Load, activate, start
        /// <summary>
        /// Order matters: module, argument, proxies, event sources, subscriptions, and then the
        /// user start hook once both handlers are live.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Group)Module.Client;
            // Init args
            _ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d21b4fb-e7f5-4816-8e92-ce6719a0b567"));
            // Create event proxy
            _OnReaction9e8f3a6304d44d12857b6e9b060250de_Proxy = new EventProxy(OnReaction9e8f3a6304d44d12857b6e9b060250de);
            _OnReactionb2fc28f13a8e415b86f96c40cdebecba_Proxy = new EventProxy(OnReactionb2fc28f13a8e415b86f96c40cdebecba);
            // Load associates
            
            _primitive = (Krug.GraphicEngine.Group) Module.Client.GetEventSourceInstance("_primitive");
            
            // Lookup is by name; a null result makes the ReactionStart subscription below throw
            // NullReferenceException and abort load.
            Reaction9e8f3a6304d44d12857b6e9b060250de = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reaction9e8f3a6304d44d12857b6e9b060250de");
            Reactionb2fc28f13a8e415b86f96c40cdebecba = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reactionb2fc28f13a8e415b86f96c40cdebecba");
            // Установка событий
            Reaction9e8f3a6304d44d12857b6e9b060250de.ReactionStart += _OnReaction9e8f3a6304d44d12857b6e9b060250de_Proxy.OnEvent;
            Reactionb2fc28f13a8e415b86f96c40cdebecba.ReactionStart += _OnReactionb2fc28f13a8e415b86f96c40cdebecba_Proxy.OnEvent;
            
            // Runs only after both subscriptions have succeeded.
            _StartUserCode();
        }


        #endregion
        
        
        
        #region Stop, unload, deactivate
        /// <summary>
        /// Needs a completed load. It nulls the reaction and proxy fields it dereferences, so it
        /// can run only once per load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // Откл событий
            Reaction9e8f3a6304d44d12857b6e9b060250de.ReactionStart -= _OnReaction9e8f3a6304d44d12857b6e9b060250de_Proxy.OnEvent;
            // Uses the stored proxy instances, which must still be set, so this comes before the
            // nulling below.
            Reactionb2fc28f13a8e415b86f96c40cdebecba.ReactionStart -= _OnReactionb2fc28f13a8e415b86f96c40cdebecba_Proxy.OnEvent;
            
            // Releases the proxies and event sources; Module and Client stay set.
            _OnReaction9e8f3a6304d44d12857b6e9b060250de_Proxy = null;
            _OnReactionb2fc28f13a8e415b86f96c40cdebecba_Proxy = null;
            _primitive = null;
            Reaction9e8f3a6304d44d12857b6e9b060250de = null;
            Reactionb2fc28f13a8e415b86f96c40cdebecba = null;
        }


        #endregion
        #endregion
        
        
        
        #region Functions
        private void OnReaction9e8f3a6304d44d12857b6e9b060250de(object sender, System.EventArgs e )
        {
            try
            {
            	// A Double-typed AttributeValue is built and read back as the double 11, then
            	// written through the ТЗ property setter, so it reaches the bound value only when
            	// _ТЗ was resolved.
            	Krug.Tools.AttributeValue _System_p_doub1;_System_p_doub1 =  new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double);_System_p_doub1.AsDouble =  11d;ТЗ =  _System_p_doub1.AsDouble;
            }
            catch(Exception ex)
            {
                // Logged as a warning and swallowed.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Unlike the first handler, this one forwards the event's EventArgs e to the algorithm.
        /// </summary>
        private void OnReactionb2fc28f13a8e415b86f96c40cdebecba(object sender, System.EventArgs e )
        {
            try
            {
            	// The locator is rebuilt from its embedded Base64 form on every event by
            	// AlgorithmCrossing.Base64StringToPresentationLocator and cast to
            	// PresentationLocator; a failed conversion or cast throws inside the try and skips
            	// the call below.
            	Krug.ObjectModel.Binding.PresentationLocator _System_l2;_System_l2 =  (Krug.ObjectModel.Binding.PresentationLocator)Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACAAdCt0LvQtdC80LXQvdGCINC/0YDQvtC10LrRgtCwLkVsbmV0IE1DNS5FbG5ldF9NQzVfSzExW9Cg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzFdBgQAAABJ0KDQsNGB0YjQuNGA0LXQvdC90L7QtSDQvtC60L3QviDRgtGA0LXRhdGE0LDQt9C90L7Qs9C+INGB0YfRkdGC0YfQuNC60LBfMQkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAADXQrdC70LXQvNC10L3RgiDQv9GA0L7QtdC60YLQsC5FbG5ldCBNQzUuRWxuZXRfTUM1X0sxMQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA8uLkVsbmV0X01DNV9LMTELAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            	// All other arguments are constants passed through as they stand: the client as
            	// IScriptModuleClient, the submission behavior, three Guids, the locator, a Point
            	// of (200, 200), a Size of 800 by 600, the event args, and fixed strings and
            	// flags.
            	Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression((Krug.Tools.Scripting.IScriptModuleClient)Client,Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.submission,new Guid("00000000-0000-0000-0000-000000000000"),new Guid("00000000-0000-0000-0000-000000000000"),new Guid("00000000-0000-0000-0000-000000000000"),_System_l2,new System.Drawing.Point(200,200),new System.Drawing.Size(800,600),e,"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==",false,false,true,false,"","AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch(Exception ex)
            {
                // Same warning-level logging as the first handler.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Hook run at the end of load with an empty try block; an exception from code added here
        /// is logged, not rethrown.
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
        /// Runs first in _Stop while both handlers are still attached; an exception here is logged
        /// and unsubscription still follows.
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
