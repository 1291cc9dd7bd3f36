/*
 * Makes a rectangle primitive react to three Reaction objects looked up by name on a
 * ScriptModule's Client. Loading stores the module, wraps each handler in an EventProxy, resolves
 * the rectangle and the three reactions, and subscribes each proxy to its reaction's ReactionStart
 * event before running the start hook. Two handlers set the rectangle's line colour; the third
 * builds a presentation locator from a serialized string and passes it with the rectangle to
 * AlgorithmCrossing.FunctionExpression. _Stop reverses this: it runs the stop hook, unsubscribes
 * through the same proxies, then clears proxies and references. Each handler logs its exceptions
 * as warnings.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.Tools.Scripting;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.HistoricalService;

namespace Torvolia
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private ScriptModule Module;

        /// <summary>
        /// Each proxy is created once per load and kept in a field because _Stop must remove the
        /// very handler it added; delegate removal matches on target and method, so unsubscribing
        /// through a different proxy instance would leave the original subscription in place.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction5231606f2d264c4287edea0927021ea5_Proxy;

        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        /// <summary>
        /// Reaction sources resolved by name in _KrugScriptLoad; each one's ReactionStart event
        /// drives the handler whose name carries the same suffix.
        /// </summary>
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction5231606f2d264c4287edea0927021ea5;
        #endregion

        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;

            // The proxies must exist before the subscriptions below, since each += reads the
            // proxy's OnEvent method.
            this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(this.OnReaction1e63e83a5fe048feb12ce03678e4d101));
            this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(this.OnReaction4d7379182f2f4807a02dcfa303956ab7));
            this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(this.OnReaction5231606f2d264c4287edea0927021ea5));

            this._primitive = (Krug.GraphicEngine.Primitives.Rectangle)this.Module.Client.GetEventSourceInstance("_primitive");
            // Each lookup uses the field's own name as the key; if one returns an object that is
            // not a Reaction, the cast throws while no subscription has been made yet.
            this.Reaction1e63e83a5fe048feb12ce03678e4d101 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
            this.Reaction4d7379182f2f4807a02dcfa303956ab7 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");
            this.Reaction5231606f2d264c4287edea0927021ea5 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)this.Module.Client.GetEventSourceInstance("Reaction5231606f2d264c4287edea0927021ea5");
            // Subscriptions come after all lookups, so a failed lookup leaves no handler attached,
            // and the start hook runs only once all three are attached.
            this.Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += new EventHandler(this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
            this.Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += new EventHandler(this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
            this.Reaction5231606f2d264c4287edea0927021ea5.ReactionStart += new EventHandler(this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy.OnEvent);
            this._StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs first, while the reactions are still subscribed and the
            // references still set.
            this._StopUserCode();

            //*****Unsubscribe events*****
            this.Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= new EventHandler(this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
            this.Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= new EventHandler(this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
            this.Reaction5231606f2d264c4287edea0927021ea5.ReactionStart -= new EventHandler(this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy.OnEvent);
            // Proxies are cleared only after the removals above; nulling them first would make
            // each -= line build its delegate from a null field and throw.
            this._OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
            this._OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
            this._OnReaction5231606f2d264c4287edea0927021ea5_Proxy = null;
            this._primitive = null;

            this.Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
            this.Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
            this.Reaction5231606f2d264c4287edea0927021ea5 = null;
        }

        void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender, System.EventArgs e)
        {
            try
            {
                // Alpha 255 makes the colour fully opaque; the remaining three arguments are the
                // red, green and blue components.
                this.Client.LineColor = Color.FromArgb(
                    255, 
                    229, 
                    151, 
                    0);
            }
            catch (Exception ex)
            {
                // Logging instead of rethrowing keeps a failure in this handler inside it, rather
                // than returning it to the code that raised the event.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender, System.EventArgs e)
        {
            try
            {
                // This follows the same pattern as the first handler with a different opaque
                // colour, so the outline shows which of the two reactions fired last.
                this.Client.LineColor = Color.FromArgb(
                    255, 
                    0, 
                    60, 
                    116);
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        void OnReaction5231606f2d264c4287edea0927021ea5(object sender, System.EventArgs e)
        {
            try
            {
                // The locator is rebuilt from the stored string each time the handler runs; any
                // exception here skips the FunctionExpression call and is logged by the catch
                // below.
                PresentationLocator locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(
                    "AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuMy4zMDgxLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACmAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzBb0JDQvdCw0LvQuNGC0LjRh9C10YHQutC40Lkg0YLRgNC10L3QtF0GBAAAACXQkNC90LDQu9C40YLQuNGH0LXRgdC60LjQuSDRgtGA0LXQvdC0CQUAAAAFBQAAAC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yBgAAAAhQYXRoVHlwZQhIaW50UGF0aA1Qcm9qZWN0SXRlbUlkBlRyZWVJZApUcmVlTm9kZUlkDFJlbGF0aXZlUGF0aAABAwMDAQgLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQLU3lzdGVtLkd1aWQCAAAAAQAAAAYGAAAAf9CR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");

                // The rectangle, the event arguments and the locator cast to Locator are forwarded
                // together with fixed values. These are behaviour 3, three Guids built from the
                // same literal, a 200,200 point and an 800 by 600 size. The rest are two
                // serialized strings, an empty string and four flags, of which only the third is
                // true.
                Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(
                    Client, 
                    (Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior)3,
                    new Guid("00000000-0000-0000-0000-000000000000"),
                    new Guid("00000000-0000-0000-0000-000000000000"),
                    new Guid("00000000-0000-0000-0000-000000000000"),
                    (Krug.Tools.Binding.Locator)locator,                    
                    new Point(200, 200),
                    new Size(800, 600),
                    e,
                    "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==",                    
                    false,
                    false,
                    true,
                    false,
                    @"",
                    @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// The start hook is called last in _KrugScriptLoad, after the three subscriptions, and its
        /// exceptions are logged rather than rethrown.
        /// </summary>
        void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}
