/*
 * Raises an alarm-service event whenever an advised argument changes; the arguments are a float
 * upper limit and a user-name string. _KrugScriptLoad fetches both bound values by GUID, advises
 * this object on them and then creates the browser. OnAttributeChanged hands every change to
 * MySendEvent, which takes the browser's node and reports it. _Stop removes the subscriptions
 * under the conditions used to add them.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Trees;

namespace Krug7a4820185aba47c090a01542ca4cca3f
{
/// <summary>
/// Derives from MarshalByRefObject, so the host can reach it across application domains by
/// reference.
/// </summary>
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
		ScriptDescriptor Client;
		ScriptModule Module;
		/// <summary>
		/// Null if no bound value exists for its GUID; Hi then returns a default and has no setter.
		/// </summary>
		BoundValue _Hi;
		
		public float Hi
		{
			get
			{
				// The fallback is the single held by a new Float-typed AttributeValue, not a value
				// that was read.
				if (null == _Hi) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _Hi.GetValue().AsSingle;
			}
		}
		/// <summary>
		/// The user name is readable and writable; writes are ignored while it is null.
		/// </summary>
		private BoundValue _Value_UserName;
		
		public string Value_UserName
		{
			get
			{
				if (null == _Value_UserName) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (null != _Value_UserName) _Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Null until _StartUserCode succeeds.
		/// </summary>
		private ObjectModelBrowser browser;
	private  void MySendEvent()
	{
		try
		{
			ObjectTreeNode node = browser.Node;
			// Nodes whose parent is a folder are skipped and send nothing.
			if(!node.Parent.IsFolder)
			{
				string name = node.FullName;
				// The text is the user name followed by a Russian phrase saying the upper warning
				// limit changed; 3 and 500 are passed through as given.
				AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.",Value_UserName));			
			}
		}
		catch(Exception e)
		{
                	// Exceptions, a null browser among them, end as a timestamped trace line and
                	// are not rethrown.
                	System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now, Client.FullName, e.Message));
		}
	}		
		
		/// <summary>
		/// The lookups need Module and Client first; advising before the browser exists means an
		/// early change is traced rather than sent.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
			// Each value is advised only if its argument is marked IsStartScript and it is bound.
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && null != _Hi) _Hi.Advise(this);
if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && null != _Value_UserName) _Value_UserName.Advise(this);
			_StartUserCode();
		}

		/// <summary>
		/// The user stop code runs before unadvising; the conditions are checked again, mirroring
		/// the load step.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && null != _Hi) _Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && null != _Value_UserName) _Value_UserName.Unadvise(this);
		}

		#region Функция _StartUserCode
		private void _StartUserCode()
		{
			// Начало кода
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}			
			// Конец кода пользователя
		}
		#endregion
		#region Функция _StopUserCode
		private void _StopUserCode()
		{
			// Начало кода
			try
			{
			}
			catch(Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}			

			// Конец кода пользователя
		}
		#endregion
        /// <summary>
        /// sender is ignored, so limit and name changes produce the same message.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
			try
			{
				MySendEvent();
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }
}
}
