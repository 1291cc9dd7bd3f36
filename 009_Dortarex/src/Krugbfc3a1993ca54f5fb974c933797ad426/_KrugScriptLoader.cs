/*
 * Script for a VolumeRectangle client that toggles one bound boolean each time a named reaction
 * starts. Loading resolves the binding by GUID, looks up the primitive and the Reaction on the
 * client, and attaches the handler via an EventProxy. _Stop detaches that handler and clears the
 * references. The IsLightPenSet wrapper reads a fresh AttributeValue default when unbound and
 * ignores writes, so a toggle then has no effect.
 */
namespace Krugbfc3a1993ca54f5fb974c933797ad426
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

    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private VolumeRectangle Client;
        
        private ScriptModule Module;
        
        /// <summary>
        /// Held so that _Stop can detach exactly the delegate attached during loading.
        /// </summary>
        private EventProxy _OnReaction62d62c3ee9f44376ac163004095789f9_Proxy;
        
        private VolumeRectangle _primitive;
        
        private Reaction Reaction62d62c3ee9f44376ac163004095789f9;
        
        /// <summary>
        /// Null until loading assigns it; IsLightPenSet checks this before every read or write.
        /// </summary>
        private BoundValue _IsLightPenSet;
        public bool IsLightPenSet
        {
            get
            {
                if (_IsLightPenSet == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                return _IsLightPenSet.GetValue().AsBoolean;
            }
            set
            {
                if (_IsLightPenSet != null) _IsLightPenSet.SetValue(new AttributeValue(value));
            }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (VolumeRectangle)module.Client;
            // Only one binding is needed here, unlike the time-shifting scripts.
            _IsLightPenSet = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ccb50f5b-b944-42c6-86eb-3bf218382ec5"));
            _OnReaction62d62c3ee9f44376ac163004095789f9_Proxy = new EventProxy(new EventHandler(OnReaction62d62c3ee9f44376ac163004095789f9));
            _primitive = ((VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive"));
            Reaction62d62c3ee9f44376ac163004095789f9 = ((Reaction)Module.Client.GetEventSourceInstance("Reaction62d62c3ee9f44376ac163004095789f9"));
            // The handler is attached last, after the binding it reads is in place.
            Reaction62d62c3ee9f44376ac163004095789f9.ReactionStart += _OnReaction62d62c3ee9f44376ac163004095789f9_Proxy.OnEvent;
            _StartUserCode();
        }

        /// <summary>
        /// Valid only after _KrugScriptLoad, and only once, because the reaction field is null
        /// otherwise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            Reaction62d62c3ee9f44376ac163004095789f9.ReactionStart -= _OnReaction62d62c3ee9f44376ac163004095789f9_Proxy.OnEvent;
            _OnReaction62d62c3ee9f44376ac163004095789f9_Proxy = null;
            _primitive = null;
            Reaction62d62c3ee9f44376ac163004095789f9 = null;
        }

        private void OnReaction62d62c3ee9f44376ac163004095789f9(object sender, EventArgs e)
        {
            try
            {
                {
                    // The negated flag is stored in a Boolean AttributeValue and read straight
                    // back, so IsLightPenSet receives the opposite of its old value; for example,
                    // true becomes false.
                    AttributeValue temp1 = new AttributeValue(AttributeValue.TypeCode.Boolean);
                    temp1.AsBoolean = !IsLightPenSet;
                    IsLightPenSet = temp1.AsBoolean;
                }
            }
            catch (Exception exc)
            {
                // Exceptions from reading or writing the binding are logged as warnings and
                // swallowed.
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
