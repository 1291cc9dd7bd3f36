/*
 * Keeps DeviceAddress derived from a channel number and a base address whenever an advised bound
 * value changes. Three arguments, Номер_канала, DeviceAddress and DeviceAddress1, are bound by
 * fixed GUIDs in _KrugScriptLoad, which must run before _Stop or any callback. Each argument
 * flagged IsStartScript subscribes this object. OnAttributeChanged then maps the channel to an
 * offset from DeviceAddress1 and writes the result into DeviceAddress. _Stop reverses the
 * subscriptions with the same checks.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.Tools.Reports;
using Krug.ObjectModel;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.ManualMeasurement;
using Krug.ObjectModel.BlockRegistration;
using Krug.ObjectModel.Authority;
using Krug.ObjectModel.Units;
using Krug.ObjectModel.History;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.ReportsManaging;
using Krug.ObjectModel.CommandInterface;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Groups;
using Krug.ObjectModel.Platform;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Service;
using Krug.ObjectModel.System;
using Krug.ObjectModel.UserAlarms;
using Krug.ObjectModel.Variables;
using Krug.ObjectModel.Screen;
using Krug.ObjectModel.Environment;
using Krug.ObjectModel.StatementManaging;
using Krug.ObjectModel.ScriptManaging;

namespace Krugfa9d2a9933c34c80a9cbd042a0ca2ca7
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// These fields stay null when the engine has no bound value for the matching GUID. In that
		/// case the properties read a newly built MbDouble value, and writes are dropped.
		/// </summary>
		private BoundValue _Номер_канала;
		private BoundValue _DeviceAddress;
		private BoundValue _DeviceAddress1;
		
		public Double Номер_канала { get { return _Номер_канала == null ? new AttributeValue(AttributeValue.TypeCode.MbDouble).AsDouble : _Номер_канала.GetValue().AsDouble; } }
		/// <summary>
		/// DeviceAddress is the only property with a setter and the only value the callback writes.
		/// </summary>
		public Double DeviceAddress { set { if (_DeviceAddress != null) _DeviceAddress.SetValue(new AttributeValue(value)); } get { return _DeviceAddress == null ? new AttributeValue(AttributeValue.TypeCode.MbDouble).AsDouble : _DeviceAddress.GetValue().AsDouble; } }
		public Double DeviceAddress1 { get { return _DeviceAddress1 == null ? new AttributeValue(AttributeValue.TypeCode.MbDouble).AsDouble : _DeviceAddress1.GetValue().AsDouble; } }

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// The engine must be an ArgumentEngineWithBoundValues, or the as-cast gives null and
			// the call throws.
			_Номер_канала = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("b745b4e7-4d4d-4ffb-970f-9feda6d31305"));
			_DeviceAddress = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2"));
			_DeviceAddress1 = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3"));
			
			// Any of the three arguments flagged IsStartScript can trigger a recompute, including
			// DeviceAddress itself.
			if (Module.ArgumentEngine.GetArgument(new Guid("b745b4e7-4d4d-4ffb-970f-9feda6d31305")).IsStartScript && _Номер_канала != null) _Номер_канала.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2")).IsStartScript && _DeviceAddress != null) _DeviceAddress.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3")).IsStartScript && _DeviceAddress1 != null) _DeviceAddress1.Advise(this);
			
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			
			// These checks match the Advise conditions, so every subscription made at load is
			// removed here.
			if (Module.ArgumentEngine.GetArgument(new Guid("b745b4e7-4d4d-4ffb-970f-9feda6d31305")).IsStartScript && _Номер_канала != null) _Номер_канала.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2")).IsStartScript && _DeviceAddress != null) _DeviceAddress.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3")).IsStartScript && _DeviceAddress1 != null) _DeviceAddress1.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				// Failures are logged as warnings with event id 0 and are not rethrown, so script
				// loading continues.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// The sender is ignored, so the address is always recomputed from the current channel and
		/// base values.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Comparing a Double with exact integers means a fractional channel such as 2.5,
				// or a value above 12, matches no branch and leaves DeviceAddress unchanged.
				if (Номер_канала == 0)
				{
					// Channel 0 and channel 1 both use the base address without an offset.
					DeviceAddress = DeviceAddress1; 
				}
				else if (Номер_канала == 1)
				{
					DeviceAddress = DeviceAddress1; 
				}
				else if (Номер_канала == 2)
				{
					// From channel 2 on, the offset is the channel minus one. For example, channel
					// 5 with DeviceAddress1 of 100 writes 104.
					DeviceAddress = DeviceAddress1 + 1; 
				}
				else if (Номер_канала == 3)
				{
					DeviceAddress = DeviceAddress1 + 2; 
				}
				else if (Номер_канала == 4)
				{
					DeviceAddress = DeviceAddress1 + 3; 
				}
				else if (Номер_канала == 5)
				{
					DeviceAddress = DeviceAddress1 + 4; 
				}
				else if (Номер_канала == 6)
				{
					DeviceAddress = DeviceAddress1 + 5; 
				}
				else if (Номер_канала == 7)
				{
					DeviceAddress = DeviceAddress1 + 6; 
				}
				else if (Номер_канала == 8)
				{
					DeviceAddress = DeviceAddress1 + 7; 
				}
				else if (Номер_канала == 9)
				{
					DeviceAddress = DeviceAddress1 + 8; 
				}
				else if (Номер_канала == 10)
				{
					DeviceAddress = DeviceAddress1 + 9; 
				}
				else if (Номер_канала == 11)
				{
					DeviceAddress = DeviceAddress1 + 10; 
				}
				else if (Номер_канала == 12)
				{
					// Channel 12 is the highest one handled and gives the base plus 11.
					DeviceAddress = DeviceAddress1 + 11; 
				}
			}
			catch (Exception e)
			{
				// Exceptions from reading or writing bound values are logged here instead of
				// reaching the caller of the callback.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
