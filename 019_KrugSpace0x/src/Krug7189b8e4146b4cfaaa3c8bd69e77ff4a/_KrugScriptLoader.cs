/*
 * Tracks when a device's check date falls due and sends reminders before it. The bound Value holds
 * the due date, and ScanNeeded becomes true once that date is reached in UTC. While the date is
 * not yet due, a ten-second timer re-checks it. Once fewer than 31 whole days remain, it sends
 * reminders through the alarm service under the bound Name, spaced at least a day apart.
 * _StartUserCode hooks and starts the timer, OnAttributeChanged re-evaluates it on advised
 * changes, and _StopUserCode stops and unhooks it.
 */
using System;
using System.Timers;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.DatabaseManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.KnowledgeBasing;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;

namespace Krug7189b8e4146b4cfaaa3c8bd69e77ff4a
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		BoundValue _Value; public DateTime Value { get { if (_Value==null) return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime; else return _Value.GetValue().AsDateTime; } }
		BoundValue _ScanNeeded; public bool ScanNeeded { get { if (_ScanNeeded==null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; else return _ScanNeeded.GetValue().AsBoolean; } set { if (_ScanNeeded!=null) _ScanNeeded.SetValue(new AttributeValue(value)); } }
		BoundValue _Name; public string Name { get { if (_Name==null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Name.GetValue().AsString; } set { if (_Name!=null) _Name.SetValue(new AttributeValue(value)); } }
		
		System.Timers.Timer Timer1 = new System.Timers.Timer();
		/// <summary>
		/// Holds the local time of the last reminder sent; DateTime.MinValue means none has been
		/// sent yet, so the first tick inside the window sends at once.
		/// </summary>
		DateTime lastmestime=DateTime.MinValue;

		private void OnTimer1(Object sender, ElapsedEventArgs e)
		{
			// OnTimer1 only writes ScanNeeded; starting and stopping the timer is left to
			// _StartUserCode and OnAttributeChanged.
			ScanNeeded = CheckScanState(Value,e.SignalTime.ToUniversalTime());
			if(!ScanNeeded)
			{
				// TimeSpan.Days truncates toward zero: with Value 10 days and 5 hours ahead, ost
				// is 10, which is below 31, so a reminder is due.
				int ost=(Value-e.SignalTime.ToUniversalTime()).Days;
				if(ost<31)
				{
					if(lastmestime!=DateTime.MinValue)
					{
						// Sends a new reminder only after at least one whole day has passed since
						// lastmestime; both times are local.
						if((e.SignalTime-lastmestime).Days>=1)
						{
							lastmestime=MySendMessage(String.Format("До поверки прибора осталось {0} дней",ost));
						}
					}
					else
					{
						lastmestime=MySendMessage(String.Format("До поверки прибора осталось {0} дней",ost));
					}
				}
			}
		}

		private bool CheckScanState(DateTime ScanDate, DateTime CurTime)
		{
			// A due date equal to the current time already counts as reached.
			if(ScanDate<=CurTime)
				return true;
			else
				return false;
		}

		private DateTime MySendMessage(string message)
		{
			// The event is raised for Client with the bound Name as its source. The method returns
			// the local send time, which the caller stores in lastmestime.
			AlarmServiceHelper.SendSimpleEvent(Client,Name,2,500,message);
			return DateTime.Now;
		}

		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("de4c20ea-3a79-4105-a194-6d6021e2e4ea"));
			_ScanNeeded=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2ba858f9-cef9-49da-ab39-9324b4ae3b53"));
			_Name=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ab608e88-b9fd-46cc-ba83-421329658f16"));
			if(Module.ArgumentEngine.GetArgument(new Guid("de4c20ea-3a79-4105-a194-6d6021e2e4ea")).IsStartScript && _Value!=null) _Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2ba858f9-cef9-49da-ab39-9324b4ae3b53")).IsStartScript && _ScanNeeded!=null) _ScanNeeded.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("ab608e88-b9fd-46cc-ba83-421329658f16")).IsStartScript && _Name!=null) _Name.Advise(this);

			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("de4c20ea-3a79-4105-a194-6d6021e2e4ea")).IsStartScript && _Value!=null) _Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2ba858f9-cef9-49da-ab39-9324b4ae3b53")).IsStartScript && _ScanNeeded!=null) _ScanNeeded.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("ab608e88-b9fd-46cc-ba83-421329658f16")).IsStartScript && _Name!=null) _Name.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try {
				// The handler is attached here and detached in _StopUserCode, so each load must be
				// paired with one stop to avoid a second subscription.
				Timer1.Interval = 10000;
				Timer1.Elapsed += new ElapsedEventHandler(OnTimer1);
				ScanNeeded=CheckScanState(Value,DateTime.Now.ToUniversalTime());
				if(!ScanNeeded)
				{
					Timer1.Start();
				}
				else
				{
					Timer1.Stop();
				}
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

		private void _StopUserCode()
		{
			try {
				Timer1.Stop();
				// Removing a newly built delegate detaches the earlier one, because delegates for
				// the same target and method compare equal.
				Timer1.Elapsed -= new ElapsedEventHandler(OnTimer1);
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try {
				// A Value moved to a date not yet reached restarts the timer, while a date at or
				// before now stops it. Calling Start on a running timer leaves it running.
				ScanNeeded=CheckScanState(Value,DateTime.Now.ToUniversalTime());
				if(!ScanNeeded)
				{
					Timer1.Start();
				}
				else
				{
					Timer1.Stop();
				}
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

	}

}
