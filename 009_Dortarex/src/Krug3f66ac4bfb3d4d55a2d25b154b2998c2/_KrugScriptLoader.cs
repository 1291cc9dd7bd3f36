/*
 * Script for a VolumeRectangle client that moves a bound draw time forward by half the time window
 * each time a reaction starts. _KrugScriptLoad resolves three bound values by GUID, fetches the
 * named primitive and Reaction from the client, and subscribes the handler through an EventProxy.
 * _Stop undoes that subscription and clears the references. The handler reaches the bound values
 * only through wrapper properties, which fall back to a default when a binding is missing.
 */
namespace Krug3f66ac4bfb3d4d55a2d25b154b2998c2
{
    using System;
    using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.GraphicEngine.Primitives;
    using Krug.Tools.Logging;
    using Krug.GraphicEngine.Algorithms.Reactions;
    using Krug.Tools.Binding;
    using Krug.Tools;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.Binding;
    using Krug.Tools.Scripting;

    /// <summary>
    /// Deriving from MarshalByRefObject lets the host call the script by reference across an
    /// application domain boundary.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private VolumeRectangle Client;
        
        private ScriptModule Module;
        
        /// <summary>
        /// The proxy is kept so that _Stop removes the same delegate that was added. A new proxy
        /// would be a different target, and the removal would not match.
        /// </summary>
        private EventProxy _OnReaction59e385556f694a55a98a99dd3d5bbb4d_Proxy;
        
        private VolumeRectangle _primitive;
        
        private Reaction Reaction59e385556f694a55a98a99dd3d5bbb4d;
        
        /// <summary>
        /// Null until _KrugScriptLoad assigns it; the properties below test for that.
        /// </summary>
        private BoundValue _CurrentDrawTime;
        
        private BoundValue _IsLightPenMode;
        
        private BoundValue _TimeWindowWidth;
        public DateTime CurrentDrawTime
        {
            get
            {
                // When unbound, the getter returns the DateTime of a fresh AttributeValue, and the
                // setter drops writes silently.
                if (_CurrentDrawTime == null) return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
                return _CurrentDrawTime.GetValue().AsDateTime;
            }
            set
            {
                if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value));
            }
        }
        public bool IsLightPenMode
        {
            get
            {
                if (_IsLightPenMode == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                return _IsLightPenMode.GetValue().AsBoolean;
            }
            set
            {
                if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Exposed as object, so the handler must cast it to TimeSpan. A value of any other type
        /// makes that cast throw inside the handler's try.
        /// </summary>
        public object TimeWindowWidth
        {
            get
            {
                if (_TimeWindowWidth == null) return new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject;
                return _TimeWindowWidth.GetValue().AsObject;
            }
            set
            {
                if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value));
            }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (VolumeRectangle)module.Client;
            _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("43fc9d21-d31c-4ca2-8a4a-f244866c9753"));
            _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fc926fc4-0320-45b1-a206-157a7e3e1de2"));
            _TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e4bc7b96-7151-4f12-b564-28fe4e9b0a31"));
            // The bound values are resolved before the subscription, so they are already assigned
            // by the time the reaction can fire.
            _OnReaction59e385556f694a55a98a99dd3d5bbb4d_Proxy = new EventProxy(new EventHandler(OnReaction59e385556f694a55a98a99dd3d5bbb4d));
            _primitive = ((VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive"));
            Reaction59e385556f694a55a98a99dd3d5bbb4d = ((Reaction)Module.Client.GetEventSourceInstance("Reaction59e385556f694a55a98a99dd3d5bbb4d"));
            Reaction59e385556f694a55a98a99dd3d5bbb4d.ReactionStart += _OnReaction59e385556f694a55a98a99dd3d5bbb4d_Proxy.OnEvent;
            _StartUserCode();
        }

        /// <summary>
        /// Needs a prior _KrugScriptLoad, because the reaction field is dereferenced here; it is
        /// also null after a first _Stop.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            Reaction59e385556f694a55a98a99dd3d5bbb4d.ReactionStart -= _OnReaction59e385556f694a55a98a99dd3d5bbb4d_Proxy.OnEvent;
            _OnReaction59e385556f694a55a98a99dd3d5bbb4d_Proxy = null;
            _primitive = null;
            Reaction59e385556f694a55a98a99dd3d5bbb4d = null;
        }

        private void OnReaction59e385556f694a55a98a99dd3d5bbb4d(object sender, EventArgs e)
        {
            try
            {
                if (IsLightPenMode)
                {
                    // For example, a width of 10 minutes is 6,000,000,000 ticks, so the draw time
                    // moves by 3,000,000,000 ticks, from 12:00:00 to 12:05:00. Integer division
                    // truncates an odd count, so 3 ticks gives 1.
                    CurrentDrawTime = CurrentDrawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks / 2);
                }
            }
            catch (Exception exc)
            {
                // Failures are logged as warnings and not rethrown to the event source. They
                // include an out-of-range AddTicks or a bad cast.
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
    }
}
