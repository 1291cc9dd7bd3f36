/*
 * Binds four host attributes by fixed GUIDs and, when any subscribed attribute changes while both
 * the Active and Acked flags read true, posts a simple alarm event for the tree node that owns
 * this script. The host calls _KrugScriptLoad first. It resolves the bound values, subscribes this
 * object to those whose argument is flagged IsStartScript, and then runs the empty start hook.
 * _Stop runs the stop hook and then removes the same subscriptions. Change callbacks arrive in
 * OnAttributeChanged, which checks the two flags before calling MySendEvent.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;

using Krug.ObjectModel;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel.Root;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Weather;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Folders;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Enterprise;
using Krug.ObjectModel.Calculations;
using Krug.ObjectModel.Alerts;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.DataLimits;

namespace Krug010933f0e7a645d086faed3caa4fbfa9
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets the host call this object by reference across
	/// AppDomain boundaries.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Assigned in _KrugScriptLoad. It is the event source in MySendEvent and appears in trace
		/// messages.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _Name;
		public string Name
		{
			get
			{
				// An unbound attribute yields whatever a fresh String-typed AttributeValue gives,
				// instead of throwing, so the getter works before load or without a binding.
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			}
			set
			{
				// A write to an unbound attribute is silently dropped.
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Value;
		public float Value
		{
			get
			{
				if (_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Acked;
		/// <summary>
		/// Read-only here: the script only tests this flag and never writes it.
		/// </summary>
		public bool Acked
		{
			get
			{
				if (_Acked == null)
					return new AttributeValue(AttributeValue.TypeCode.Bool).AsBoolean;
				else
					return _Acked.GetValue().AsBoolean;
			}
		}
		BoundValue _Active;
		public bool Active
		{
			get
			{
				if (_Active == null)
					return new AttributeValue(AttributeValue.TypeCode.Bool).AsBoolean;
				else
					return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null)
					_Active.SetValue(new AttributeValue(value));
			}
		}

		private void MySendEvent()
		{
			try
			{
				// Climbs two owners from the script descriptor to reach the node. An unexpected
				// object shape throws InvalidCastException, which the catch below handles.
				var node = ((ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner);
				var node_parent = ((ObjectTreeNode)(((ProjectItemBoundObject)node).Owner));
				
				// An event goes out only when the node's parent is not a folder; under a folder
				// nothing is sent.
				if (!node_parent.IsFolder)
				{
					var tagged_parent = (ITaggedObjectTreeNode)node_parent;
					
					string node_path = node.FullName;
					
					// The event carries the node's full path, the fixed code 8, and the Name and
					// Value read at the moment of sending.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", node_path),
					                                   8,
					                                   Name, Value);
				}
			}
			catch (Exception ex)
			{
				// A failure is only traced, with time, descriptor name and message, so it never
				// propagates into the change callback.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), Client.FullName, ex.Message));
			}
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module and Client must be set first, because the bound-value lookups below and
			// MySendEvent depend on them.
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// {E5FAEFC1-DEB7-4B25-9050-6D6A69634A7C} _Name 
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{E5FAEFC1-DEB7-4B25-9050-6D6A69634A7C}"));
			// {CF6BC7B0-0164-45EE-BDE3-DE03083E9994} _Value  TagAttribute
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{CF6BC7B0-0164-45EE-BDE3-DE03083E9994}"));
			// {60F64A85-EA46-4976-AB01-22406612A9CA} _Acked  TagAttribute
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{60F64A85-EA46-4976-AB01-22406612A9CA}"));
			// {C68C0E26-13C4-40BE-B535-58C3AB3838F9} _Active  TagAttribute
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{C68C0E26-13C4-40BE-B535-58C3AB3838F9}"));
			
			// Subscribes only when the argument is flagged IsStartScript and its binding exists.
			// _Stop repeats the same test, so each Advise is paired with an Unadvise.
			if (Module.ArgumentEngine.GetArgument(new Guid("{E5FAEFC1-DEB7-4B25-9050-6D6A69634A7C}")).IsStartScript && _Name != null)
				_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{CF6BC7B0-0164-45EE-BDE3-DE03083E9994}")).IsStartScript && _Value != null)
				_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{60F64A85-EA46-4976-AB01-22406612A9CA}")).IsStartScript && _Acked != null)
				_Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{C68C0E26-13C4-40BE-B535-58C3AB3838F9}")).IsStartScript && _Active != null)
				_Active.Advise(this);
			
			
			// The start hook runs last, after all bindings are resolved and subscribed.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The stop hook runs before unsubscribing, while the bindings are still live.
			_StopUserCode();
			
			// {E5FAEFC1-DEB7-4B25-9050-6D6A69634A7C} _Name 
			if (Module.ArgumentEngine.GetArgument(new Guid("{E5FAEFC1-DEB7-4B25-9050-6D6A69634A7C}")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
			// {CF6BC7B0-0164-45EE-BDE3-DE03083E9994} _Value  TagAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{CF6BC7B0-0164-45EE-BDE3-DE03083E9994}")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			// {60F64A85-EA46-4976-AB01-22406612A9CA} _Acked  TagAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{60F64A85-EA46-4976-AB01-22406612A9CA}")).IsStartScript && _Acked != null)
				_Acked.Unadvise(this);
			// {C68C0E26-13C4-40BE-B535-58C3AB3838F9} _Active  TagAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{C68C0E26-13C4-40BE-B535-58C3AB3838F9}")).IsStartScript && _Active != null)
				_Active.Unadvise(this);
		}
		
		/// <summary>Вызывается при старте скрипта</summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при остановке скрипта</summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при изменении любого атрибута</summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Both flags are re-read from their bindings on every callback. For example,
				// Active true with Acked false sends nothing.
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
	}
}
