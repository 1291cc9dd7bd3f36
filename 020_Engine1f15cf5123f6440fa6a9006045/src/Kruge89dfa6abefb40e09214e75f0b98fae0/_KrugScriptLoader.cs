/*
 * Runs an RtfText primitive that rewrites its text on each transformation and sends an
 * alarm-service event when its reaction starts. Loading binds two values by GUID, resolves three
 * children, and hooks one proxy to OnTransformation and one to ReactionStart; the start hook then
 * creates an ObjectModelBrowser on the client. The reaction handler runs the input-field algorithm
 * and then MySendEvent, which needs that browser. _Stop unhooks both proxies and clears the child
 * references, but leaves the browser in place.
 */
#pragma warning disable 1591
// ----------------------------------------------------------------
// Автоматически сгенерированный код
// ----------------------------------------------------------------
namespace Kruge89dfa6abefb40e09214e75f0b98fae0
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
		 Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
		
		
		// Привязки
		BoundValue _Hi;
		/// <summary>
		/// Hi is read through AsSingle and written as a float AttributeValue. Without a binding,
		/// reads give the value of a new Single-typed AttributeValue and writes are dropped.
		/// </summary>
		public float Hi
		{
			get
			{
				if(this._Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				
				return this._Hi.GetValue().AsSingle;
			}
			set
			{
				if(this._Hi != null)
					this._Hi.SetValue(new AttributeValue(value));			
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
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
		
						
		/// <summary>
		/// This field is set only by _StartUserCode. Until that runs, or if creation failed,
		/// MySendEvent throws on it, and its own catch traces the error instead of sending the
		/// event.
		/// </summary>
		ObjectModelBrowser browser;
		
		#region My Functions
		
		/// <summary>
		/// Takes the event source name from the browser's node and sends a simple event with
		/// priority 3, category 500 and a message formatted with Param_UserName as {0}. When the
		/// node's parent is a folder, nothing is sent. A failure is written to Trace with the time,
		/// the client's full name and the exception message, not to Log, and is not rethrown, so
		/// the reaction handler's catch never sees it.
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
					string.Format("{0}. Изменена верхняя предупредительная граница.", this.Param_UserName)); // текст события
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
			this._Hi = ((ArgumentEngineWithBoundValues) this.Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
			this._Param_UserName = ((ArgumentEngineWithBoundValues) this.Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
			
			// Обработчики событий
			this._OnOnTransformationText_Proxy = new EventProxy(this.OnOnTransformationText);
			this._OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy(this.OnReactiona14a85b171514523a0c4c496750cd933);
			
			// Ссылки на экземпляры дочерних элементов
			this._primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive");
			this.Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text");
			this.Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
			

			
			this.Transformation_Text.OnTransformation += new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this.Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += new EventHandler(this._OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();			
			
			// Each removal builds a new delegate over the stored proxy's OnEvent, which equals the
			// one added at load, so the handler is detached. The proxies and children are nulled
			// below, so a second _Stop throws here.
			this.Transformation_Text.OnTransformation -= new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this.Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= new EventHandler(this._OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
			this._OnOnTransformationText_Proxy = null;
			this._OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
			
			this._primitive = null;
			this.Transformation_Text = null;
			this.Reactiona14a85b171514523a0c4c496750cd933 = null;
		}
		
		#region Primitive_Text<OnTransformation> : GVS_TransformString
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection algorithmData = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// The Hi binding itself is passed, not its float value, together with the current
				// text and a fresh pair collection, and the returned string replaces the text. A
				// null result throws on ToString and is logged below.
				string transformed = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(this.Client.Text, _Hi, algorithmData, this.Client, new System.Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
				
				this.Client.Text = transformed.ToString();
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		#endregion
		

		#region Reactiona14a85b171514523a0c4c496750cd933<ReactionStart> : InputField
		
		private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
		{
			try
			{
				// The input-field algorithm runs first. If it throws, MySendEvent is skipped and
				// the exception is logged as a warning below.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(this.Client, new System.Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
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
				// This runs after both proxies are already subscribed. A failure here is logged,
				// browser stays null, and every later reaction fails inside MySendEvent.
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
