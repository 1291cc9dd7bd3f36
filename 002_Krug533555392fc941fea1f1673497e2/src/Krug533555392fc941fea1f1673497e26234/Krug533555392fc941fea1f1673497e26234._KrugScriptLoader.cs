/*
 * Runs as a script on an RtfText primitive that reacts to two event sources found by name on the
 * client: the Transformation_Text transformation and a Reaction object. On a transformation it
 * rewrites the primitive's text from its current text and a bound Single argument. On a reaction
 * start it hands the primitive and a fixed Guid to the input-field algorithm. _KrugScriptLoad
 * wires both subscriptions through EventProxy objects and _Stop removes them in the same pairing,
 * so _Stop needs a completed load.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krug533555392fc941fea1f1673497e26234
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private EventProxy _OnReaction6592e823cbeb4ede8df9c3548be2920e_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction6592e823cbeb4ede8df9c3548be2920e;
		private Krug.Tools.Binding.BoundValue _Value2;
		public Single Value2
		{
			get
			{
				// Unbound reads yield the value of a fresh Single AttributeValue, and unbound
				// writes are ignored without error.
				return ( _Value2 == null ) ? new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle : _Value2.GetValue().AsSingle;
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
			// The cast throws if the module's argument engine is not an
			// ArgumentEngineWithBoundValues, which aborts load before any event is subscribed.
			_Value2 = ( (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "2c8b1389-2751-4224-9103-f9be422c7a7d" ) );
			_OnOnTransformationText_Proxy = new EventProxy( OnOnTransformationText );
			_OnReaction6592e823cbeb4ede8df9c3548be2920e_Proxy = new EventProxy( OnReaction6592e823cbeb4ede8df9c3548be2920e );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Reaction6592e823cbeb4ede8df9c3548be2920e = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance( "Reaction6592e823cbeb4ede8df9c3548be2920e" );
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			Reaction6592e823cbeb4ede8df9c3548be2920e.ReactionStart += _OnReaction6592e823cbeb4ede8df9c3548be2920e_Proxy.OnEvent;
			// User code starts only after both subscriptions are in place, and in _Stop it runs
			// before they are removed.
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			Reaction6592e823cbeb4ede8df9c3548be2920e.ReactionStart -= _OnReaction6592e823cbeb4ede8df9c3548be2920e_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_OnReaction6592e823cbeb4ede8df9c3548be2920e_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction6592e823cbeb4ede8df9c3548be2920e = null;
		}
		private void OnOnTransformationText( System.Object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection inOutParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// Each run feeds the previous output back in, since the result overwrites
				// Client.Text. Any exception, including a null result at ToString, is logged as a
				// warning and the text stays as it was.
				string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Value2,inOutParams,Client,new Guid( "86113a9a-d4ea-46a9-b0fb-364b88700d9a" ) );
				Client.Text = result.ToString();
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
		private void OnReaction6592e823cbeb4ede8df9c3548be2920e( System.Object sender, EventArgs e )
		{
			try
			{
				// Exceptions are logged and swallowed, so a failing reaction does not propagate
				// into the code that raised ReactionStart.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client,new Guid( "81177764-6924-42af-a88b-66cf94c7eb00" ) );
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
