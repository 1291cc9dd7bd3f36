/*
 * Watches a float lower limit and a user-name string and posts an alarm-service event naming the
 * node whenever either advised value changes. _KrugScriptLoad resolves the two bound values from
 * GUIDs, advises this object and then builds the object-model browser. OnAttributeChanged forwards
 * each change to MySendEvent, which uses the browser's node for the event source. _Stop withdraws
 * the subscriptions using the same checks.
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

namespace Krug9b22691b8a6947d3aa8426fde7ec375f
{
/// <summary>
/// A MarshalByRefObject, so calls from the host in another application domain go to this instance
/// by reference.
/// </summary>
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
		ScriptDescriptor Client;
		ScriptModule Module;
		/// <summary>
		/// May be null if the argument engine has no bound value for the GUID; LowLow is read-only.
		/// </summary>
		BoundValue _LowLow;
		
		public float LowLow
		{
			get
			{
				// When unbound, the getter yields the single of a newly made Float-typed
				// AttributeValue.
				if (null == _LowLow) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _LowLow.GetValue().AsSingle;
			}
		}
		private BoundValue _Value_UserName;
		
		/// <summary>
		/// Both get and set tolerate an unbound value: get falls back to a String-typed default and
		/// set does nothing.
		/// </summary>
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
		/// Remains null if CreateOnClient throws.
		/// </summary>
		private ObjectModelBrowser browser;
	private  void MySendEvent()
	{
		try
		{
			ObjectTreeNode node = browser.Node;
			// Sends only when the node's parent is not a folder.
			if(!node.Parent.IsFolder)
			{
				string name = node.FullName;
				// The text is the user name followed by a Russian phrase saying the lower
				// pre-alarm limit changed; 3 and 500 are passed unchanged.
				AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.",Value_UserName));			
			}
		}
		catch(Exception e)
		{
                	// Any exception, including one from a null browser, is written as a
                	// timestamped trace line with the client name and is swallowed.
                	System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now, Client.FullName, e.Message));
		}
	}		
		
		/// <summary>
		/// The steps must run in order: store the module, cast its client, fetch the values,
		/// advise, then create the browser; changes that arrive before the browser exists are only
		/// traced.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
			// Advise requires the argument to be IsStartScript and its bound value non-null.
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && null != _LowLow) _LowLow.Advise(this);
if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && null != _Value_UserName) _Value_UserName.Advise(this);
			_StartUserCode();
		}

		/// <summary>
		/// User stop code runs first; unadvise then repeats the load-time tests so only the
		/// subscriptions that were made are removed.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && null != _LowLow) _LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && null != _Value_UserName) _Value_UserName.Unadvise(this);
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
        /// Whichever value changed, the same event is sent; sender is unused.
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
