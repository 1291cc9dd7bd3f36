/*
 * Runs as a script attached to an RtfText primitive. On load it binds one Int32 argument by Guid
 * and subscribes to the OnTransformation event of the Transformation_Text object. On each event it
 * recomputes the primitive's text from its current text and the bound argument. _KrugScriptLoad
 * must run before _Stop, because _Stop unsubscribes through the proxy and transformation that load
 * stores in fields.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krug270a6da1c13640878e3443916e0d677a
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a host in another application domain call the script
	/// through a remote reference instead of a serialized copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _Value2;
		/// <summary>
		/// When no argument is bound, reads return the value of a fresh Int32 AttributeValue and
		/// writes are silently dropped.
		/// </summary>
		public Int32 Value2
		{
			get
			{
				return ( _Value2 == null ) ? new AttributeValue( AttributeValue.TypeCode.Int32 ).AsInt32 : _Value2.GetValue().AsInt32;
			}
			set
			{
				if( _Value2 != null )
				{
					_Value2.SetValue( new AttributeValue( value ) );
				}
			}
		}
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_Value2 = ( (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "36612ac2-02ca-4969-8589-532779654511" ) );
			_OnOnTransformationText_Proxy = new EventProxy( OnOnTransformationText );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			// The handler is the proxy's OnEvent, so _Stop must remove it through this same proxy
			// instance before the field is cleared.
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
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
				// The output replaces Client.Text, so each later event takes the previous result
				// as its input. A null result throws at ToString, the exception is logged, and the
				// text stays unchanged.
				string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Value2,inOutParams,Client,new Guid( "a467b3cc-9fe1-45c6-97fe-aacf1bd64388" ) );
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
