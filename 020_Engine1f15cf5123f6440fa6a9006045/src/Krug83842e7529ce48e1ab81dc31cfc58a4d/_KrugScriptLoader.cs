/*
 * Rewrites the text of an RtfText primitive each time its child transformation fires. Loading
 * looks up one bound value by GUID, resolves the children "_primitive" and "Transformation_Text",
 * hooks an event proxy to OnTransformation and then runs the start hook; _Stop undoes these steps
 * in reverse. The handler passes the current text and the binding to the string transformation
 * algorithm and writes the result back.
 */
#pragma warning disable 1591
// ----------------------------------------------------------------
// Автоматически сгенерированный код
// ----------------------------------------------------------------
namespace Krug83842e7529ce48e1ab81dc31cfc58a4d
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
		BoundValue _MeasureUnit;
		/// <summary>
		/// Reading returns the bound value as a string, or the value of a new string-typed
		/// AttributeValue when no binding was found. Writing without a binding does nothing.
		/// </summary>
		public string MeasureUnit
		{
			get
			{
				if(this._MeasureUnit == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				
				return this._MeasureUnit.GetValue().AsString;
			}
			set
			{
				if(this._MeasureUnit != null)
					this._MeasureUnit.SetValue(new AttributeValue(value));			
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
			this._MeasureUnit = ((ArgumentEngineWithBoundValues) this.Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));
			
			// Обработчики событий
			this._OnOnTransformationText_Proxy = new EventProxy(this.OnOnTransformationText);
			
			// Ссылки на экземпляры дочерних элементов
			this._primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive");
			this.Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text");
			

			
			// Subscribing only after every reference is resolved means the handler never sees an
			// unset Client. A missing "Transformation_Text" child makes this line throw, and a
			// child of the wrong type makes the cast above throw.
			this.Transformation_Text.OnTransformation += new EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();			
			
			// A new EventHandler over the same proxy method compares equal to the one added at
			// load, so this removes it. Calling _Stop before _KrugScriptLoad, or calling it twice,
			// throws here because Transformation_Text is null.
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
				string transformed = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(this.Client.Text, _MeasureUnit, algorithmData, this.Client, new System.Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82"));
				
				// ToString on a string returns the same instance, so a null result throws
				// NullReferenceException. The catch below logs that exception and the text stays
				// as it was.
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
