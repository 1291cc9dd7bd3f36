/*
 * Binds one image primitive's availability and visibility to two bound boolean arguments.
 * _KrugScriptLoad resolves the bound values and the visibility transformation from the script
 * module, then subscribes OnOnTransformationVisibility through an EventProxy. Each time the
 * transformation fires, the handler reads Active and Acked and sets Client.Visible. _Stop undoes
 * the subscription with the same proxy and clears the references, so it only works after a load.
 */
namespace Krug19d675c5a6f14efca61fcd33b43ab488
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Algorithms.Filters;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.GraphicEngine.Private;
	using Krug.GraphicEngine.Primitives;
	using Krug.Mnemoscheme;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Binding;
	using Krug.ObjectModel.Trees;
	using Krug.SCADA.Core.Desktops;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Image = Krug.GraphicEngine.Primitives.Image;
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region Автоматически созданные переменые
		/// <summary>
		/// The primitive the script is attached to; the handler writes its Visible access state.
		/// </summary>
		private Image Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationVisibility_Proxy;
		private Image _primitive;
		private Transformation Transformation_Visibility;
		#endregion
		#region Переменные UserCode
		/// <summary>
		/// Bound values looked up by fixed argument GUIDs at load. Either one stays null when the
		/// argument engine returns no binding, and the properties below fall back in that case.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Acked;
		private Krug.Tools.Binding.BoundValue _Active;
		#endregion
		#region Переменные UserCode
		public bool Acked
		{
			get
			{
				// When unbound, the getter returns what a fresh Boolean-typed AttributeValue
				// converts to, without touching any binding. Writes to an unbound property are
				// silently dropped.
				if( _Acked ==null)
							return (new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean)).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			}
			set
			{
				if( _Acked != null )
							_Acked.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public bool Active
		{
			get
			{
				if( _Active ==null)
							return (new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean)).AsBoolean;
				return _Active.GetValue().AsBoolean;
			}
			set
			{
				if( _Active != null )
							_Active.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		#endregion
		
		#region Автоматически созданные функции
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Image)module.Client;
			// The cast assumes the module's argument engine supports bound values; if it does not,
			// an InvalidCastException escapes the load.
			_Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9f880a606ec8446b83ecd7f428457bf9"));
			_Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("698d176503404388ba396edeeba3a76a"));
			// The proxy is kept in a field so that _Stop can remove exactly the same OnEvent
			// delegate that is added here.
			_OnOnTransformationVisibility_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationVisibility);
			_primitive = (Image)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Visibility = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");
			Transformation_Visibility.OnTransformation  += _OnOnTransformationVisibility_Proxy.OnEvent;
			// User code starts only after every field is resolved and the handler is subscribed.
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Unsubscribes before the fields are nulled, because the removal dereferences both
			// Transformation_Visibility and the proxy.
			Transformation_Visibility.OnTransformation  -= _OnOnTransformationVisibility_Proxy.OnEvent;;
			_OnOnTransformationVisibility_Proxy = null;
			_primitive = null;
			Transformation_Visibility = null;
		}
		private void OnOnTransformationVisibility(Object sender, EventArgs e)
		{
			try
			{
				// There are three outcomes. If Active is false, the result is NotAvailable
				// whatever Acked is. If Active and Acked are both true, the result is Available.
				// If Active is true and Acked is false, the result is AvailableNotVisible.
				if( Active == true )
				{
					if( Acked == true )
					{
						Client.Visible = Krug.GraphicEngine.Access.Available;
					}
					else
					{
						Client.Visible = Krug.GraphicEngine.Access.AvailableNotVisible;
					}
				}
				else
				{
					Client.Visible = Krug.GraphicEngine.Access.NotAvailable;
				}
			}
			catch( System.Exception _Ex )
			{
				// Exceptions are logged as warnings and swallowed, so a failure leaves Visible
				// unchanged and does not propagate to the code raising OnTransformation.
				Log.System.TraceData(TraceEventType.Warning,0,_Ex);
			}
		}
		#endregion
		
		#region Функции UserCode
		/// <summary>
		/// Start and stop hooks for user code. Both bodies are empty here, so each only runs its
		/// own warning-logging try block.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		#endregion
	}
}
