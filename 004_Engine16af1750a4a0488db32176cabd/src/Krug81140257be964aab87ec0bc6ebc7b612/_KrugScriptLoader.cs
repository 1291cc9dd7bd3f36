/*
 * Keeps a rich text primitive's text in step with a bound string. _KrugScriptLoad resolves the
 * UserName bound value and subscribes a proxy to the client's Transformation_Text; each
 * transformation then recomputes the text from that value. This script has no reaction or browser.
 * _Stop must follow a load, because it unsubscribes before dropping the references.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.Tools.Expressions;
using Krug.Tools.Logging;
using Krug.Tools.SchedulerService;
using Krug.Tools.SchedulerService.Client;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Actions;
using Krug.GraphicEngine.Drivers;
using Krug.GraphicEngine.Utils;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
namespace Krug81140257be964aab87ec0bc6ebc7b612
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
            /// <summary>
            /// When the GUID resolved to no bound value, reads fall back to the String of a new
            /// String-typed AttributeValue and writes are ignored.
            /// </summary>
            [VariableTransferVariableAttribute("{9913b770-2372-413d-84ff-f902a1343931}")]
            public string UserName
            {
                get
                {
                    if (_UserName == null)
                        return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                    return _UserName.GetValue().AsString;
                }
                set
                {
                    if (_UserName != null)
                        _UserName.SetValue(new AttributeValue(value));
                }
            }
        private RtfText Client;
        private ScriptModule Module;
        private EventProxy _OnOnTransformationText_Proxy;
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private BoundValue _UserName;
		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            Client = (RtfText)module.Client;
            _UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("9913b770-2372-413d-84ff-f902a1343931"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            // The casts above throw if the client or the named source has another type, and a null
            // Transformation_Text throws here.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
            // A new EventHandler over the same proxy method removes the earlier one because
            // delegates compare by target and method. The proxy is nulled only afterwards, since
            // the removal reads it.
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
		}
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
		    try
		    {
   // Derives the text from the current text and _UserName, with an empty pair collection and this
   // transformation's GUID. A throw skips the write-back and is logged as a warning.
   string NewValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _UserName, new InOutValuePairCollection(), Client, Guid.Parse("{717ab27e-4bc6-410a-9456-df586c4f59e2}"));
Client.Text = NewValue.ToString();
		    }
            catch (Exception err)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, err);
            }
		}
		#region UserCode
		private void _StartUserCode()
		{
		    try
		    {
           
		    }
            catch (Exception err)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, err);
            }
		}
		
		private void _StopUserCode()
		{
		    try
		    {
           
		    }
            catch (Exception err)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, err);
            }
		}
		#endregion
	}
}
