/*
 * Tracks a due date held in the bound Value and warns through the alarm service as it approaches.
 * At start and on every advised change, the date is compared with the current UTC time to set
 * ScanNeeded. While the date is still ahead, a ten-second timer runs. Each tick re-evaluates
 * ScanNeeded and, once 30 or fewer whole days remain, sends a Warning event under Name at most
 * once a day; lastmestime holds the time of the last message. _Stop halts the timer and detaches
 * its handler before the bound values are released.
 */
namespace Zalmeria
{
	using System;
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region $Value
		private Krug.Tools.Binding.BoundValue _Value;
		public System.DateTime Value
		{
			get	{ return _Value != null ? _Value.GetValue().AsDateTime : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.DateTime).AsDateTime; }
		}
		#endregion
		#region $Value
		private Krug.Tools.Binding.BoundValue _ScanNeeded;
		public bool ScanNeeded
		{
			get	{ return _ScanNeeded != null ? _ScanNeeded.GetValue().AsBoolean : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean; }
			set	{ if(_ScanNeeded != null) _ScanNeeded.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		#endregion
		#region $Value
		private Krug.Tools.Binding.BoundValue _Name;
		public String Name
		{
			get	{ return _Name != null ? _Name.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			set	{ if(_Name != null) _Name.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		#endregion
		#region $EventCalls
		#region $EventHandlers
		/// <summary>
		/// Elapsed is raised on a thread-pool thread because no SynchronizingObject is set; the
		/// interval and handler are assigned in _StartUserCode.
		/// </summary>
		private System.Timers.Timer Timer1 = new System.Timers.Timer();
		/// <summary>
		/// MinValue means no message has been sent yet, so the first tick inside the 30-day window
		/// sends one at once.
		/// </summary>
		private System.DateTime lastmestime = System.DateTime.MinValue;
		private void OnTimer1(Object sender, System.Timers.ElapsedEventArgs e)
		{
			// Value is treated as UTC; the signal time is converted before the comparison. Once
			// the date is reached, this sets ScanNeeded to true and the tick sends nothing, while
			// the timer keeps running until OnAttributeChanged or _Stop stops it.
			ScanNeeded = CheckScanState(Value, e.SignalTime.ToUniversalTime());
			if (!ScanNeeded)
			{
				// TimeSpan.Days keeps whole days and truncates toward zero; for example, a due
				// date 10 days and 20 hours ahead gives 10.
				var diff = (Value - e.SignalTime.ToUniversalTime()).Days;
				if (diff <= 30)
				{
					if (lastmestime != DateTime.MinValue)
					{
						// Both times here are local, since SignalTime and DateTime.Now are local.
						// Days >= 1 needs at least 24 hours, so after a message at 09:00 the next
						// one goes out no earlier than the first tick at or after 09:00 the next
						// day.
						if ((e.SignalTime - lastmestime).Days >= 1)
						{
							lastmestime = MySendMessage($"До поверки прибора осталось {diff} дней");
						}
					}
					else
					{
						lastmestime = MySendMessage($"До поверки прибора осталось {diff} дней");
					}
				}
			}
		}
		#endregion	
		#region $Methods
		/// <summary>
		/// Проверка даты поверки.
		/// </summary>
		/// <param name="ScanDate">Дата поверки из атрибута</param>
		/// <param name="CurTime">Текущее время</param>
		private bool CheckScanState(DateTime ScanDate, DateTime CurTime)
		{
			// если дата поверки прошла/сегодня - то требует поверки
			// если дата поверки еще не настала - ничего не делаем
			if (ScanDate <= CurTime)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Отправка сообщения
		/// </summary>
		/// <returns>Текущее время</returns>
		private DateTime MySendMessage(string message)
		{
			// Name supplies the event source, and the returned local time becomes lastmestime.
			Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, Name, (int)Krug.ObjectModel.Alarms.eEventLevel.Warning, 500, message);
			return DateTime.Now;
		}
		#endregion
		#endregion
		#region $KrugObjects
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		#endregion // $KrugObjects
		#region IScriptLoader Methods
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("de4c20ea-3a79-4105-a194-6d6021e2e4ea"));
			_ScanNeeded = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("2ba858f9-cef9-49da-ab39-9324b4ae3b53"));
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("ab608e88-b9fd-46cc-ba83-421329658f16"));
			if(Module.ArgumentEngine.GetArgument(new Guid("de4c20ea-3a79-4105-a194-6d6021e2e4ea")).IsStartScript && _Value != null) _Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2ba858f9-cef9-49da-ab39-9324b4ae3b53")).IsStartScript && _ScanNeeded != null) _ScanNeeded.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("ab608e88-b9fd-46cc-ba83-421329658f16")).IsStartScript && _Name != null) _Name.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
						if(Module.ArgumentEngine.GetArgument(new Guid("de4c20ea-3a79-4105-a194-6d6021e2e4ea")).IsStartScript && _Value != null) _Value.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("2ba858f9-cef9-49da-ab39-9324b4ae3b53")).IsStartScript && _ScanNeeded != null) _ScanNeeded.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("ab608e88-b9fd-46cc-ba83-421329658f16")).IsStartScript && _Name != null) _Name.Unadvise(this);
		}
		#region $StartUserCode
		private void _StartUserCode()
		{
			try
			{
				#region $Initialize
				Timer1.Interval = 10000;
				Timer1.Elapsed += new System.Timers.ElapsedEventHandler(OnTimer1);
				// определяем состояние, нужно сканировать или нет | Scan state
				ScanNeeded = CheckScanState(Value, System.DateTime.UtcNow);
				// старт таймера
				if (!ScanNeeded)
				{
					// The timer runs only while the due date is still ahead; a date already
					// reached leaves it stopped.
					Timer1.Start();
				}
				else
				{
					Timer1.Stop();
				}
				#endregion // $Initialize
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e as object);
			}
		}
		#endregion		
		#region $StopUserCode
		private void _StopUserCode()
		{
			try
			{
				#region $Deinitialize
				Timer1.Stop();
				// Removing a new delegate for the same method detaches the handler added at start,
				// since delegates compare equal by target and method.
				Timer1.Elapsed -= new System.Timers.ElapsedEventHandler(OnTimer1);
				#endregion // $Deinitialize
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion		
		#region IValueChangedCallback Methods
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Each advised change, from any of the three values, re-evaluates the date and
				// starts or stops the timer; starting a timer that is already running leaves it
				// running.
				ScanNeeded = CheckScanState(Value, System.DateTime.Now.ToUniversalTime());
				if (!ScanNeeded)
				{
					Timer1.Start();
				}
				else
				{
					Timer1.Stop();
				}
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion
		#endregion IScriptLoader Members
	}
}
