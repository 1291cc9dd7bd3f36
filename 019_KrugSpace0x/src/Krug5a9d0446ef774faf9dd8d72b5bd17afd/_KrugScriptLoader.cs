using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Attributes;
using Krug.Tools.Attributes.ValueChecker;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using System;
using System.Diagnostics;

namespace Krug5a9d0446ef774faf9dd8d72b5bd17afd
{
	/// <summary>Реализует логику расчетного скрипта.</summary>
	/// <version>61780</version>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region implemented abstract members of KrugScriptLoader

		/// <summary>Context for SysLog</summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		/// <summary>
		/// Held so that _Stop can query the same argument engine that _KrugScriptLoad used to
		/// subscribe; it stays null until load runs.
		/// </summary>
		private ScriptModule Module;

		/// <summary>Внутренняя переменная, ссылающаяся на _LowLow.</summary>
		private BoundValue _LowLow;
		/// <summary>Внутренняя переменная, ссылающаяся на _Value_UserName.</summary>
		private BoundValue _Value_UserName;

		/// <summary>Экспортируемый аргумент. Значение, соответствующее LowLow. Измеряется как _Score.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>11780</version>
		public float LowLow
		{
			get
			{
				// Without a binding, the getter returns the default of a fresh Real AttributeValue
				// rather than throwing.
				if (this._LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._LowLow.GetValue().AsSingle;
			}
		}

		/// <summary>Экспортируемый аргумент. Значение, соответствующее самому себе.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">String</value>
		/// <version>21780</version>
		public string Value_UserName
		{
			get
			{
				// Without a binding, the getter returns the default of a fresh String
				// AttributeValue, so the event text still formats.
				if (this._Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return this._Value_UserName.GetValue().AsString;
			}
			set
			{
				// Writes are dropped silently when the argument is not bound.
				if (this._Value_UserName != null)
					this._Value_UserName.SetValue(new AttributeValue(value));
			}
		}

        /// <summary>the browser that is used to browse the current parameter of the client and to access the information of the associated plugin</summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// Sends one journal event naming the operator whose change triggered the callback. Any
        /// failure is traced and swallowed, so the value-change callback never sees it.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // If _StartUserCode failed, browser is null here and this line throws; the catch
                // below traces it and no event is sent.
                ObjectTreeNode treeNode = this.browser.Node;

                //objectpath:
                if (!treeNode.Parent.IsFolder)
                {
                    string objPath = treeNode.FullName;
                    // The event is sent only when the node's parent is not a folder, and it is
                    // addressed by the node's full name. An empty user name still produces the
                    // message, with nothing before the dot.
                    AlarmServiceHelper.SendSimpleEvent(this.Client, objPath, 3, 500,
                                                       string.Format("{0}. Изменена нижняя предаварийная граница.",
                                                                     this.Value_UserName));
                }
            }
            catch (Exception exception)
            {
                // The trace line carries the local time and the script's full name, so a failed
                // send can be matched to its script.
                Trace.WriteLine(DateTime.Now.ToString() + " - " + this.Client.FullName + "::" + exception.Message);
            }
        }



		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <param name="module">Ссылка на управляющий класс скрипта. Через него доступна часть информации о скрипте.</param>
		/// <version>1780</version>
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module and Client must be set before subscribing, since a callback may arrive as
			// soon as Advise returns.
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Both bindings are looked up by argument GUID. The same GUIDs must match in _Stop, or
			// Unadvise is skipped for an argument that was advised.
			this._LowLow = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			this._Value_UserName = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
			// This script subscribes only to arguments flagged IsStartScript; changes to any other
			// argument never reach OnAttributeChanged.
			if (module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
				if (this._LowLow != null)
					this._LowLow.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Advise(this);

            // The browser is created after subscribing, so an early callback can find it null;
            // MySendEvent's catch absorbs that.
            this._StartUserCode();	//user code start method
		}

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <version>1780</version>
		public void _Stop()
		{
			// User code stops first, then the subscriptions made at load are removed under the
			// same IsStartScript checks.
			this._StopUserCode();	//user code stop method
			if (this.Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
				if (this._LowLow != null)
					this._LowLow.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Unadvise(this);
		}

		/// <summary>Стартовый метод для пользовательского кода</summary>
		/// <version>91780</version>
		private void _StartUserCode()
		{
			try		//  ------------->
			{
                // The browser is bound to this script's client node, and MySendEvent reads the tag
                // path from it. A failure is only logged, and the script keeps running without
                // events.
                browser = ObjectModelBrowser.CreateOnClient(this.Client);
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}
		/// <summary>Метод для что-либо остановки пользовательского кода.</summary>
		/// <version>01780</version>
		private void _StopUserCode()
		{
			try		//  ------------->
			{
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion

		#region executions

		/// <summary>Вызывается подписчиком, когда изменяется значение аргумента, на который подписан подписчик</summary>
		/// <param name="sender">Ссылка на аргумент, о котором сообщается.</param>
		/// <version>11780</version>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
                // Any change to a subscribed argument triggers an event, whether it is the limit
                // or the user name, so one edit can produce two journal entries.
                this.MySendEvent();
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}
}
