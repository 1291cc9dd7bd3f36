/*
 * Drives a rich-text display primitive that shows the bound Hi value and reports edits to the
 * alarm service. On load it resolves Hi and Param_UserName, looks up a transformation and a
 * reaction on the client, and routes their events through proxies to two handlers. On a
 * transformation, the displayed text is rebuilt from the current text and Hi. On a reaction start,
 * the input-field algorithm runs and then MySendEvent posts a message carrying Param_UserName.
 * _Stop removes both subscriptions using the same proxies.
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

namespace Krug9ba1c27dca6a4fe0a4c6d8731bdf5d00
{
    /// <summary>
    /// MarshalByRefObject lets a host in another application domain call this instance by
    /// reference.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText Client;
        private ScriptModule Module;
        /// <summary>
        /// Must be the same instance at subscription and at removal in _Stop; a new proxy would not
        /// match the registered handler.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
        /// <summary> Scripted object </summary> 
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
        /// <summary>
        /// Null if the argument engine has no binding for the GUID. Hi then reads a default value
        /// and drops writes.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Hi;
        private Krug.Tools.Binding.BoundValue _Param_UserName;
        #region Script properties
        /// <summary> Значение </summary> 
        public Single Hi
        {
            get
            {
                // When unbound, the getter returns the value of a new Single-typed AttributeValue.
                if (_Hi == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else 
                    return _Hi.GetValue().AsSingle;
            }
            set
            {
                // A write without a binding does nothing.
                if (_Hi != null)
                    _Hi.SetValue(new AttributeValue(value));
            }
        }
        /// <summary> Текст для сообщения </summary> 
        public String Param_UserName
        {
            get
            {
                // Uses the same unbound fallback with a String-typed AttributeValue.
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
        /// Set by _StartUserCode. It remains null if CreateOnClient threw, and MySendEvent then
        /// fails into its catch.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

        /// <summary>
        /// Reports the change for the browser's current node. Errors go to Trace rather than
        /// Log.System.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // A null browser or node raises an exception that the catch below handles, so
                // nothing is sent.
                Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
                // Nodes whose parent is a folder are skipped without sending anything.
                if (!node.Parent.IsFolder)
                {
                    string name = node.FullName;

                    // The text is Param_UserName, a period and a space, then a fixed sentence. For
                    // example, "Operator" yields "Operator. " plus that sentence.
                    AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Param_UserName));
                }
            }
            catch (Exception exc)
            {
                // Writes the time, the client's full name and the exception message, but not the
                // stack trace.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }
        #endregion User code
        /// <summary> Scripted method of the component. Called before start of the script. </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            // Assigned before the lookups, which read Module.ArgumentEngine.
            Module = module;
            Client = (RtfText)module.Client;
            // The cast throws InvalidCastException for any other engine type, and load then ends
            // before subscribing.
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19")); /// Значение ///
            _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159")); /// Текст для сообщения ///

            // Both proxies must exist before the subscriptions below use their OnEvent methods.
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnOnTransformationText);
            _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnReactiona14a85b171514523a0c4c496750cd933);           

            /// Scripted object
            _primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
            /// Событие при выполнении трансформаций значения(true) и цвета(false)
            Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
            Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
            // Until this subscription, transformations do not update the text.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
            // Runs after subscribing, and supplies the browser that MySendEvent reads.
            _StartUserCode();
        }
        /// <summary> Scripted method of the component. Called to stop the script </summary>
        public void _Stop()
        {
            // Stop code runs while the handlers are still attached.
            _StopUserCode();

            // A new EventHandler over the same proxy method equals the registered one, so removal
            // succeeds. The proxies are nulled only after this.
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
            // Releases the proxies and host objects held by this instance.
            _OnOnTransformationText_Proxy = null;
            _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reactiona14a85b171514523a0c4c496750cd933 = null;
        }
        /// <summary> Event handler for executing transformations </summary>
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            // If the call throws or returns null, a warning is logged and the displayed text stays
            // as it was.
            try
            {
                /// Событие при выполнении трансформаций
                InOutValuePairCollection _pairsCollection = new InOutValuePairCollection();
                // Transforms the current text using the bound Hi value, an empty pairs collection,
                // the client and a fixed GUID.
                string strValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(
                                            Client.Text, /* can be either string or AttributeValue */
                                            _Hi, /* can be either string or AttributeValue */
                                            _pairsCollection,
                                            Client,
                                            new Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
                // Overwrites the displayed text; the next transformation reads this new value.
                Client.Text = strValue.ToString(); /* Поле вывода */
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary> Event handler for reaction execution  </summary>
        private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
        {
            // MySendEvent runs only if the input field returns without throwing.
            try
            {
                /// Событие при запуске реакции 
                AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
                MySendEvent();
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        /// <summary>
        /// Catching everything keeps a failure in start code from aborting load.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                #region User code on start
                // If this throws, browser is left unassigned.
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
            // The region is empty. The catch keeps added code from stopping _Stop before the
            // handlers are removed.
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
