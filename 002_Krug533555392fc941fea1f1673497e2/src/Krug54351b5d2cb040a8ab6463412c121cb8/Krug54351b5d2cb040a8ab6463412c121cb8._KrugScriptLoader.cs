/*
 * Runs as a script on an RtfText primitive. On load it binds the Double argument Serial_Value by
 * Guid and subscribes to OnTransformation of the Transformation_Text object. On each event it
 * recomputes the text from the current text and that bound value. The event is routed through an
 * EventProxy held in a field, which _Stop uses to unsubscribe before clearing it.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krug54351b5d2cb040a8ab6463412c121cb8
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _Serial_Value;
		public Double Serial_Value
		{
			get
			{
				// With no binding, reads return the value of a new Double AttributeValue and the
				// setter does nothing.
				return ( _Serial_Value == null ) ? new AttributeValue( AttributeValue.TypeCode.Double ).AsDouble : _Serial_Value.GetValue().AsDouble;
			}
			set
			{
				if( _Serial_Value != null )
				{
					_Serial_Value.SetValue( new AttributeValue( value ) );
				}
			}
		}
		public void _KrugScriptLoad( ScriptModule module )
		{
			// Module and Client are stored first because the transformation handler reads Client
			// for every later event.
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_Serial_Value = ( (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "c1918f2f-2b70-4c67-bf26-a3d5df5325d4" ) );
			_OnOnTransformationText_Proxy = new EventProxy( OnOnTransformationText );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			// Stopping user code first lets it run while the subscription is still live. _Stop
			// dereferences Transformation_Text, so it throws if load never ran.
			_StopUserCode();
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}
		private void OnOnTransformationText( System.Object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection inOutParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// The bound value itself, possibly null, is passed rather than the Serial_Value
				// property. A new, empty InOutValuePairCollection is created on every call.
				string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Serial_Value,inOutParams,Client,new Guid( "686fdca0-7348-49f6-8818-7181a290a057" ) );
				Client.Text = result.ToString();
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
	}
}
