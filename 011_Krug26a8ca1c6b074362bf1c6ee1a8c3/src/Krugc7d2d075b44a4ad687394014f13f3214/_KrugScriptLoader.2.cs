/*
 * Binds a script to an RtfText primitive and rewrites its text on each transformation. On load it
 * resolves the UserName1 binding by GUID, finds the Transformation_Text event source on the client
 * and subscribes through an EventProxy. _Stop detaches that handler before clearing the
 * references. Each OnTransformation passes the current text and the UserName1 binding to
 * FunctionExpressionDiscret, stores the result as the new text and logs any failure as a warning.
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
using Krug.ObjectModel.AlarmServiceInterfaces;


namespace Krug26a8ca1c6b074362bf1c6ee1a8c3.Krugc7d2d075b44a4ad687394014f13f3214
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
        /// The same proxy instance is used for both += at load and -= at stop, so it must stay set
        /// until the handler is removed.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        /// <summary>
        /// Текстовая строка.
        /// </summary>
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        /// <summary>
        /// тест Дисретные значения
        /// </summary>
        private Krug.GraphicEngine.Transformation Transformation_Text;
        /// <summary>
        /// Binding for the UserName1 argument, fetched by GUID at load; it is null until then.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Param_UserName1;
        public string Param_UserName1
        {
            get
            {
                // When unbound, the getter returns AsString of a new String-typed AttributeValue
                // rather than failing.
                if (_Param_UserName1 == null)
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else
                    return _Param_UserName1.GetValue().AsString;
            }
            set
            {
                // A write to an unbound UserName1 is silently dropped.
                if (_Param_UserName1 != null)
                    _Param_UserName1.SetValue(new AttributeValue(value));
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
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            // Requires Module to be set, since the lookup goes through Module.ArgumentEngine cast
            // to ArgumentEngineWithBoundValues.
            _Param_UserName1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1cb9a088-1d86-4ce4-b18c-957e648332d2"));
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
            // Event sources are found on the client by name and cast; a type mismatch throws
            // before the handler is attached.
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            // The handler is the proxy's OnEvent, so the proxy has to be created before this
            // subscription.
            Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _StartUserCode();
        }
        /// <summary>
        /// Действия при остановке клиента.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // Removal matches because a new delegate to the same proxy's OnEvent equals the one
            // added at load; the proxy is nulled only afterwards.
            Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        private void OnOnTransformationText(object sender, System.EventArgs e)
        {
            try
            {
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection arguments = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                // The current text, the UserName1 binding itself, an empty argument collection and
                // a fixed GUID go to FunctionExpressionDiscret, and the returned string replaces
                // the client's text.
                string newValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Param_UserName1, arguments, Client, new System.Guid("e850b8f2-94e3-4ec2-9eb6-a2ecfd294849"));
                Client.Text = newValue.ToString();
            }
            catch (System.Exception ex)
            {
                // On failure the text stays unchanged and a warning with event id 0 is logged.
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
