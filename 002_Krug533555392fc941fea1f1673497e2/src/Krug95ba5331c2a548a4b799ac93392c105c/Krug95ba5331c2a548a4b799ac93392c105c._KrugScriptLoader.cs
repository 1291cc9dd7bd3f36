/*
 * Runs as a script on an RtfText primitive that recalculates the displayed text whenever the
 * Transformation_Text object raises OnTransformation, combining the current text with the String
 * argument Type bound by Guid at load. Load stores the client, binding and event sources,
 * subscribes through an EventProxy, and then starts user code. _Stop reverses this, stopping user
 * code before unsubscribing.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krug95ba5331c2a548a4b799ac93392c105c
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _Type;
		public String Type
		{
			get
			{
				// If Type is unbound, the getter returns the string value of a fresh String
				// AttributeValue and the setter is a no-op.
				return ( _Type == null ) ? new AttributeValue( AttributeValue.TypeCode.String ).AsString : _Type.GetValue().AsString;
			}
			set
			{
				if( _Type != null )
				{
					_Type.SetValue( new AttributeValue( value ) );
				}
			}
		}
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// The bound value is looked up by a fixed Guid, and the field it fills is what both
			// the property and the transformation handler use.
			_Type = ( (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "15e8c598-24c1-414c-9a61-56351e15b67d" ) );
			_OnOnTransformationText_Proxy = new EventProxy( OnOnTransformationText );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			// The proxy is cleared only after the unsubscribe above, which needs it.
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}
		private void OnOnTransformationText( System.Object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection inOutParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// Every transformation overwrites Client.Text with the result, so the next call
				// starts from this output. Failures, including a null result, are logged as
				// warnings and swallowed.
				string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Type,inOutParams,Client,new Guid( "629e1eb0-e0aa-4ca5-b32a-99609525d3c6" ) );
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
