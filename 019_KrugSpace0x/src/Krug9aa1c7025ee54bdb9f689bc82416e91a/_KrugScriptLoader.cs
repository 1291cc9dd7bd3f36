/*
 * Sends a fixed-level alarm-service event for the owning parameter when both the bound Active and
 * Acked flags read true. _KrugScriptLoad resolves four bound arguments by GUID and advises this
 * object on those flagged as start-script arguments, and _Stop unadvises the same set. Every
 * change notification lands in OnAttributeChanged. That method checks the two flags and then calls
 * MySendEvent, which walks up the project tree from the script descriptor and sends the
 * parameter's full name with the current Name and Value.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Configuration;
using Krug.Tools.ConfigurationDeprecated;
using Krug.Tools.Focas;
using Krug.Tools.IosPci1212;
using Krug.Tools.Logging;
using Krug.Tools.MdbRuntime;
using Krug.Tools.OpcDa;
using Krug.Tools.OpcDe;
using Krug.Tools.OpcUa;
using Krug.Tools.OpcUa2;
using Krug.Tools.OpcDa20;
using Krug.Tools.PciDass20M;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AuthorizationManaging;
using Krug.ObjectModel.BusinessLogic;
using Krug.ObjectModel.BusinessLogic.EngineeringUnits;
using Krug.ObjectModel.Configuration;
using Krug.ObjectModel.History;
using Krug.ObjectModel.History.Client;
using Krug.ObjectModel.Licensing;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Scales;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Responsibility;
using Krug.ObjectModel.Energy;
using Krug.ObjectModel.Equipment;
using Krug.ObjectModel.Shared;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Statistics;
using Krug.VisualElements;
using Krug.VisualElements.View;


namespace Krug9aa1c7025ee54bdb9f689bc82416e91a
{
	public sealed class _KrugScriptLoader
		: MarshalByRefObject
		, IValueChangedCallback
		, IStandartScript
	{
		/// <summary>
		/// Both are set in _KrugScriptLoad. Client anchors the tree walk and names the script in
		/// traces. Module lets _Stop re-check the IsStartScript flags.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Name;
		/// <summary>
		/// Reads and writes go through the binding. When unbound, the getter returns a fresh String
		/// AttributeValue's AsString and the setter does nothing.
		/// </summary>
		public string Name { get { if(_Name==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _Name.GetValue().AsString;} set { if(_Name!=null)_Name.SetValue(new AttributeValue(value));} }
		private BoundValue _Value;
		public float Value { get { if(_Value==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _Value.GetValue().AsSingle;} set { if(_Value!=null)_Value.SetValue(new AttributeValue(value));} }
		private BoundValue _Acked;
		/// <summary>
		/// Acked has no setter. An unbound Acked reads as a fresh Boolean AttributeValue's
		/// AsBoolean, and that value then decides the gate in OnAttributeChanged.
		/// </summary>
		public bool Acked { get { if(_Acked==null)return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;else return _Acked.GetValue().AsBoolean;} }
		private BoundValue _Active;
		/// <summary>
		/// Writes go through the binding and are dropped when Active is unbound.
		/// </summary>
		public bool Active { get { if(_Active==null)return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;else return _Active.GetValue().AsBoolean;} set { if(_Active!=null)_Active.SetValue(new AttributeValue(value));} }





		private void MySendEvent()
		{
			try
			{
				// The owner of Client's owner is taken as the parameter node, and its owner as the
				// container. A failed cast or a null owner throws, and the catch below traces it.
				Krug.ObjectModel.Trees.ObjectTreeNode _KrugParam = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner;
				Krug.ObjectModel.Trees.ObjectTreeNode _KrugFolder = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)_KrugParam).Owner;

				// Nothing is sent when the parameter's container is a folder.
				if (! _KrugFolder.IsFolder)
				{
					// This cast throws if the container does not implement ITaggedObjectTreeNode,
					// which stops the send before the event goes out.
					ITaggedObjectTreeNode _KrugTaggedFolder = (ITaggedObjectTreeNode)_KrugFolder;
					string ParamName = _KrugParam.FullName;
					// Level is always 8 for this script, whatever argument changed.
					byte Level = (byte)8;

					// Name and Value are read at send time, so the event carries their current
					// bound values.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
												Client, string.Format("{0}", ParamName), (byte)Level,
														this.Name, this.Value);
				}
			}
			catch (System.Exception e)
			{
				// Errors are only traced with the time, the script name and the message; nothing
				// is rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
			}
		}



		#region IStandartScript Members

		/// <summary>
		/// Must run before _Stop or any notification, because it sets Client and Module.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;

			// The GUIDs here must match the ones in the GetArgument checks below and in _Stop, or
			// advise and unadvise stop pairing up.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

			// Only arguments that are flagged IsStartScript and bound are advised. Changes to the
			// others never reach OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
				_Name.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
				_Value.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
				_Acked.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
				_Active.Advise(this);

			// Runs after subscribing, so notifications may already be arriving.
			this._StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs while the subscriptions are still active. The checks below then
			// remove the subscriptions made in load, provided the flags are unchanged.
			this._StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
				_Name.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
				_Value.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
				_Acked.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
				_Active.Unadvise(this);
		}

		#endregion

		/// <summary>
		/// Exceptions from the user start and stop hooks are logged as warnings instead of reaching
		/// the host.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}


		#region IValueChangedCallback Members

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Both flags are read at the moment of any advised change, including a change to
				// Name or Value. For example, if Active is true and Acked is false, nothing is
				// sent. A later change of Acked to true then sends one event, provided Active is
				// still true.
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		#endregion
	}
}
