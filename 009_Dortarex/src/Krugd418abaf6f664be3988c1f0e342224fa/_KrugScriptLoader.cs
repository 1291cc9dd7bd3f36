/*
 * Script for a Trend client that flips a bound boolean whenever its named reaction starts. On load
 * it casts the client to Trend, binds the flag by GUID, and fetches the "_primitive" Trend and the
 * Reaction from the client. It then wires ReactionStart to the handler through an EventProxy.
 * _Stop removes that wiring and nulls the fields. When the binding is missing, the flag reads as a
 * fresh AttributeValue default and writes are ignored.
 */
namespace Krugd418abaf6f664be3988c1f0e342224fa
{
    using System;
    using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.Binding;
    using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend;
    using Krug.Tools.Binding;
    using Krug.Tools;
    using Krug.GraphicEngine.Algorithms.Reactions;
    using Krug.Tools.Logging;

    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Loading throws InvalidCastException here if the module's client is not a Trend.
        /// </summary>
        private Trend Client;
        
        private ScriptModule Module;
        
        /// <summary>
        /// Stored so the identical delegate can be unsubscribed in _Stop; a different proxy would
        /// leave the handler attached.
        /// </summary>
        private EventProxy _OnReaction19eec15f46e2493ab07964a756739519_Proxy;
        
        private Trend _primitive;
        
        private Reaction Reaction19eec15f46e2493ab07964a756739519;
        
        private BoundValue _IsLightPenSet;
        /// <summary>
        /// The getter and setter go through the bound value, so a flip is visible to whatever else
        /// reads the same binding.
        /// </summary>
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
            Client = (Trend)module.Client;
            // Needs the argument engine to be an ArgumentEngineWithBoundValues, or the cast
            // throws.
            _IsLightPenSet = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("25f3d554-86d4-4c34-b15a-f5e939cf59b8"));
            _OnReaction19eec15f46e2493ab07964a756739519_Proxy = new EventProxy(new EventHandler(OnReaction19eec15f46e2493ab07964a756739519));
            _primitive = ((Trend)Module.Client.GetEventSourceInstance("_primitive"));
            Reaction19eec15f46e2493ab07964a756739519 = ((Reaction)Module.Client.GetEventSourceInstance("Reaction19eec15f46e2493ab07964a756739519"));
            // The subscription comes after the binding and the reaction are resolved, so the
            // handler finds both assigned.
            Reaction19eec15f46e2493ab07964a756739519.ReactionStart += _OnReaction19eec15f46e2493ab07964a756739519_Proxy.OnEvent;
            _StartUserCode();
        }

        /// <summary>
        /// The reaction field is dereferenced, so this must follow a successful load and not
        /// repeat.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            Reaction19eec15f46e2493ab07964a756739519.ReactionStart -= _OnReaction19eec15f46e2493ab07964a756739519_Proxy.OnEvent;
            _OnReaction19eec15f46e2493ab07964a756739519_Proxy = null;
            _primitive = null;
            Reaction19eec15f46e2493ab07964a756739519 = null;
        }

        private void OnReaction19eec15f46e2493ab07964a756739519(object sender, EventArgs e)
        {
            try
            {
                {
                    // Each reaction inverts the flag, as the button script does.
                    AttributeValue temp1 = new AttributeValue(AttributeValue.TypeCode.Boolean);
                    // For example, if the flag reads false, true is stored and read back, then
                    // written to the binding.
                    temp1.AsBoolean = !IsLightPenSet;
                    IsLightPenSet = temp1.AsBoolean;
                }
            }
            catch (Exception exc)
            {
                // Any failure of the read or write is logged at warning level, and the event
                // continues normally.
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
