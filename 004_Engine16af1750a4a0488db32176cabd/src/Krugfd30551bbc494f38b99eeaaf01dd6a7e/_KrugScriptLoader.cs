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
namespace Krugfd30551bbc494f38b99eeaaf01dd6a7e
{
	/// <summary>
	/// Drives a rich text primitive from a bound float value. Transformation events rebuild the
	/// text from it, and reaction starts pass the client and an event GUID to the input-field
	/// algorithm. _KrugScriptLoad must run first: it resolves both bound values by GUID, looks up
	/// the transformation and reaction on the client by name, attaches proxies and creates an
	/// object model browser. MySendEvent uses that browser to send an alarm event saying the upper
	/// pre-alarm limit changed. _Stop detaches the handlers.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
            /// <summary>
            /// The GUID here matches the one parsed for _HiHi during load. Without a bound value,
            /// reads return the Single of a new Single-typed AttributeValue and writes are silently
            /// dropped.
            /// </summary>
            [VariableTransferVariableAttribute("{9a01eb4c-4a16-4dd5-ab48-0538a02ef84e}")]
            public float HiHi
            {
                get
                {
                    if (_HiHi == null)
                        return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                    return _HiHi.GetValue().AsSingle;
                }
                set
                {
                    if (_HiHi != null)
                        _HiHi.SetValue(new AttributeValue(value));
                }
            }
            [VariableTransferVariableAttribute("{63244da1-470d-4213-8e09-f1fdf714f13c}")]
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
        /// This holds module.Client cast to RtfText, so a host of another type makes the load throw
        /// InvalidCastException.
        /// </summary>
        private RtfText Client;
        private ScriptModule Module;
        private EventProxy _OnOnTransformationText_Proxy;
        private EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private Reaction Reaction733956c041684465894f0fa9a6c54ca0;
        private BoundValue _HiHi;
        private BoundValue _Value_UserName;
        private ObjectModelBrowser browser;
		[VariableEventAttribute("{a374d62a-d507-4dbc-88a5-2737707dc7cf}")]
		private void MySendEvent()
		{
            try
            {
                ObjectTreeNode node = browser.Node;
                // Only a node whose parent is not a folder gets an event. A null browser, left by
                // a failed creation, or a null parent throws and is caught below.
                if (!node.Parent.IsFolder)
                {
                    string synonim = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, synonim, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
                }
            }
            catch (Exception e)
            {
                // Errors here are written to Trace with the time, the client's full name and the
                // message, not logged through Log.System.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
            }
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            Client = (RtfText)module.Client;
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("63244da1-470d-4213-8e09-f1fdf714f13c"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy(OnReaction733956c041684465894f0fa9a6c54ca0);
            // Event sources are resolved by name and cast, and a wrong type throws. A null
            // transformation or reaction would break the subscriptions that follow.
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction733956c041684465894f0fa9a6c54ca0 = (Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// _Stop needs a prior load, since it dereferences the event sources. New EventHandler
			// instances remove the earlier ones because delegates match by target and method. The
			// proxies are nulled only after the removal reads them.
			_StopUserCode();
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction733956c041684465894f0fa9a6c54ca0 = null;
		}
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
		    try
		    {
   // Rebuilds the text from the current text, the _HiHi bound value, an empty pair collection and
   // this transformation's GUID. Any throw, including ToString on a null result, skips the
   // write-back and is logged as a warning.
   string NewValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _HiHi, new InOutValuePairCollection(), Client, Guid.Parse("{bd8f0ab0-70ac-4473-93c6-be1ce044e552}"));
Client.Text = NewValue.ToString();
		    }
            catch (Exception err)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, err);
            }
		}
		
		private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
		{
		    try
		    {
   // The GUID here equals the one on MySendEvent's VariableEventAttribute.
   Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, Guid.Parse("{a374d62a-d507-4dbc-88a5-2737707dc7cf}"));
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
            // A throw here leaves browser null, so every later MySendEvent call fails into its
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
