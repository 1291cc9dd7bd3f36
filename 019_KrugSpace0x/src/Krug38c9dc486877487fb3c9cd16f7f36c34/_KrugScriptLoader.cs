using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools;
using Krug.Tools.Attributes;
using Krug.Tools.Attributes.ValueChecker;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using System;
using System.Diagnostics;
using Krug.ObjectModel.Trees;

namespace Krug38c9dc486877487fb3c9cd16f7f36c34
{
	/// <summary>Реализует логику расчетного скрипта.</summary>
	/// <version>61780</version>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region implemented abstract members of KrugScriptLoader

		/// <summary>Context for SysLog</summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		/// <summary>
		/// Held so that _Stop can reach the same argument engine used at load.
		/// </summary>
		private ScriptModule Module;

		/// <summary>Внутренняя переменная, ссылающаяся на _HiHi.</summary>
		private BoundValue _HiHi;
		/// <summary>Внутренняя переменная, ссылающаяся на _Value_UserName.</summary>
		private BoundValue _Value_UserName;

		/// <summary>Экспортируемый аргумент. Значение, соответствующее HiHi. Измеряется как _Score.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>11780</version>
		public float HiHi
		{
			get
			{
				// Without a binding, the getter returns the default of a fresh Real
				// AttributeValue.
				if (this._HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._HiHi.GetValue().AsSingle;
			}
			set
			{
				// Writes are dropped silently when the argument is not bound.
				if (this._HiHi != null)
					this._HiHi.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>Экспортируемый аргумент. Значение, соответствующее самому себе.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">String</value>
		/// <version>21780</version>
		public string Value_UserName
		{
			get
			{
				// Without a binding, the getter returns a default String value, so the message
				// still formats.
				if (this._Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return this._Value_UserName.GetValue().AsString;
			}
		}

        /// <summary>the browser that is used to browse the current parameter of the client and to access the information of the associated plugin</summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// Sends a journal event for a change to the upper pre-emergency limit, naming the
        /// operator. Failures are traced and swallowed.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // The browser is null if its creation at start failed; the catch handles this and
                // no event is sent.
                ObjectTreeNode treeNode = this.browser.Node;

                //objectpath:
                if (!treeNode.Parent.IsFolder)
                {
                    string objPath = treeNode.FullName;
                    // The event is sent only when the node's parent is not a folder. The
                    // severity-like arguments 3 and 500 match the other limit scripts.
                    AlarmServiceHelper.SendSimpleEvent(this.Client, objPath, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", this.Value_UserName));
                }
            }
            catch (Exception exception)
            {
                // The local time and the script's name identify which script failed.
                Trace.WriteLine(DateTime.Now.ToString() + " - " + this.Client.FullName + "::" + exception.Message);
            }
        }

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <param name="module">Ссылка на управляющий класс скрипта. Через него доступна часть информации о скрипте.</param>
		/// <version>1780</version>
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module and Client are set before Advise, since callbacks may begin at once.
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Each GUID must match its use in _Stop so that subscriptions are removed.
			this._HiHi = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			this._Value_UserName = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
			// Only arguments flagged IsStartScript are subscribed.
			if (module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript)
				if (this._HiHi != null)
					this._HiHi.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Advise(this);

			// The browser is created after subscribing; an early callback is absorbed by
			// MySendEvent's catch.
			this._StartUserCode();	//user code start method
		}

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <version>1780</version>
		public void _Stop()
		{
			// User code stops first, then the subscriptions are removed using the same flags.
			this._StopUserCode();	//user code stop method
			if (this.Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript)
				if (this._HiHi != null)
					this._HiHi.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript)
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
                // Both the limit and the user name can trigger this, so a single edit may log two
                // events.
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
