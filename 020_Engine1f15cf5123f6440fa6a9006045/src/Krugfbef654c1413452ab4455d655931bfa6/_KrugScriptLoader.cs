/*
 * Runs an RtfText primitive that reformats its text whenever its transformation fires and reports
 * through the alarm service when its reaction starts. Two bindings, HiHi and Param_UserName, are
 * looked up by GUID at load. Three children are resolved by name, two proxies are subscribed, and
 * then _StartUserCode creates the ObjectModelBrowser that MySendEvent reads. The reaction path
 * runs the input-field algorithm and then sends the event. Every handler and hook catches its
 * exceptions, so a failure affects only the call that raised it.
 */
#pragma warning disable 1591
// ----------------------------------------------------------------
// Автоматически сгенерированный код
// ----------------------------------------------------------------
namespace Krugfbef654c1413452ab4455d655931bfa6
{
	using System;
	using System.Reflection;
	using System.Diagnostics;
	
	using Krug;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Krug.Tools.Binding;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives.PrimitiveTable;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using System.Windows.Forms;
	using System.Data;
	using System.Diagnostics;
	using Krug.GraphicEngine.Core;
	using Krug.Tools.Serialization;
	using System.Windows.Forms;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Trees;
		
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.GraphicEngine.Primitives.RtfText Client;
		ScriptModule Module;
		
		// События
		 Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		 Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
		
		
		// Привязки
		BoundValue _HiHi;
		/// <summary>
		/// HiHi is read and written as a float through AsSingle and a float AttributeValue. When no
		/// binding exists, reads give the value of a new Single-typed AttributeValue and writes are
		/// lost.
		/// </summary>
		public float HiHi
		{
			get
			{
				if(this._HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				
				return this._HiHi.GetValue().AsSingle;
			}
			set
			{
				if(this._HiHi != null)
					this._HiHi.SetValue(new AttributeValue(value));			
			}
		}
		BoundValue _Param_UserName;
		public string Param_UserName
		{
			get
			{
				if(this._Param_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				
				return this._Param_UserName.GetValue().AsString;
			}
			set
			{
				if(this._Param_UserName != null)
					this._Param_UserName.SetValue(new AttributeValue(value));			
			}
		}
		
		// Экземпляры дочерних элементов
		Krug.GraphicEngine.Primitives.RtfText _primitive;
		Krug.GraphicEngine.Transformation Transformation_Text;
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
		
						
		/// <summary>
		/// MySendEvent reads this field on every reaction, but only _StartUserCode sets it. While
		/// it is null, MySendEvent throws and traces the error instead of sending the event.
		/// </summary>
		ObjectModelBrowser browser;
		
		#region My Functions
		
		/// <summary>
		/// Uses the browser's current node: if its parent is not a folder, the node's full name
		/// becomes the source name of a simple event with priority 3 and category 500. The message
		/// puts Param_UserName in place of {0}. A null browser, node or parent throws, and the
		/// catch writes a timestamped line with the client's full name to Trace without rethrowing.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = this.browser.Node;
				
				if (!node.Parent.IsFolder)
				{
					string sourceName = node.FullName;
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
					Client, // объект - источник события
					sourceName, // полное имя объекта - источника события
					3, // приоритет события 
					500, // категория события
					string.Format("{0}. Изменена верхняя предаварийная граница.", this.Param_UserName)); // текст события
				}
			}
			catch (Exception ex) 
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, ((Krug.GraphicEngine.Primitive)Client).FullName, ex.Message)); 
			}
		}
		
		#endregion


		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			this.Client = (Krug.GraphicEngine.Primitives.RtfText) module.Client;
			
			// Привязки
			this._HiHi = ((ArgumentEngineWithBoundValues) this.Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
			this._Param_UserName = ((ArgumentEngineWithBoundValues) this.Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
			
			// Обработчики событий
			this._OnOnTransformationText_Proxy = new EventProxy(this.OnOnTransformationText);
			this._OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy(this.OnReaction733956c041684465894f0fa9a6c54ca0);
			
			// Ссылки на экземпляры дочерних элементов
			this._primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive");
			this.Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text");
			this.Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
			

			
			this.Transformation_Text.OnTransformation += new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this.Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += new EventHandler(this._OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();			
			
			// The new delegate equals the one subscribed at load because it wraps the same proxy
			// method, so the handler is removed. Calling _Stop before load or twice throws here
			// because the reaction field is then null.
			this.Transformation_Text.OnTransformation -= new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this.Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= new EventHandler(this._OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
			this._OnOnTransformationText_Proxy = null;
			this._OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
			
			this._primitive = null;
			this.Transformation_Text = null;
			this.Reaction733956c041684465894f0fa9a6c54ca0 = null;
		}
		
		#region Primitive_Text<OnTransformation> : GVS_TransformString
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection algorithmData = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// The HiHi BoundValue object is handed to the algorithm along with the current
				// text, a new pair collection and the client. Whatever string comes back becomes
				// the new text.
				string transformed = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(this.Client.Text, _HiHi, algorithmData, this.Client, new System.Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
				
				this.Client.Text = transformed.ToString();
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		#endregion
		

		#region Reaction733956c041684465894f0fa9a6c54ca0<ReactionStart> : InputField
		
		private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
		{
			try
			{
				// The event is sent only after this algorithm returns normally. An exception from
				// it skips MySendEvent and is logged as a warning.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(this.Client, new System.Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
				MySendEvent();
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		#endregion
		

		#region UserCode - {0250534F-A132-4C9C-98DC-9DD008EE8B52}
		
		private void _StartUserCode() 
		{
			try
			{
				// Subscriptions are already active when this runs. If creation throws, the warning
				// is logged and browser stays null, so MySendEvent fails on each later reaction.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode() 
		{
			try
			{
			
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		#endregion
				
	}
}
