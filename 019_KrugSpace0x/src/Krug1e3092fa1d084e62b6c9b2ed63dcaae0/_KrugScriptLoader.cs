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

namespace Krug1e3092fa1d084e62b6c9b2ed63dcaae0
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
		/// subscribe.
		/// </summary>
		private ScriptModule Module;

		/// <summary>Внутренняя переменная, ссылающаяся на _Low.</summary>
		private BoundValue _Low;
		/// <summary>Внутренняя переменная, ссылающаяся на _Value_UserName.</summary>
		private BoundValue _Value_UserName;

		/// <summary>Экспортируемый аргумент. Значение, соответствующее Low. Измеряется как _Score.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>11780</version>
		public float Low
		{
			get
			{
				// Without a binding, the getter returns the default of a fresh Real
				// AttributeValue.
				if (this._Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._Low.GetValue().AsSingle;
			}
			set
			{
				// Writes are dropped silently when the argument is not bound.
				if (this._Low != null)
					this._Low.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>Экспортируемый аргумент. Значение, соответствующее самому себе.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">String</value>
		/// <version>21780</version>
		public string Value_UserName
		{
			get
			{
				// Without a binding, the getter returns a default String value, so the event text
				// still formats.
				if (this._Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return this._Value_UserName.GetValue().AsString;
			}
		}

        /// <summary>the browser that is used to browse the current parameter of the client and to access the information of the associated plugin</summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// Sends one journal event for a change to the lower warning limit, naming the operator.
        /// Failures are traced and swallowed.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // The browser is null if its creation at start failed; the resulting exception is
                // caught below and no event is sent.
                ObjectTreeNode treeNode = this.browser.Node;

                //objectpath:
                if (!treeNode.Parent.IsFolder)
                {
                    string objPath = treeNode.FullName;
                    // The event is sent only when the node's parent is not a folder. The 3 and 500
                    // are the same as in the other limit scripts.
                    AlarmServiceHelper.SendSimpleEvent(this.Client, objPath, 3, 500,
                                                       string.Format("{0}. Изменена нижняя предупредительная граница.",
                                                                     this.Value_UserName));
                }
            }
            catch (Exception exception)
            {
                // The trace line carries the local time and the script's name, so failures can be
                // matched to their script.
                Trace.WriteLine(DateTime.Now.ToString() + " - " + this.Client.FullName + "::" + exception.Message);
            }
        }

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <param name="module">Ссылка на управляющий класс скрипта. Через него доступна часть информации о скрипте.</param>
		/// <version>1780</version>
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module and Client must be set before Advise, since callbacks may start immediately.
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// The GUIDs here must match those in _Stop so that each Advise is paired with its
			// Unadvise.
			this._Low = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			this._Value_UserName = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
			// Only arguments flagged IsStartScript are subscribed; other changes are ignored.
			if (module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript)
				if (this._Low != null)
					this._Low.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Advise(this);

			// The browser is created after subscribing; an early callback is covered by
			// MySendEvent's catch.
			this._StartUserCode();	//user code start method
		}

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <version>1780</version>
		public void _Stop()
		{
			// User code stops before the subscriptions are removed, under the same flags used at
			// load.
			this._StopUserCode();	//user code stop method
			if (this.Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript)
				if (this._Low != null)
					this._Low.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Unadvise(this);
		}

		/// <summary>Стартовый метод для пользовательского кода</summary>
		/// <version>91780</version>
		private void _StartUserCode()
		{
			try		//  ------------->
			{
                // The browser is bound to this script's client and supplies the tag path. A
                // failure is only logged.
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
                // Fires for every subscribed argument, so a change to both the limit and the user
                // name sends two events.
                MySendEvent();
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}
}
