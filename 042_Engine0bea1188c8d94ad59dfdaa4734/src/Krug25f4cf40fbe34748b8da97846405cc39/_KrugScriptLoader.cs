/*
 * Drives a rich-text primitive from the HiHi bound value and reports changes to the alarm service.
 * _KrugScriptLoad resolves the HiHi and Param_UserName bound values, subscribes one proxy to the
 * text transformation and another to a reaction's start, and then creates an object-model browser
 * in _StartUserCode. A transformation rewrites Client.Text from HiHi. A reaction start runs an
 * input-field algorithm and then MySendEvent, which posts a simple event naming the user from
 * Param_UserName. _Stop detaches both proxies.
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

namespace Krug25f4cf40fbe34748b8da97846405cc39
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
        private Primitives.RtfText Client;
        private ScriptModule Module;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
		private Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
		private Krug.Tools.Binding.BoundValue _HiHi;
		private Krug.Tools.Binding.BoundValue _Param_UserName;
		private Krug.ObjectModel.ObjectModelBrowser browser;

		#region _Script_API
        public System.Single HiHi
        {
            get
            {
                // An unbound HiHi reads as the default of a Single-typed AttributeValue, and
                // setting it then has no effect.
                if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.TypeSingle).AsSingle;
                return _HiHi.GetValue().AsSingle;
            }
            set
            {
                if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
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
		/// Sends an event only when the browser's node has a parent that is not a folder, using the
		/// node's full name as the event source.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				// browser is created in _StartUserCode. If creating it failed there, this line
				// throws, and the catch below traces the message instead of sending the event.
				var node = browser.Node;
				if(!node.Parent.IsFolder)
				{
					string sourceName = node.FullName;
					// The message is Param_UserName followed by a fixed text. The two numeric
					// arguments are passed as they stand.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, sourceName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Param_UserName));
				}
			}
			catch (Exception ex)
			{
				// Failures are written to Trace with a timestamp and the client's full name, not
				// to the warning log that the other handlers use.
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
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
			_Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));

			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction733956c041684465894f0fa9a6c54ca0);
			_primitive = (Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			// Looked up by its instance name. Both event sources are resolved before either
			// subscription is made.
			Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			// Each event source gets its own proxy, so _Stop can detach the two handlers
			// independently.
			Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction733956c041684465894f0fa9a6c54ca0 = null;
		}
		#endregion
	
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
				InOutValuePairCollection _computed_outValues = new InOutValuePairCollection();
				string _computed_result_1 = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _HiHi, _computed_outValues, (IScriptModuleClient)Client, new Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
				Client.Text = _computed_result_1.ToString();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// MySendEvent runs only if the input-field algorithm returns without throwing. MySendEvent
        /// traps its own errors, so they never reach this catch.
        /// </summary>
        private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
        {
            try
            {
				AlgorithmInputField.InputField.FunctionExpressionDiscret2((IScriptModuleClient)Client, new Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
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
					// Created after the subscriptions are attached; MySendEvent depends on this
					// field.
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
