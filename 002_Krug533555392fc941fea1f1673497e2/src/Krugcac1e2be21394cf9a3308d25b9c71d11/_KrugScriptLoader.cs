/*
 * Shows or hides a Group primitive from two Active/Acked pairs of boolean bound values. The result
 * is re-evaluated each time the client's Transformation_Visibility source raises OnTransformation.
 * _KrugScriptLoad resolves the four bindings by Guid, looks up the transformation by name and
 * subscribes one handler through an EventProxy. _Stop removes that subscription and clears the
 * references.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.ConsoleLogging;
using Krug.Tools.Formula;
using Krug.Tools.Persistance.XmlNotation;
using Krug.Tools.Extensions;
using Krug.ObjectModel;
using Krug.ObjectModel.Asks;
using Krug.ObjectModel.Trends.Core;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.ArgumentBuilders;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Logging;
using Krug.Tools.Configurations;
using Krug.Tools.Binding;
using Krug.Tools.WinForms.UserControlLib;
using Krug.Tools.WinForms.UserControlLib.Configurator;


namespace Krugcac1e2be21394cf9a3308d25b9c71d11
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same object as module.Client, typed as Group; _Stop does not clear it.
		/// </summary>
		Krug.GraphicEngine.Group Client;
		ScriptModule Module;// The main object for interface connection

// <--------- Attributes declaration block ---------> //

		EventProxy _OnOnTransformationVisibility_Proxy;

		Krug.GraphicEngine.Group _primitive;
		Transformation Transformation_Visibility;
// <--------- Attributes initial block ---------> //
		BoundValue _Acked;
		BoundValue _Active;
		/// <summary>
		/// The _1 pair is a second Active/Acked set resolved by its own Guids; any of the four may
		/// be null when unbound.
		/// </summary>
		BoundValue _Acked_1;
		BoundValue _Active_1;

// <--------- Properties declaration block ---------> //
		public bool Acked	{ 
			get	{
					if (_Acked == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Acked.GetValue().AsBoolean;}
						set	{ 
					if (_Acked != null)
						_Acked.SetValue(new AttributeValue(value));	}
		}

		public bool Active	{ 
			get	{
					if (_Active == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Active.GetValue().AsBoolean;}
						set	{ 
					if (_Active != null)
						_Active.SetValue(new AttributeValue(value));	}
		}

		/// <summary>
		/// Unbound: returns AsBoolean of a new Boolean AttributeValue and ignores writes. Bound:
		/// every read calls GetValue.
		/// </summary>
		public bool Acked_1	{ 
			get	{
					if (_Acked_1 == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Acked_1.GetValue().AsBoolean;}
						set	{ 
					if (_Acked_1 != null)
						_Acked_1.SetValue(new AttributeValue(value));	}
		}

		public bool Active_1	{ 
			get	{
					if (_Active_1 == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Active_1.GetValue().AsBoolean;}
						set	{ 
					if (_Active_1 != null)
						_Active_1.SetValue(new AttributeValue(value));	}
		}


		/// <summary>
		/// Bindings are resolved before the subscription, so a transformation raised during wiring
		/// already reads bound flags.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)	{
			Module=module;
			// Throws InvalidCastException before subscribing if the client is not a Group.
			Client = (Krug.GraphicEngine.Group)module.Client;

// <--------- Arguments initialization block ---------> //

			_Acked=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8c1c8795-c7f2-4a46-987b-7fba47767848"));
			_Active=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a654d4b1-72dc-4b16-951a-5a6c6c2cff80"));
			_Acked_1=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("3f26d510-cc4f-4b7f-811b-0015b1ccecc6"));
			_Active_1=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6c6c3212-ceed-42ff-8648-0d0073db6fac"));

			_OnOnTransformationVisibility_Proxy=new EventProxy(new EventHandler(OnOnTransformationVisibility));

			_primitive = module.Client.GetEventSourceInstance("_primitive") as Krug.GraphicEngine.Group;
			// Null if the name is missing or not a Transformation, and the subscription below
			// would then throw.
			Transformation_Visibility = module.Client.GetEventSourceInstance("Transformation_Visibility") as Transformation;

			Transformation_Visibility.OnTransformation += new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

			_StartUserCode();
		}

		/// <summary>
		/// Must follow a completed load: the -= line reads Transformation_Visibility and the proxy,
		/// so the proxy is cleared only afterwards.
		/// </summary>
		public void _Stop()	{
			_StopUserCode();

			// A new delegate with the same proxy and OnEvent equals the load-time one, so the
			// subscription is removed.
			Transformation_Visibility.OnTransformation -= new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

			_OnOnTransformationVisibility_Proxy = null;

			_primitive = null;
			Transformation_Visibility = null;
		}


// <--------- Event handlers declaration block ---------> //

		void OnOnTransformationVisibility(object sender, EventArgs e)	{
			try	{
				// With || short-circuiting, Active_1 is read only when Active is false, and the
				// same holds for Acked_1 below. If any flag in a pair is active and any is acked,
				// Visible becomes 0. If something is active but nothing is acked, it becomes 15.
				// If nothing is active, it becomes 0. Example: Active=false, Active_1=true,
				// Acked=false, Acked_1=false gives 15; setting Acked_1=true turns it to 0.
				if (this.Active == true || this.Active_1 == true) {
					if (this.Acked == true || this.Acked_1 == true) {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  0;

					}else {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  15;
					}
					}else {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  0;
					
					};
			}
			catch (Exception exception)
			{
				// Logged as a warning with event id 0 through Log.System; the exception does not
				// reach the transformation.
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}



// <--------- User attach code block ---------> //

		void _StartUserCode()	{
			
			// Runs after the subscription is in place; failures are only logged.
			try	{


			}
			catch (Exception e)	{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Runs first in _Stop, while the transformation is still subscribed.
		/// </summary>
		void _StopUserCode()	{
			try	{
				
			}
			catch (Exception e)	{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
