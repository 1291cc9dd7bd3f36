/*
 * Drives two properties of a VolumeRectangle from the bound argument value ТЗ. On load, the script
 * resolves ТЗ by its Guid and looks up two Transformation components by name. It routes each
 * component's OnTransformation event through its own EventProxy. One handler recomputes
 * Client.IsInversion with AlgorithmBasicTransformBool, and the other recomputes FillBrush with
 * AlgorithmBasicTransformBrushX.FunctionExpressionDiscret. Both pass the current property value,
 * _ТЗ, a freshly built table of twelve input/output pairs and a fixed Guid, then write the result
 * back. _KrugScriptLoad must precede _Stop, which unsubscribes through the same proxies and clears
 * the fields.
 */
using System;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.TimeOut;
using Krug.Tools.Binding;
using Krug.Tools;
using Krug.Tools.Colors;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms;
using Krug.SCADA.Core.Desktops;
using Krug.ObjectModel.Binding;
using Krug.GraphicEngine.Algorithms.Functions.PrimitiveFunctions;
using Krug.GraphicEngine.Algorithms.Functions;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Functions.TransformationFunctions;

namespace Krugb418b0c93fff47d9bdd7aa55b9b67b1a
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, an instance can be used across
    /// application domain boundaries through a proxy instead of being copied.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        // Координатор скрипта
        private VolumeRectangle Client = null;
        // Модуль скрипта
        private ScriptModule Module = null;
        // Оболочки для событий
        private EventProxy _OnOnTransformationIsInversion_Proxy = null;
        /// <summary>
        /// Each proxy is kept in a field so that _Stop removes exactly the OnEvent delegate that
        /// was added. Delegate equality depends on the proxy instance, so a new proxy would not
        /// detach the old one.
        /// </summary>
        private EventProxy _OnOnTransformationFillBrush_Proxy = null;
        
        // Поля для хранения использованных в скрипте компонент рабочей области
        private VolumeRectangle _primitive = null;
        /// <summary>
        /// Each Transformation field is filled only by the name lookup in _KrugScriptLoad and is
        /// reset to null by _Stop.
        /// </summary>
        private Transformation Transformation_IsInversion = null;
        private Transformation Transformation_FillBrush = null;
        // Поля для хранения значений аргументов
        private BoundValue _ТЗ = null;
        
        // Свойства для значений аргументов
        public double ТЗ
        {
            get 
            {
                // Without a binding, the getter returns AsDouble of a new Double AttributeValue,
                // so reads fall back to that type's default instead of failing.
                if (_ТЗ == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                else return _ТЗ.GetValue().AsDouble; 
            }
            // Setting ТЗ does nothing when nothing is bound. The handlers in this class do not use
            // the property; they pass the field _ТЗ itself.
            set{ if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value));}
        }
        
        // Точка входа
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // Nothing in _KrugScriptLoad is guarded, so a failed cast here or in the lookups below
            // propagates and leaves the events unsubscribed.
            Client = (VolumeRectangle)module.Client;
            // Получить ссылки на привязанные к аргументам значения
            _ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("42ab3226-5b8b-43df-88bf-0111a83fb5c7"));
            // Создать оболочки для событий
            _OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
            // Both proxies must exist before the subscriptions below read their OnEvent members.
            _OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
            
            // Получить компоненту рабочей области
            _primitive = (VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
            // Each cast throws if the named instance has another type. If the lookup yields null,
            // the matching subscription throws NullReferenceException.
            Transformation_IsInversion = (Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
            Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
            // Подписаться на события
            Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
            // Subscribing before _StartUserCode means the user start code already runs with both
            // handlers attached.
            Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
            
            // Выполнить пользовательские конструкции
            _StartUserCode();
        }
        // Точка выхода
        public void _Stop()
        {
            // Выполнить пользовательские конструкции
            _StopUserCode();
        
            // Отписаться от событий
            Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
            // _StopUserCode runs while the handlers are still attached. If load did not complete,
            // these fields are null and the unsubscribes throw.
            Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
            // Очистить оболочки
            _OnOnTransformationIsInversion_Proxy = null;
            // After this, the object is back to its pre-load state, so calling _Stop again would
            // throw on the null Transformation fields.
            _OnOnTransformationFillBrush_Proxy = null;
            
            // Компонента рабочей области
            _primitive = null;
            Transformation_IsInversion = null;
            Transformation_FillBrush = null;
        }

        /// <summary>
        /// Recomputes Client.IsInversion on each OnTransformation event. Any exception, from
        /// building the table through the write-back, is traced as a warning and leaves IsInversion
        /// unchanged.
        /// </summary>
        private void OnOnTransformationIsInversion(object sender, EventArgs e)
        {
            try
            {
                // A new collection is built on every event. This handler and the FillBrush handler
                // each build the same table, so a change to the mapping must be made in both.
                InOutValuePairCollection _FunctionParameters = new InOutValuePairCollection();
                AttributeValue _FunctionParameters_In_LocalValue_1 = new AttributeValue(AttributeValue.TypeCode.Object);
                // The literal 1 is stored as a boxed Int32 inside an Object-typed AttributeValue,
                // while the paired output is Int32-typed.
                _FunctionParameters_In_LocalValue_1.AsObject = 1;
                AttributeValue _FunctionParameters_Out_LocalValue_1 = new AttributeValue(AttributeValue.TypeCode.Int32);
                // Each pair k has input k and output k-1. For example, pair 1 maps 1 to 0 and pair
                // 5 maps 5 to 4.
                _FunctionParameters_Out_LocalValue_1.AsInt32 = 0;
                // Pairs are added in ascending order of input, so the collection's order runs from
                // input 1 up to input 12.
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_1, _FunctionParameters_Out_LocalValue_1));
                AttributeValue _FunctionParameters_In_LocalValue_2 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_2.AsObject = 2;
                AttributeValue _FunctionParameters_Out_LocalValue_2 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_2.AsInt32 = 1;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_2, _FunctionParameters_Out_LocalValue_2));
                AttributeValue _FunctionParameters_In_LocalValue_3 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_3.AsObject = 3;
                AttributeValue _FunctionParameters_Out_LocalValue_3 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_3.AsInt32 = 2;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_3, _FunctionParameters_Out_LocalValue_3));
                AttributeValue _FunctionParameters_In_LocalValue_4 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_4.AsObject = 4;
                AttributeValue _FunctionParameters_Out_LocalValue_4 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_4.AsInt32 = 3;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_4, _FunctionParameters_Out_LocalValue_4));
                AttributeValue _FunctionParameters_In_LocalValue_5 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_5.AsObject = 5;
                AttributeValue _FunctionParameters_Out_LocalValue_5 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_5.AsInt32 = 4;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_5, _FunctionParameters_Out_LocalValue_5));
                AttributeValue _FunctionParameters_In_LocalValue_6 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_6.AsObject = 6;
                AttributeValue _FunctionParameters_Out_LocalValue_6 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_6.AsInt32 = 5;
                // The sixth pair maps 6 to 5. The pattern continues without gaps up to 12 mapping
                // to 11.
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_6, _FunctionParameters_Out_LocalValue_6));
                AttributeValue _FunctionParameters_In_LocalValue_7 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_7.AsObject = 7;
                AttributeValue _FunctionParameters_Out_LocalValue_7 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_7.AsInt32 = 6;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_7, _FunctionParameters_Out_LocalValue_7));
                AttributeValue _FunctionParameters_In_LocalValue_8 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_8.AsObject = 8;
                AttributeValue _FunctionParameters_Out_LocalValue_8 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_8.AsInt32 = 7;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_8, _FunctionParameters_Out_LocalValue_8));
                AttributeValue _FunctionParameters_In_LocalValue_9 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_9.AsObject = 9;
                AttributeValue _FunctionParameters_Out_LocalValue_9 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_9.AsInt32 = 8;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_9, _FunctionParameters_Out_LocalValue_9));
                AttributeValue _FunctionParameters_In_LocalValue_10 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_10.AsObject = 10;
                AttributeValue _FunctionParameters_Out_LocalValue_10 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_10.AsInt32 = 9;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_10, _FunctionParameters_Out_LocalValue_10));
                AttributeValue _FunctionParameters_In_LocalValue_11 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_11.AsObject = 11;
                AttributeValue _FunctionParameters_Out_LocalValue_11 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_11.AsInt32 = 10;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_11, _FunctionParameters_Out_LocalValue_11));
                // The twelfth and last pair maps 12 to 11, so outputs cover 0 through 11 and
                // inputs cover 1 through 12.
                AttributeValue _FunctionParameters_In_LocalValue_12 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_12.AsObject = 12;
                AttributeValue _FunctionParameters_Out_LocalValue_12 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_12.AsInt32 = 11;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_12, _FunctionParameters_Out_LocalValue_12));
                // Passes the current IsInversion, the bound value object _ТЗ (not its double), the
                // pair table, Client and a fixed Guid. The returned bool is held locally, so
                // nothing changes on the primitive if this call throws.
                bool _Function_Result = AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, _FunctionParameters, Client, new Guid("11883b06-0f4d-4a49-88e8-a6a711f33f5a"));
                // The result is written back only after the call returns, and it replaces the
                // previous IsInversion value.
                Client.IsInversion = _Function_Result;
            }
            catch(Exception ex)
            {
                //Трассировка исключения
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        
        /// <summary>
        /// Recomputes the fill brush of Client on each OnTransformation event. Exceptions are
        /// traced as warnings, and FillBrush keeps its previous value when one occurs.
        /// </summary>
        private void OnOnTransformationFillBrush(object sender, EventArgs e)
        {
            try
            {
                // Builds the same twelve pairs as the IsInversion handler, where input k maps to
                // output k-1 for k from 1 to 12, afresh on every event.
                InOutValuePairCollection _FunctionParameters = new InOutValuePairCollection();
                AttributeValue _FunctionParameters_In_LocalValue_1 = new AttributeValue(AttributeValue.TypeCode.Object);
                // As in the other handler, the input is a boxed Int32 stored in an Object-typed
                // AttributeValue.
                _FunctionParameters_In_LocalValue_1.AsObject = 1;
                AttributeValue _FunctionParameters_Out_LocalValue_1 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_1.AsInt32 = 0;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_1, _FunctionParameters_Out_LocalValue_1));
                AttributeValue _FunctionParameters_In_LocalValue_2 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_2.AsObject = 2;
                AttributeValue _FunctionParameters_Out_LocalValue_2 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_2.AsInt32 = 1;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_2, _FunctionParameters_Out_LocalValue_2));
                AttributeValue _FunctionParameters_In_LocalValue_3 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_3.AsObject = 3;
                AttributeValue _FunctionParameters_Out_LocalValue_3 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_3.AsInt32 = 2;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_3, _FunctionParameters_Out_LocalValue_3));
                AttributeValue _FunctionParameters_In_LocalValue_4 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_4.AsObject = 4;
                AttributeValue _FunctionParameters_Out_LocalValue_4 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_4.AsInt32 = 3;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_4, _FunctionParameters_Out_LocalValue_4));
                AttributeValue _FunctionParameters_In_LocalValue_5 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_5.AsObject = 5;
                AttributeValue _FunctionParameters_Out_LocalValue_5 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_5.AsInt32 = 4;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_5, _FunctionParameters_Out_LocalValue_5));
                AttributeValue _FunctionParameters_In_LocalValue_6 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_6.AsObject = 6;
                AttributeValue _FunctionParameters_Out_LocalValue_6 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_6.AsInt32 = 5;
                // The sixth pair maps 6 to 5. As elsewhere, each output is one less than its
                // input.
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_6, _FunctionParameters_Out_LocalValue_6));
                AttributeValue _FunctionParameters_In_LocalValue_7 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_7.AsObject = 7;
                AttributeValue _FunctionParameters_Out_LocalValue_7 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_7.AsInt32 = 6;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_7, _FunctionParameters_Out_LocalValue_7));
                AttributeValue _FunctionParameters_In_LocalValue_8 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_8.AsObject = 8;
                AttributeValue _FunctionParameters_Out_LocalValue_8 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_8.AsInt32 = 7;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_8, _FunctionParameters_Out_LocalValue_8));
                AttributeValue _FunctionParameters_In_LocalValue_9 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_9.AsObject = 9;
                AttributeValue _FunctionParameters_Out_LocalValue_9 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_9.AsInt32 = 8;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_9, _FunctionParameters_Out_LocalValue_9));
                AttributeValue _FunctionParameters_In_LocalValue_10 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_10.AsObject = 10;
                AttributeValue _FunctionParameters_Out_LocalValue_10 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_10.AsInt32 = 9;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_10, _FunctionParameters_Out_LocalValue_10));
                AttributeValue _FunctionParameters_In_LocalValue_11 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_11.AsObject = 11;
                AttributeValue _FunctionParameters_Out_LocalValue_11 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_11.AsInt32 = 10;
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_11, _FunctionParameters_Out_LocalValue_11));
                AttributeValue _FunctionParameters_In_LocalValue_12 = new AttributeValue(AttributeValue.TypeCode.Object);
                _FunctionParameters_In_LocalValue_12.AsObject = 12;
                AttributeValue _FunctionParameters_Out_LocalValue_12 = new AttributeValue(AttributeValue.TypeCode.Int32);
                _FunctionParameters_Out_LocalValue_12.AsInt32 = 11;
                // The final pair maps 12 to 11 and completes the table handed to the brush
                // function.
                _FunctionParameters.Add(new InOutValuePair(_FunctionParameters_In_LocalValue_12, _FunctionParameters_Out_LocalValue_12));
                // FillBrush is reached through a cast to ClosedFigure, both for reading and for
                // the write-back below. If the cast fails, the exception is traced and the brush
                // is untouched. The call receives the current brush, _ТЗ, the table, Client and a
                // fixed Guid.
                BrushX _Function_Result = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((ClosedFigure)Client).FillBrush, _ТЗ, _FunctionParameters, Client, new Guid("4f009f6b-c673-4eff-9b68-66b59a9a3c59"));
                ((ClosedFigure)Client).FillBrush = _Function_Result;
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

        /// <summary>
        /// Exceptions here are traced and swallowed, so _Stop still goes on to unsubscribe both
        /// handlers and clear the fields.
        /// </summary>
        private void _StopUserCode()
        {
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
