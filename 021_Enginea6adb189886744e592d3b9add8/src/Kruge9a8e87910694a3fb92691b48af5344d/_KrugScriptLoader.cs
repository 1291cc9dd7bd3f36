/*
 * Bare script loader that keeps the host module and its client, cast to RtfText, and otherwise
 * only calls empty start and stop hooks. No bound values are read and no events are subscribed, so
 * _Stop has nothing to detach.
 */
#region Using directives

using System;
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

namespace Kruge9a8e87910694a3fb92691b48af5344d
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		
		// *** Properties and parameters.
		
		private Krug.GraphicEngine.Primitives.RtfText Client;
		
		// *** Module.

		private Krug.Tools.Scripting.ScriptModule Module;

		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module )
		{
			Module = module;
			// The client must be an RtfText. Otherwise the cast throws InvalidCastException
			// straight to the host, since nothing here catches it.
			Client = (Krug.GraphicEngine.Primitives.RtfText)(module.Client);
			
			

			
			


			
			
			// Called after both fields are assigned. Anything it raises is logged as a warning
			// instead of propagating.
			_StartUserCode();
		}

		public void _Stop()
		{
			// With no handlers attached during load, stopping only calls this hook, and Module and
			// Client are left as they are.
			_StopUserCode();

			
		}

		// *** Event handlers.
		
		

		// *** Private user code.

		private void _StartUserCode()
		{
			try
			{
	
			}
			catch ( Exception ex )
			{
				// Logs at warning level to Log.System with event id 0.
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
		
		
	}

}
