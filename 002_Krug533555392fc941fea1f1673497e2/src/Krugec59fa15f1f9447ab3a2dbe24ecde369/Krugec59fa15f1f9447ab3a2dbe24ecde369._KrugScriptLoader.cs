/*
 * Runs as a script on an RtfText primitive. Load binds the String argument Описание by Guid and
 * subscribes an EventProxy to OnTransformation of the Transformation_Text object, so every
 * transformation replaces the primitive's text with a value computed from the current text and
 * Описание. _Stop stops user code, then unsubscribes through the same proxy and clears the
 * references.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krugec59fa15f1f9447ab3a2dbe24ecde369
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _Описание;
		public String Описание
		{
			get
			{
				// When the argument is not bound, the getter returns the string of a fresh String
				// AttributeValue and the setter ignores the value.
				return ( _Описание == null ) ? new AttributeValue( AttributeValue.TypeCode.String ).AsString : _Описание.GetValue().AsString;
			}
			set
			{
				if( _Описание != null )
				{
					_Описание.SetValue( new AttributeValue( value ) );
				}
			}
		}
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// The fixed Guid selects which script argument this field is bound to.
			_Описание = ( (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "1fdbc792-9ecd-4c7f-89f8-535004ed7847" ) );
			_OnOnTransformationText_Proxy = new EventProxy( OnOnTransformationText );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			// Must follow a successful load, since Transformation_Text is dereferenced without a
			// null check.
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
				// The bound value is passed as is, even when null. The result overwrites
				// Client.Text, so consecutive events chain, and any exception is logged as a
				// warning without changing the text.
				string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Описание,inOutParams,Client,new Guid( "19cd38de-1f41-46c1-8c4a-42cf8f749cf9" ) );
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
