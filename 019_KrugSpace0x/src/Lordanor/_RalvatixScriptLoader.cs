/*
 * Script object that binds four attributes (a string Name, a Single Value and two Boolean flags,
 * Acked and Active) and posts an alarm-service event only while both flags are true.
 * _KrugScriptLoad must run first: it stores the module and client, resolves each bound value by
 * its argument GUID and subscribes this object to the arguments flagged IsStartScript. Attribute
 * changes then arrive in OnAttributeChanged, which checks Active and Acked and calls MySendEvent.
 * _Stop runs the user stop hook and then releases the same subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using System.Security.Cryptography;
using System.Security.Principal;
using System.Runtime.InteropServices;


using Krug.Tools;
using Krug.Tools.Diagnostics;
using Krug.Tools.Alarming;
using Krug.Tools.Authorization;
using Krug.Tools.Backup;
using Krug.Tools.Binding;
using Krug.Tools.Data;
using Krug.Tools.IO;
using Krug.Tools.Localization;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.OPC;
using Krug.Tools.OPC.DA;


using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Configuration;
using Krug.ObjectModel.DeviceManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Alarming;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.BackupManaging;
using Krug.ObjectModel.DataBinding;
using Krug.ObjectModel.DiagnosticsManaging;
using Krug.ObjectModel.DigitalNotation;
using Krug.ObjectModel.MIMIC;
using Krug.ObjectModel.MIMIC.Arguments;
using Krug.ObjectModel.MIMIC.Attributes;
using Krug.ObjectModel.MIMIC.Dom;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.Reports;


using System.Reflection;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Lordanor
{
	/// <summary>
	/// Содержит пользовательский код объекта "G2_S2_1_U_Alarming_Status".
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Descriptor taken from the module in _KrugScriptLoad. MySendEvent climbs the object tree
		/// from it, and it also labels the Trace line written on failure.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Bound attribute handles filled in _KrugScriptLoad. Each stays null if the argument
		/// engine returns no bound value for its GUID, and every accessor then falls back instead
		/// of failing.
		/// </summary>
		private BoundValue _Name;
		private BoundValue _Value;
		private BoundValue _Acked;
		private BoundValue _Active;
		
		/// <summary>
		/// Gets or sets the G2_S2_1_U_Alarming_Status.Name Value.
		/// </summary>
		public String Name
		{
			// When unbound, returns the value of a new String-typed AttributeValue instead of
			// throwing. Otherwise it reads the live bound value on each call.
			get
			{
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			// Writes are silently dropped while the attribute is unbound.
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G2_S2_1_U_Alarming_Status.Value Value.
		/// </summary>
		public Single Value
		{
			get
			{
				if (_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets the G2_S2_1_U_Alarming_Status.Acked Value.
		/// </summary>
		public Boolean Acked
		{
			// Read-only in this class; it is only read, as half of the send condition in
			// OnAttributeChanged.
			get
			{
				if (_Acked == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			}
		}
		/// <summary>
		/// Gets or sets the G2_S2_1_U_Alarming_Status.Active Value.
		/// </summary>
		public Boolean Active
		{
			get
			{
				if (_Active == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null)
					_Active.SetValue(new AttributeValue(value));
			}
		}
		
		/// <summary>
		/// Walks two Owner levels up from the client to the tree node, then one level further to
		/// that node's parent, and sends only when the parent is not a folder. The node's full name
		/// is the event text, a fixed code 8 is passed, and the current Name and Value form the
		/// argument array. A failed cast or send is caught and written to Trace with the time and
		/// the client's full name, so the exception never reaches OnAttributeChanged.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				var nd = (ObjectTreeNode) ((ProjectItemBoundObject) Client).Owner.Owner;

				var area = (ObjectTreeNode) nd.Owner;

				if (!area.IsFolder)
				{
					var tag = (ITaggedObjectTreeNode) area;
					var path = nd.FullName;
					byte color_code = (byte) 8;


					AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", path), color_code, new object[] {Name, Value});
					
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName,e.Message));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			// Subscribes only to arguments flagged IsStartScript. An unbound value is skipped even
			// when its flag is set.
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if (_Value != null)
					_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if (_Acked != null)
					_Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if (_Active != null)
					_Active.Advise(this);
			
			// The user start hook runs only after all subscriptions are in place.
			_StartUserCode();
		}

		public void _Stop()
		{
			// The user stop hook runs while the subscriptions are still active. The checks below
			// re-test the same flags, so the values advised at load are unadvised, provided the
			// flags have not changed in between.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if (_Value != null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if (_Acked != null)
					_Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if (_Active != null)
					_Active.Unadvise(this);
			
		}

		/// <summary>
		/// Empty hook. Any exception raised here would be logged as a warning and not rethrown.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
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
		/// Runs for a change on any subscribed attribute, but sends only while Active and Acked are
		/// both true. For example, Active true with Acked false sends nothing. Every change made
		/// while both are true sends a new event.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
