/*
 * Script for a VolumeRectangle client that moves a bound draw time backward by half the time
 * window on every reaction start, while light-pen mode is on. It mirrors the sibling loader that
 * adds the half-width. Loading binds three values by GUID, resolves the primitive and the Reaction
 * by name, and hooks ReactionStart through a stored EventProxy. _Stop unhooks it and nulls the
 * references. A missing binding makes a getter return a fresh AttributeValue default and a setter
 * do nothing.
 */
namespace Krug48954baf089f4193b06e51500eeb9c6b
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
    /// MarshalByRefObject makes the host hold a proxy to this object rather than a copy when it
    /// crosses application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private VolumeRectangle Client;
        
        private ScriptModule Module;
        
        /// <summary>
        /// The same proxy instance must be used for -= in _Stop; otherwise the subscription stays
        /// in place.
        /// </summary>
        private EventProxy _OnReaction560713a0c95d44a7a2606b798ad88b88_Proxy;
        
        private VolumeRectangle _primitive;
        
        private Reaction Reaction560713a0c95d44a7a2606b798ad88b88;
        
        private BoundValue _CurrentDrawTime;
        
        private BoundValue _IsLightPenMode;
        
        /// <summary>
        /// The getter returns this as object, and the handler unboxes it as TimeSpan.
        /// </summary>
        private BoundValue _TimeWindowWidth;
        public DateTime CurrentDrawTime
        {
            get
            {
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
        public object TimeWindowWidth
        {
            get
            {
                // The default-valued AttributeValue is returned boxed, so the handler's TimeSpan
                // cast also applies to the unbound case.
                if (_TimeWindowWidth == null) return new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject;
                return _TimeWindowWidth.GetValue().AsObject;
            }
            set
            {
                if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Order matters: the values and the reaction are assigned before the handler is attached,
        /// and user start code runs last.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (VolumeRectangle)module.Client;
            // The cast throws InvalidCastException if the module's argument engine is not an
            // ArgumentEngineWithBoundValues.
            _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d1cf3f79-0c79-46d7-9f6c-be1548ad987b"));
            _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4acf2b11-1dec-44ea-923a-a06bb6d1ec23"));
            _TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("67dafc16-1703-4ab8-a55f-525c83a63f10"));
            _OnReaction560713a0c95d44a7a2606b798ad88b88_Proxy = new EventProxy(new EventHandler(OnReaction560713a0c95d44a7a2606b798ad88b88));
            _primitive = ((VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive"));
            Reaction560713a0c95d44a7a2606b798ad88b88 = ((Reaction)Module.Client.GetEventSourceInstance("Reaction560713a0c95d44a7a2606b798ad88b88"));
            Reaction560713a0c95d44a7a2606b798ad88b88.ReactionStart += _OnReaction560713a0c95d44a7a2606b798ad88b88_Proxy.OnEvent;
            _StartUserCode();
        }

        /// <summary>
        /// Throws NullReferenceException if loading never ran or _Stop was already called, since
        /// the reaction field is then null.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            Reaction560713a0c95d44a7a2606b798ad88b88.ReactionStart -= _OnReaction560713a0c95d44a7a2606b798ad88b88_Proxy.OnEvent;
            _OnReaction560713a0c95d44a7a2606b798ad88b88_Proxy = null;
            _primitive = null;
            Reaction560713a0c95d44a7a2606b798ad88b88 = null;
        }

        private void OnReaction560713a0c95d44a7a2606b798ad88b88(object sender, EventArgs e)
        {
            try
            {
                // When the mode flag is false, the draw time is left untouched.
                if (IsLightPenMode)
                {
                    // Unary minus binds before the division, giving (-Ticks)/2, which truncates
                    // toward zero just as -(Ticks/2) does. For example, a width of 10 minutes
                    // moves 12:00:00 to 11:55:00, and 3 ticks gives -1.
                    CurrentDrawTime = CurrentDrawTime.AddTicks(- ((TimeSpan)TimeWindowWidth).Ticks / 2);
                }
            }
            catch (Exception exc)
            {
                // Errors such as a DateTime underflow in AddTicks are logged as warnings instead
                // of propagating.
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
