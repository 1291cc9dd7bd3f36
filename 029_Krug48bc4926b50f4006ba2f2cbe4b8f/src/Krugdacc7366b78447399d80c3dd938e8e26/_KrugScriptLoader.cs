/*
 * Runs a rich-text display bound to the Low value and reports edits to the alarm service. Load
 * binds Low and Param_UserName, finds a transformation and a reaction on the client, and
 * subscribes handlers to them through proxies. A transformation rebuilds the text from the current
 * text and Low. A reaction start runs the input-field algorithm and then MySendEvent. _Stop
 * detaches both handlers before releasing the references.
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

namespace Krugdacc7366b78447399d80c3dd938e8e26
{
    /// <summary>
    /// Derives from MarshalByRefObject, so cross-domain callers reach this instance by reference.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText Client;
        private ScriptModule Module;
        /// <summary>
        /// The same proxy must be used to subscribe and to unsubscribe; otherwise removal in _Stop
        /// would not find the handler.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy;
        /// <summary> Scripted object </summary> 
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction188817be4bb04962a6f2b1fa86a2c76d;
        /// <summary>
        /// Null when no binding exists for the GUID. Low then returns a default value and ignores
        /// writes.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Low;
        private Krug.Tools.Binding.BoundValue _Param_UserName;
        #region Script properties
        /// <summary> Значение </summary> 
        public Single Low
        {
            get
            {
                // When unbound, the getter yields the content of a new Single-typed AttributeValue
                // instead of throwing.
                if (_Low == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else 
                    return _Low.GetValue().AsSingle;
            }
            set
            {
                // The write is skipped when the argument is unbound.
                if (_Low != null)
                    _Low.SetValue(new AttributeValue(value));
            }
        }
        /// <summary> Текст для сообщения </summary> 
        public String Param_UserName
        {
            get
            {
                // Falls back to a new String-typed AttributeValue when no binding exists.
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
        /// Filled in by _StartUserCode. If that creation failed, it stays null and MySendEvent
        /// throws into its own catch.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

        /// <summary>
        /// Posts an alarm-service message for the browser's node. Any failure is written to Trace,
        /// not to Log.System.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // A null browser, node or parent is caught below, and no message is sent.
                Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
                // Sends nothing when the node's parent is a folder.
                if (!node.Parent.IsFolder)
                {
                    string name = node.FullName;

                    // Fully qualified because this file has no using directive for the
                    // AlarmServiceInterfaces namespace. The message is Param_UserName, then ". ",
                    // then a fixed sentence.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Param_UserName));
                }
            }
            catch (Exception exc)
            {
                // Logs the time, the client's full name and the exception message only.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }
        #endregion User code
        /// <summary> Scripted method of the component. Called before start of the script. </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            // Must come first, because the argument lookups below read Module.ArgumentEngine.
            Module = module;
            Client = (RtfText)module.Client;
            // The cast throws InvalidCastException if the engine is of another type, and load then
            // ends before any subscription.
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("328ee32e-4b3c-4339-bdbc-aa012be4c46d")); /// Значение ///
            _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6ec84b5c-331a-49a8-8ffb-36362bdce659")); /// Текст для сообщения ///

            // The proxies are created before the subscriptions below use their OnEvent methods.
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnOnTransformationText);
            _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnReaction188817be4bb04962a6f2b1fa86a2c76d);           

            /// Scripted object
            _primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
            /// Событие при выполнении трансформаций значения(true) и цвета(false)
            Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction188817be4bb04962a6f2b1fa86a2c76d = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reaction188817be4bb04962a6f2b1fa86a2c76d");
            // After this line, each transformation calls OnOnTransformationText.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart += new EventHandler(_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent);
            // Creates the browser after subscribing; MySendEvent depends on it.
            _StartUserCode();
        }
        /// <summary> Scripted method of the component. Called to stop the script </summary>
        public void _Stop()
        {
            // User stop code runs before the handlers are detached.
            _StopUserCode();

            // A new delegate over the same proxy method is equal to the registered one, so it
            // detaches. The proxies are nulled only afterwards.
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart -= new EventHandler(_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = null;
            // Drops references so this instance stops holding the host objects.
            _primitive = null;
            Transformation_Text = null;
            Reaction188817be4bb04962a6f2b1fa86a2c76d = null;
        }
        /// <summary> Event handler for executing transformations </summary>
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            // A throw, or a null result reaching ToString, is logged as a warning, and the text is
            // left unchanged.
            try
            {
                /// Событие при выполнении трансформаций
                InOutValuePairCollection _pairsCollection = new InOutValuePairCollection();
                // Transforms the current text with the bound Low value, an empty pairs collection,
                // the client and a fixed GUID.
                string strValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(
                                            Client.Text, /* can be either string or AttributeValue */
                                            _Low, /* can be either string or AttributeValue */
                                            _pairsCollection,
                                            Client,
                                            new Guid("b2f37bd7-bc9f-42bd-85b9-141e366d391c"));
                // Replaces the displayed text; later transformations start from this value.
                Client.Text = strValue.ToString(); /* Text field */
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary> Event handler for reaction execution  </summary>
        private void OnReaction188817be4bb04962a6f2b1fa86a2c76d(object sender, EventArgs e)
        {
            // If the input field throws, MySendEvent is not called.
            try
            {
                /// Событие при запуске реакции 
                AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("ea0e65b7-fab8-4b52-9d80-7ac9b91ff501"));
                MySendEvent();
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary>
        /// The catch keeps a failing start hook from aborting load.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                #region User code on start
                // If this throws, browser stays null and every later MySendEvent fails into its
                // catch.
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
            // The region is empty. The catch keeps added code from preventing _Stop from detaching
            // the handlers.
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
