/*
 * Keeps an RtfText primitive's text in step with a string binding by rewriting it whenever the
 * child transformation raises OnTransformation. _KrugScriptLoad fetches the binding by GUID,
 * creates the proxy, resolves the two named children, subscribes, and then calls the start hook.
 * _Stop calls the stop hook, unsubscribes and clears the references. Any exception inside a
 * handler or hook is logged as a warning and never reaches the event source.
 */
#pragma warning disable 1591
// ----------------------------------------------------------------
// Автоматически сгенерированный код
// ----------------------------------------------------------------
namespace Kruga62133bfa6fa434091848fb3d436ad9c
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
	using Krug.ObjectModel.Trees;
		
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Krug.GraphicEngine.Primitives.RtfText Client;
		ScriptModule Module;
		
		// События
		 Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		
		
		// Привязки
		BoundValue _UserName;
		/// <summary>
		/// Without a binding, reads give the value of a fresh string-typed AttributeValue and
		/// writes are ignored. With a binding, both go through GetValue and SetValue.
		/// </summary>
		public string UserName
		{
			get
			{
				if(this._UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				
				return this._UserName.GetValue().AsString;
			}
			set
			{
				if(this._UserName != null)
					this._UserName.SetValue(new AttributeValue(value));			
			}
		}
		
		// Экземпляры дочерних элементов
		Krug.GraphicEngine.Primitives.RtfText _primitive;
		Krug.GraphicEngine.Transformation Transformation_Text;
		
						

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			this.Client = (Krug.GraphicEngine.Primitives.RtfText) module.Client;
			
			// Привязки
			this._UserName = ((ArgumentEngineWithBoundValues) this.Module.ArgumentEngine).GetBoundValue(new Guid("9913b770-2372-413d-84ff-f902a1343931"));
			
			// Обработчики событий
			this._OnOnTransformationText_Proxy = new EventProxy(this.OnOnTransformationText);
			
			// Ссылки на экземпляры дочерних элементов
			this._primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive");
			this.Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text");
			

			
			// This line is the only place the handler is attached. It throws
			// NullReferenceException if the client had no "Transformation_Text" child, and the
			// start hook is then skipped.
			this.Transformation_Text.OnTransformation += new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();			
			
			// Removal works because the new delegate has the same target and method as the one
			// added at load. Both fields are cleared below, so a second _Stop throws on this line.
			this.Transformation_Text.OnTransformation -= new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this._OnOnTransformationText_Proxy = null;
			
			this._primitive = null;
			this.Transformation_Text = null;
		}
		
		#region Primitive_Text<OnTransformation> : GVS_TransformString
		
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection algorithmData = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				string transformed = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(this.Client.Text, _UserName, algorithmData, this.Client, new System.Guid("717ab27e-4bc6-410a-9456-df586c4f59e2"));
				
				// The algorithm's result replaces the text the algorithm just read. If it returns
				// null, ToString throws, the catch logs the exception and the old text remains.
				this.Client.Text = transformed.ToString();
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
