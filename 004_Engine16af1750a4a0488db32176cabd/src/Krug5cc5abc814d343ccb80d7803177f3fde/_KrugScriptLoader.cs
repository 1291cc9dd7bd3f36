/*
 * Drives a rich text primitive from a bound float value. When its transformation fires, the text
 * is recomputed from that value; when its reaction starts, the client and an event GUID go to the
 * input-field algorithm. _KrugScriptLoad must run first: it resolves the bound values by GUID,
 * fetches the transformation and reaction from the client by name, subscribes proxies to them and
 * creates an object model browser. MySendEvent later uses that browser to send an alarm event
 * saying the lower warning limit changed. _Stop removes the subscriptions.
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
namespace Krug5cc5abc814d343ccb80d7803177f3fde
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
            /// <summary>
            /// The GUID here matches the one _KrugScriptLoad parses for _Low. If no bound value was
            /// found, reads return the Single of a new Single-typed AttributeValue and writes are
            /// dropped without error.
            /// </summary>
            [VariableTransferVariableAttribute("{328ee32e-4b3c-4339-bdbc-aa012be4c46d}")]
            public float Low
            {
                get
                {
                    if (_Low == null)
                        return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                    return _Low.GetValue().AsSingle;
                }
                set
                {
                    if (_Low != null)
                        _Low.SetValue(new AttributeValue(value));
                }
            }
            [VariableTransferVariableAttribute("{02b8c041-2358-46b6-a7ff-6b11bae7d893}")]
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
        /// This is the script's host primitive, cast from module.Client; a client of any other type
        /// makes that cast throw InvalidCastException during load.
        /// </summary>
        private RtfText Client;
        private ScriptModule Module;
        private EventProxy _OnOnTransformationText_Proxy;
        private EventProxy _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy;
        private RtfText _primitive;
        private Transformation Transformation_Text;
        private Reaction Reaction188817be4bb04962a6f2b1fa86a2c76d;
        private BoundValue _Low;
        private BoundValue _Value_UserName;
        private ObjectModelBrowser browser;
		[VariableEventAttribute("{ea0e65b7-fab8-4b52-9d80-7ac9b91ff501}")]
		private void MySendEvent()
		{
            try
            {
                ObjectTreeNode node = browser.Node;
                // An event is sent only for a node whose parent is not a folder. A null browser,
                // left by a failed creation, or a null parent throws and lands in the catch.
                if (!node.Parent.IsFolder)
                {
                    string synonim = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, synonim, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception e)
            {
                // Unlike the other handlers, this one writes failures to Trace with the time, the
                // client's full name and the message, not to Log.System.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
            }
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            Client = (RtfText)module.Client;
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("328ee32e-4b3c-4339-bdbc-aa012be4c46d"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(Guid.Parse("02b8c041-2358-46b6-a7ff-6b11bae7d893"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = new EventProxy(OnReaction188817be4bb04962a6f2b1fa86a2c76d);
            // Event sources are looked up by name, and each cast throws if a different type comes
            // back. If Transformation_Text or the reaction were null, the subscriptions below
            // would throw.
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction188817be4bb04962a6f2b1fa86a2c76d = (Reaction)Module.Client.GetEventSourceInstance("Reaction188817be4bb04962a6f2b1fa86a2c76d");
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart += new EventHandler(_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent);
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// _Stop requires a prior load because it dereferences the event sources. A new
			// EventHandler removes the earlier subscription because delegates compare equal by
			// target and method. The proxies are read here, so they are nulled only after the
			// removal.
			_StopUserCode();
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart -= new EventHandler(_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction188817be4bb04962a6f2b1fa86a2c76d = null;
		}
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
		    try
		    {
   // Recomputes the text from the current text, the _Low bound value, an empty pair collection and
   // this transformation's GUID. Any throw, including ToString on a null result, skips the
   // write-back and is logged as a warning.
   string NewValue = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Low, new InOutValuePairCollection(), Client, Guid.Parse("{b2f37bd7-bc9f-42bd-85b9-141e366d391c}"));
Client.Text = NewValue.ToString();
		    }
            catch (Exception err)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, err);
            }
		}
		
		private void OnReaction188817be4bb04962a6f2b1fa86a2c76d(object sender, EventArgs e)
		{
		    try
		    {
   // The GUID passed here is the one on MySendEvent's VariableEventAttribute.
   Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, Guid.Parse("{ea0e65b7-fab8-4b52-9d80-7ac9b91ff501}"));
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
            // If this throws, browser stays null and every later MySendEvent call fails into its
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
