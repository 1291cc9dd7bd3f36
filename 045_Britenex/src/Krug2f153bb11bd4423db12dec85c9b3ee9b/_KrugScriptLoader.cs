/*
 * Runs a script attached to a Group primitive and reacts to two Reaction components found on it by
 * name. On load, the script resolves the bound argument value ТЗ by its Guid and wraps each
 * handler in its own EventProxy. It then subscribes each proxy to the ReactionStart event of one
 * Reaction. One handler writes 3 into ТЗ. The other builds a PresentationLocator from an embedded
 * encoded string and passes it, with Client and the event args, to
 * AlgorithmCrossing.FunctionExpression. _KrugScriptLoad must run before _Stop, because _Stop
 * unsubscribes through the proxy and Reaction fields that load fills in.
 */
using System;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.TimeOut;
using Krug.Tools.Binding;
using Krug.Tools;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms;
using Krug.SCADA.Core.Desktops;
using Krug.ObjectModel.Binding;
using System.Drawing;
using Krug.GraphicEngine.Algorithms.Functions.PrimitiveFunctions;
using Krug.GraphicEngine.Algorithms.Functions;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Functions.TransformationFunctions;

namespace Krug2f153bb11bd4423db12dec85c9b3ee9b
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, an instance can be used across
    /// application domain boundaries through a proxy instead of being copied.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        // Координатор скрипта
        private Group Client = null;
        // Модуль скрипта
        private ScriptModule Module = null;
        // Оболочки для событий
        private EventProxy _OnReaction30790e152d5c4aefae22bd60e52467ce_Proxy = null;
        /// <summary>
        /// Each proxy is kept in a field so that _Stop unsubscribes the same proxy's OnEvent that
        /// was subscribed. Delegate equality compares target and method, so a new proxy would leave
        /// the old handler attached.
        /// </summary>
        private EventProxy _OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5_Proxy = null;
        
        // Поля для хранения использованных в скрипте компонент рабочей области
        private Group _primitive = null;
        /// <summary>
        /// Each Reaction field is set only by the name lookup in _KrugScriptLoad and is null before
        /// load and after _Stop.
        /// </summary>
        private Reaction Reaction30790e152d5c4aefae22bd60e52467ce = null;
        private Reaction Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5 = null;
        // Поля для хранения значений аргументов
        private BoundValue _ТЗ = null;
        
        // Свойства для значений аргументов
        public double ТЗ
        {
            get 
            {
                // With no bound value, the getter returns AsDouble of a new Double AttributeValue,
                // so readers get that type's default instead of a NullReferenceException.
                if (_ТЗ == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                else return _ТЗ.GetValue().AsDouble; 
            }
            // Writes are dropped without notice when nothing is bound, so setting ТЗ before load
            // or without a binding changes nothing.
            set{ if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value));}
        }
        
        // Точка входа
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // Nothing in _KrugScriptLoad is wrapped in try, so a failed cast here propagates out
            // before any proxy is created or event subscribed.
            Client = (Group)module.Client;
            // Получить ссылки на привязанные к аргументам значения
            _ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4c7b1545-dcc6-4aaa-b4eb-41a1d902f705"));
            // Создать оболочки для событий
            _OnReaction30790e152d5c4aefae22bd60e52467ce_Proxy = new EventProxy(OnReaction30790e152d5c4aefae22bd60e52467ce);
            // Both proxies must exist before the subscriptions below, which read their OnEvent
            // members.
            _OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5_Proxy = new EventProxy(OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5);
            
            // Получить компоненту рабочей области
            _primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");
            // Each cast throws if the named instance has another type. If the lookup yields null,
            // the subscription below throws NullReferenceException.
            Reaction30790e152d5c4aefae22bd60e52467ce = (Reaction)Module.Client.GetEventSourceInstance("Reaction30790e152d5c4aefae22bd60e52467ce");
            Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5 = (Reaction)Module.Client.GetEventSourceInstance("Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5");
            // Подписаться на события
            Reaction30790e152d5c4aefae22bd60e52467ce.ReactionStart += _OnReaction30790e152d5c4aefae22bd60e52467ce_Proxy.OnEvent;
            // Subscriptions come before _StartUserCode, so user start code already runs with both
            // handlers attached.
            Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5.ReactionStart += _OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5_Proxy.OnEvent;
            
            // Выполнить пользовательские конструкции
            _StartUserCode();
        }
        // Точка выхода
        public void _Stop()
        {
            // Выполнить пользовательские конструкции
            _StopUserCode();
        
            // Отписаться от событий
            Reaction30790e152d5c4aefae22bd60e52467ce.ReactionStart -= _OnReaction30790e152d5c4aefae22bd60e52467ce_Proxy.OnEvent;
            // _StopUserCode runs first, while the handlers are still attached. If load never
            // completed, the Reaction fields are null and these lines throw.
            Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5.ReactionStart -= _OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5_Proxy.OnEvent;
            // Очистить оболочки
            _OnReaction30790e152d5c4aefae22bd60e52467ce_Proxy = null;
            // Clearing the proxies, primitive and Reaction fields leaves the object in its
            // pre-load state, so a repeat _Stop would throw on the null fields.
            _OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5_Proxy = null;
            
            // Компонента рабочей области
            _primitive = null;
            Reaction30790e152d5c4aefae22bd60e52467ce = null;
            Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5 = null;
        }

        /// <summary>
        /// Each ReactionStart sets ТЗ to 3.0 through the property, so an unbound ТЗ ignores the
        /// write.
        /// </summary>
        private void OnReaction30790e152d5c4aefae22bd60e52467ce(object sender, EventArgs e)
        {
            try
            {
                // The value goes through a Double AttributeValue and back out as AsDouble, so 3
                // reaches the setter as 3.0.
                AttributeValue ТЗ_LocalValue = new AttributeValue(AttributeValue.TypeCode.Double);
                ТЗ_LocalValue.AsDouble = 3;
                ТЗ = ТЗ_LocalValue.AsDouble;
            }
            catch(Exception ex)
            {
                //Трассировка исключения
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        
        /// <summary>
        /// Each ReactionStart hands Client and the event args to FunctionExpression together with
        /// three Guid.Empty values (new Guid()), a Point of 200,200, a Size of 800,600 and
        /// SelfExecuted behavior.
        /// </summary>
        private void OnReaction2ddd3d8f335d4ba7bb027c35a2b2c1e5(object sender, EventArgs e)
        {
            try
            {
                // A new locator is decoded from the embedded string on every event. Any decoding
                // failure lands in the catch below and is only traced.
                PresentationLocator _CallFunction = AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LM1vQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMwT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LMwsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
                AlgorithmCrossing.FunctionExpression(Client, AlgorithmCrossingBehavior.SelfExecuted, new Guid(), new Guid(), new Guid(), _CallFunction, new Point(200, 200), new Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch(Exception ex)
            {
                //Трассировка исключения
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        
        // Пользовательские конструкции
        private void _StartUserCode()
        {
            // Any exception raised in this block is traced as a warning and does not propagate out
            // of _KrugScriptLoad.
            try
            {
            }
            catch(Exception E)
            {
                //Трассировка исключения
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }

        private void _StopUserCode()
        {
            // Exceptions here are traced, so _Stop goes on to unsubscribe even if this block
            // throws.
            try
            {
            }
            catch(Exception E)
            {
                //Трассировка исключения
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }
    }
}
