/*
 * Runs one script for a Rectangle client: while light-pen mode is on, each reaction start pushes
 * the current draw time forward by half the time window. _KrugScriptLoad must run first. It stores
 * the module, resolves three bound values by GUID from the argument engine, subscribes a proxied
 * handler to the reaction's ReactionStart event, and then runs the start hook. _Stop undoes this
 * in reverse order: it runs the stop hook, unsubscribes, and clears the references. The three
 * properties read and write the shared bound values instead of holding local state.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Simple;
using Krug;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Reactions;
using Arg = Krug.Tools.AttributeValue;
using ArgType = Krug.Tools.AttributeValue.TypeCode;
namespace Krugb1726efecff84bea8cbb53aaeee079b0
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a host in another application domain call the loader
    /// through a proxy rather than through a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Rectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
        private Rectangle _primitive;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
        private Krug.Tools.Binding.BoundValue _IsLightPenMode;
        public bool IsLightPenMode
        {
            // When a GUID did not resolve to a bound value, reads fall back to a fresh Arg of the
            // matching type and writes are dropped, rather than dereferencing null.
            get { return _IsLightPenMode != null ? _IsLightPenMode.GetValue().AsBoolean : new Arg(ArgType.Boolean).AsBoolean; }
            set { if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new Krug.Tools.AttributeValue(value)); }
        }
        private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
        public System.DateTime CurrentDrawTime
        {
            get { return _CurrentDrawTime != null ? _CurrentDrawTime.GetValue().AsDateTime : new Arg(ArgType.DateTime).AsDateTime; }
            set { if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new Krug.Tools.AttributeValue(value)); }
        }
        private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
        public object TimeWindowWidth
        {
            get { return _TimeWindowWidth != null ? _TimeWindowWidth.GetValue().AsObject : new Arg(ArgType.Object).AsObject; }
            set { if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new Krug.Tools.AttributeValue(value)); }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Rectangle)module.Client;
            _IsLightPenMode = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
            _CurrentDrawTime = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
            _TimeWindowWidth = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
            // The proxy is kept in a field so that _Stop removes the handler built from this same
            // instance. A handler built from a new proxy would not match, and the old one would
            // stay attached.
            this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
            this._primitive = (Rectangle)module.Client.GetEventSourceInstance("_primitive");
            this.Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
            this.Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // This line relies on _KrugScriptLoad having run first. Otherwise the reaction field
            // is null and this line throws NullReferenceException.
            this.Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
            this._OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
            this._primitive = null;
            this.Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
        }
        private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e)
        {
            try
            {
                if (IsLightPenMode)
                {
                    DateTime drawTime = CurrentDrawTime;
                    // Integer division halves the window in ticks and truncates odd counts. A
                    // 10-minute window moves the draw time forward 5 minutes, and a 3-tick window
                    // moves it 1 tick. The unbox to TimeSpan throws if the window holds another
                    // type or null, and AddTicks throws past the DateTime range. The catch logs
                    // either case as a warning and leaves the time unchanged.
                    CurrentDrawTime = drawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks / 2);
                }
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Exceptions from code placed in the start and stop hooks are logged as warnings instead
        /// of escaping into the load or stop sequence.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
    }
}
