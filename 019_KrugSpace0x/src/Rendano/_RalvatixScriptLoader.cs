/*
 * Script object that binds an active sub-condition string, a Single value and a name, and posts an
 * alarm-service event whose code depends on the sub-condition. _KrugScriptLoad resolves the three
 * bound values by GUID and subscribes to those flagged IsStartScript. Every change callback then
 * goes to MySendEvent with no condition. MySendEvent finds the owning tree node from the client,
 * maps ActiveSubCondition to a byte code and sends the node path together with Name and Value.
 * _Stop runs the empty stop hook and then releases the subscriptions.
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

namespace Rendano
{
	/// <summary>
	/// Содержит пользовательский код объекта "G2_SS1_U_Alarming1".
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Descriptor taken from the module at load. It is the starting point of the Owner walk and
		/// the label of the Trace line written on failure.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// ActiveSubCondition has no setter in this class and is only read, to choose the event
		/// code.
		/// </summary>
		private BoundValue _ActiveSubCondition;
		private BoundValue _Value;
		private BoundValue _Name;		
		
		/// <summary>
		/// Gets the G2_SS1_U_Alarming1.ActiveSubCondition Value.
		/// </summary>
		public String ActiveSubCondition
		{
			// When unbound, returns the value of a new String-typed AttributeValue. Otherwise the
			// live value is read on every access.
			get
			{
				if (_ActiveSubCondition == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			}
		}
		/// <summary>
		/// Gets or sets the G2_SS1_U_Alarming1.Value Value.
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
		/// Gets or sets the G2_SS1_U_Alarming1.Name Value.
		/// </summary>
		public String Name
		{
			get
			{
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}
				
		/// <summary>
		/// Walks two Owner levels from the client to the node, then one more level to its parent,
		/// and sends only when that parent is not a folder. A cast that fails throws and is caught
		/// below.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
					var nd = (ObjectTreeNode) ((ProjectItemBoundObject) Client).Owner.Owner;

					var area = (ObjectTreeNode) nd.Owner;

					if (!area.IsFolder)
					{
						var path = nd.FullName;

						// This code is kept when the sub-condition is null or matches none of the
						// cases.
						byte color_code = (byte) 1;

						// Strings are compared exactly, case included. For example, "ВПГ" gives 2
						// and "Bad" gives 6, while "bad" or an empty string keeps 1.
						if (ActiveSubCondition != null)
							switch (ActiveSubCondition)
							{
								case "НАГ":
									color_code = (byte) 5;
									break;
								case "НПГ":
									color_code = (byte) 3;
									break;
								case "ВПГ":
									color_code = (byte) 2;
									break;
								case "ВАГ":
									color_code = (byte) 4;
									break;
								case "Uncertain":
									color_code = (byte) 7;
									break;
								case "Bad":
									color_code = (byte) 6;
									break;
							}

						// The node's full name is the event text. It is followed by the chosen
						// code and an argument array holding the current Name and Value.
						AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", path), color_code, new object[] {Name, Value});
					}
			}
			catch (Exception e)
			{
				// Exceptions are written to Trace with the time and the client's full name and are
				// not rethrown.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName,e.Message));
			}
		}
		
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			// Subscribes only to arguments flagged IsStartScript, and only when they are bound.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					_ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
			
			_StartUserCode();
		}

		public void _Stop()
		{
			// The stop hook runs first. The same flags are re-tested so exactly the values advised
			// at load are unadvised, provided the flags have not changed in between.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					_ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);
			
		}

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
		/// Every callback from a subscribed attribute sends one event. A change to Value alone also
		/// sends again with the current code.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
