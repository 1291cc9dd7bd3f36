/*
 * Runs the script for a rich-text display primitive. On load it binds two script arguments, HiHi
 * and Param_UserName, looks up a transformation and a reaction on the host object, and subscribes
 * handlers to them through event proxies. Each transformation rebuilds the displayed text from the
 * current text and the bound HiHi value. Each reaction start runs the input-field algorithm and
 * then sends an alarm-service event carrying Param_UserName. _KrugScriptLoad must run before any
 * handler can fire, and _Stop removes the same subscriptions. Handler failures are logged as
 * warnings and do not reach the host.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Resources;
using Krug.GraphicEngine.Resources.Bitmaps;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Maths;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Animations;
using Krug.GraphicEngine.Algorithms.CurveTrend;
using Krug.GraphicEngine.Algorithms.DataExchange;
using Krug.GraphicEngine.Algorithms.ConstantSource;
using Krug.GraphicEngine.Algorithms.FunctionKeys;
using Krug.GraphicEngine.Algorithms.ManualControl;
using Krug.GraphicEngine.Algorithms.AlarmHandling;
using Krug.GraphicEngine.Algorithms.ExchangeData;
using Krug.GraphicEngine.Engine;
using Krug.Communication;
using Krug.Diagnostics;
using Krug.Tools.Resources;
using log4net;

#region User using
using Krug.ObjectModel.AlarmServiceInterfaces;
#endregion //User using

namespace Krug48bc4926b50f4006ba2f2cbe4b8f2c4c
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, a host in another application domain reaches
    /// this single instance by reference rather than through a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The host primitive the script runs on, cast to RtfText. It is the text source and target
        /// for the transformation, and the context for the browser and the alarm event.
        /// </summary>
        private RtfText Client;
        private ScriptModule Module;
        /// <summary>
        /// The transformation handler is subscribed through this proxy's OnEvent rather than
        /// directly, and _Stop needs the same proxy instance to remove that subscription.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
        /// <summary> Scripted object </summary> 
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
        /// <summary>
        /// Stays null when GetBoundValue finds no binding. The HiHi property then reads a default
        /// value and ignores writes.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _HiHi;
        private Krug.Tools.Binding.BoundValue _Param_UserName;
        #region Script properties
        /// <summary> Value </summary> 
        public Single HiHi
        {
            get
            {
                // When unbound, the getter returns the value of a freshly created Single-typed
                // AttributeValue instead of failing on a null reference.
                if (_HiHi == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else 
                    return _HiHi.GetValue().AsSingle;
            }
            set
            {
                // Writes to an unbound argument are dropped without an error.
                if (_HiHi != null)
                    _HiHi.SetValue(new AttributeValue(value));
            }
        }
        /// <summary> Text for message </summary> 
        public String Param_UserName
        {
            get
            {
                // Uses the same fallback as HiHi, here with a new String-typed AttributeValue.
                if (_Param_UserName == null)
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else 
                    return _Param_UserName.GetValue().AsString;
            }
            set
            {
                if (_Param_UserName != null)
                    _Param_UserName.SetValue(new AttributeValue(value));
            }
        }
        #endregion Script properties
        #region User code
        /// <summary>
        /// Assigned in _StartUserCode. If that creation throws, it stays null and MySendEvent fails
        /// into its own catch.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;        

        /// <summary>
        /// Reports the change of the upper emergency limit to the alarm service; the click's reaction
        /// calls it after the input field.
        /// </summary>
        private void MySendEvent()
        {
            // A null browser, Node or Parent raises an exception that is caught below, so no event
            // is sent.
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;

                // An event is sent only when the node's parent is not a folder; otherwise the
                // method returns quietly.
                if (!node.Parent.IsFolder)
                {
                    string name = node.FullName;

                    // The message is Param_UserName followed by a fixed sentence. For example,
                    // "Operator" produces "Operator. " and then that sentence. The numeric
                    // arguments are passed unchanged.
                    AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Param_UserName));
                }
            }
            catch (Exception exc)
            {
                // Errors here go to System.Diagnostics.Trace, not Log.System, formatted as "time -
                // client full name::message"; only the message is kept, not the stack trace.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }
        #endregion User code
        /// <summary> Scripted method of the component. Called before start of the script. </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            // Module must be set first, because the two argument lookups below read
            // Module.ArgumentEngine.
            Module = module;
            Client = (RtfText)module.Client;
            // If the engine is not an ArgumentEngineWithBoundValues, this cast throws
            // InvalidCastException. Load then stops before any event is subscribed.
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e")); /// Value /// 
            _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f")); /// Text for message ///

            // The proxies are created before the subscriptions below, which pass their OnEvent
            // methods.
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnOnTransformationText);
            _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnReaction733956c041684465894f0fa9a6c54ca0);           

            /// Scripted object
            _primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
            /// Событие при выполнении трансформаций значения(true) и цвета(false)
            Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
            // From this point on, each transformation of the text calls OnOnTransformationText.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
            // Runs after the subscriptions and creates the browser that MySendEvent depends on.
            _StartUserCode();
        }
        /// <summary> Scripted method of the component. Called to stop the script </summary>
        public void _Stop()
        {
            // User stop code runs while both subscriptions are still in place.
            _StopUserCode();

            // Removal works with a new EventHandler because delegates compare equal by target and
            // method. For that reason the proxies are cleared only after both removals.
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
            // Clears the references so this instance no longer holds the proxies or the host
            // objects.
            _OnOnTransformationText_Proxy = null;
            _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction733956c041684465894f0fa9a6c54ca0 = null;
        }
        /// <summary> Event handler for executing transformations </summary>
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            // Any exception, including ToString on a null result, is logged as a warning and
            // leaves Client.Text unchanged.
            try
            {
                /// Event for executing transformations
                InOutValuePairCollection _pairsCollection = new InOutValuePairCollection();
                // Takes the current displayed text and the bound HiHi value, together with an
                // empty pairs collection, the client and a fixed GUID.
                string strValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(
                                            Client.Text, /* can be either string or AttributeValue */
                                            _HiHi, /* can be either string or AttributeValue */
                                            _pairsCollection,
                                            Client,
                                            new Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
                // Assigning the result replaces the whole displayed text, which becomes the input
                // for the next transformation.
                Client.Text = strValue.ToString(); /* Поле вывода */
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary> Event handler for reaction execution  </summary>
        private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
        {
            // The input field runs first. If it throws, MySendEvent is skipped and only a warning
            // is logged.
            try
            {
                /// Event on reaction start 
                AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
                MySendEvent();
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary>
        /// Both user hooks catch every exception, so added code cannot abort load or stop partway
        /// through.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                #region User code on start
                // Binds the browser to this Client. If the call throws, browser keeps its previous
                // value.
                browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
                #endregion User code on start
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        private void _StopUserCode()
        {
            // The region is empty. The try/catch keeps any stop code added here from preventing
            // _Stop from removing the handlers.
            try
            {
                #region User code on stop
                #endregion User code on stop
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}
