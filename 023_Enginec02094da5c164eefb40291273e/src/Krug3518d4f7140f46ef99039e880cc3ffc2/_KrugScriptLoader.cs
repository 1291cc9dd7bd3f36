/*
 * Keeps an RtfText primitive's text in the form "Name, MeasureUnit", rewriting it each time
 * "Transformation_Text" raises OnTransformation. Loading resolves two bound values by fixed GUIDs,
 * wraps the handler in an EventProxy, fetches the event sources and subscribes, in that order.
 * _Stop removes the subscription and clears the references.
 */
namespace Krug3518d4f7140f46ef99039e880cc3ffc2
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;
	using Krug.Tools.Conversion;
	using Krug.Tools.Scripting;
	using Krug.GraphicEngine;
	using Krug.Tools;
	using Krug.GraphicEngine.Primitives;
	using Krug.Tools.Scripting.EventsBasedScripting;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		RtfText 
			Client;
		ScriptModule 
			Module;
		
		private EventProxy _OnOnTransformationText_Proxy;
		
		RtfText 
			_primitive;
		Transformation 
			Transformation_Text;

		Krug.Tools.Binding.BoundValue
			_Name,
			_MeasureUnit;
		
		public string 
			Name
		{
			// When no bound value was resolved, reads fall back to the string of a new
			// String-typed AttributeValue and writes are silently dropped; MeasureUnit behaves the
			// same way.
			get { return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; } 
			set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
		}
		
		public string 
			MeasureUnit
		{
			get { return _MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString; } 
			set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9c5b2c5d-4b41-4082-8d16-d5e12a63f7da"));
			_MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("0d615699-acc4-4924-8216-b75f01a86d34"));
			
			// The proxy is kept in a field so that _Stop removes the same handler added here. It
			// must exist before the subscription below dereferences it.
			_OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// Unsubscribing comes before the fields are cleared because it dereferences both, so
			// _Stop needs a completed load.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}



		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				// Example: Name "Pump" and MeasureUnit "kW" produce "Pump, kW". A failing read or
				// assignment is logged as a warning instead of reaching the transformation.
				Client.Text = string.Format("{0}, {1}", Name, MeasureUnit);
			}
            catch (Exception exception)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
		}

		private void _StartUserCode()
		{
			try{
			}
			catch(Exception exception)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
	}
}
