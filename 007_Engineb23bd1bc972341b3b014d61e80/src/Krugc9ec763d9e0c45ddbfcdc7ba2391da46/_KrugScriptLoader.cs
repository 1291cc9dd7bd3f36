/*
 * Script loader for a rectangle client that moves the shared draw time forward by half of the time
 * window width when a named reaction starts and light pen mode is on. _KrugScriptLoad must run
 * first: it reads three bound values by GUID from the module's argument engine, fetches the
 * reaction from the client and subscribes through an EventProxy. _Stop removes the subscription
 * with the same proxy and clears the fields, so it belongs once after each load.
 */
using System;


using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.ReactionsScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Serializing;
using Krug.Tools.Binding;
using Krug.Tools.ILSerializer;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Tools;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Surfaces;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Reactions.Core;
using Krug.GraphicEngine.Algorithms.Reactions.Primitives;
using Krug.ObjectModel.Data;
using Krug.ObjectModel.Proxy;
using Krug.ObjectModel.Trends;

using System.Reflection.Emit;

namespace Krugc9ec763d9e0c45ddbfcdc7ba2391da46
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Rectangle Client;
        private ScriptModule Module;
        
        private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
        private Rectangle _primitive;
        private Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;

        private BoundValue _IsLightPenMode;
        public bool IsLightPenMode
        {
            // When the value is not bound, the getter falls back to a fresh AttributeValue of the
            // matching type code and the setter does nothing, so reads and writes do not fail on
            // an unbound argument.
            get { return _IsLightPenMode == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsLightPenMode.GetValue().AsBoolean; }
            set { if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value)); }
        }
        
        private BoundValue _CurrentDrawTime;
        public DateTime CurrentDrawTime
        {
            get { return _CurrentDrawTime == null ? new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime : _CurrentDrawTime.GetValue().AsDateTime; }
            set { if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value)); }
        }
        
        private BoundValue _TimeWindowWidth;
        public Object TimeWindowWidth
        {
            // This is exposed as Object, and the reaction handler casts it to TimeSpan. A value of
            // any other type makes that cast throw inside the handler's try.
            get { return _TimeWindowWidth == null ? new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject : _TimeWindowWidth.GetValue().AsObject; }
            set { if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value)); }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Rectangle)module.Client;

            // The cast requires the module's engine to be ArgumentEngineWithBoundValues; otherwise
            // load fails here, outside any try.
            _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99")); 
            _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831")); 
            _TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43")); 

            // The proxy is kept in a field because _Stop must remove the very same delegate that
            // was added.
            _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
            _primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            Reactionc6a4aa071a7e47528dea60e67f5be257 = (Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
            Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;

            _StartUserCode();
        }
        
        public void _Stop()
        {
            // User stop code runs while the handler is still attached. The fields are cleared
            // afterwards, so a second _Stop would fail on the null reaction.
            _StopUserCode();
            Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
            
            _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
            _primitive = null;
            Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
        }
        
        private void OnReactionc6a4aa071a7e47528dea60e67f5be257(Object sender, EventArgs e)
        {
            try
            {
                // For example, a window of 10 minutes is 6,000,000,000 ticks and half is
                // 3,000,000,000, so a draw time of 12:00:00 becomes 12:05:00. Every further
                // ReactionStart shifts it again. Integer division drops half a tick for an odd
                // tick count.
                if(IsLightPenMode)
                CurrentDrawTime = CurrentDrawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks / 2);
                
            }
            catch(Exception ex)
            {
                // Failures are logged as warnings and not rethrown, so they do not reach the code
                // that raised the event.
                Log.System.TraceData(TraceEventType.Warning,0, ex);
            }
        }
        
        

        private void _StartUserCode()
        {
            try
            {
            }
            catch(Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning,0, ex);
            }
        }
        
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
    }
}
