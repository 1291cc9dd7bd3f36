/*
 * Recolours an RtfText client's text from a bound enumeration value, and lets a reaction set that
 * value. Loading stores the module and client, fetches the bound value by id, creates one
 * EventProxy per handler, looks up the "Transformation_TextColor" and reaction sources by name and
 * subscribes the proxies. On each transformation the handler builds a three-entry table of
 * enumeration keys to integers and passes it, with the current colour and the bound value, to the
 * discrete colour function, then stores the result. On reaction start the other handler writes a
 * fixed enumeration value through the TimeUnitType property. Stopping unsubscribes both proxies
 * and clears the references.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using System.Diagnostics;
using Krug.Tools.Logging;
using Krug.Tools.Units;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;

namespace Krug50133f55ea0c4eb88712244df7f24a06
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;

        EventProxy _OnOnTransformationTextColor_Proxy;
		EventProxy _OnReaction50102e02dfe84ce69fd67f55992e6464_Proxy;

		RtfText _primitive;

		Krug.GraphicEngine.Transformation Transformation_TextColor;
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction50102e02dfe84ce69fd67f55992e6464;

		Krug.Tools.Binding.BoundValue _TimeUnitType;
		/// <summary>
		/// Typed as object because the value is an enumeration; with no binding, the getter returns
		/// the object of a fresh Enumeration-typed AttributeValue and the setter does nothing.
		/// </summary>
		public object TimeUnitType
		{
			get { return ( _TimeUnitType == null ) ? new AttributeValue(AttributeValue.TypeCode.Enumeration).AsObject : _TimeUnitType.GetValue().AsObject; }
			set { if ( _TimeUnitType != null ) _TimeUnitType.SetValue(new AttributeValue(value)); }
		}

        #region Инициализация скрипта

        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                Client = (RtfText)module.Client;

				// The cast throws InvalidCastException if the argument engine lacks bound-value
				// support, ending the load before any subscription.
				_TimeUnitType = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d10a3e17-b81f-433b-ab11-bc13737f2c2d"));
				

				_OnOnTransformationTextColor_Proxy = new EventProxy(OnOnTransformationTextColor);
				_OnReaction50102e02dfe84ce69fd67f55992e6464_Proxy = new EventProxy(OnReaction50102e02dfe84ce69fd67f55992e6464);

				_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");

				Transformation_TextColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_TextColor");
				Reaction50102e02dfe84ce69fd67f55992e6464 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction50102e02dfe84ce69fd67f55992e6464");

				// A null from either lookup makes its subscription throw, and with no catch here
				// the load fails.
				Transformation_TextColor.OnTransformation += new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
				Reaction50102e02dfe84ce69fd67f55992e6464.ReactionStart += new EventHandler(_OnReaction50102e02dfe84ce69fd67f55992e6464_Proxy.OnEvent);

                _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

			// Removal works because each new delegate wraps the same proxy instance that was
			// subscribed, so these lines must precede nulling the proxies.
			Transformation_TextColor.OnTransformation -= new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
			Reaction50102e02dfe84ce69fd67f55992e6464.ReactionStart -= new EventHandler(_OnReaction50102e02dfe84ce69fd67f55992e6464_Proxy.OnEvent);


			_OnOnTransformationTextColor_Proxy = null;
			_OnReaction50102e02dfe84ce69fd67f55992e6464_Proxy = null;

			_primitive = null;

			Transformation_TextColor = null;
			Reaction50102e02dfe84ce69fd67f55992e6464 = null;
        }

        #endregion

		// работа с цветом текста
private void OnOnTransformationTextColor(object sender, EventArgs e)
        {
            try
            {
// The table is rebuilt on every event and pairs TimeTypeMode keys 1, 2 and 3 with Int32 values 0,
// 1 and 2, so each key maps to itself minus one.
InOutValuePairCollection FunctionParams = new InOutValuePairCollection();
AttributeValue k1_OutputKey=new AttributeValue(AttributeValue.TypeCode.Enumeration);
k1_OutputKey.AsObject=(Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode)1;
AttributeValue v1_OutputValue=new AttributeValue(AttributeValue.TypeCode.Int32);
v1_OutputValue.AsInt32=0;
FunctionParams.Add(new InOutValuePair(k1_OutputKey, v1_OutputValue));
AttributeValue k2_OutputKey=new AttributeValue(AttributeValue.TypeCode.Enumeration);
k2_OutputKey.AsObject=(Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode)2;
AttributeValue v2_OutputValue=new AttributeValue(AttributeValue.TypeCode.Int32);
v2_OutputValue.AsInt32=1;
FunctionParams.Add(new InOutValuePair(k2_OutputKey, v2_OutputValue));
AttributeValue k3_OutputKey=new AttributeValue(AttributeValue.TypeCode.Enumeration);
k3_OutputKey.AsObject=(Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode)3;
AttributeValue v3_OutputValue=new AttributeValue(AttributeValue.TypeCode.Int32);
v3_OutputValue.AsInt32=2;
FunctionParams.Add(new InOutValuePair(k3_OutputKey, v3_OutputValue));
// Receives the bound value object and the table; the only output used is the returned colour.
System.Drawing.Color TextColor_OutputValue=AlgorithmBasicTransformColor.FunctionExpressionDiscret(
Client.TextColor,
_TimeUnitType,
FunctionParams,
Client,
new Guid("4fb92e53-488a-4ee7-9d11-63ca7a5cbf73")
);
// Reached only if nothing above threw, so a failure leaves the previous colour in place.
Client.TextColor = TextColor_OutputValue;
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, ex);
            }
        }
		private void OnReaction50102e02dfe84ce69fd67f55992e6464(object sender, EventArgs e)
        {
            try
            {

// Round-trips the enumeration through an AttributeValue before passing its object to the property
// setter.
AttributeValue TimeUnitType_Result=new AttributeValue(AttributeValue.TypeCode.Enumeration);
TimeUnitType_Result.AsObject=(Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode)2;
// Writes TimeTypeMode 2, the key that the transformation's table pairs with 1; with no binding the
// write is silently dropped.
TimeUnitType=TimeUnitType_Result.AsObject;
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, ex);
            }
        }

        #region Пользовательские методы (стартовые и закрывающие)

        void _StartUserCode()
        {
            try
            {
                
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, e);
            }
        }

        #endregion
    }
}
