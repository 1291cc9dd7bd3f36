/*
 * Script loader for one RtfText client, driven by the LowLow and Param_UserName bound values.
 * Loading looks both up by GUID, fetches Transformation_Text and a Reaction from the client, and
 * subscribes each handler through a separate EventProxy. Transformation events recompute the
 * client's text from LowLow. A reaction start runs the input-field algorithm and then posts an
 * alarm event carrying the user name. _KrugScriptLoad must precede any event, and _Stop undoes
 * both subscriptions using the proxies that load stored.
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

namespace Krug76f4242e2f8c4b288d668c4be4ea7c05
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		
		// *** Properties and parameters.
		
		private Krug.GraphicEngine.Primitives.RtfText Client;
		
		/// <summary>
		/// Returns the default of a new single-typed AttributeValue when no binding was found, so a
		/// read never dereferences a null field.
		/// </summary>
		public float LowLow {
			get {
				if ( _LowLow == null )
					return ( new Krug.Tools.AttributeValue( AttributeValue.TypeCode.SNGL ) ).AsSingle;
				else
					return _LowLow.GetValue().AsSingle;
			}
			
			// With no binding, the assignment is ignored without error.
			set {
				if ( _LowLow != null )
					_LowLow.SetValue( new Krug.Tools.AttributeValue( value ) );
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
		/// Runs only from the reaction handler, after FunctionExpressionDiscret2 has completed
		/// without an exception.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
				
				// A node whose parent is a folder produces no event; the method then returns
				// without sending.
				if ( !node.Parent.IsFolder )
				{
					string objName = node.FullName;
					
					// Arguments are the client, the node's full name, Normal cast to int, the
					// fixed 500, and a message whose {0} is Param_UserName. For example, "op1"
					// becomes "op1. " plus the fixed text about the lower pre-alarm limit.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						objName,
						(int)Krug.ObjectModel.AlarmServiceInterfaces.AlarmLevel.Normal,
						500,
						String.Format( "{0}. Изменена нижняя предаварийная граница.", Param_UserName ) );
				}
			}
			catch ( Exception ex )
			{
				// Any failure, such as browser still being null, is traced with DateTime.Now and
				// the client's FullName instead of going to Log.System.
				System.Diagnostics.Trace.WriteLine( String.Format(
					"{0} - {1}::{2}",
					DateTime.Now, Client.FullName, ex.Message ) );
			}
		}

		// *** Module.

		private Krug.Tools.Scripting.ScriptModule Module;

		/// <summary>
		/// Called by the host with the owning module. No step is guarded, so a cast or lookup
		/// failure reaches the caller, and the fields after it stay null.
		/// </summary>
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)(module.Client);
			
			
			// The ArgumentEngine cast must succeed. Each GUID picks one binding, and a null
			// binding is tolerated by the property accessors.
			_LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new System.Guid( "07dcf120-3470-4744-95b4-87eb8216bee2" ) );
			_Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new System.Guid( "7685e79f-0eec-4ffa-a936-f9f458a1473e" ) );
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy( new System.EventHandler( OnOnTransformationText ) );
			_OnReaction6936234a4a344f35b2baa9231d785704_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy( new System.EventHandler( OnReaction6936234a4a344f35b2baa9231d785704 ) );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );
			Reaction6936234a4a344f35b2baa9231d785704 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance( "Reaction6936234a4a344f35b2baa9231d785704" );

			// Subscribing comes after every field is assigned, but before _StartUserCode runs, so
			// browser is not yet created here.
			Transformation_Text.OnTransformation += new System.EventHandler( _OnOnTransformationText_Proxy.OnEvent );	
			Reaction6936234a4a344f35b2baa9231d785704.ReactionStart += new System.EventHandler( _OnReaction6936234a4a344f35b2baa9231d785704_Proxy.OnEvent );
			
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			// Unsubscribing with a new delegate works because delegate equality compares target
			// and method; the stored proxy instances must still be present, so they are cleared
			// only after this.
			Transformation_Text.OnTransformation -= new System.EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			Reaction6936234a4a344f35b2baa9231d785704.ReactionStart -= new System.EventHandler( _OnReaction6936234a4a344f35b2baa9231d785704_Proxy.OnEvent );
			
			_OnOnTransformationText_Proxy = null;
			_OnReaction6936234a4a344f35b2baa9231d785704_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction6936234a4a344f35b2baa9231d785704 = null;
		}

		// *** Event handlers.
		
		
		
		private void OnOnTransformationText( object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection args = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// The BoundValue object itself is passed, not the LowLow float, with the current
				// text, an empty in/out collection and a fixed GUID key. The returned string is
				// written back to Client.Text.
				string returnString = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret( this.Client.Text, this._LowLow, args, this.Client, new System.Guid( "ebfcb0a1-722f-4a1f-85be-de06bf7e36d4" ) );
				Client.Text = returnString.ToString();
			}
			catch ( Exception ex )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, ex );
			}
		}
		
		private void OnReaction6936234a4a344f35b2baa9231d785704( object sender, EventArgs e )
		{
			try
			{
				// An exception here skips MySendEvent and is logged as a warning.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2( this.Client, new System.Guid( "60067a38-dc43-4b28-8034-b9562d1524d1" ) );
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
				
				// A failure is only logged, so browser stays null and every later MySendEvent ends
				// in its catch.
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
		
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction6936234a4a344f35b2baa9231d785704_Proxy; 
		
		private Krug.GraphicEngine.Primitives.RtfText _primitive; 
		
		private Krug.GraphicEngine.Transformation Transformation_Text; 
		
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction6936234a4a344f35b2baa9231d785704; 
		private Krug.Tools.Binding.BoundValue _LowLow; 
		private Krug.Tools.Binding.BoundValue _Param_UserName; 
	
	}

}
