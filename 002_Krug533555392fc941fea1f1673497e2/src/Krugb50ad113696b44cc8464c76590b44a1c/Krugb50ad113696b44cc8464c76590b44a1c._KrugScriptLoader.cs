/*
 * Runs as a script on an RtfText primitive with two event paths. On OnTransformation of
 * Transformation_Text it rewrites the text from the current text and the String argument Value2.
 * On ReactionStart of a named Reaction it runs the input-field algorithm on the primitive and then
 * sends an alarm event naming the parent of the browser's current object node. The
 * ObjectModelBrowser is created in _StartUserCode, which load calls after both subscriptions, and
 * MySendEvent relies on it.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krugb50ad113696b44cc8464c76590b44a1c
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private EventProxy _OnReactiona84be2df620a44f49d055a78777ec74e_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona84be2df620a44f49d055a78777ec74e;
		private Krug.Tools.Binding.BoundValue _Value2;
		/// <summary>
		/// Set in _StartUserCode. It stays null if creation fails, in which case MySendEvent fails
		/// on browser.Node and only traces the error.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser browser;
		public String Value2
		{
			get
			{
				return ( _Value2 == null ) ? new AttributeValue( AttributeValue.TypeCode.String ).AsString : _Value2.GetValue().AsString;
			}
			set
			{
				if( _Value2 != null )
				{
					_Value2.SetValue( new AttributeValue( value ) );
				}
			}
		}
		/// <summary>
		/// Sends an event only when the current node's parent is not a folder, using the parent's
		/// full name as the source. Its own catch writes a line shaped like "&lt;time&gt; -
		/// &lt;Client.FullName&gt;::&lt;message&gt;" to System.Diagnostics.Trace, so errors here
		/// never reach the caller.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
				// A node without a parent throws here and ends in the catch below.
				if( ! node.Parent.IsFolder )
				{
					String FullNode = node.Parent.FullName;
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent( Client, FullNode, 3, 500, "Изменено место установки." );
				}
			}
			catch( Exception e )
			{
				System.Diagnostics.Trace.WriteLine( string.Format( "{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message ) );
			}
		}
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_Value2 = ( (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "36612ac2-02ca-4969-8589-532779654511" ) );
			_OnOnTransformationText_Proxy = new EventProxy( OnOnTransformationText );
			_OnReactiona84be2df620a44f49d055a78777ec74e_Proxy = new EventProxy( OnReactiona84be2df620a44f49d055a78777ec74e );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Reactiona84be2df620a44f49d055a78777ec74e = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance( "Reactiona84be2df620a44f49d055a78777ec74e" );
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			Reactiona84be2df620a44f49d055a78777ec74e.ReactionStart += _OnReactiona84be2df620a44f49d055a78777ec74e_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// _Stop needs a prior load, since it dereferences both event sources. It removes each
			// handler through the proxy that added it, before the fields are cleared.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			Reactiona84be2df620a44f49d055a78777ec74e.ReactionStart -= _OnReactiona84be2df620a44f49d055a78777ec74e_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_OnReactiona84be2df620a44f49d055a78777ec74e_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reactiona84be2df620a44f49d055a78777ec74e = null;
		}
		private void OnOnTransformationText( System.Object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection inOutParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// The result overwrites Client.Text, so each transformation starts from the
				// previous output. Failures are logged as warnings and the text is kept.
				string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Value2,inOutParams,Client,new Guid( "a467b3cc-9fe1-45c6-97fe-aacf1bd64388" ) );
				Client.Text = result.ToString();
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
		private void OnReactiona84be2df620a44f49d055a78777ec74e( System.Object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client,new Guid( "bc8cf76a-c28e-4bfe-8dd0-9d79feefdcd4" ) );
				// Runs only if FunctionExpressionDiscret2 returned without throwing; an exception
				// there skips the alarm event.
				MySendEvent();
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
				browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient( Client );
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
