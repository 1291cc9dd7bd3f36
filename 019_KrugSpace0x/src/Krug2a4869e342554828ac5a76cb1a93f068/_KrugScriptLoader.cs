/*
 * On each change of a subscribed argument, sends a simple alarm-service event whose text puts the
 * Value_UserName value before the Russian phrase for "upper warning limit changed".
 * _KrugScriptLoad stores the module and client and looks up bound values for Hi and Value_UserName
 * by GUID. It subscribes this object for each argument marked IsStartScript, then creates the
 * object-model browser. OnAttributeChanged calls MySendEvent, which reads the script's node
 * through that browser and raises the event. _Stop undoes the same subscriptions and must run only
 * after _KrugScriptLoad has set Module.
 */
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

namespace Krug2a4869e342554828ac5a76cb1a93f068
{
	/// <summary>Реализует логику расчетного скрипта.</summary>
	/// <version>61780</version>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region implemented abstract members of KrugScriptLoader

		/// <summary>Context for SysLog</summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		/// <summary>
		/// Kept so _Stop can query the same argument flags that _KrugScriptLoad checked.
		/// </summary>
		private ScriptModule Module;

		/// <summary>Внутренняя переменная, ссылающаяся на _Hi.</summary>
		private BoundValue _Hi;
		/// <summary>Внутренняя переменная, ссылающаяся на _Value_UserName.</summary>
		private BoundValue _Value_UserName;

		/// <summary>Экспортируемый аргумент. Значение, соответствующее Hi. Измеряет как _Score.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>11780</version>
		public float Hi
		{
			get
			{
				// The field is null when the engine had no bound value for the GUID; the getter
				// then returns what a fresh Real-typed AttributeValue yields instead of throwing.
				if (this._Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._Hi.GetValue().AsSingle;
			}
		}

		/// <summary>Экспортируемый аргумент. Значение, соответствующее самому себе.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">String</value>
		/// <version>21780</version>
		public string Value_UserName
		{
			get
			{
				if (this._Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return this._Value_UserName.GetValue().AsString;
			}
			// Writes through to the bound value; when the argument is unbound, the assignment is
			// silently ignored.
			set
			{
				if (this._Value_UserName != null)
					this._Value_UserName.SetValue(new AttributeValue(value));
			}
		}

        private void MySendEvent()
        {
            try
            {
                // Any exception here ends in the catch below, including the one from a browser
                // left null when CreateOnClient failed.
                ObjectTreeNode treeNode = this.browser.Node;

                //objectpath:
                if (!treeNode.Parent.IsFolder)
                {
                    // The node's full tree name is the object path under which the event is filed.
                    string objPath = treeNode.FullName;
                    // The literals 3 and 500 are passed through unchanged.
                    AlarmServiceHelper.SendSimpleEvent(this.Client, objPath, 3, 500,
                                                       string.Format("{0}. Изменена верхняя предупредительная граница.",
                                                                     this.Value_UserName));
                }
            }
            catch (Exception exception)
            {
                // Only the message is traced, prefixed with the current time and the client's full
                // name; nothing is rethrown.
                Trace.WriteLine(DateTime.Now.ToString() + " - " + this.Client.FullName + "::" + exception.Message);
            }
        }

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <param name="module">Ссылка на управляющий класс скрипта. Через него доступна часть информации о скрипте.</param>
		/// <version>1780</version>
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// The engine must be an ArgumentEngineWithBoundValues; otherwise the as-cast yields
			// null and this call throws.
			this._Hi = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			this._Value_UserName = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
			// Only arguments flagged IsStartScript are subscribed, so only their changes reach
			// OnAttributeChanged.
			if (module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript)
				if (this._Hi != null)
					this._Hi.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Advise(this);

			// Runs after the subscriptions, so a change arriving before this point meets a null
			// browser.
			this._StartUserCode();	//user code start method
		}

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <version>1780</version>
		public void _Stop()
		{
			this._StopUserCode();	//user code stop method
			// The IsStartScript checks repeat those in _KrugScriptLoad, so each Unadvise matches
			// an earlier Advise.
			if (this.Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript)
				if (this._Hi != null)
					this._Hi.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Unadvise(this);
		}

		/// <summary>Стартовый метод для пользовательского кода</summary>
		/// <version>91780</version>
		private void _StartUserCode()
		{
			try		//  ------------->
			{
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
                // MySendEvent catches its own exceptions, so this handler is reached only if its
                // catch block throws.
                MySendEvent();
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

        /// <summary>
        /// Assigned in _StartUserCode and left null if CreateOnClient threw.
        /// </summary>
        private ObjectModelBrowser browser;

		#endregion
	}
}
