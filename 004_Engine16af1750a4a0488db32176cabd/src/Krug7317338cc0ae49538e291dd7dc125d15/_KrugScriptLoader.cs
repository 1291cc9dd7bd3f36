/*
 * Drives a rich text primitive from a bound float value. Transformation events recompute the text
 * from that value, and reaction starts hand the client and an event GUID to the input-field
 * algorithm. _KrugScriptLoad must come first: it resolves both bound values by GUID, fetches the
 * transformation and reaction from the client by name, attaches proxies and creates an object
 * model browser. MySendEvent uses that browser to send an alarm event saying the upper warning
 * limit changed. _Stop reverses the subscriptions.
 */
using System;
using System.Diagnostics;
using System.Linq;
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
namespace Krug7317338cc0ae49538e291dd7dc125d15
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
            /// <summary>
            /// The GUID here matches the one parsed for _Hi during load. When that lookup gave
            /// null, reads return the Single of a new Single-typed AttributeValue and writes are
            /// ignored.
            /// </summary>
            [VariableTransferVariableAttribute("{6df3961b-b529-4933-8643-41bc0efa9e19}")]
            public float Hi
            {
                get
                {
                    if (_Hi == null)
                        return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                    return _Hi.GetValue().AsSingle;
                }
                set
                {
                    if (_Hi != null)
                        _Hi.SetValue(new AttributeValue(value));
                }
            }
            [VariableTransferVariableAttribute("{d736ed60-ddef-4a2d-b4ab-41d5a3816d0f}")]
            public string Value_UserName
            {
                get
                {
                    if (_Value_UserName == null)
                        return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                    return _Value_UserName.GetValue().AsString;
                }
                set
                {
                    if (_Value_UserName != null)
                        _Value_UserName.SetValue(new AttributeValue(value));
                }
            }
        /// <summary>
        /// This holds module.Client cast to RtfText. The cast throws InvalidCastException during
        /// load if the host is another primitive type.
        /// </summary>
        private RtfText Client;
        private ScriptModule Module;
        private EventProxy _OnOnTransformationText_Proxy;
        private EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private Reaction Reactiona14a85b171514523a0c4c496750cd933;
        private BoundValue _Hi;
        private BoundValue _Value_UserName;
        private ObjectModelBrowser browser;
		[VariableEventAttribute("{2e6e2255-7971-4213-a024-d40e90d19986}")]
		private void MySendEvent()
		{
            try
            {
                ObjectTreeNode node = browser.Node;
                // Only a node whose parent is not a folder produces an event. A null browser, left
                // by a failed creation, or a null parent throws into the catch below.
                if (!node.Parent.IsFolder)
                {
                    string synonim = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, synonim, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception e)
            {
                // Failures here go to Trace as the time, the client's full name and the exception
                // message, rather than to Log.System like the other handlers.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
            }
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            Client = (RtfText)module.Client;
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("6df3961b-b529-4933-8643-41bc0efa9e19"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("d736ed60-ddef-4a2d-b4ab-41d5a3816d0f"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy(OnReactiona14a85b171514523a0c4c496750cd933);
            // Each event source is fetched by name and cast, so a wrong type throws here. A null
            // Transformation_Text or reaction would make the subscriptions below throw.
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reactiona14a85b171514523a0c4c496750cd933 = (Reaction)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// _Stop requires a prior load, since the event sources are dereferenced. The new
			// EventHandler instances still remove the earlier ones because delegates are equal
			// when target and method match. The proxies are nulled only after the removal, which
			// reads them.
			_StopUserCode();
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reactiona14a85b171514523a0c4c496750cd933 = null;
		}
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
		    try
		    {
   // Computes the new text from the current text, the _Hi bound value, an empty pair collection
   // and this transformation's GUID. A throw, including ToString on a null result, skips the
   // write-back and is logged as a warning.
   string NewValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Hi, new InOutValuePairCollection(), Client, Guid.Parse("{a9a0f697-9ca5-4401-802e-ee28cd0ecf84}"));
Client.Text = NewValue.ToString();
		    }
            catch (Exception err)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, err);
            }
		}
		
		private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
		{
		    try
		    {
   // This GUID is the same one that tags MySendEvent through VariableEventAttribute.
   Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, Guid.Parse("{2e6e2255-7971-4213-a024-d40e90d19986}"));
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
            // If creation throws, browser remains null and each later MySendEvent call ends in its
            // catch.
            browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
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
