/*
 * Script loader for one RtfText client that keeps its text in step with the MeasureUnit bound
 * value. On load it looks up that value, resolves the client's Transformation_Text source and
 * subscribes OnOnTransformationText through an EventProxy. Each transformation event passes the
 * current text and the bound value to AlgorithmBasicTransformString and writes the result back. It
 * has no Reaction or browser and sends no alarm event; _Stop undoes the single subscription.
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

namespace Krugd064a961fb6a4ff2831db5adbe91818b
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		
		// *** Properties and parameters.
		
		private Krug.GraphicEngine.Primitives.RtfText Client;
		
		/// <summary>
		/// Falls back to the default of a new string-typed AttributeValue when the lookup gave
		/// null, so reads never dereference a missing binding.
		/// </summary>
		public string MeasureUnit {
			get {
				if ( _MeasureUnit == null )
					return ( new Krug.Tools.AttributeValue( AttributeValue.TypeCode.STR ) ).AsString;
				else
					return _MeasureUnit.GetValue().AsString;
			}
			
			// Ignored without error when no binding was found.
			set {
				if ( _MeasureUnit != null )
					_MeasureUnit.SetValue( new Krug.Tools.AttributeValue( value ) );
			}
		}
		
		// *** Module.

		private Krug.Tools.Scripting.ScriptModule Module;

		/// <summary>
		/// Host entry point. Each step runs outside any try, so a failed cast or lookup throws to
		/// the caller before the handler is attached.
		/// </summary>
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module )
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			
			
			// The module's ArgumentEngine must be an ArgumentEngineWithBoundValues; the GUID picks
			// the one bound value.
			_MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new System.Guid( "4a202737-4c6c-4c16-bc35-abfe656e248d" ) );
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy( new System.EventHandler( OnOnTransformationText ) );
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance( "Transformation_Text" );

			// Attached after Transformation_Text and the proxy are set, since the subscription
			// dereferences both.
			Transformation_Text.OnTransformation += new System.EventHandler( _OnOnTransformationText_Proxy.OnEvent );

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			// Removal matches the earlier subscription because a new delegate over the same proxy
			// instance and OnEvent method compares equal. The proxy is cleared only afterwards.
			Transformation_Text.OnTransformation -= new System.EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}

		// *** Event handlers.
		
		
		
		private void OnOnTransformationText( object sender, EventArgs e )
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection args = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// The BoundValue object is passed, not the MeasureUnit string, together with an
				// empty in/out collection and a fixed GUID key. The return value replaces
				// Client.Text.
				string returnString = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret( this.Client.Text, this._MeasureUnit, args, this.Client, new System.Guid( "abe0cb6c-0ddf-4f47-b941-cf5ad4707f82" ) );
				Client.Text = returnString.ToString();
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
		
		private Krug.GraphicEngine.Primitives.RtfText _primitive; 
		
		private Krug.GraphicEngine.Transformation Transformation_Text; 
		
		private Krug.Tools.Binding.BoundValue _MeasureUnit; 
		
	}

}
