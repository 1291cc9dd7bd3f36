/*
 * Binds a script to an RtfText primitive so that its text is recomputed on each transformation and
 * an alarm event is sent when its reaction starts. On load it resolves two bound arguments by GUID
 * and finds the Transformation and Reaction event sources on the client. It attaches a handler to
 * each through an EventProxy and then creates an ObjectModelBrowser. The transformation handler
 * rebuilds the text from the current text and the LowLow binding. The reaction handler runs an
 * input field on the client and then sends a simple alarm event carrying the user name.
 * _KrugScriptLoad must run before any handler fires, and _Stop detaches both handlers before
 * dropping the proxies.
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


namespace Krug26a8ca1c6b074362bf1c6ee1a8c3d7fe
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
        /// Wraps OnOnTransformationText; the same instance is used to subscribe in _KrugScriptLoad
        /// and to unsubscribe in _Stop, so it must stay set between the two calls.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        /// <summary>
        /// Wraps the reaction handler and is kept for the same subscribe and unsubscribe pairing as
        /// the transformation proxy.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction1b15dfb6231a48559324018db4a953c0_Proxy;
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
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction1b15dfb6231a48559324018db4a953c0;
        /// <summary>
        /// Binding for the LowLow argument, looked up by GUID at load; the property below falls
        /// back to a default while this is still null.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _LowLow;
        public float LowLow
        {
            get
            {
                // When unbound, the getter returns AsSingle of a new Single-typed AttributeValue,
                // so a read before load does not throw.
                if (_LowLow == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _LowLow.GetValue().AsSingle;
            }
            set
            {
                // A write to an unbound LowLow is silently dropped.
                if (_LowLow != null)
                    _LowLow.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Binding for the user name; read only through Param_UserName when the alarm message is
        /// built.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Param_UserName;
        public string Param_UserName
        {
            get
            {
                // When unbound, the getter returns AsString of a fresh String-typed AttributeValue
                // instead of reading a binding.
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
        /// Set by _StartUserCode and read by MySendEvent. It stays null if CreateOnClient threw,
        /// and MySendEvent's first use of it then throws into its own catch.
        /// </summary>
        private ObjectModelBrowser browser;
        /// <summary>
        /// Sends a simple alarm event naming the user who changed the low limit; the click calls it
        /// after the input field.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // The event is sent only when the browser node's parent is not a folder. A null
                // node or parent throws and is traced below.
                if (node.Parent.IsFolder == false)
                {
                    string section = node.FullName;
                    // The user name is placed before a fixed text: with Param_UserName "Operator1"
                    // the message becomes "Operator1. Изменена нижняя предаварийная граница.".
                    string message = String.Format("{0}. Изменена нижняя предаварийная граница.", Param_UserName);
                    AlarmServiceHelper.SendSimpleEvent(Client, section, 3, 500, message);
                }
            }
            catch (Exception Ex)
            {
                // Failures are written through Trace.WriteLine as "time - client full
                // name::message" rather than through Log.System, so they never reach the reaction
                // handler's catch.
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
            // Module is stored first because both argument lookups below read
            // Module.ArgumentEngine.
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            // The argument engine is cast to ArgumentEngineWithBoundValues, and each argument is
            // fetched by its fixed GUID. A failed cast throws out of load before any handler is
            // attached.
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("61cff1ea-9c12-4abe-841e-3e5b84867cf2"));
            _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("04eb6232-fd44-43cc-8913-3a6ad2898e75"));
            // Proxies are built before subscribing because the handlers added below are the
            // proxies' OnEvent methods, not the private methods directly.
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
            _OnReaction1b15dfb6231a48559324018db4a953c0_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction1b15dfb6231a48559324018db4a953c0);
            // Event sources are found on the client by name and cast to their expected types; a
            // type mismatch aborts load here.
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction1b15dfb6231a48559324018db4a953c0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction1b15dfb6231a48559324018db4a953c0");
            Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction1b15dfb6231a48559324018db4a953c0.ReactionStart += new System.EventHandler(_OnReaction1b15dfb6231a48559324018db4a953c0_Proxy.OnEvent);
            // Runs last, once the arguments and handlers are in place; it creates the browser that
            // MySendEvent reads.
            _StartUserCode();
        }
        /// <summary>
        /// Действия при остановке клиента.
        /// </summary>
        public void _Stop()
        {
            // User stop code runs while both handlers are still attached.
            _StopUserCode();
            // Removal matches the delegate added at load because a new delegate to the same
            // proxy's OnEvent compares equal. For that reason the proxies are nulled only after
            // this point.
            Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction1b15dfb6231a48559324018db4a953c0.ReactionStart -= new System.EventHandler(_OnReaction1b15dfb6231a48559324018db4a953c0_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReaction1b15dfb6231a48559324018db4a953c0_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction1b15dfb6231a48559324018db4a953c0 = null;
        }
        private void OnOnTransformationText(object sender, System.EventArgs e)
        {
            try
            {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection arguments = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                // The current text, the LowLow binding itself (not its float value), an empty
                // argument collection and a fixed GUID go to FunctionExpressionDiscret, and the
                // returned string replaces the client's text.
                string newValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _LowLow, arguments, Client, new System.Guid("2b949ebb-e6c0-4c7c-a004-7d66f0fa11d6"));
                Client.Text = newValue.ToString();
            }
            catch (System.Exception ex)
            {
                // On failure the text keeps its previous value and a warning with event id 0 is
                // logged.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        private void OnReaction1b15dfb6231a48559324018db4a953c0(object sender, System.EventArgs e)
        {
            try
            {
                // The input field step runs first. If it throws, MySendEvent is skipped and only
                // the warning is logged.
                Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new System.Guid("0e75cf15-47eb-4f7d-a3e4-e6b51e918dee"));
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
