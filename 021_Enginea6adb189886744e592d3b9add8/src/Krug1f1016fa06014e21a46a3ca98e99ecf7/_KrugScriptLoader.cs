/*
 * Script loader for one RtfText client. On load it looks up the bound values Hi and
 * Param_UserName, resolves a Transformation and a Reaction from the client, and subscribes a
 * handler to each through its own EventProxy. A transformation event rewrites the client's text
 * from Hi. A reaction start runs the input-field algorithm and then posts an alarm event naming
 * the user. The host must call _KrugScriptLoad first and _Stop to detach, and _Stop relies on the
 * fields that load set.
 */
#region Using directives

using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.Tools.Math;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Invocations;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Types;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Graph2d;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.AlarmServiceInterfaces;
 
#endregion

#region User namespace using directives

using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.Tools.Math;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Invocations;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Types;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Graph2d;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;  
#endregion

namespace Krug1f1016fa06014e21a46a3ca98e99ecf7
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		
		// *** Properties and parameters.
		
		private Krug.GraphicEngine.Primitives.RtfText Client;
		
		/// <summary>
		/// When the bound-value lookup in _KrugScriptLoad gave null, this returns the default of a
		/// fresh single-typed AttributeValue instead of throwing.
		/// </summary>
		public float Hi {
			get {
				if ( _Hi == null )
					return ( new Krug.Tools.AttributeValue( AttributeValue.TypeCode.SNGL ) ).AsSingle;
				else
					return _Hi.GetValue().AsSingle;
			}
			
			// Writes are dropped without error when no bound value exists.
			set {
				if ( _Hi != null )
					_Hi.SetValue( new Krug.Tools.AttributeValue( value ) );
			}
		}
		
		public string Param_UserName {
			get {
				if ( _Param_UserName == null )
					return ( new Krug.Tools.AttributeValue( AttributeValue.TypeCode.STR ) ).AsString;
				else
					return _Param_UserName.GetValue().AsString;
			}
			
			set {
				if ( _Param_UserName != null )
					_Param_UserName.SetValue( new Krug.Tools.AttributeValue( value ) );
			}
		}
		
		
		// *** My user methods.
		
		private Krug.ObjectModel.ObjectModelBrowser browser;
		/// <summary>
		/// Called only from the reaction handler, and only after the input-field algorithm has
		/// returned without throwing.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
				
				// Nothing is sent when the node's parent is a folder; only a non-folder parent
				// lets the event go out.
				if ( !node.Parent.IsFolder )
				{
					string objName = node.FullName;
					
					// The message's {0} is Param_UserName, so the user name "op1" gives "op1. "
					// followed by the fixed text about the upper warning limit. The Normal level
					// is passed as an int beside the fixed 500.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						objName,
						(int)Krug.ObjectModel.AlarmServiceInterfaces.AlarmLevel.Normal,
						500,
						String.Format( "{0}. Изменена верхняя предупредительная граница.", Param_UserName ) );
				}
			}
			catch ( Exception ex )
			{
				// Failures here, including a null browser, go to System.Diagnostics.Trace with the
				// current time and the client's full name, not to Log.System.
				System.Diagnostics.Trace.WriteLine( String.Format(
					"{0} - {1}::{2}",
					DateTime.Now, Client.FullName, ex.Message ) );
			}
		}

		// *** Module.

		private Krug.Tools.Scripting.ScriptModule Module;

		/// <summary>
		/// None of these steps is inside a try, so a failed cast or lookup throws to the host and
		/// leaves the later fields unset.
		/// </summary>
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)(module.Client);
			
			
			// ArgumentEngine must be an ArgumentEngineWithBoundValues. Each GUID key selects one
			// bound value, and the properties handle a null result.
			_Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new System.Guid( "6df3961b-b529-4933-8643-41bc0efa9e19" ) );
			_Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new System.Guid( "4fa85725-3126-4be5-8a0b-d17142f41159" ) );
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy( new System.EventHandler( OnOnTransformationText ) );
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy( new System.EventHandler( OnReactiona14a85b171514523a0c4c496750cd933 ) );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance( "Reactiona14a85b171514523a0c4c496750cd933" );

			// Handlers are attached only after every field they read is set, but before
			// _StartUserCode, so browser is still unset at this moment.
			Transformation_Text.OnTransformation += new System.EventHandler( _OnOnTransformationText_Proxy.OnEvent );	
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += new System.EventHandler( _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent );
			
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			// The fresh delegate over the same proxy's OnEvent removes the earlier one, because
			// delegates compare by target and method. This is why the proxy fields are nulled only
			// after both removals.
			Transformation_Text.OnTransformation -= new System.EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= new System.EventHandler( _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent );
			
			_OnOnTransformationText_Proxy = null;
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reactiona14a85b171514523a0c4c496750cd933 = null;
		}

		// *** Event handlers.
		
		
		
		private void OnOnTransformationText( object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection args = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// Passes the BoundValue object, not the Hi float, along with the current text, an
				// empty in/out collection and a fixed GUID key. The result replaces Client.Text.
				string returnString = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret( this.Client.Text, this._Hi, args, this.Client, new System.Guid( "a9a0f697-9ca5-4401-802e-ee28cd0ecf84" ) );
				Client.Text = returnString.ToString();
			}
			catch ( Exception ex )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, ex );
			}
		}
		
		private void OnReactiona14a85b171514523a0c4c496750cd933( object sender, EventArgs e )
		{
			try
			{
				// If this throws, MySendEvent is skipped and only a warning is logged.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2( this.Client, new System.Guid( "2e6e2255-7971-4213-a024-d40e90d19986" ) );
				MySendEvent();
			}
			catch ( Exception ex )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, ex );
			}
		}

		// *** Private user code.

		private void _StartUserCode()
		{
			try
			{
				
				// A failure here is only logged and leaves browser null. MySendEvent then throws
				// into its own catch on every reaction.
				browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
	
			}
			catch ( Exception ex )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, ex );
			}
		} 
		
		private void _StopUserCode()
		{
			try
			{
	
			}
			catch ( Exception ex )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, ex );
			}
		}
		
		// *** Resource proxy members.
		
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy; 
		
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy; 
		
		private Krug.GraphicEngine.Primitives.RtfText _primitive; 
		
		private Krug.GraphicEngine.Transformation Transformation_Text; 
		
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933; 
		private Krug.Tools.Binding.BoundValue _Hi; 
		private Krug.Tools.Binding.BoundValue _Param_UserName; 
	
	}

}
