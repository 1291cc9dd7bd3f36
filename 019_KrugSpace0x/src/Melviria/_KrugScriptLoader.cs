namespace Melviria
{
	using System;
	/// <summary>
	/// Script bound to a report presentation; start, stop and change handling do nothing.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region $KrugObjects
		private Krug.ObjectModel.Reports.ReportPresentation Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		#endregion // $KrugObjects
		#region IScriptLoader Methods
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			// The cast fails if the host passes a client that is not a report presentation.
			Client = (Krug.ObjectModel.Reports.ReportPresentation)(module.Client);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
		}
		#region $StartUserCode
		private void _StartUserCode()
		{
			try
			{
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
