/*
 * Mirrors two source strings into two device attributes: on each notification,
 * DevicePosition__Name and DevicePosition__Position are copied into Device_Name and
 * Device_Position. _KrugScriptLoad binds all four arguments by GUID through the module's argument
 * engine. It advises this object only on those flagged IsStartScript with an existing binding,
 * then runs the empty start hook. _Stop runs the empty stop hook first and then removes the same
 * subscriptions, so it relies on Module being set by an earlier load.
 */
using System;
using System.Timers;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.DatabaseManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.KnowledgeBasing;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;

namespace Krug6d6f9d525b1a4733b3ecc9f2e348f217
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		/// <summary>
		/// Reading an unbound argument returns the AsString of a new String AttributeValue rather
		/// than throwing, and writing to it is silently skipped.
		/// </summary>
		BoundValue _Device_Name; public string Device_Name { get { if (_Device_Name==null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Device_Name.GetValue().AsString; } set { if (_Device_Name!=null) _Device_Name.SetValue(new AttributeValue(value)); } }
		BoundValue _Device_Position; public string Device_Position { get { if (_Device_Position==null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Device_Position.GetValue().AsString; } set { if (_Device_Position!=null) _Device_Position.SetValue(new AttributeValue(value)); } }
		/// <summary>
		/// The DevicePosition__ properties have no setter; they are read only as the source side of
		/// the copy.
		/// </summary>
		BoundValue _DevicePosition__Name; public string DevicePosition__Name { get { if (_DevicePosition__Name==null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _DevicePosition__Name.GetValue().AsString; } }
		BoundValue _DevicePosition__Position; public string DevicePosition__Position { get { if (_DevicePosition__Position==null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _DevicePosition__Position.GetValue().AsString; } }
		
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// All four bindings are resolved before any Advise call, so by the time a callback can
			// run, every field already holds its binding or null.
			_Device_Name=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("74d2dbd0-afb0-4a7b-bb4e-fb2fd6b27da0"));
			_Device_Position=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e34c238b-6f3f-4f15-8410-3a4f351a72aa"));
			_DevicePosition__Name=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d8cb2c9b-d6f5-4fa3-a2b3-5e7588d0739b"));
			_DevicePosition__Position=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("100f4877-5c88-47c2-b29e-4da55cf5ba7f"));
			// An argument not marked IsStartScript is still bound and readable, but its changes do
			// not call OnAttributeChanged.
			if(Module.ArgumentEngine.GetArgument(new Guid("74d2dbd0-afb0-4a7b-bb4e-fb2fd6b27da0")).IsStartScript && _Device_Name!=null) _Device_Name.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e34c238b-6f3f-4f15-8410-3a4f351a72aa")).IsStartScript && _Device_Position!=null) _Device_Position.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d8cb2c9b-d6f5-4fa3-a2b3-5e7588d0739b")).IsStartScript && _DevicePosition__Name!=null) _DevicePosition__Name.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("100f4877-5c88-47c2-b29e-4da55cf5ba7f")).IsStartScript && _DevicePosition__Position!=null) _DevicePosition__Position.Advise(this);

			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("74d2dbd0-afb0-4a7b-bb4e-fb2fd6b27da0")).IsStartScript && _Device_Name!=null) _Device_Name.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e34c238b-6f3f-4f15-8410-3a4f351a72aa")).IsStartScript && _Device_Position!=null) _Device_Position.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d8cb2c9b-d6f5-4fa3-a2b3-5e7588d0739b")).IsStartScript && _DevicePosition__Name!=null) _DevicePosition__Name.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("100f4877-5c88-47c2-b29e-4da55cf5ba7f")).IsStartScript && _DevicePosition__Position!=null) _DevicePosition__Position.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try {
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
			return;
		}

		private void _StopUserCode()
		{
			try {
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

		/// <summary>
		/// The sender is ignored: a change on any advised argument copies both values. Both
		/// assignments share one try block with Name first, so an exception there leaves
		/// Device_Position unchanged and only a warning is logged. For example, if only
		/// DevicePosition__Name changes, Device_Name takes the new text and Device_Position is
		/// still rewritten with its current source value.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try {
				Device_Name = this.DevicePosition__Name;
				Device_Position = this.DevicePosition__Position;
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

	}

}
