/*
 * Sends an alarm-service event when a subscribed binding among Value_UserName and Description
 * changes. _KrugScriptLoad resolves the bindings and subscribes those flagged IsStartScript. It
 * then runs _StartUserCode, which creates an ObjectModelBrowser for the client and keeps it in
 * browser. _Stop unsubscribes under the same tests. MySendEvent takes the node from that browser
 * and the parent from Node.Parent rather than walking owners, and builds the message text from
 * Value_UserName.
 */
using System;
using Krug.ObjectModel.BaseTypes;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.DataAcquisition;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;
using System.Diagnostics;
using System.Reflection;

namespace Krugfce3cd53f7584ea48c6f9689f2687335
{
	// Полное имя класса: Krug.ObjectModel.ScriptManaging.ScriptDescriptor

	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

		Krug.Tools.Binding.BoundValue _Value_UserName;
		Krug.Tools.Binding.BoundValue _Description;

		public string Value_UserName { get { return ((AttributeValue)_Value_UserName?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } set { _Value_UserName?.SetValue(new AttributeValue(value)); } }
		/// <summary>
		/// Description is read-only; when subscribed, its changes trigger events whose text comes
		/// from Value_UserName.
		/// </summary>
		public string Description { get { return ((AttributeValue)_Description?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } }


		#region #0 | AI события
		void MySendEvent()
				{
					try
					{
						// browser is set only at the end of _KrugScriptLoad; if it is still null
						// or its creation failed, the exception is caught below and no event is
						// sent.
						ObjectTreeNode node = browser.Node;

						var parent = node.Parent;
						// Nodes under a folder produce no event.
						if (!parent.IsFolder)
						{
							string fullName = node.FullName;

							// Message example: a Value_UserName of "Op" gives "Op. " followed by
							// the fixed text; the numbers 3 and 500 are passed as given.
							AlarmServiceHelper.SendSimpleEvent(this.Client, fullName, 3, 500, string.Format("{0}. Изменено описание параметра.", this.Value_UserName));
						}
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
					}
				}
		#endregion

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)(module.Client);

			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x91f80792, 0xed64, 0x40f9, 0xae, 0xfc, 0xa3, 0xbb, 0x63, 0x7a, 0x60, 0xa4));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x10f9d2b5, 0x4670, 0x4a44, 0xaa, 0x7d, 0x95, 0x2f, 0x98, 0xcb, 0x62, 0x28));

			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x91f80792, 0xed64, 0x40f9, 0xae, 0xfc, 0xa3, 0xbb, 0x63, 0x7a, 0x60, 0xa4)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x10f9d2b5, 0x4670, 0x4a44, 0xaa, 0x7d, 0x95, 0x2f, 0x98, 0xcb, 0x62, 0x28)).IsStartScript && _Description != null) _Description.Advise(this);

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x91f80792, 0xed64, 0x40f9, 0xae, 0xfc, 0xa3, 0xbb, 0x63, 0x7a, 0x60, 0xa4)).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x10f9d2b5, 0x4670, 0x4a44, 0xaa, 0x7d, 0x95, 0x2f, 0x98, 0xcb, 0x62, 0x28)).IsStartScript && _Description != null) _Description.Unadvise(this);
		}

		/// <summary>
		/// Created in _StartUserCode and read by MySendEvent on every change.
		/// </summary>
		ObjectModelBrowser browser;
		#region User
		void _StartUserCode()
		{
			try
			{
				// A failure here is traced as a warning and leaves browser null.
				browser = ObjectModelBrowser.CreateOnClient(this.Client);
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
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
		/// sender is ignored; each subscribed change sends one event.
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
		#endregion
	}
}
