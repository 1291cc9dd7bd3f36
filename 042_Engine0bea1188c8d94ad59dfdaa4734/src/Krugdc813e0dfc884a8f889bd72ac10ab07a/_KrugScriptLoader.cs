/*
 * Updates a rich-text primitive from the Hi bound value and, when a reaction starts, posts a
 * simple alarm-service event attributed to Param_UserName. Loading resolves both bound values by
 * id and resolves the Transformation_Text and reaction event sources. It attaches an EventProxy to
 * each source and finally builds an ObjectModelBrowser for the client. The transformation handler
 * recomputes Client.Text through AlgorithmBasicTransformString. The reaction handler calls the
 * input-field algorithm and then MySendEvent. _Stop detaches both handlers and clears the
 * event-source fields.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.Scripting.EventsBasedScripting;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Primitives = Krug.GraphicEngine.Primitives;
using PrimitivesStd = Krug.GraphicEngine.Primitives.Standard;
using PrimitivesTree = Krug.GraphicEngine.Primitives.DataInterfaces.Prototypes.Trees;

namespace Krugdc813e0dfc884a8f889bd72ac10ab07a
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
        private Primitives.RtfText Client;
        private ScriptModule Module;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
		private Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
		private Krug.Tools.Binding.BoundValue _Hi;
		private Krug.Tools.Binding.BoundValue _Param_UserName;
		private Krug.ObjectModel.ObjectModelBrowser browser;

		#region _Script_API
        public System.Single Hi
        {
            get
            {
                // If Hi is not bound, the getter falls back to a fresh Single-typed AttributeValue
                // rather than throwing, and the setter ignores writes.
                if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.TypeSingle).AsSingle;
                return _Hi.GetValue().AsSingle;
            }
            set
            {
                if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
            }
        }
		
		public System.String Param_UserName
		{
			get
			{
                if (_Param_UserName == null) return new AttributeValue(AttributeValue.TypeCode.TypeString).AsString;
				return _Param_UserName.GetValue().AsString;
			}
			set
			{
				if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value));
			}
		}
    
		#region _Method MySendEvent
		/// <summary>
		/// Builds the event from browser.Node. Nothing is sent when the node's parent is a folder;
		/// otherwise the node's full name becomes the event source.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				if(!node.Parent.IsFolder)
				{
					string sourceName = node.FullName;
					// The message text is Param_UserName, a period and a fixed phrase. The numbers
					// 3 and 500 are forwarded unchanged.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, sourceName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Param_UserName));
				}
			}
			catch (Exception ex)
			{
				// Any failure ends here, including a null browser or a node with no parent. Only a
				// Trace line with the time, client name and message is written, and no event is
				// sent.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		#endregion

		#endregion
    
		#region _KrugScriptLoad
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
			Client = (Primitives.RtfText)module.Client;
			// Each lookup casts ArgumentEngine to ArgumentEngineWithBoundValues, so an engine
			// without bound values throws here and the load stops.
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
			_Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));

			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiona14a85b171514523a0c4c496750cd933);
			_primitive = (Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			// Subscriptions go through proxies held in fields, so _Stop can remove the same
			// delegates.
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			// Detaching happens before the fields are nulled, because the unsubscribe reads both
			// the source field and the proxy field.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reactiona14a85b171514523a0c4c496750cd933 = null;
		}
		#endregion
	
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
				InOutValuePairCollection _computed_outValues = new InOutValuePairCollection();
				string _computed_result_1 = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Hi, _computed_outValues, (IScriptModuleClient)Client, new Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
				Client.Text = _computed_result_1.ToString();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
        {
            try
            {
				// The input-field step runs first. If it throws, MySendEvent is skipped and a
				// warning is logged.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2((IScriptModuleClient)Client, new Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
				MySendEvent();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		#region _Methods
		private void _StartUserCode()
		{
			try
			{
					#region _Code_1
					// The start hook only creates the browser. A failure is logged and leaves
					// browser null for MySendEvent.
					browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
					
					#endregion
			}
			catch (Exception ex)
			{
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
	}
}
