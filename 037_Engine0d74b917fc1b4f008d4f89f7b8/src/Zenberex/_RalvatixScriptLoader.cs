/*
 * Connects a script module to its client rectangle and to a reaction in the graphic engine. When
 * the module loads, the loader keeps references to the module and its client and resolves three
 * bound arguments by GUID. It then routes the reaction's ReactionStart event through an EventProxy
 * to a handler. The handler moves the bound draw time forward by half the time window while light
 * pen mode is on. _Stop detaches the handler and drops the references, so _KrugScriptLoad must run
 * before _Stop and before any reaction fires.
 */
#region Using Directives

using System;
using System.Diagnostics;

using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.GraphicEngine.Algorithms.Reactions;

#endregion


namespace  Zenberex 
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the host call this loader by reference across
    /// application domain boundaries instead of copying it.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript 
    {
        /// <summary>
        /// Reference to the script client.
        /// </summary>
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        /// <summary>
        /// Reference to the script module instance.
        /// </summary>
        private ScriptModule Module;
        
        /// <summary>
        /// Event handler Proxy.
        /// </summary>
        private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;

        /// <summary>
        /// Reference to the script client element instance.
        /// </summary>
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        /// <summary>
        /// Reference to the script client element instance.
        /// </summary>
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
        
        /// <summary>
        /// Stays null until _KrugScriptLoad resolves it. While it is null, the property below reads
        /// as a fresh value of the boolean type code and ignores writes.
        /// </summary>
        private BoundValue _IsLightPenMode;
        
        public bool IsLightPenMode
        {
            get
            {
                // A missing binding does not throw here. It yields the value of a new
                // AttributeValue built only from the type code.
                if(_IsLightPenMode == null)
                    return new AttributeValue(AttributeValue.TypeCode.BooleanType).AsBoolean;
                else
                    return _IsLightPenMode.GetValue().AsBoolean;
            }
            set 
            {
                // Writes are dropped without error when no binding was found, so a caller cannot
                // tell that the value went nowhere.
                if(_IsLightPenMode != null)
                    _IsLightPenMode.SetValue(new AttributeValue(value));
            }
        }
        
        private BoundValue _CurrentDrawTime;
        
        public System.DateTime CurrentDrawTime
        {
            get
            {
                if(_CurrentDrawTime == null)
                    return new AttributeValue(AttributeValue.TypeCode.TimeType).AsDateTime;
                else
                    return _CurrentDrawTime.GetValue().AsDateTime;
            }
            set 
            {
                if(_CurrentDrawTime != null)
                    _CurrentDrawTime.SetValue(new AttributeValue(value));
            }
        }
        
        private BoundValue _TimeWindowWidth;
        
        /// <summary>
        /// Typed as object, so the handler must cast it to TimeSpan. That cast throws if the bound
        /// value holds another type or null.
        /// </summary>
        public object TimeWindowWidth
        {
            get
            {
                if(_TimeWindowWidth == null)
                    return new AttributeValue(AttributeValue.TypeCode.TimeSpanType).AsObject;
                else
                    return _TimeWindowWidth.GetValue().AsObject;
            }
            set 
            {
                if(_TimeWindowWidth != null)
                    _TimeWindowWidth.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// Order matters. The bound values and the proxy are set up before the subscription, so the
        /// handler never runs against unset fields.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // The cast throws InvalidCastException if the module's client is not a Rectangle, and
            // then no event is wired.
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            
            // The argument engine must be an ArgumentEngineWithBoundValues, or this cast throws.
            // Each GUID picks one argument of the module.
            _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
            _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
            _TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("076591dc-e68e-4755-a634-3e8d4051de43"));


            // The proxy wraps the private handler. The event then holds a reference to the proxy's
            // OnEvent instead of to this loader's method directly.
            _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
            // Uses the same proxy instance that _Stop unsubscribes, so that the later removal
            // matches this delegate.
            Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
            
            // Called last, after the event is wired, so start-up code already sees a live
            // subscription.
            _StartUserCode();
        }
        /// <summary>
        /// Calling this before _KrugScriptLoad throws, because the reaction field is still null.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // A new delegate removes the old one because delegates compare equal by target and
            // method. This must run before the proxy field is cleared.
            Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
            _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
            _primitive = null;
            Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
        }
        /// <summary>
        /// For example, with light pen mode on and a 10-minute window, a draw time of 12:00 becomes
        /// 12:05. With an odd tick count, the integer division drops the half tick.
        /// </summary>
        private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, EventArgs e)
        {
            try
            {
                if(IsLightPenMode)
                {
                    CurrentDrawTime=CurrentDrawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks/2);
                }
            }
            catch(Exception E)
            {
                // Any failure in the handler, such as a bad cast of the window width, is logged as
                // a warning instead of escaping into the code that raised the event.
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
    
        }
        private void _StartUserCode()
        {
            
            try
            {
            }
            catch(Exception _ScriptParseExceptione)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, _ScriptParseExceptione);
            }
            
        }
        
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception _ScriptParseExceptione)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, _ScriptParseExceptione);
            }
            
        }
    }
}
