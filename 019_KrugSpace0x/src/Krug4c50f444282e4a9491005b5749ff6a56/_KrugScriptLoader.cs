/*
 * Turns any change of its bound script arguments into an alarm-service event for the tree node
 * that owns the script. _KrugScriptLoad resolves three BoundValue handles by argument Guid,
 * advises this object on those marked as start arguments, then runs _StartUserCode; _Stop later
 * unadvises them. Each change notification reaches OnAttributeChanged, which calls MySendEvent;
 * MySendEvent maps the ActiveSubCondition text to a byte code and sends it along with Name and
 * Value. The fields set at load are used by every later call, so _KrugScriptLoad must run first.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Configuration;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Designer;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Converters;
using Krug.Tools.Converters.Configuration;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml.Serialization;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug4c50f444282e4a9491005b5749ff6a56
{
	/// <summary>
	/// Host-side script object. Deriving from MarshalByRefObject lets callers use it by reference
	/// across application domain boundaries, and IValueChangedCallback is what makes it a valid
	/// argument to Advise and Unadvise.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Client and Module are assigned once in _KrugScriptLoad and read by every later method;
		/// they are null before that call.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Each BoundValue is null when the argument engine returns no binding for its Guid, and
		/// the properties below then fall back to a default.
		/// </summary>
		private BoundValue _ActiveSubCondition;
		private BoundValue _Value;
		private BoundValue _Name;
			
		public string ActiveSubCondition 
		{ 
			get
			{
				// An unbound argument reads as whatever a new String-typed AttributeValue yields,
				// rather than throwing.
				if( _ActiveSubCondition == null )
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			}
		}

		public float Value 
		{ 
			get
			{
				if( _Value == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
			set
			{
				// Writes are silently dropped when Value is unbound.
				if( _Value != null )
					_Value.SetValue(new AttributeValue(value));
			}
		}

		public string Name 
		{ 
			get
			{
				if( _Name == null )
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if( _Name != null )
					_Name.SetValue(new AttributeValue(value));
			}
		}

		private void MySendEvent()
		{
			try
			{
				// The node two Owner levels above the descriptor is used as the event source. If
				// either as-cast gives null, the member access that follows throws, and the catch
				// below traces it.
				ObjectTreeNode mergedObjectNode = Client.Owner.Owner as ObjectTreeNode;
				ObjectTreeNode plk = mergedObjectNode.Owner as ObjectTreeNode;
				// An event is sent only when the node's owner is not a folder.
				if (!plk.IsFolder)
				{
					string addr = mergedObjectNode.FullName;
					// Stays 1 for any ActiveSubCondition text not listed, such as an unexpected or
					// unbound value; for example "ВПГ" gives 2 and "Bad" gives 6.
					byte notSet = 1;
					switch (ActiveSubCondition)
					{
						case "НАГ":
							notSet = 5;
							break;
						case "НПГ":
							notSet = 3;
							break;
						case "ВПГ":
							notSet = 2;
							break;
						case "ВАГ":
							notSet = 4;
							break;
						case "Uncertain":
							notSet = 7;
							break;
						case "Bad":
							notSet = 6;
							break;
					}
					// Name and Value are read at send time, so the event carries their current
					// values whichever argument triggered it.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", addr), notSet, this.Name, this.Value);
				}
			}
			catch (Exception ex)
			{
				// Failures go to Trace with a timestamp and the script's full name instead of
				// Log.System, so OnAttributeChanged's own catch normally sees nothing.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
			}
		}

		#region IStandartScript Members

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			#region Получили BoundValue для обращения к объектам, используемым как аргументы
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")); // ActiveSubCondition
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")); // Value
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")); // Name
			#endregion			
			
			#region Подключаемся для получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Only arguments marked as start arguments and actually bound are advised; a change in
			// any of them fires OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Advise(this); // ActiveSubCondition
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
				_Value.Advise(this); // Value
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
				_Name.Advise(this); // Name
			#endregion
			
			_StartUserCode();
		}

		public void _Stop()
		{		
			// User stop code runs before unsubscribing. Module must already be set, so _Stop is
			// valid only after _KrugScriptLoad.
			_StopUserCode();

			#region Отключаемся от получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Re-tests the load-time conditions, so it unadvises exactly the advised set as long
			// as the IsStartScript flags are unchanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Unadvise(this); // ActiveSubCondition
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
				_Value.Unadvise(this); // Value
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
				_Name.Unadvise(this); // Name
			#endregion
		}
		
		private void _StartUserCode()
		{
		    // The try body holds no statements, so this call performs no work.
		    try
		    {
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
		    try
		    {
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		/// <summary>
		/// Sender is ignored: a change in any advised argument sends one event built from all
		/// current values.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
		    try
		    {
				MySendEvent();
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
	};	
};
