/*
 * Mirrors two source attributes onto two target attributes: whenever an advised bound value
 * changes, the device name and position are copied from the DevicePosition__ pair to the Device_
 * pair. _KrugScriptLoad resolves the four bound values by argument GUID, subscribes this object to
 * those whose argument is marked IsStartScript, and then runs the start hook. _Stop runs the stop
 * hook first and then unsubscribes under the same conditions. The properties read through the
 * bound values and fall back to a default String AttributeValue when a value is not bound.
 */
namespace Cybezo
{
	using System;
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region $Value
		/// <summary>
		/// Null when the host has no bound value for this argument; the getter then returns the
		/// default of a new String AttributeValue and the setter does nothing.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Device_Name;
		public String Device_Name
		{
			get	{ return _Device_Name != null ? _Device_Name.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			set	{ if(_Device_Name != null) _Device_Name.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		#endregion
		#region $Value
		private Krug.Tools.Binding.BoundValue _Device_Position;
		public String Device_Position
		{
			get	{ return _Device_Position != null ? _Device_Position.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			set	{ if(_Device_Position != null) _Device_Position.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		#endregion
		#region $Value
		/// <summary>
		/// Read-only here: the script reads this source value and never writes it.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _DevicePosition__Name;
		public String DevicePosition__Name
		{
			get	{ return _DevicePosition__Name != null ? _DevicePosition__Name.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
		}
		#endregion
		#region $Value
		private Krug.Tools.Binding.BoundValue _DevicePosition__Position;
		public String DevicePosition__Position
		{
			get	{ return _DevicePosition__Position != null ? _DevicePosition__Position.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
		}
		#endregion
		#region $KrugObjects
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		#endregion // $KrugObjects
		#region IScriptLoader Methods
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);
			// Bound values must be resolved before the Advise calls below, which check each field
			// for null.
			_Device_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("74d2dbd0-afb0-4a7b-bb4e-fb2fd6b27da0"));
			_Device_Position = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("e34c238b-6f3f-4f15-8410-3a4f351a72aa"));
			_DevicePosition__Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("d8cb2c9b-d6f5-4fa3-a2b3-5e7588d0739b"));
			_DevicePosition__Position = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("100f4877-5c88-47c2-b29e-4da55cf5ba7f"));
			// Subscribing only for start-script arguments limits which changes reach
			// OnAttributeChanged; a null bound value is skipped instead of throwing.
			if(Module.ArgumentEngine.GetArgument(new Guid("74d2dbd0-afb0-4a7b-bb4e-fb2fd6b27da0")).IsStartScript && _Device_Name != null) _Device_Name.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e34c238b-6f3f-4f15-8410-3a4f351a72aa")).IsStartScript && _Device_Position != null) _Device_Position.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d8cb2c9b-d6f5-4fa3-a2b3-5e7588d0739b")).IsStartScript && _DevicePosition__Name != null) _DevicePosition__Name.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("100f4877-5c88-47c2-b29e-4da55cf5ba7f")).IsStartScript && _DevicePosition__Position != null) _DevicePosition__Position.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs while the subscriptions are still in place. The Unadvise checks
			// mirror the Advise checks in _KrugScriptLoad, so the same set of values is released.
			_StopUserCode();
						if(Module.ArgumentEngine.GetArgument(new Guid("74d2dbd0-afb0-4a7b-bb4e-fb2fd6b27da0")).IsStartScript && _Device_Name != null) _Device_Name.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("e34c238b-6f3f-4f15-8410-3a4f351a72aa")).IsStartScript && _Device_Position != null) _Device_Position.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("d8cb2c9b-d6f5-4fa3-a2b3-5e7588d0739b")).IsStartScript && _DevicePosition__Name != null) _DevicePosition__Name.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("100f4877-5c88-47c2-b29e-4da55cf5ba7f")).IsStartScript && _DevicePosition__Position != null) _DevicePosition__Position.Unadvise(this);
		}
		#region $StartUserCode
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e as object);
			}
		}
		#endregion		
		#region $StopUserCode
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion		
		#region IValueChangedCallback Methods
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
// Every advised change copies both pairs, whichever value sent it, and sender is not inspected;
// for example, a new source position also rewrites Device_Name with the current source name.
Device_Name = DevicePosition__Name ;
Device_Position = DevicePosition__Position ;
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion
		#endregion IScriptLoader Members
	}
}
