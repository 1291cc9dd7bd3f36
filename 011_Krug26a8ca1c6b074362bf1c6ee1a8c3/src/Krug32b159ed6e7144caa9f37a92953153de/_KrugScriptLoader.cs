/*
 * Binds one float argument, SP, described as the setpoint, to an RtfText primitive and keeps the
 * primitive's text transformed from it. _KrugScriptLoad reads SP by GUID, fetches the
 * transformation and reaction event sources, subscribes each through an EventProxy and runs the
 * start hook. _Stop stops user code, unsubscribes both events and clears those references.
 * Reactions run the input-field algorithm and send no alarm event. MyFloat is a separate
 * text-to-float helper that keeps no state.
 */
using System;
using System.Windows.Forms;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.ExternalPostLoad;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine;
using PrimitiveChartWave = Krug.GraphicEngine.Primitives.TrendGraph;
using PrimitiveValueLog = Krug.GraphicEngine.Primitives.ValueLog;
using Krug.GraphicEngine.Primitives.ProcessGraphics;
using LibraryCommonClasses.OPC;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Behavior;
using Krug.ObjectModel;
using Krug.Tools.ApplicationEventService;
using Krug.Tools.Logging;
using Krug.Tools.Maps;
using Krug.Tools.MathL;
using Uvm.OpcDa;
using Uvm.Standard;
using Uvm.Tools;
using Krug.Tools.MessageDialog;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using LibraryCommonClasses.FuturesPrices;
using System.Diagnostics;
using Kortex.Library.Graphics;
using Krug.Tools.PrimitiveProperties;
using Krug.GraphicEngine.Primitives.Everdesk;
using LibraryCommonClasses.Historical;
using LibraryCommonClasses.Graphic;
using LibraryCommonClasses.Workplace;
using LibraryCommonClasses.SpecializedScripts;


namespace Krug32b159ed6e7144caa9f37a92953153de
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds module.Client cast to RtfText. Both handlers pass it to their algorithms, and the
		/// transformation handler overwrites its Text.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// Each proxy is stored so _Stop can remove a delegate made from the same instance and
		/// method that was added at load.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("EventSource")] private Reaction Reaction7072ac8eb6e449a8ac55129e5e2c0cd8;
		[ScriptRequired("ArgumentBind", Description = "Задание")]  private BoundValue _SP;
		public float SP
		{
			// When SP is unbound, the getter returns AsSingle of a new Single-typed
			// AttributeValue, and the setter leaves everything unchanged.
			get { return _SP != null ? _SP.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_SP != null) _SP.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// Turns text into a boxed float. Dots are replaced with commas, then Single.TryParse
		/// parses with the current culture. Under a culture whose decimal separator is the comma,
		/// "12.5" becomes "12,5" and yields 12.5.
		/// </summary>
		[ScriptRequiredCode("MyFloat")]
		private object MyFloat(string input)
		{
			try
			{
				// A null input throws here. The catch traces it, and execution falls through to
				// the final return of MathHelper.NaN_Single.
				input = input.Replace(".", ",");
				Single result;
				if (Single.TryParse(input, out result))
				{
					return result;
				}
				// Text that TryParse rejects, such as "abc", gives the same MathHelper.NaN_Single
				// value as the exception path.
				return MathHelper.NaN_Single;
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
			return MathHelper.NaN_Single;
		}


		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Everything before the first try runs unguarded. A wrong client type or a failing
			// lookup leaves this method before any event is subscribed.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Задание
			_SP = _ArgumentEngine.GetBoundValue(new System.Guid("c4b188b1-1050-4c41-bd42-cd901983d8f1"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			_OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8_Proxy = new EventProxy(new EventHandler(OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8));
			// A lookup that returns another type makes these casts throw. A null result is stored
			// and only fails later, inside the guarded += below.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			Reaction7072ac8eb6e449a8ac55129e5e2c0cd8 = (Reaction)module.Client.GetEventSourceInstance("Reaction7072ac8eb6e449a8ac55129e5e2c0cd8");
			try
			{
				Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				// This subscription is independent of the transformation one. If either throws,
				// the other and the start hook still run.
				Reaction7072ac8eb6e449a8ac55129e5e2c0cd8.ReactionStart += new EventHandler(_OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				_StartUserCode();
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
		}
		[ScriptRequiredModule]
		public void _Stop()
		{
			try
			{
				// Stop order is user code first, then the two unsubscriptions. Each step has its
				// own try so one failure does not skip the rest.
				_StopUserCode();
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			try
			{
				Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			try
			{
				Reaction7072ac8eb6e449a8ac55129e5e2c0cd8.ReactionStart -= new EventHandler(_OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// Client, Module and _SP are left as they are. A repeated _Stop hits null fields, and
			// the resulting exceptions are traced.
			_OnOnTransformationText_Proxy = null;
			_OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction7072ac8eb6e449a8ac55129e5e2c0cd8 = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Feeds the current text, the bound SP value, an empty in/out collection, the
				// client and a fixed GUID to the transformation algorithm.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _SP,
				ptInputOutput, Client, new Guid(
				"91c0e995-d32d-476c-b5b6-ba713e2ef379"));
				// A null result makes ToString throw. The catch traces it and the old text stays.
				Client.Text = resultValue.ToString();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		}
		/// <summary>
		/// This attribute carries an Arguments string the transformation handler lacks. The handler
		/// calls FunctionExpressionDiscret, not the ...2 variant, and sends no alarm event.
		/// </summary>
		[ScriptRequired("PropertyValue", Arguments = "Expression=Change")]
		private void OnReaction7072ac8eb6e449a8ac55129e5e2c0cd8(object sender, EventArgs e)
		{
			try
			{
				AlgorithmInputField.InputField.FunctionExpressionDiscret(Client, new Guid(
				"3658bd0d-32c9-456a-9150-54e177ca3f6e"));
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		}
		/// <summary>
		/// A subscription or user code that failed at load or stop is traced; the others still run.
		/// </summary>
		private void _StartupExceptionProcessing(Exception x)
		{
			Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
		}
		/// <summary>
		/// Traces stop-time failures at the same level and trace code as start-up failures.
		/// </summary>
		private void _StopExceptionProcessing(Exception x)
		{
			Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
		}
		#region UserCode

		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		} 
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		} 
		#endregion
	}
}
