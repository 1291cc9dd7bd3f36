/*
 * Binds a script to an RtfText primitive that shows a parameter description and reports edits to
 * it. On load it resolves the Description and user name bindings by GUID, finds the Transformation
 * and Reaction event sources on the client and attaches handlers through EventProxy objects. It
 * then creates an ObjectModelBrowser. A transformation rebuilds the text from the current text and
 * the Description binding. A reaction start runs an input field on the client and then sends a
 * simple alarm event naming the user. _Stop detaches both handlers before clearing the references.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Krug.Tools;

using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.TypeEditor;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krugee022b120c5e4168a43e47f52ece05e7
{
    /// <summary>
    /// Загрузчик для скрипта. Не удалять никогда!!! 
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Ссылка на примитив, к которому привязан скрипт.
        /// </summary>
        private Krug.GraphicEngine.Primitives.RtfText Client;
        /// <summary>
        /// Провайдер для доступа к аргументам скрипта.
        /// </summary>
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// Wraps OnOnTransformationText; it is used both to subscribe at load and to unsubscribe at
        /// stop, so it must not be replaced in between.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        /// <summary>
        /// Reaction proxy, kept for the same subscribe and unsubscribe pairing as the
        /// transformation proxy.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy;
        /// <summary>
        /// Текстовая строка.
        /// </summary>
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        /// <summary>
        /// тест Дисретные значения
        /// </summary>
        private Krug.GraphicEngine.Transformation Transformation_Text;
        /// <summary>
        /// событие
        /// </summary>
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction9b5e99fc09644acea82b020ecd4d7326;
        /// <summary>
        /// Binding for the Description argument, looked up by GUID at load and also passed directly
        /// to the text transformation.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Description;
        public string Description
        {
            get
            {
                // When unbound, the getter returns AsString of a fresh String-typed AttributeValue
                // instead of reading a binding.
                if (_Description == null)
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else
                    return _Description.GetValue().AsString;
            }
            set
            {
                // A write to an unbound Description is silently dropped.
                if (_Description != null)
                    _Description.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Binding for the user name; used only in the alarm message.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Param_UserName;
        public string Param_UserName
        {
            get
            {
                // Same fallback as Description: a default String AttributeValue while the binding
                // is null.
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
        /// <summary>
        /// Created in _StartUserCode and stays null if creation threw; MySendEvent then throws on
        /// its first use and traces the failure.
        /// </summary>
        private ObjectModelBrowser browser;
        /// <summary>
        /// Sends a simple alarm event naming the user who changed the description; the click calls it
        /// after the input field.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // The event is sent only when the node's parent is not a folder; a null node or
                // parent ends in the catch below.
                if (node.Parent.IsFolder == false)
                {
                    // Section is the node's own full name, as in the low limit script.
                    string section = node.FullName;
                    // With Param_UserName "Operator1", the message reads "Operator1. Изменено
                    // описание параметра.".
                    string message = String.Format("{0}. Изменено описание параметра.", Param_UserName);
                    AlarmServiceHelper.SendSimpleEvent(Client, section, 3, 500, message);
                }
            }
            catch (Exception Ex)
            {
                // Failures go to Trace.WriteLine as "time - client full name::message" and are not
                // rethrown, so the reaction handler never logs them.
                Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, Ex.Message));
            }
        }
        /// <summary>
        /// Точка начала работы скриптового модуля.
        /// Метод вызывается после загрузки XML-описания базовой схемы,
        /// регистрации примитива.
        /// </summary>
        /// <param name="module"></param>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Stored first because the argument lookups below go through Module.ArgumentEngine.
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            // A failed cast to ArgumentEngineWithBoundValues throws out of load before any handler
            // is attached.
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18cbb235-ef0e-43f7-820f-e8446c37248f"));
            _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("f8efee27-1ebf-4c05-8504-86ce18d7f1c4"));
            // Proxies must exist before the subscriptions below, which attach the proxies' OnEvent
            // methods.
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
            _OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction9b5e99fc09644acea82b020ecd4d7326);
            // Each event source is found on the client by name and cast to its expected type; a
            // mismatch aborts load.
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction9b5e99fc09644acea82b020ecd4d7326 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction9b5e99fc09644acea82b020ecd4d7326");
            Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction9b5e99fc09644acea82b020ecd4d7326.ReactionStart += new System.EventHandler(_OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy.OnEvent);
            // Runs after both handlers are attached and creates the browser used by MySendEvent.
            _StartUserCode();
        }
        /// <summary>
        /// Действия при остановке клиента.
        /// </summary>
        public void _Stop()
        {
            // User stop code runs while both handlers are still attached.
            _StopUserCode();
            // A new delegate to the same proxy's OnEvent equals the one added at load, so this
            // removes it. The proxies are cleared only after both removals.
            Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction9b5e99fc09644acea82b020ecd4d7326.ReactionStart -= new System.EventHandler(_OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction9b5e99fc09644acea82b020ecd4d7326 = null;
        }
        private void OnOnTransformationText(object sender, System.EventArgs e)
        {
            try
            {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection arguments = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                // The current text, the Description binding itself, an empty argument collection
                // and a fixed GUID go to FunctionExpressionDiscret, and the returned string
                // becomes the client's text.
                string newValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Description, arguments, Client, new System.Guid("d07fc476-c3e6-40bd-9466-8e9bb21ca3c5"));
                Client.Text = newValue.ToString();
            }
            catch (System.Exception ex)
            {
                // On failure the text keeps its previous value and a warning with event id 0 is
                // logged.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        private void OnReaction9b5e99fc09644acea82b020ecd4d7326(object sender, System.EventArgs e)
        {
            try
            {
                // The input field runs first. If it throws, no alarm event is sent.
                Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new System.Guid("ed112458-fbb1-4fa0-b717-3bdac9f6c01c"));
                MySendEvent();
            }
            catch (System.Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Действия при запуске клиента
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                // The browser is bound to this client; if creation fails, only a warning is logged
                // and load still completes.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception Ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, Ex);
            }
        }
        /// <summary>
        /// Действия при остановке клиента
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, Ex);
            }
        }
    }
}
