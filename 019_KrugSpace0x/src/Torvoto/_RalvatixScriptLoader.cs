/*
 * Raises an event whenever a subscribed argument of this script changes, naming the parameter
 * through Value_UserName. _StartUserCode creates an ObjectModelBrowser for the script's client,
 * and MySendEvent later uses that browser to find the tree node and check its parent. Loading
 * resolves two bound values by Guid and subscribes the start-script ones, and _Stop unsubscribes
 * them under the same tests.
 */
namespace Torvoto
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.ScriptManaging;


	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Own data
		private ScriptDescriptor Client = null;
		private Krug.Tools.Scripting.ScriptModule Module = null;

		private Krug.Tools.Binding.BoundValue _Value_UserName = null;
		private Krug.Tools.Binding.BoundValue _Description = null;

		/// <summary>
		/// Set once in _StartUserCode. It stays null if ObjectModelBrowser.CreateOnClient throws,
		/// and MySendEvent then fails inside its own catch.
		/// </summary>
		ObjectModelBrowser browser;
		#endregion
		#region Attributes

		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		/// <summary>
		/// Read-only: a change of this argument is seen through OnAttributeChanged and is never
		/// written here.
		/// </summary>
		public string Description
		{
			get
			{
				if (_Description == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _Description.GetValue().AsString;
			}
		}

		#endregion
		#region ProgramModuleEvents

		#endregion
		#region MY_METHODS
		/// <summary>
		/// Takes the node from the browser instead of walking owners, and skips nodes whose parent
		/// is a folder. The literal arguments 3 and 500 are passed as they stand, and the message
		/// text is Value_UserName followed by a fixed sentence.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				if (!node.Parent.IsFolder)
				{
					var subsystem = node.FullName;
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, subsystem, 3, 500,
					string.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				 // Errors are written to Trace with the time, the script's full name and the
				 // message, and are not rethrown.
				 System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
			}
		}

		#endregion
		#region IStandartScript__TEMPLATE

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = module.Client as ScriptDescriptor;



			this._Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			this._Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && this._Value_UserName != null) this._Value_UserName.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && this._Description != null) this._Description.Advise(this);

			this._StartUserCode();
		}
		public void _Stop()
		{
			this._StopUserCode();
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && this._Value_UserName != null) this._Value_UserName.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && this._Description != null) this._Description.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				 // This runs after the subscriptions in _KrugScriptLoad, so a callback that
				 // arrived before this assignment would find browser still null.
				 browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
		#region IValueChangedCallback_TEMPLATE

		/// <summary>
		/// The sender is ignored, so a change in any subscribed argument sends the same event.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}



		#endregion
	}
}
