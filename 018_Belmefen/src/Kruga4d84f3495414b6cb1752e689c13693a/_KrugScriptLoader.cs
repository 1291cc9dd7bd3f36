/*
 * Recolours an RtfText client's text from a bound enumeration value, and lets a reaction set that
 * value. Loading stores the module and client, fetches the bound value by id, creates one
 * EventProxy per handler, looks up the "Transformation_TextColor" and reaction sources by name and
 * subscribes both proxies. Each transformation builds a table of three enumeration keys to
 * integers and passes it, with the current colour and the bound value, to the discrete colour
 * function, then stores the returned colour. Each reaction start writes a fixed enumeration value
 * through the TimeUnitType property. Stopping unsubscribes both proxies and then clears the
 * references.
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

namespace Kruga4d84f3495414b6cb1752e689c13693a
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;

        EventProxy _OnOnTransformationTextColor_Proxy;
		EventProxy _OnReaction889e219da88d45449c5406d994a7296e_Proxy;

		RtfText _primitive;

		Krug.GraphicEngine.Transformation Transformation_TextColor;
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction889e219da88d45449c5406d994a7296e;

		Krug.Tools.Binding.BoundValue _TimeUnitType;
		/// <summary>
		/// Object-typed because it holds an enumeration; with no binding, the getter returns the
		/// object of a fresh Enumeration-typed AttributeValue and the setter does nothing.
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
				// support, which stops the load before anything is subscribed.
				_TimeUnitType = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("f922371c-7612-43bd-9f57-8a67743786c4"));
				

				_OnOnTransformationTextColor_Proxy = new EventProxy(OnOnTransformationTextColor);
				_OnReaction889e219da88d45449c5406d994a7296e_Proxy = new EventProxy(OnReaction889e219da88d45449c5406d994a7296e);

				_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");

				Transformation_TextColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_TextColor");
				Reaction889e219da88d45449c5406d994a7296e = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction889e219da88d45449c5406d994a7296e");

				// A null from either lookup makes its subscription line throw, and since nothing
				// here catches it, the load fails.
				Transformation_TextColor.OnTransformation += new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
				Reaction889e219da88d45449c5406d994a7296e.ReactionStart += new EventHandler(_OnReaction889e219da88d45449c5406d994a7296e_Proxy.OnEvent);

                _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

			// The removals match because each new delegate wraps the same proxy instance that was
			// added, so they must run before the proxies are nulled.
			Transformation_TextColor.OnTransformation -= new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
			Reaction889e219da88d45449c5406d994a7296e.ReactionStart -= new EventHandler(_OnReaction889e219da88d45449c5406d994a7296e_Proxy.OnEvent);


			_OnOnTransformationTextColor_Proxy = null;
			_OnReaction889e219da88d45449c5406d994a7296e_Proxy = null;

			_primitive = null;

			Transformation_TextColor = null;
			Reaction889e219da88d45449c5406d994a7296e = null;
        }

        #endregion

		// работа с цветом текста
private void OnOnTransformationTextColor(object sender, EventArgs e)
        {
            try
            {
// Rebuilt on every event, the table pairs TimeTypeMode keys 1, 2 and 3 with Int32 values 0, 1 and
// 2, so each key maps to itself minus one.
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
// Receives the bound value object and the table; only the returned colour is used.
System.Drawing.Color TextColor_OutputValue=AlgorithmBasicTransformColor.FunctionExpressionDiscret(
Client.TextColor,
_TimeUnitType,
FunctionParams,
Client,
new Guid("5c18fd96-d341-44f5-9a7b-07b92b3e0ad9")
);
// Reached only when nothing above threw, so a failure keeps the previous colour.
Client.TextColor = TextColor_OutputValue;
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, ex);
            }
        }
		private void OnReaction889e219da88d45449c5406d994a7296e(object sender, EventArgs e)
        {
            try
            {

// The enumeration is round-tripped through an AttributeValue and its object is handed to the
// property setter.
AttributeValue TimeUnitType_Result=new AttributeValue(AttributeValue.TypeCode.Enumeration);
TimeUnitType_Result.AsObject=(Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.StyleParams.TimeTypeMode)3;
// Writes TimeTypeMode 3, the key the transformation's table pairs with 2; with no binding the
// setter drops the write.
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
