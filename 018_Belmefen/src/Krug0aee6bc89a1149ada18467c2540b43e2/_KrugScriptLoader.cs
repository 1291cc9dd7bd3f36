/*
 * Rewrites an RtfText client's text each time its text transformation fires. Loading stores the
 * module and client, fetches one bound double value by id, wraps the handler in an EventProxy and
 * subscribes it to OnTransformation of the "Transformation_Text" source. Stopping runs the stop
 * hook, unsubscribes through the same proxy and clears the references. The handler passes the
 * current text and the bound value to the discrete string function, writes the result back and
 * logs any exception as a warning.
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

namespace Krug0aee6bc89a1149ada18467c2540b43e2
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;

        EventProxy _OnOnTransformationText_Proxy;

		RtfText _primitive;

		Krug.GraphicEngine.Transformation Transformation_Text;

		Krug.Tools.Binding.BoundValue _UpperValue;
		/// <summary>
		/// With no binding, the getter returns the Double of a fresh Double-typed AttributeValue
		/// and the setter does nothing.
		/// </summary>
		public double UpperValue
		{
			get { return ( _UpperValue == null ) ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _UpperValue.GetValue().AsDouble; }
			set { if ( _UpperValue != null ) _UpperValue.SetValue(new AttributeValue(value)); }
		}

        #region Инициализация скрипта

        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                Client = (RtfText)module.Client;

				// The cast throws InvalidCastException if the argument engine lacks bound-value
				// support, which ends the load before anything is subscribed.
				_UpperValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d98c6c19-fece-441d-be59-3835b45506ba"));
				

				_OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);

				_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");

				Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");

				// If the lookup above returned null, this line throws NullReferenceException, and
				// since this method has no catch the load fails.
				Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);

                _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

			// Removal matches because the new delegate wraps the same proxy instance that was
			// subscribed, so this must run before the proxy field is set to null.
			Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);


			_OnOnTransformationText_Proxy = null;

			_primitive = null;

			Transformation_Text = null;
        }

        #endregion

		// работа с текстом поля
private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
InOutValuePairCollection FunctionParams = new InOutValuePairCollection();
// Receives the bound value object itself, not the number from the UpperValue property.
string Text_OutputValue=AlgorithmBasicTransformString.FunctionExpressionDiscret(
Client.Text,
_UpperValue,
FunctionParams,
Client,
new Guid("3c439fd6-de95-4835-940a-dd3ced532abc")
);
// A null result makes ToString throw here; the catch logs it and the client keeps its old text.
Client.Text = Text_OutputValue.ToString();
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
